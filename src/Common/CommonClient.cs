/*
 * Runs every BFF call through one pipeline. The Create*Operation factories build a
 * BaseBffOperation from host, path, HTTP method, the shared options and a cancellation token. The
 * Execute methods send it through the injected executor, then call the subclass's ValidateAsync,
 * and the generic ExecuteAsync also calls DeserializeAsync. Failures go to HandleException, which
 * logs them and either throws a BffClientException wrapping the failure or returns so the original
 * exception is rethrown unchanged.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Client.Model.Exceptions;

namespace SoldeTia.Bff.Client.Common
{
    /// <summary>
    /// Subclasses supply only response validation and deserialization; building, sending and error
    /// handling stay here.
    /// </summary>
    internal abstract class CommonClient : IClient
    {
        private readonly IBffOperationExecutor executor;

        protected abstract Task<T> DeserializeAsync<T>(HttpResponseMessage response, CancellationToken ct);

        /// <summary>
        /// Returns no value, so it can stop the pipeline only by throwing; whatever it throws goes
        /// through the same error handling as send failures.
        /// </summary>
        protected abstract Task ValidateAsync(HttpResponseMessage response, CancellationToken ct);

        protected CommonClient(IBffOperationExecutor executor, BffClientOptions options)
        {
            this.executor = executor;
            Options = options;
        }

        protected BffClientOptions Options { get; }

        /// <summary>
        /// The token is attached at creation so later steps can read it back from
        /// operation.CancellationToken without a separate parameter.
        /// </summary>
        public IBffOperation CreateGetOperation(string host, string path, CancellationToken ct = default)
        {
            return new BaseBffOperation(host, path, HttpMethod.Get, this.Options)
                .WithCancellationToken(ct);
        }

        public IBffOperation CreatePostOperation(string host, string path, CancellationToken ct = default)
        {
            return new BaseBffOperation(host, path, HttpMethod.Post, this.Options)
                .WithCancellationToken(ct);
        }

        public IBffOperation CreateDeleteOperation(string host, string path, CancellationToken ct = default)
        {
            return new BaseBffOperation(host, path, HttpMethod.Delete, this.Options)
                .WithCancellationToken(ct);
        }

        public IBffOperation CreatePutOperation(string host, string path, CancellationToken ct = default)
        {
            return new BaseBffOperation(host, path, HttpMethod.Put, this.Options)
                .WithCancellationToken(ct);
        }

        /// <summary>
        /// Returns the response without disposing it, so on success the caller owns it; it skips
        /// HandleException, so failures here are neither logged nor wrapped.
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(IBffOperation operation)
        {
            // Declared outside the try so the catch can dispose a response that was received but
            // then failed validation.
            HttpResponseMessage? responseMessage = null;
            try
            {
                responseMessage = await this.executor.ExecuteBffOperationAsync(operation)
                    .ConfigureAwait(false);
                await this.ValidateAsync(responseMessage, operation.CancellationToken)
                    .ConfigureAwait(false);
                return responseMessage;
            }
            catch (Exception)
            {
                responseMessage?.Dispose();
                throw;
            }
        }

        public async Task<T> ExecuteAsync<T>(IBffOperation operation)
        {
            // Checked before the try so a null operation is not sent to HandleException, which
            // reads operation.Id and would wrap the error in its default case.
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            try
            {
                // The using disposes the response when the method leaves, after DeserializeAsync
                // has finished reading it.
                using var response = await this.executor.ExecuteBffOperationAsync(operation)
                    .ConfigureAwait(false);
                await this.ValidateAsync(response, operation.CancellationToken)
                    .ConfigureAwait(false);
                var result = await DeserializeAsync<T>(response, operation.CancellationToken)
                    .ConfigureAwait(false);
                this.Options.Logger?.LogDebug(
                    "Operation finished successfully [Id: {Id}]",
                    operation.Id);
                return result;
            }
            catch (Exception exception)
            {
                // When HandleException throws its own BffClientException, the rethrow below is
                // never reached; otherwise the original exception is rethrown with its stack trace
                // kept.
                HandleException(exception, this.Options, operation);
                throw;
            }
        }

        public async Task ExecuteAsync(IBffOperation operation)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            try
            {
                using var response = await this.executor.ExecuteBffOperationAsync(operation)
                    .ConfigureAwait(false);
                await this.ValidateAsync(response, operation.CancellationToken)
                    .ConfigureAwait(false);
                this.Options.Logger?.LogDebug(
                    "Operation finished successfully [Id: {Id}]",
                    operation.Id);
            }
            catch (Exception exception)
            {
                HandleException(exception, this.Options, operation);
                throw;
            }
        }

        /// <summary>
        /// The first matching case wins, so a type caught by an earlier case never reaches a later
        /// one. Only the HttpRequestException case and the default case throw here.
        /// </summary>
        private static void HandleException(Exception exception, BffClientOptions options, IBffOperation operation)
        {
            switch (exception)
            {
                case HttpRequestException httpRequestException:
                    LogExceptionWithInner(
                        httpRequestException,
                        (ex, msg, args) => options.Logger?.LogWarning(ex, msg, args),
                        "HTTP request failed [OperationId: {Id}]",
                        operation.Id);
                    // Callers get a BffClientException carrying the operation id, with the
                    // HttpRequestException as its inner exception.
                    throw new BffClientException(operation.Id, "HTTP request failed", httpRequestException);
                case BffApiErrorException apiErrorException:
                    options.Logger?.LogWarning(
                        apiErrorException,
                        "HTTP response was not valid " +
                        "[OperationId: {Id}, BffError: {@BffError}, StatusCode: {StatusCode}]",
                        operation.Id,
                        apiErrorException.Error,
                        apiErrorException.StatusCode);
                    // API error types are only logged here and then rethrown unchanged by the
                    // caller's throw.
                    break;
                case BffApiException apiException:
                {
                    var baseException = apiException.GetBaseException();
                    options.Logger?.LogWarning(
                        baseException,
                        "HTTP response failed " +
                        "[OperationId: {Id}, StatusCode: {StatusCode}, Message: {Message}]",
                        operation.Id,
                        apiException.StatusCode,
                        baseException.Message);
                    break;
                }
                case BffException bffException:
                    options.Logger?.LogWarning(
                        bffException,
                        "BFF Exception [OperationId: {Id}, Message: {Message}]",
                        operation.Id,
                        bffException.Message);
                    break;
                // Cancellation is logged at debug only and rethrown as is, so callers can still
                // catch OperationCanceledException.
                case OperationCanceledException _:
                    options.Logger?.LogDebug("Request was cancelled [OperationId: {Id}]", operation.Id);
                    break;
                default:
                    LogExceptionWithInner(
                        exception,
                        (exc, msg, args) => options.Logger?.LogError(exc, msg, args),
                        "Unexpected error during operation [OperationId: {Id}, ExceptionType: {ExceptionType}]",
                        operation.Id,
                        exception.GetType().Name);
                    throw new BffClientException(operation.Id, "Operation execution failed", exception);
            }
        }

        /// <summary>
        /// Logs the exception, then one entry for each inner exception down the chain; for example,
        /// an exception wrapping two nested ones produces three calls. With no logger set, the ?.
        /// in each lambda makes every call a no-op.
        /// </summary>
        private static void LogExceptionWithInner(Exception ex, Action<Exception, string, object[]?> logAction, string message, params object[] args)
        {
            logAction(ex, message, args);
            for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                logAction(inner, "Inner exception [Message: {Message}]", new object[] { inner.Message });
            }
        }
    }
}
