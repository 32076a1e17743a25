/*
 * Covers the BFF friends endpoints: listing, detail, counts, and sending, accepting or rejecting
 * friend requests. Every method builds an operation on the configured host through the injected
 * client, optionally adds query values or a body, and awaits ExecuteAsync with
 * ConfigureAwait(false). Reads use GET, sending and accepting use POST, and rejecting uses DELETE.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    public class BffFriendsClient : IBffFriendsClient
    {
        private const string FriendRequest = "friend/request";
        private const string FriendsList = "friends";
        private const string FriendsCount = "friends/counts";
        /// <summary>
        /// {0} is filled with a uid or a request id exactly as the caller passes it.
        /// </summary>
        private const string FriendsDetail = "friend/{0}";
        private const string AcceptFriendRequest = "friend/request/{0}/accept";
        private const string RejectFriendRequest = "friend/request/{0}/reject";

        private const string LimitQueryParamName = "limit";
        private const string OffsetQueryParamName = "offset";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffFriendsClient(IClient client, BffClientOptions options)
        {
            this.options = options;
            this.client = client;
        }

        public async Task<List<FriendContractData>> GetFriendsAsync(int? offset, int? limit, CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, FriendsList, ct);

            // Paging values are added only when present, so null for both requests the list with
            // no offset or limit parameters.
            if (offset.HasValue)
            {
                op.WithQuery(OffsetQueryParamName, offset.Value);
            }

            if (limit.HasValue)
            {
                op.WithQuery(LimitQueryParamName, limit.Value);
            }

            return await client.ExecuteAsync<List<FriendContractData>>(op).ConfigureAwait(false);
        }

        public async Task<FriendContractData> GetFriendAsync(string friendUid, CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, string.Format(FriendsDetail, friendUid), ct);
            return await client.ExecuteAsync<FriendContractData>(op).ConfigureAwait(false);
        }

        public async Task<FriendsCountsContractData> GetFriendsCountAsync(CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, FriendsCount, ct);

            return await client.ExecuteAsync<FriendsCountsContractData>(op).ConfigureAwait(false);
        }

        public async Task<UserInteractionRequestContractData> SendFriendRequestAsync(string toFirebaseUid, CancellationToken ct = default)
        {
            // The recipient uid is wrapped in a request model and sent as the POST body.
            var model = new SendFriendRequestModel(toFirebaseUid);

            var op = client
                .CreatePostOperation(options.BffUrlHost, FriendRequest, ct)
                .WithBody(model);

            return await client.ExecuteAsync<UserInteractionRequestContractData>(op).ConfigureAwait(false);
        }

        public async Task<FriendContractData> AcceptFriendRequestAsync(string requestId, CancellationToken ct = default)
        {
            // Accepting posts with no body, so the id travels only in the route. The resulting
            // friend is returned.
            var op = client.CreatePostOperation(options.BffUrlHost, string.Format(AcceptFriendRequest, requestId), ct);
            return await client.ExecuteAsync<FriendContractData>(op).ConfigureAwait(false);
        }

        public async Task RejectFriendRequestAsync(string requestId, CancellationToken ct = default)
        {
            // Rejecting goes through a DELETE on the reject route, not a POST like accepting.
            var op = client.CreateDeleteOperation(options.BffUrlHost, string.Format(RejectFriendRequest, requestId), ct);

            await client.ExecuteAsync(op).ConfigureAwait(false);
            // Logged only after the request completes. With no Logger configured, the
            // null-conditional call skips logging.
            options.Logger?.LogInformation("Friend request was rejected [RequestId: {RequestId}]", requestId);
        }
    }
}
