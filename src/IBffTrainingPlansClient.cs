/*
 * Declares asynchronous calls for paging training plans with nullable offset and limit, fetching
 * one plan's detail by int id, and registering or unregistering for a plan.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    public interface IBffTrainingPlansClient
    {
        Task<IList<TrainingPlanContractData>> GetTrainingPlansAsync(int? offset, int? limit, CancellationToken ct = default);

        Task<TrainingPlanDetailContractData> GetTrainingPlanDetailAsync(int trainingPlanId, CancellationToken ct = default);

        /// <summary>
        /// Register and unregister return the same detail type as GetTrainingPlanDetailAsync, so
        /// the change call itself yields plan detail.
        /// </summary>
        Task<TrainingPlanDetailContractData> RegisterToTrainingPlanAsync(int trainingPlanId, CancellationToken ct = default);

        Task<TrainingPlanDetailContractData> UnregisterFromTrainingPlanAsync(int trainingPlanId, CancellationToken ct = default);
    }
}
