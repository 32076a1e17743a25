/*
 * Declares asynchronous calls that read and update user details, zones, estimated FTP, a
 * segmentation profile and a data store. None of them takes a user identifier.
 */
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Requests;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    public interface IBffUserClient
    {
        Task<UserSegmentationProfileType> GetUserSegmentationProfileAsync(CancellationToken ct = default);

        /// <summary>
        /// The data store is read as a raw string, and the update both takes and returns a string.
        /// These signatures impose no structure on its content.
        /// </summary>
        Task<string> GetUserDataStoreAsync(CancellationToken ct = default);

        Task<string> UpdateUserDataStoreAsync(string data, CancellationToken ct = default);

        Task<UserDetailContractData> GetUserAsync(CancellationToken ct = default);

        Task<AllUserZonesContractData> GetUserZonesAsync(CancellationToken ct = default);

        /// <summary>
        /// The update sends a UserDetailUpdateContractData and receives a UserDetailContractData,
        /// the same type GetUserAsync returns.
        /// </summary>
        Task<UserDetailContractData> UpdateUserAsync(UserDetailUpdateContractData data, CancellationToken ct = default);

        Task<UserEstimatedFtpContractData> GetUserEstimatedFtpAsync(CancellationToken ct = default);
    }
}
