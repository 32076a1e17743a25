/*
 * Declares asynchronous reads of spotlight content: one call returns the whole
 * SpotlightContractData, one returns swimlane data, and one per content kind returns workouts,
 * routes, training plans, challenges, events or rewards. None takes arguments beyond an optional
 * CancellationToken. The per-kind calls return concrete List types rather than IList.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    public interface IBffSpotlightClient
    {
        Task<SpotlightContractData> GetSpotlightDataAsync(CancellationToken ct = default);

        Task<SpotlightSwimlaneContractData> GetSpotlightSwimlaneDataAsync(CancellationToken ct = default);

        Task<List<WorkoutContractData>> GetSpotlightWorkoutsAsync(CancellationToken ct = default);

        Task<List<RouteContractData>> GetSpotlightRoutesAsync(CancellationToken ct = default);

        Task<List<TrainingPlanContractData>> GetSpotlightTrainingPlansAsync(CancellationToken ct = default);

        Task<List<ChallengeContractData>> GetSpotlightChallengesAsync(CancellationToken ct = default);

        Task<List<EventContractData>> GetSpotlightEventsAsync(CancellationToken ct = default);

        Task<List<SpotlightRewardContractData>> GetSpotlightRewardsAsync(CancellationToken ct = default);
    }
}
