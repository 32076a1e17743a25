using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Client.Model.Exceptions;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    /// <summary>
    /// Reports backend reachability through the server-health endpoint.
    /// </summary>
    public class BffHealthClient : IBffHealthClient
    {
        private const string ServerHealthPath = "server-health";
    
        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffHealthClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        public async Task<bool> GetBffHealthyAsync(CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, ServerHealthPath, ct);

            // The raw response is used so that a non-success status maps to false instead of
            // failing in deserialization: ExecuteRawAsync throws BffApiException for it, caught
            // below. The using statement disposes the response.
            try
            {
                using var bffHealthResponse = await client.ExecuteRawAsync(op).ConfigureAwait(false);
                return bffHealthResponse.IsSuccessStatusCode;
            }
            catch (BffApiException)
            {
                return false;
            }
        }
    }
}
