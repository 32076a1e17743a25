/*
 * Exposes the route catalogue of the BFF host: lookup by id, search, trending lists, country and
 * tag lists, route collections, ratings, virtual partners, Ironman routes and split leaderboards.
 * Each method builds an operation from the shared IClient using options.BffUrlHost and a relative
 * path; some paths are filled from a {0} template with string.Format. The method then adds query
 * values or an anonymous-object body and awaits ExecuteAsync with ConfigureAwait(false), so
 * continuations do not resume on the caller's synchronization context. Responses are deserialized
 * into lists or arrays of route contract types.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
  public class BffRoutesClient : IBffRoutesClient
  {
    /// <summary>
    /// Templates with {0} are filled by string.Format with the id or slug exactly as passed. For
    /// example, routeId "42" yields routes/42, and collection slug "climbs" yields
    /// routes/collections/climbs.
    /// </summary>
    private const string RoutesEndpoint = "routes";
    private const string RouteDetail = "routes/{0}";
    private const string SearchRoutes = "routes/search";
    private const string TrendingRoutes = "routes/trending";
    private const string CountriesHavingRoutes = "routes/countries";
    private const string GlobalRouteCollections = "routes/collections/global";
    private const string RouteCollections = "routes/collections";
    private const string RouteCollectionDetail = "routes/collections/{0}";
    private const string RouteTagsEndpoint = "routes/tags";
    /// <summary>
    /// Unlike the other templates, this one receives an int id; for example, 7 gives
    /// routes/7/virtual-partners.
    /// </summary>
    private const string VirtualPartnersEndpoint = "routes/{0}/virtual-partners";
    private const string IronmanRoutesEndpoint = "routes/ironman";
    private const string RouteSplitsLeaderboard = "routes/leaderboard/{0}";

    /// <summary>
    /// These paging names are shared by search, collection detail, virtual partners and the Ironman
    /// call.
    /// </summary>
    private const string LimitQueryParamName = "limit";
    private const string OffsetQueryParamName = "offset";

    private readonly IClient client;
    private readonly BffClientOptions options;

    /// <summary>
    /// The constructor is internal, so only code in this assembly creates the client. The
    /// references are stored without checks and reused by every call.
    /// </summary>
    internal BffRoutesClient(IClient client, BffClientOptions options)
    {
      this.options = options;
      this.client = client;
    }

    public async Task<IList<RouteContractData>> GetRoutesAsync(string routeIds, CancellationToken ct = default)
    {
      // routeIds is one string sent under a single routeIds query key, so the caller decides how
      // several ids are joined.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, RoutesEndpoint, ct).WithQuery("routeIds", routeIds);
      return await client.ExecuteAsync<List<RouteContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<RouteDetailContractData> GetRouteDetailAsync(string routeId, CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, string.Format(RouteDetail, routeId), ct);
      return await client.ExecuteAsync<RouteDetailContractData>(operation).ConfigureAwait(false);
    }

    public async Task<IList<RouteContractData>> SearchRoutesAsync(string searchQuery, int? minDistance, int? maxDistance, int? minAscended, int? maxAscended, string countries, string routeTags, int? offset, int? limit, CancellationToken ct = default)
    {
      // All nine filters are passed to WithQuery whether or not they are set, so what happens to a
      // null is left to WithQuery. countries and routeTags are single strings, so any list format
      // is the caller's choice.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, SearchRoutes, ct)
       .WithQuery("searchQuery", searchQuery)
       .WithQuery("minDistance", minDistance)
       .WithQuery("maxDistance", maxDistance)
       .WithQuery("minAscended", minAscended)
       .WithQuery("maxAscended", maxAscended)
       .WithQuery("countries", countries)
       .WithQuery("routeTags", routeTags)
       .WithQuery(OffsetQueryParamName, offset)
       .WithQuery(LimitQueryParamName, limit);


      return await client.ExecuteAsync<List<RouteContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<IList<RouteContractData>> GetTrendingRoutesAsync(int? limit, CancellationToken ct = default)
    {
      // Only limit is sent; this call has no offset.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, TrendingRoutes, ct)
       .WithQuery(LimitQueryParamName, limit);


      return await client.ExecuteAsync<List<RouteContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<IList<string>> GetCountriesHavingRoutesAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, CountriesHavingRoutes, ct);

      // The list is deserialized as List<string> and returned through the IList signature.
      return await client.ExecuteAsync<List<string>>(operation).ConfigureAwait(false);
    }

    public async Task<IList<RouteCollectionContractData>> GetGlobalRouteCollectionsAsync(CancellationToken ct = default)
    {
      // Global and non-global collections share one result type and differ only in their path.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, GlobalRouteCollections, ct);

      return await client.ExecuteAsync<List<RouteCollectionContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<IList<RouteCollectionContractData>> GetRouteCollectionsAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, RouteCollections, ct);

      return await client.ExecuteAsync<List<RouteCollectionContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<RouteCollectionDetailContractData> GetRouteCollectionDetailAsync(string collectionSlug, int? offset, int? limit, string sort, string order, CancellationToken ct = default)
    {
      // The slug goes into the path, while paging and sorting go into the query in the order
      // offset, limit, sort, order.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, string.Format(RouteCollectionDetail, collectionSlug), ct)
       .WithQuery(OffsetQueryParamName, offset)
       .WithQuery(LimitQueryParamName, limit)
       .WithQuery("sort", sort)
       .WithQuery("order", order);

      return await client.ExecuteAsync<RouteCollectionDetailContractData>(operation).ConfigureAwait(false);
    }

    public async Task<RouteCollectionDetailContractData> AddRouteToCollectionAsync(string collectionSlug, string routeId, CancellationToken ct = default)
    {
      // This POST and the DELETE below target the same collection path with the same RouteId body,
      // so only the HTTP method distinguishes adding from removing. Both deserialize the response
      // as RouteCollectionDetailContractData.
      var operation = this.client.CreatePostOperation(options.BffUrlHost, string.Format(RouteCollectionDetail, collectionSlug), ct)
                                  .WithBody(new { RouteId = routeId });
      return await client.ExecuteAsync<RouteCollectionDetailContractData>(operation).ConfigureAwait(false);
    }

    public async Task<RouteCollectionDetailContractData> RemoveRouteFromCollectionAsync(string collectionSlug, string routeId, CancellationToken ct = default)
    {
      var operation = this.client.CreateDeleteOperation(options.BffUrlHost, string.Format(RouteCollectionDetail, collectionSlug), ct)
                                    .WithBody(new { RouteId = routeId });
      return await client.ExecuteAsync<RouteCollectionDetailContractData>(operation).ConfigureAwait(false);
    }

    public async Task<List<TagsContractData>> GetRouteTagsAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, RouteTagsEndpoint, ct);

      return await client.ExecuteAsync<List<TagsContractData>>(operation).ConfigureAwait(false);
    }

    public async Task RateRouteAsync(string routeId, int rating, CancellationToken ct = default)
    {
      // The path is formatted inline rather than from a constant; routeId "42" gives
      // routes/42/rate. The body carries the value under Rating.
      var operation = this.client.CreatePostOperation(options.BffUrlHost, string.Format("routes/{0}/rate", routeId), ct).WithBody(new { Rating = rating });
      await client.ExecuteAsync(operation).ConfigureAwait(false);
    }

    /// <summary>
    /// duration and avgWkg are turned into invariant-culture strings before WithQuery, while limit
    /// and offset stay nullable ints; a null double becomes null and is left out of the query.
    /// </summary>
    public async Task<VirtualPartnerContractData[]> GetVirtualPartnersAsync(int routeId, string username, double? duration, double? avgWkg, string orderBy, string orderDirection, int? limit, int? offset, CancellationToken ct = default)
    {
      // As a worked case, a duration of 1234.5 is sent as "1234.5" whatever the thread culture is,
      // where a culture with a comma decimal separator would otherwise give "1234,5".
      var operation = this.client.CreateGetOperation(options.BffUrlHost, string.Format(VirtualPartnersEndpoint, routeId), ct)
      .WithQuery("username", username)
      .WithQuery("duration", duration?.ToString(CultureInfo.InvariantCulture))
      .WithQuery("avgWkg", avgWkg?.ToString(CultureInfo.InvariantCulture))
      .WithQuery("orderBy", orderBy)
      .WithQuery("orderDirection", orderDirection)
      .WithQuery(LimitQueryParamName, limit)
      .WithQuery(OffsetQueryParamName, offset)
      ;

      return await client.ExecuteAsync<VirtualPartnerContractData[]>(operation).ConfigureAwait(false);
    }

    public async Task<IList<RouteContractData>> GetIronmanRoutesAsync(int? offset, int? limit, CancellationToken ct = default)
    {
      // Unlike the other paged calls in this class, offset and limit are added only when they have
      // a value, and then as plain ints through .Value. With offset null and limit 20, only limit
      // is added.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, IronmanRoutesEndpoint, ct);

      if (offset.HasValue)
      {
        operation.WithQuery(OffsetQueryParamName, offset.Value);
      }
      if (limit.HasValue)
      {
        operation.WithQuery(LimitQueryParamName, limit.Value);
      }

      return await client.ExecuteAsync<List<RouteContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<RouteSplitResultContractData[]> GetRouteSplitsLeaderboardAsync(string routeId, CancellationToken ct = default)
    {
      // routeId is a string here, so the path is routes/leaderboard/ followed by the text exactly
      // as passed, and the result is read as an array.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, string.Format(RouteSplitsLeaderboard, routeId), ct);

      return await client.ExecuteAsync<RouteSplitResultContractData[]>(operation).ConfigureAwait(false);
    }
  }
}
