/*
 * Declares the asynchronous contract for route queries, route collections, tags, ratings, virtual
 * partners and split leaderboards. Each member returns a Task, most carrying contract-data types
 * from the response model. Every method ends with an optional CancellationToken that defaults to
 * none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    public interface IBffRoutesClient
    {
        /// <summary>
        /// The identifiers arrive as one string rather than a collection.
        /// </summary>
        Task<IList<RouteContractData>> GetRoutesAsync(string routeIds, CancellationToken ct = default);

        Task<RouteDetailContractData> GetRouteDetailAsync(string routeId, CancellationToken ct = default);

        /// <summary>
        /// The numeric filters and the paging values are nullable ints, so a caller can pass null
        /// for a bound it does not set. countries and routeTags are plain strings, like routeIds.
        /// </summary>
        Task<IList<RouteContractData>> SearchRoutesAsync(string searchQuery, int? minDistance, int? maxDistance,
            int? minAscended, int? maxAscended, string countries, string routeTags,
            int? offset, int? limit, CancellationToken ct = default);

        Task<IList<RouteContractData>> GetTrendingRoutesAsync(int? limit, CancellationToken ct = default);

        Task<IList<string>> GetCountriesHavingRoutesAsync(CancellationToken ct = default);

        Task<IList<RouteCollectionContractData>> GetGlobalRouteCollectionsAsync(CancellationToken ct = default);

        Task<IList<RouteCollectionContractData>> GetRouteCollectionsAsync(CancellationToken ct = default);

        Task<RouteCollectionDetailContractData> GetRouteCollectionDetailAsync(string collectionSlug, int? offset,
            int? limit, string sort, string order, CancellationToken ct = default);

        /// <summary>
        /// Both adding and removing a route return RouteCollectionDetailContractData. This is the
        /// same type that GetRouteCollectionDetailAsync returns.
        /// </summary>
        Task<RouteCollectionDetailContractData> AddRouteToCollectionAsync(string collectionSlug, string routeId, CancellationToken ct = default);

        Task<RouteCollectionDetailContractData> RemoveRouteFromCollectionAsync(string collectionSlug, string routeId,
            CancellationToken ct = default);

        Task<List<TagsContractData>> GetRouteTagsAsync(CancellationToken ct = default);

        /// <summary>
        /// Returns a plain Task, so completion carries no result, and the int type itself sets no
        /// range on rating.
        /// </summary>
        Task RateRouteAsync(string routeId, int rating, CancellationToken ct = default);

        /// <summary>
        /// Unlike the other route methods, this one takes routeId as an int and yields an array
        /// rather than a list. duration and avgWkg are nullable doubles.
        /// </summary>
        Task<VirtualPartnerContractData[]> GetVirtualPartnersAsync(int routeId, string username, double? duration,
            double? avgWkg, string orderBy, string orderDirection, int? limit, int? offset,  CancellationToken ct = default);

        Task<IList<RouteContractData>> GetIronmanRoutesAsync(int? offset, int? limit, CancellationToken ct = default);

        /// <summary>
        /// Takes routeId as a string again and, like GetVirtualPartnersAsync, yields an array.
        /// </summary>
        Task<RouteSplitResultContractData[]> GetRouteSplitsLeaderboardAsync(string routeId, CancellationToken ct = default);
    }
}
