/*
 * Turns HTTP responses into typed results for the base client, reading the body as a stream
 * through the configured deserialization function. Failed responses become exceptions: 422 and 500
 * bodies are first parsed as an error trace, while other statuses carry only the code.
 */
namespace SoldeTia.Bff.Client.Rest
{
	using SoldeTia.Bff.Client.Common;
	using SoldeTia.Bff.Client.Model.Exceptions;
	using SoldeTia.Bff.Model.Response;

	using Microsoft.Extensions.Logging;
	using System;
	using System.Net;
	using System.Net.Http;
	using System.Threading;
	using System.Threading.Tasks;

	internal class RestClient : CommonClient
	{
		public RestClient(IBffOperationExecutor executor, BffClientOptions options) : base(executor, options)
		{
		}

		protected override async Task<T> DeserializeAsync<T>(HttpResponseMessage response, CancellationToken ct)
		{
			await using var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

			// The cast assumes DeserializationFunc returns an instance of T; any other type throws
			// InvalidCastException.
			return (T)this.Options.DeserializationFunc(stream, typeof(T));
		}

		protected override async Task ValidateAsync(HttpResponseMessage response, CancellationToken ct)
		{
			if (response.IsSuccessStatusCode)
				return;

			if (response.StatusCode == HttpStatusCode.UnprocessableEntity || response.StatusCode == HttpStatusCode.InternalServerError)
			{
				var validationResult = await this.TryDeserializeAsync<ErrorTraceResponse>(response, ct).ConfigureAwait(false);
				throw new BffApiErrorException(response.StatusCode, validationResult);
			}

			throw new BffApiException(response.StatusCode);
		}

		private async Task<T> TryDeserializeAsync<T>(HttpResponseMessage response, CancellationToken ct)
		{
			try
			{
				return await DeserializeAsync<T>(response, ct).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				this.Options.Logger?.LogWarning(ex, "Deserialization error: {Cause}", ex.Message);
				// On a malformed error body, ValidateAsync still throws BffApiErrorException, just
				// with a default (null) trace.
				return default!;
			}
		}
	}
}
