using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Requests;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF CHALLENGES API
    /// </summary>
    public interface IBffChallengeClient
    {
        /// <summary>
        /// Gets a list of challenges.
        /// </summary>
        /// <param name="requestParam">Contains request specific parameters.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success returns the paginated list of found challenges <see cref="PagedListResponse{T}"/>.
        /// </returns>
        Task<PagedListResponse<ChallengeContractData>> GetListAsync(
            GetChallengesRequestContract requestParam, CancellationToken ct = default);

        /// <summary>
        /// Gets the challenge by id.
        /// </summary>
        /// <param name="id">the unique id of the challenge.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>The found challenge data <see cref="ChallengeContractData"/>.</returns>
        Task<ChallengeContractData> GetDetailAsync(string id, CancellationToken ct = default);

        /// <summary>
        /// Registers the authenticated user to the challenge.
        /// </summary>
        /// <param name="id">the id of the challenge.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>The register challenge data <see cref="ChallengeContractData"/>.</returns>
        Task<ChallengeContractData> RegisterAsync(string id, CancellationToken ct = default);

        /// <summary>
        /// Unregister the authenticated user from the challenge.
        /// </summary>
        /// <param name="id">the id of the challenge.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>The unregister challenge data <see cref="ChallengeContractData"/>.</returns>
        Task<ChallengeContractData> UnregisterAsync(string id, CancellationToken ct = default);
    }
}
