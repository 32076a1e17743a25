/*
 * Defines the internal request layer. The Create*Operation methods build an IBffOperation from a
 * host, a path and an HTTP verb. The three ExecuteAsync variants run it and either return nothing,
 * return a T, or return the raw HttpResponseMessage.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace SoldeTia.Bff.Client
{
    internal interface IClient
    {
        IBffOperation CreateGetOperation(string host, string path, CancellationToken ct = default);

        IBffOperation CreatePostOperation(string host, string path, CancellationToken ct = default);

        IBffOperation CreateDeleteOperation(string host, string path, CancellationToken ct = default);

        IBffOperation CreatePutOperation(string host, string path, CancellationToken ct = default);

        /// <summary>
        /// The cancellation token is bound when the operation is created, so the execute overloads
        /// take only the operation.
        /// </summary>
        Task ExecuteAsync(IBffOperation operation);
        Task<T> ExecuteAsync<T>(IBffOperation operation);
        Task<HttpResponseMessage> ExecuteRawAsync(IBffOperation operation);
    }
}
