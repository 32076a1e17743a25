using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF AVATAR PARTS API
    /// </summary>
    public interface IBffAvatarPartsClient
    {
        /// <summary>
        /// Returns all avatar parts
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<AllAvatarPartsContractData> GetAllAvatarPartsAsync(CancellationToken ct = default);
    }
}
