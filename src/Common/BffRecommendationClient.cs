/*
 * Wraps the recommendation endpoints of the BFF host as typed async calls. Every method follows
 * one sequence: it asks the shared IClient for a GET or POST operation built from
 * options.BffUrlHost and a relative path, attaches query values or a body, and then hands the
 * operation back to the same IClient to execute. The read methods deserialize the response into
 * lists of featured tiles, routes or workouts. SetViewPortAsync and SetDetailViewAsync post event
 * data and return no value. The class holds no state beyond the two references its constructor is
 * given.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
  public class BffRecommendationClient : IBffRecommendationClient
  {
    /// <summary>
    /// Each path is relative and has no leading slash; it is passed together with
    /// options.BffUrlHost to the operation factory.
    /// </summary>
    private const string ViewPortEndpoint = "recommendation/viewport";
    private const string DetailViewEndpoint = "recommendation/detailview";
    private const string RoutesToItemEndpoint = "recommendation/routes-to-item";
    private const string RoutesToUserEndpoint = "recommendation/routes-to-user";
    private const string WorkoutsToUserEndpoint = "recommendation/workouts-to-user";
    private const string NextRoutesEndpoint = "recommendation/next-routes";
    private const string NextWorkoutsEndpoint = "recommendation/next-workouts";
    private const string HomeSwimlaneEndpoint = "recommendation/home/swimlane";
    private const string WorkoutsSwimlaneEndpoint = "recommendation/workouts/swimlane";

    /// <summary>
    /// These names also serve as body keys: the POST bodies below reuse itemId and
    /// recommendationId, so renaming one of these constants changes both the query name and the
    /// body field.
    /// </summary>
    private const string CountQueryParamName = "count";
    private const string ScenarioQueryParamName = "scenario";
    private const string ItemIdQueryParamName = "itemId";
    private const string RecommendationIdQueryParamName = "recommendationId";

    private readonly IClient client;
    private readonly BffClientOptions options;

    /// <summary>
    /// The constructor is internal, so instances can only be created inside this assembly. Both
    /// arguments are stored as given with no null check, so a null only shows up when a method
    /// first uses it.
    /// </summary>
    internal BffRecommendationClient(IClient client, BffClientOptions options)
    {
      this.client = client;
      this.options = options;
    }

    /// <summary>
    /// The home and workouts swimlanes differ only in their path, and both deserialize into an
    /// IList of FeaturedTilesContractData.
    /// </summary>
    public async Task<IList<FeaturedTilesContractData>> GetHomeFeaturedSwimlaneAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, HomeSwimlaneEndpoint, ct);
      return await client.ExecuteAsync<IList<FeaturedTilesContractData>>(operation);
    }

    public async Task<IList<FeaturedTilesContractData>> GetWorkoutsFeaturedSwimlaneAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, WorkoutsSwimlaneEndpoint, ct);
      return await client.ExecuteAsync<IList<FeaturedTilesContractData>>(operation);
    }

    public async Task SetViewPortAsync(string itemId, double portion, string sessionId, string recommendationId = null, long? unixTimestamp = null, CancellationToken ct = default)
    {
      // Optional arguments are still added to the dictionary when they are null, so the body
      // always has the same five keys. portion and sessionId use literal keys, while itemId and
      // recommendationId use the shared constants.
      var operation = this.client.CreatePostOperation(options.BffUrlHost, ViewPortEndpoint, ct).WithBody(new Dictionary<string, Object>
      {
        { ItemIdQueryParamName, itemId },
        { "portion", portion },
        { "sessionId", sessionId },
        { RecommendationIdQueryParamName, recommendationId },
        { "unixTimestamp", unixTimestamp },
      });
      // This uses the non-generic ExecuteAsync because nothing is read back from the response.
      await client.ExecuteAsync(operation);
    }

    public async Task SetDetailViewAsync(string itemId, string recommendationId = null, int? durationInSeconds = null, long? unixTimestamp = null, CancellationToken ct = default)
    {
      // This has the same shape as SetViewPortAsync without portion and sessionId: four keys, with
      // null optional values kept as entries, posted to the detail-view path.
      var operation = this.client.CreatePostOperation(options.BffUrlHost, DetailViewEndpoint, ct).WithBody(new Dictionary<string, Object>
      {
        { ItemIdQueryParamName, itemId },
        { "durationInSeconds", durationInSeconds },
        { RecommendationIdQueryParamName, recommendationId },
        { "unixTimestamp", unixTimestamp },
      });
      await client.ExecuteAsync(operation);
    }

    public async Task<List<RouteContractData>> GetRoutesToItemAsync(int count, string scenario, string itemId, CancellationToken ct = default)
    {
      // Query values are appended in the order count, scenario, itemId. For example, count 5,
      // scenario "x" and item "abc" give the operation the pairs count 5, scenario x and itemId
      // abc.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, RoutesToItemEndpoint, ct).WithQuery(CountQueryParamName, count).WithQuery(ScenarioQueryParamName, scenario).WithQuery(ItemIdQueryParamName, itemId);
      return await client.ExecuteAsync<List<RouteContractData>>(operation);
    }
    public async Task<List<RouteContractData>> GetRoutesToUserAsync(int count, string scenario, CancellationToken ct = default)
    {
      // This is the same as GetRoutesToItemAsync but without itemId; GetWorkoutsToUserAsync below
      // differs only in its path and its result type.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, RoutesToUserEndpoint, ct).WithQuery(CountQueryParamName, count).WithQuery(ScenarioQueryParamName, scenario);
      return await client.ExecuteAsync<List<RouteContractData>>(operation);
    }
    public async Task<List<WorkoutContractData>> GetWorkoutsToUserAsync(int count, string scenario, CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, WorkoutsToUserEndpoint, ct).WithQuery(CountQueryParamName, count).WithQuery(ScenarioQueryParamName, scenario);
      return await client.ExecuteAsync<List<WorkoutContractData>>(operation);
    }
    public async Task<List<RouteContractData>> GetNextRoutesAsync(int count, string recommendationId, CancellationToken ct = default)
    {
      // The next-routes and next-workouts calls replace scenario with recommendationId. They send
      // it under the same key that the POST methods use in their bodies.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, NextRoutesEndpoint, ct).WithQuery(CountQueryParamName, count).WithQuery(RecommendationIdQueryParamName, recommendationId);
      return await client.ExecuteAsync<List<RouteContractData>>(operation);
    }
    public async Task<List<WorkoutContractData>> GetNextWorkoutsAsync(int count, string recommendationId, CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, NextWorkoutsEndpoint, ct).WithQuery(CountQueryParamName, count).WithQuery(RecommendationIdQueryParamName, recommendationId);
      return await client.ExecuteAsync<List<WorkoutContractData>>(operation);
    }
  }
}
