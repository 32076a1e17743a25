/*
 * Fetches the loading-screen content from the BFF with one GET that takes no parameters,
 * deserialized into a LoadingScreensContractData and awaited with ConfigureAwait(false).
 */
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    public class BffLoadingScreensClient : IBffLoadingScreensClient
    {
        /// <summary>
        /// Fixed route, with no placeholders.
        /// </summary>
        private const string GetPath = "loading-screens";
        
        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffLoadingScreensClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        public async Task<LoadingScreensContractData> GetAsync(CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, GetPath, ct);
            return await client.ExecuteAsync<LoadingScreensContractData>(op).ConfigureAwait(false);
        }
    }
}
