/*
 * Fetches the parameter sets for classic trainers from the BFF with one GET on the configured
 * host, awaited with ConfigureAwait(false).
 */
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    public class BffMiscClient : IBffMiscClient
    {
        private const string ClassicTrainersParametersRequest = "misc/classic-trainers-parameters";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffMiscClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        public async Task<ClassicTrainerParametersContractData[]> GetClassicTrainersParametersAsync(CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, ClassicTrainersParametersRequest, ct);

            // The response is deserialized as an array, not as a List like the list endpoints of
            // the other clients.
            return await client.ExecuteAsync<ClassicTrainerParametersContractData[]>(op).ConfigureAwait(false);
        }
    }
}
