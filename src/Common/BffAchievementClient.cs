/*
 * Two read-only calls for the user's achievement data. Each builds a GET operation on the shared
 * client against options.BffUrlHost, carries the caller's token, and hands the operation to
 * ExecuteAsync to read a typed body.
 */
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    /// <summary>
    /// Fetches the authenticated user's achievements and country progress.
    /// </summary>
    public class BffAchievementClient : IBffAchievementClient
    {
        private const string Achievements = "achievements";
        /// <summary>
        /// A nested path under the same prefix, with no leading slash, so it is appended beneath
        /// the host's base path.
        /// </summary>
        private const string AchievementsCountryProgress = "achievements/country-progress";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffAchievementClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        public async Task<AchievementContractData[]> GetUserAchievementsAsync(CancellationToken ct = default)
        {
            // BffUrlHost is read from options on every call rather than stored, so whichever base
            // URL is set at call time is used.
            var op = client.CreateGetOperation(options.BffUrlHost, Achievements, ct);
            return await client.ExecuteAsync<AchievementContractData[]>(op).ConfigureAwait(false);
        }

        public async Task<AchievementCountryProgressContractData> GetUserAchievementsCountryProgressAsync(CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, AchievementsCountryProgress, ct);
            return await client.ExecuteAsync<AchievementCountryProgressContractData>(op).ConfigureAwait(false);
        }
    }
}
