using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF GLOBAL CHALLENGE API
    /// </summary>
    public interface IBffGlobalChallengeClient
    {
        /// <summary>Gets the global challenge and information about the authenticated user's progress.</summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns <see cref="GlobalChallengeContractData"/>.
        /// Returns null if there is no global challenge currently.
        /// </returns>
        Task<GlobalChallengeContractData?> GetAsync(CancellationToken ct = default);

        /// <summary>Register the authenticated user for the current global challenge.</summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns <see cref="GlobalChallengeContractData"/>.
        /// Returns null if there is no global challenge currently.
        /// </returns>
        Task<GlobalChallengeContractData?> RegisterAsync(CancellationToken ct = default);

        /// <summary>Attempt to grant rewards for the current global challenge.</summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns <see cref="GlobalChallengeContractData"/>.
        /// Returns null if there is no global challenge currently this user registered to.
        /// </returns>
        Task<GlobalChallengeContractData?> ClaimRewardsAsync(CancellationToken ct = default);

        /// <summary>
        /// Gets the leaderboard for the currently active global challenge.
        /// </summary>
        /// <param name="friendsOnly">Whether to get leaderboard for only friends or all.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns <see cref="GlobalChallengeLeaderboardContractData"/>.
        /// Returns null if there is no global challenge currently.
        /// </returns>
        Task<GlobalChallengeLeaderboardContractData?> GetLeaderboardAsync(bool friendsOnly = false, CancellationToken ct = default);
    }
}
