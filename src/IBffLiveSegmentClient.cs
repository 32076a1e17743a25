using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF LIVE SEGMENT API
    /// </summary>
    public interface IBffLiveSegmentClient
    {
        /// <summary>
        /// Gets the live segment information for the given route.
        /// </summary>
        /// <param name="routeId">Identifies the route to retrieve live segments from</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns <see cref="LiveSegmentContractData"/> which contains information about
        /// the live segments - as in segments created dynamically based on the online user counts
        /// that are running on a given route.
        /// </returns>
        Task<LiveSegmentContractData> GetLiveSegmentsAsync(string routeId, CancellationToken ct = default);
    }
}
