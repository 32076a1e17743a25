/*
 * Fetches the featured tile swimlanes for the home and workouts screens from the BFF. Both methods
 * build a GET on the configured host and deserialize a list of tiles. Each awaits with
 * ConfigureAwait(false), so the continuation does not resume on the caller's synchronization
 * context.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    public class BffFeaturedClient : IBffFeaturedClient
    {
        /// <summary>
        /// Fixed routes, with no placeholders or query parameters.
        /// </summary>
        private const string Home = "featured/home/swimlane";
        private const string Workouts = "featured/workouts/swimlane";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffFeaturedClient(IClient client, BffClientOptions options)
        {
            this.options = options;
            this.client = client;
        }

        public async Task<List<FeaturedTilesContractData>> GetHomeFeaturedSwimlaneAsync(CancellationToken ct = default)
        {
            var request = client.CreateGetOperation(options.BffUrlHost, Home, ct);

            return await client.ExecuteAsync<List<FeaturedTilesContractData>>(request).ConfigureAwait(false);
        }

        public async Task<List<FeaturedTilesContractData>> GetWorkoutsFeaturedSwimlaneAsync(CancellationToken ct = default)
        {
            var request = client.CreateGetOperation(options.BffUrlHost, Workouts, ct);

            return await client.ExecuteAsync<List<FeaturedTilesContractData>>(request).ConfigureAwait(false);
        }
    }
}
