using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF CONTENT API
    /// </summary>
    public interface IBffContentClient
    {
        /// <summary>
        /// Returns returns information about recently added avatar parts to the system
        /// </summary>
        /// <param name="limit">Limit</param>
        /// <param name="lastDaysCount">Days taken from now</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<NewContentListContractData<AvatarPartContractData>> GetNewAvatarPartsContentAsync(int? limit = null, int? lastDaysCount = null, CancellationToken ct = default);

        /// <summary>
        /// Returns information about recently added events to the system
        /// </summary>
        /// <param name="limit">Limit</param>
        /// <param name="lastDaysCount">Days taken from now</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<NewContentListContractData<EventContractData>> GetNewEventsContentAsync(int? limit = null, int? lastDaysCount = null, CancellationToken ct = default);

        /// <summary>
        /// Returns information about recently added challenges to the system
        /// </summary>
        /// <param name="limit">Limit</param>
        /// <param name="lastDaysCount">Days taken from now</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<NewContentListContractData<ChallengeContractData>> GetNewChallengesContentAsync(int? limit = null, int? lastDaysCount = null, CancellationToken ct = default);

        /// <summary>
        /// Returns information about recently added training plans to the system
        /// </summary>
        /// <param name="limit">Limit</param>
        /// <param name="lastDaysCount">Days taken from now</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<NewContentListContractData<TrainingPlanContractData>> GetNewTrainingPlansContentAsync(int? limit = null, int? lastDaysCount = null, CancellationToken ct = default);

        /// <summary>
        /// Returns information about recently added workouts to the system
        /// </summary>
        /// <param name="limit">Limit</param>
        /// <param name="lastDaysCount">Days taken from now</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<NewContentListContractData<WorkoutContractData>> GetNewWorkoutsContentAsync(int? limit = null, int? lastDaysCount = null, CancellationToken ct = default);

        /// <summary>
        /// Returns information about recently added routes to the system
        /// </summary>
        /// <param name="limit">Limit</param>
        /// <param name="lastDaysCount">Days taken from now</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<NewContentListContractData<RouteContractData>> GetNewRoutesContentAsync(int? limit = null, int? lastDaysCount = null, CancellationToken ct = default);
    }
}
