/*
 * Wraps the BFF endpoints for events and event invitations: listing, detail, start list,
 * registration and invitation handling. Each method formats a route from a constant template and
 * creates a GET, POST or DELETE operation on the configured host through the injected client. It
 * then adds any optional query values, header or body, and awaits ExecuteAsync. Calls that return
 * event detail deserialize into a wrapper and unwrap its Data property, so callers receive null
 * when the wrapper is null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Requests;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    public class BffEventsClient : IBffEventsClient
    {
        /// <summary>
        /// Route templates. {0} takes a session or invitation id exactly as passed, with no
        /// escaping in this class.
        /// </summary>
        private const string EventsList = "events";
        private const string EventDetail = "event/{0}";
        private const string EventStartList = "event/{0}/riders";
        private const string EventRegister = "event/{0}/register";
        private const string EventUnregister = "event/{0}/unregister";
        /// <summary>
        /// Shared by fetching an invitation (GET) and rejecting it (DELETE).
        /// </summary>
        private const string EventInvitation = "invitation/event/{0}";
        private const string EventInvitationsList = "invitations/event";
        private const string EventInvitationsCount = "invitations/event/count";

        private const string LimitQueryParamName = "limit";
        private const string OffsetQueryParamName = "offset";
        private const string ContentQueryParamName = "content";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffEventsClient(IClient client, BffClientOptions options)
        {
            this.options = options;
            this.client = client;
        }

        public async Task<List<EventContractData>> GetEventsAsync(
            GetEventsContentType content,
            int? offset,
            int? limit,
            CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, EventsList, ct);
            // The content filter is always sent, as the enum's numeric value rather than its name,
            // so renumbering GetEventsContentType changes what the server receives.
            op.WithQuery(ContentQueryParamName, (int)content);

            // offset and limit are each left out of the query when null.
            if (offset.HasValue)
            {
                op.WithQuery(OffsetQueryParamName, offset.Value);
            }

            if (limit.HasValue)
            {
                op.WithQuery(LimitQueryParamName, limit.Value);
            }

            return await client.ExecuteAsync<List<EventContractData>>(op);
        }

        public async Task<EventDetailContractData> GetEventAsync(string eventSessionId, bool force = false, CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, string.Format(EventDetail, eventSessionId), ct);

            // With force set, a Cache-Control: no-cache header asks HTTP caches to revalidate
            // instead of serving a stored copy of the detail.
            if (force)
            {
                op.WithCacheControlHeader(new CacheControlHeaderValue
                {
                    NoCache = true,
                });
            }

            // The detail arrives inside a wrapper. The null-conditional access makes a null
            // wrapper yield null instead of throwing.
            var response = await client.ExecuteAsync<EventDetailContractDataWrapper>(op);
            return response?.Data;
        }

        public async Task<List<EventRiderData>> GetEventStartListAsync(string eventSessionId, CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, string.Format(EventStartList, eventSessionId), ct);

            return await client.ExecuteAsync<List<EventRiderData>>(op);
        }

        public async Task<EventDetailContractData> RegisterToEventAsync(
            string eventSessionId,
            string passphrase = default,
            CancellationToken ct = default)
        {
            var op = client.CreatePostOperation(options.BffUrlHost, string.Format(EventRegister, eventSessionId), ct);

            // A passphrase is sent only when non-empty, as a one-entry dictionary body under the
            // key passphrase. Otherwise the POST carries no body.
            if (!string.IsNullOrEmpty(passphrase))
            {
                op.WithBody(new Dictionary<string, string>
                {
                    { "passphrase", passphrase }
                });
            }

            var response = await client.ExecuteAsync<EventDetailContractDataWrapper>(op);
            return response?.Data;
        }

        public async Task<EventDetailContractData> UnregisterFromEventAsync(string eventSessionId, CancellationToken ct = default)
        {
            // Unregistering is a DELETE and, like registering, returns the updated event detail
            // unwrapped from its wrapper.
            var op = client.CreateDeleteOperation(options.BffUrlHost, string.Format(EventUnregister, eventSessionId), ct);

            var response = await client.ExecuteAsync<EventDetailContractDataWrapper>(op);
            return response?.Data;
        }

        public async Task<EventInvitationDetailContractData> GetEventInvitationAsync(string invitationId, CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, string.Format(EventInvitation, invitationId), ct);

            return await client.ExecuteAsync<EventInvitationDetailContractData>(op);
        }

        public async Task<List<EventInvitationContractData>> GetEventInvitationsAsync(
            int? offset,
            int? limit,
            CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, EventInvitationsList, ct);

            if (offset.HasValue)
            {
                op.WithQuery(OffsetQueryParamName, offset.Value);
            }

            if (limit.HasValue)
            {
                op.WithQuery(LimitQueryParamName, limit.Value);
            }

            return await client.ExecuteAsync<List<EventInvitationContractData>>(op);
        }

        public async Task<bool> RejectEventInvitationAsync(string invitationId, CancellationToken ct = default)
        {
            var op = client.CreateDeleteOperation(options.BffUrlHost, string.Format(EventInvitation, invitationId), ct);

            // The untyped ExecuteAsync reads no response data. True is returned whenever that call
            // completes, and no path here returns false.
            await client.ExecuteAsync(op);
            return true;
        }

        public async Task<int> GetEventInvitationsCountAsync(CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, EventInvitationsCount, ct);

            // The count endpoint's body is deserialized directly as an int.
            return await client.ExecuteAsync<int>(op);
        }
    }
}
