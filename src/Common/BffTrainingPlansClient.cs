/*
 * Lists training plans, fetches one by id, and posts register and unregister requests for a plan
 * on the BFF host. Each method builds an operation from the shared IClient with
 * options.BffUrlHost, fills any {0} path template with the int id, and awaits ExecuteAsync with
 * ConfigureAwait(false). The three per-plan calls read the response as
 * TrainingPlanDetailContractData.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
  public class BffTrainingPlansClient : IBffTrainingPlansClient
  {
    private const string TrainingPlansList = "training-plans";
    /// <summary>
    /// The detail, register and unregister paths use the singular training-plan prefix, while the
    /// list path is plural. For example, id 12 gives training-plan/12/register.
    /// </summary>
    private const string TrainingPlanDetail = "training-plan/{0}";
    private const string TrainingPlanRegister = "training-plan/{0}/register";
    private const string TrainingPlanUnregister = "training-plan/{0}/unregister";

    private const string LimitQueryParamName = "limit";
    private const string OffsetQueryParamName = "offset";

    private readonly IClient client;
    private readonly BffClientOptions options;

    internal BffTrainingPlansClient(IClient client, BffClientOptions options)
    {
      this.options = options;
      this.client = client;
    }

    public async Task<IList<TrainingPlanContractData>> GetTrainingPlansAsync(int? offset, int? limit, CancellationToken ct = default)
    {
      // offset and limit are passed to WithQuery even when they are null, so whether a null is
      // sent is decided there.
      var operation = this.client.CreateGetOperation(options.BffUrlHost, TrainingPlansList, ct)
                                           .WithQuery(OffsetQueryParamName, offset)
                                           .WithQuery(LimitQueryParamName, limit);
      return await client.ExecuteAsync<List<TrainingPlanContractData>>(operation).ConfigureAwait(false);
    }

    public async Task<TrainingPlanDetailContractData> GetTrainingPlanDetailAsync(int trainingPlanId, CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, String.Format(TrainingPlanDetail, trainingPlanId), ct);

      return await client.ExecuteAsync<TrainingPlanDetailContractData>(operation).ConfigureAwait(false);
    }

    public async Task<TrainingPlanDetailContractData> RegisterToTrainingPlanAsync(int trainingPlanId, CancellationToken ct = default)
    {
      // This is a POST with no body: the plan id in the path is the whole request, and the
      // response is read as the plan detail.
      var operation = this.client.CreatePostOperation(options.BffUrlHost, String.Format(TrainingPlanRegister, trainingPlanId), ct);

      return await client.ExecuteAsync<TrainingPlanDetailContractData>(operation).ConfigureAwait(false);
    }

    public async Task<TrainingPlanDetailContractData> UnregisterFromTrainingPlanAsync(int trainingPlanId, CancellationToken ct = default)
    {
      // This mirrors the register call, differing only in the unregister path.
      var operation = this.client.CreatePostOperation(options.BffUrlHost, String.Format(TrainingPlanUnregister, trainingPlanId), ct);

      return await client.ExecuteAsync<TrainingPlanDetailContractData>(operation).ConfigureAwait(false);
    }
  }
}
