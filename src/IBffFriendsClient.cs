using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF FRIENDS API
    /// </summary>
    public interface IBffFriendsClient
    {
        /// <summary>
        /// Returns the authenticated user's friendlist
        /// </summary>
        /// <param name="offset">Offset</param>
        /// <param name="limit">Limit</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<List<FriendContractData>> GetFriendsAsync(int? offset, int? limit, CancellationToken ct = default);

        /// <summary>
        /// Returns the authenticated user's friendlist information
        /// </summary>
        /// <param name="friendUid">The Firebase UID of the friend</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<FriendContractData> GetFriendAsync(string friendUid,  CancellationToken ct = default);
        
        /// <summary>
        /// Returns the current user's friend and friend request count
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<FriendsCountsContractData> GetFriendsCountAsync(CancellationToken ct = default);
        
        /// <summary>
        /// Sends a request to a Firebase UID to connect as a friend
        /// </summary>
        /// <param name="toFirebaseUid">The Firebase UID to send a request to</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>The created user interaction request</returns>
        Task<UserInteractionRequestContractData> SendFriendRequestAsync(string toFirebaseUid, CancellationToken ct = default);
        
        /// <summary>
        /// Accepts a friend request between the current user and the provided friend's UID
        /// </summary>
        /// <param name="friendUid">The Firebase UID of the friend</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>The accepted friend's data </returns>
        Task<FriendContractData?> AcceptFriendRequestAsync(string friendUid,  CancellationToken ct = default);
        
        /// <summary>
        /// Rejects a friend request with the provided request ID
        /// </summary>
        /// <param name="requestId">The request ID of the interaction request to reject</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        Task RejectFriendRequestAsync(string requestId,  CancellationToken ct = default);
    }
}
