using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF ACTIVITY API
    /// </summary>
    public interface IBffActivityClient
    {
        /// <summary>
        /// Gets the virtual partner activity data.
        /// </summary>
        /// <param name="activityId">ActivityId of the given activity session</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns <see cref="VirtualPartnerActivityContractData"/>
        /// </returns>
        Task<VirtualPartnerActivityContractData> GetVirtualPartnerActivityAsync(string activityId, CancellationToken ct = default);

        /// <summary>
        /// Gets the activity media presigned signed url - authentication is done by the session id.
        /// </summary>
        /// <param name="activitySessionId">The activity session id.</param>
        /// <param name="mediaType">Photo or Audio</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns a presigned singed url to download the user submitted media of a finished activity.
        /// </returns>
        Task<string> GetActivityMediaSignedUrlAsync(string activitySessionId, string mediaType, CancellationToken ct = default);

        /// <summary>
        /// Gets the activity media presigned signed urls - authentication is done by the session id.
        /// </summary>
        /// <param name="activitySessionId">The activity session id.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns a presigned singed urls to download all of the user submitted media of a finished activity.
        /// </returns>
        Task<List<string>> GetActivityMediaUrlsAsync(string activitySessionId, CancellationToken ct = default);

        /// <summary>
        /// Persists (moves) user-uploaded activity media files from the online session storage space to the user's permanent storage space.
        /// </summary>
        /// <param name="activityId">The activity id.</param>
        /// <param name="activitySession">The activity session.</param>
        /// <param name="mediaNames">Media files to persist.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task PersistActivityMediaAsync(string activityId, string activitySession, IList<string> mediaNames, CancellationToken ct = default);
    }
}
