using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF RECOMMENDATION API
    /// </summary>
    public interface IBffRecommendationClient
    {
        /// <summary>
        /// Gets the featured routes and events for the home screen.
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns a list of <see cref="FeaturedTilesContractData"/>.
        /// Both ai driven and static content will be returned.
        /// </returns>
        Task<IList<FeaturedTilesContractData>> GetHomeFeaturedSwimlaneAsync(CancellationToken ct = default);

        /// <summary>
        /// Gets the featured workouts for the workouts screen.
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns a list of <see cref="FeaturedTilesContractData"/>.
        /// Both ai driven and static content will be returned.
        /// </returns>
        Task<IList<FeaturedTilesContractData>> GetWorkoutsFeaturedSwimlaneAsync(CancellationToken ct = default);

        /// <summary>
        /// Sets the view port portion of the recommended item that indicates how much of the swimlane tile was seen.
        /// </summary>
        /// <param name="itemId">Recommended id.</param>
        /// <param name="portion">The viewPort as a decimal percentage (0-1)</param>
        /// <param name="sessionId">client-generated id representing a browsing session</param>
        /// <param name="recommendationId">Recommendation id returned by server.</param>
        /// <param name="unixTimestamp">The unix timestamp indicating when the item's view port was set.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, response code 204 will be returned and the response body will be empty.
        /// </returns>
        Task SetViewPortAsync(string itemId, double portion, string sessionId, string? recommendationId = null, long? unixTimestamp = null, CancellationToken ct = default);

        /// <summary>
        /// Sets the item's detail view as seen at specific instance of time.
        /// </summary>
        /// <param name="itemId">the recommended item id</param>
        /// <param name="recommendationId">the recommendation id of the item, which was returned by the server.</param>
        /// <param name="durationInSeconds">The duration in seconds since the item's detail view was set.</param>
        /// <param name="unixTimestamp">unix timestamp indicating when the item's detail view was set.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, response code 204 will be returned and the response body will be empty.
        /// </returns>
        Task SetDetailViewAsync(string itemId, string? recommendationId = null, int? durationInSeconds = null, long? unixTimestamp = null, CancellationToken ct = default);

        /// <summary>
        /// Gets the recommended routes to a specified item
        /// </summary>
        /// <param name="count">The maximum amount of routes received per page</param>
        /// <param name="scenario">The scenario to choose which branch of Ai system to take (home, detail, royalty, etc)</param>
        /// <param name="itemId">The item id to receive the routes of (main tile detailed apges)</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns a list of <see cref="RouteContractData"/>.
        /// </returns>
        Task<List<RouteContractData>> GetRoutesToItemAsync(int count, string scenario, string itemId, CancellationToken ct = default);

        /// <summary>
        /// Gets the recommended routes to the currently authenticated user
        /// </summary>
        /// <param name="count">The maximum amount of routes received per page</param>
        /// <param name="scenario">The scenario to choose which branch of Ai system to take (home, detail, royalty, etc)</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns a list of <see cref="RouteContractData"/>.
        /// </returns>
        Task<List<RouteContractData>> GetRoutesToUserAsync(int count, string scenario, CancellationToken ct = default);

        /// <summary>
        /// Gets the recommendedworkouts to the currently authenticated user
        /// </summary>
        /// <param name="count">The maximum amount of workouts received per page</param>
        /// <param name="scenario">The scenario to choose which branch of Ai system to take (home, detail, royalty, etc)</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns a list of <see cref="WorkoutContractData"/>.
        /// </returns>
        Task<List<WorkoutContractData>> GetWorkoutsToUserAsync(int count, string scenario, CancellationToken ct = default);

        /// <summary>
        /// Gets the recommended routes to a currently authenticated user
        /// </summary>
        /// <param name="count">The maximum amount of routes received per page</param>
        /// <param name="recommendationId">The recommendation id to retrieve information for what users already received and relates their next page for consistency.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns a list of <see cref="RouteContractData"/>.
        /// </returns>
        Task<List<RouteContractData>> GetNextRoutesAsync(int count, string recommendationId, CancellationToken ct = default);

        /// <summary>
        /// Gets the recommended workouts to a currently authenticated user
        /// </summary>
        /// <param name="count">The maximum amount of workouts received per page</param>
        /// <param name="recommendationId">The recommendation id to retrieve information for what users already received and relates their next page for consistency.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns a list of <see cref="WorkoutContractData"/>.
        /// </returns>
        Task<List<WorkoutContractData>> GetNextWorkoutsAsync(int count, string recommendationId, CancellationToken ct = default);
    }
}
