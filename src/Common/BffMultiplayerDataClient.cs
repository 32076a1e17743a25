/*
 * Looks up the multiplayer endpoint for a route or for an event through the BFF. Both methods
 * format the id into a route template, issue a GET on the configured host, and deserialize a
 * MultiplayerEndpointContractData.
 */
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    /// <summary>
    /// Internal, so only code in this assembly can use the concrete type.
    /// </summary>
    internal class BffMultiplayerDataClient : IBffMultiplayerDataClient
    {
        /// <summary>
        /// Route ids are ints and event ids are strings. So routeId 7 gives
        /// multiplayer/endpoint/route/7, while the event id text is inserted as given.
        /// </summary>
        private const string RouteEndpoint = "multiplayer/endpoint/route/{0}";
        private const string EventEndpoint = "multiplayer/endpoint/event/{0}";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffMultiplayerDataClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        public async Task<MultiplayerEndpointContractData> GetMultiplayerRouteEndpoint(
            int routeId,
            CancellationToken ct = default)
        {
            var url = string.Format(RouteEndpoint, routeId);
            var op = client.CreateGetOperation(options.BffUrlHost, url, ct);

            return await client.ExecuteAsync<MultiplayerEndpointContractData>(op).ConfigureAwait(false);
        }

        public async Task<MultiplayerEndpointContractData> GetMultiplayerEventEndpoint(
            string eventId,
            CancellationToken ct = default)
        {
            var url = string.Format(EventEndpoint, eventId);
            var op = client.CreateGetOperation(options.BffUrlHost, url, ct);

            return await client.ExecuteAsync<MultiplayerEndpointContractData>(op).ConfigureAwait(false);
        }
    }
}
