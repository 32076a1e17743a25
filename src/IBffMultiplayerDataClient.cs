using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF MULTIPLAYER DATA API
    /// </summary>
    public interface IBffMultiplayerDataClient
    {
        /// <summary>
        /// Returns the multiplayer endpoint details required for a given route
        /// </summary>
        /// <param name="routeId">the id of the route.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success multiplayer route endpoint <see cref="MultiplayerEndpointContractData"/>.</returns>
        Task<MultiplayerEndpointContractData> GetMultiplayerRouteEndpoint(int routeId, CancellationToken ct = default);

        /// <summary>
        /// Returns the multiplayer endpoint details required for a given event
        /// </summary>
        /// <param name="eventId">The id of the event.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success multiplayer event endpoint <see cref="MultiplayerEndpointContractData"/>.</returns>
        Task<MultiplayerEndpointContractData> GetMultiplayerEventEndpoint(string eventId, CancellationToken ct = default);
    }
}
