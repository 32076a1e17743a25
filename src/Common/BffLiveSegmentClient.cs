/*
 * Fetches the live segments for one route from the BFF with a single GET, deserialized into a
 * LiveSegmentContractData.
 */
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Requests;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    public class BffLiveSegmentClient : IBffLiveSegmentClient
    {
        private const string LiveSegmentsEndpoint = "live-segments";
        
        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffLiveSegmentClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        public async Task<LiveSegmentContractData> GetLiveSegmentsAsync(
            string routeId,
            CancellationToken ct = default)
        {
            // The route id becomes a path segment, so routeId 42 gives live-segments/42. A null id
            // yields live-segments/, because interpolation writes null as empty text.
            var endpoint = $"{LiveSegmentsEndpoint}/{routeId}";
            var op = client.CreateGetOperation(options.BffUrlHost, endpoint, ct);

            return await client.ExecuteAsync<LiveSegmentContractData>(op).ConfigureAwait(false);
        }
    }
}
