/*
 * Fetches the whole avatar-part catalogue in one GET on the shared client, with no paging or query
 * parameters, and returns it as a single object.
 */
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    /// <summary>
    /// Fetches every avatar part with a single GET request.
    /// </summary>
    public class BffAvatarPartsClient : IBffAvatarPartsClient
    {
        private const string GetPath = "avatar-parts";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffAvatarPartsClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        public async Task<AllAvatarPartsContractData> GetAllAvatarPartsAsync(CancellationToken ct = default)
        {
            // The host is taken from options at call time, and the caller's token travels on the
            // operation.
            var op = client.CreateGetOperation(options.BffUrlHost, GetPath, ct);
            return await client.ExecuteAsync<AllAvatarPartsContractData>(op).ConfigureAwait(false);
        }
    }
}
