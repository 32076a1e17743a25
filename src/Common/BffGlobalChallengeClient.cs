/*
 * Reads and acts on the global challenge through the BFF: fetching its state, registering,
 * claiming rewards and reading the leaderboard. Register and claim are POSTs without a body that
 * return the challenge state. Each method awaits the injected client's ExecuteAsync with
 * ConfigureAwait(false).
 */
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    public class BffGlobalChallengeClient : IBffGlobalChallengeClient
    {
        private const string GetPath = "global-challenge";
        private const string RegisterPath = "global-challenge/register";
        private const string ClaimPath = "global-challenge/claim";
        private const string LeaderboardPath = "global-challenge/leaderboard";

        /// <summary>
        /// Hyphenated parameter name, unlike the camelCase names used by the other clients here.
        /// </summary>
        private const string FriendsOnlyQueryParamName = "friends-only";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffGlobalChallengeClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        public async Task<GlobalChallengeContractData> GetAsync(CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, GetPath, ct);
            return await client.ExecuteAsync<GlobalChallengeContractData>(op).ConfigureAwait(false);
        }

        public async Task<GlobalChallengeContractData> RegisterAsync(CancellationToken ct = default)
        {
            var op = client.CreatePostOperation(options.BffUrlHost, RegisterPath, ct);
            return await client.ExecuteAsync<GlobalChallengeContractData>(op).ConfigureAwait(false);
        }

        public async Task<GlobalChallengeContractData> ClaimRewardsAsync(CancellationToken ct = default)
        {
            var op = client.CreatePostOperation(options.BffUrlHost, ClaimPath, ct);
            return await client.ExecuteAsync<GlobalChallengeContractData>(op).ConfigureAwait(false);
        }

        public async Task<GlobalChallengeLeaderboardContractData> GetLeaderboardAsync(bool friendsOnly = false, CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, LeaderboardPath, ct);
            // Unlike the nullable filters elsewhere, this flag is always sent, so false is passed
            // explicitly instead of being left out.
            op.WithQuery(FriendsOnlyQueryParamName, friendsOnly);

            return await client.ExecuteAsync<GlobalChallengeLeaderboardContractData>(op).ConfigureAwait(false);
        }
    }
}
