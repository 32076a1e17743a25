/*
 * Reads the spotlight sections of the BFF host, each from its own fixed path: a combined spotlight
 * object, a static swimlane, and separate lists of workouts, routes, training plans, challenges,
 * events and rewards. Every method takes only a cancellation token and builds a GET operation from
 * the shared IClient with options.BffUrlHost. It then awaits ExecuteAsync with
 * ConfigureAwait(false) to deserialize the body into the matching contract type. No query values
 * or bodies are sent, and the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
  public class BffSpotlightClient : IBffSpotlightClient
  {
    /// <summary>
    /// The bare spotlight path returns one combined SpotlightContractData, while each sub-path
    /// returns a single section.
    /// </summary>
    private const string SpotlightDataEndpoint = "spotlight";
    private const string SpotlightSwimlaneEndpoint = "spotlight/swimlane-static";
    private const string SpotlightWorkoutsEndpoint = "spotlight/workouts";
    private const string SpotlightRoutesEndpoint = "spotlight/routes";
    private const string SpotlightTrainingPlansEndpoint = "spotlight/training-plans";
    private const string SpotlightChallengesEndpoint = "spotlight/challenges";
    private const string SpotlightEventsEndpoint = "spotlight/events";
    private const string SpotlightRewardsEndpoint = "spotlight/rewards";

    private readonly IClient client;
    private readonly BffClientOptions options;

    /// <summary>
    /// The constructor is internal, and both references are stored unchecked for use by every call.
    /// </summary>
    internal BffSpotlightClient(IClient client, BffClientOptions options)
    {
      this.client = client;
      this.options = options;
    }

    public async Task<SpotlightContractData> GetSpotlightDataAsync(CancellationToken ct = default)
    {
      // The combined object and the static swimlane are single objects; the methods below return
      // lists.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, SpotlightDataEndpoint, ct);

      return await client.ExecuteAsync<SpotlightContractData>(operation).ConfigureAwait(false);
    }

    public async Task<SpotlightSwimlaneContractData> GetSpotlightSwimlaneDataAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, SpotlightSwimlaneEndpoint, ct);

      return await client.ExecuteAsync<SpotlightSwimlaneContractData>(operation).ConfigureAwait(false);
    }

    public async Task<List<WorkoutContractData>> GetSpotlightWorkoutsAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, SpotlightWorkoutsEndpoint, ct);

      return await client.ExecuteAsync<List<WorkoutContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<List<RouteContractData>> GetSpotlightRoutesAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, SpotlightRoutesEndpoint, ct);

      return await client.ExecuteAsync<List<RouteContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<List<TrainingPlanContractData>> GetSpotlightTrainingPlansAsync(CancellationToken ct = default)
    {
      // Each list method differs from the others only in its path and in the element type that
      // ExecuteAsync is asked to produce.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, SpotlightTrainingPlansEndpoint, ct);
      return await client.ExecuteAsync<List<TrainingPlanContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<List<ChallengeContractData>> GetSpotlightChallengesAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, SpotlightChallengesEndpoint, ct);
      return await client.ExecuteAsync<List<ChallengeContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<List<EventContractData>> GetSpotlightEventsAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, SpotlightEventsEndpoint, ct);
      return await client.ExecuteAsync<List<EventContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<List<SpotlightRewardContractData>> GetSpotlightRewardsAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, SpotlightRewardsEndpoint, ct);
      return await client.ExecuteAsync<List<SpotlightRewardContractData>>(operation).ConfigureAwait(false);
    }
  }
}
