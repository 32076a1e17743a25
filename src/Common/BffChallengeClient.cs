/*
 * Covers the challenge list, one challenge's details, and registering or unregistering. Each
 * method builds an operation on the shared client and reads back challenge data. Register uses
 * POST and unregister uses DELETE, and both return the challenge rather than nothing. The list
 * call adds offset and limit query parameters only when they are set.
 */
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Requests;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    /// <summary>
    /// Client for the challenge list, details and registration. The list path is plural and the
    /// per-challenge paths singular.
    /// </summary>
    public class BffChallengeClient : IBffChallengeClient
    {
        private const string ChallengesList = "challenges";
        /// <summary>
        /// The per-challenge paths share this singular prefix; the id is inserted without URL
        /// escaping.
        /// </summary>
        private const string ChallengeDetail = "challenge/{0}";
        private const string ChallengeRegister = "challenge/{0}/register";
        private const string ChallengeUnregister = "challenge/{0}/unregister";

        /// <summary>
        /// These are the query names sent to the server. Offset is added before limit, so with an
        /// operation that keeps insertion order it comes first in the query string.
        /// </summary>
        private const string LimitQueryParamName = "limit";
        private const string OffsetQueryParamName = "offset";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffChallengeClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        /// <summary>
        /// Only the paging values the request sets are sent.
        /// </summary>
        public async Task<PagedListResponse<ChallengeContractData>> GetListAsync(GetChallengesRequestContract requestParam, CancellationToken ct = default)
        {
            // Example: Offset 20 with Limit unset gives "challenges?offset=20" on an operation
            // that drops null values, as BaseBffOperation does. requestParam must not be null.
            var op = client.CreateGetOperation(options.BffUrlHost, ChallengesList, ct)
                .WithQuery(OffsetQueryParamName, requestParam.Offset)
                .WithQuery(LimitQueryParamName, requestParam.Limit);
            return await client.ExecuteAsync<PagedListResponse<ChallengeContractData>>(op).ConfigureAwait(false);
        }

        public async Task<ChallengeContractData> GetDetailAsync(string id, CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, string.Format(ChallengeDetail, id), ct);
            return await client.ExecuteAsync<ChallengeContractData>(op).ConfigureAwait(false);
        }

        public async Task<ChallengeContractData> RegisterAsync(string id, CancellationToken ct = default)
        {
            // A POST with no body; the challenge returned by the server is read back.
            var op = client.CreatePostOperation(options.BffUrlHost, string.Format(ChallengeRegister, id), ct);
            return await client.ExecuteAsync<ChallengeContractData>(op).ConfigureAwait(false);
        }

        /// <summary>
        /// Unregistering uses DELETE, as for events, and returns the updated challenge.
        /// </summary>
        public async Task<ChallengeContractData> UnregisterAsync(string id, CancellationToken ct = default)
        {
            var op = client.CreateDeleteOperation(options.BffUrlHost, string.Format(ChallengeUnregister, id), ct);
            return await client.ExecuteAsync<ChallengeContractData>(op).ConfigureAwait(false);
        }
    }
}
