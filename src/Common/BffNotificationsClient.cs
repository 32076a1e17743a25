/*
 * Reads and updates the user's notifications through the BFF. The two list methods send GETs keyed
 * by session id: the latest list takes an optional session start, and the history takes a
 * created-before cut-off plus required paging. The seen and impression methods validate their
 * input and throw before any request is built. They then POST a dictionary body and await the
 * untyped ExecuteAsync, which returns no data.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    public class BffNotificationsClient : IBffNotificationsClient
    {
        private const string LatestNotificationsList = "notifications";
        private const string NotificationsHistoryList = "notifications/history";
        private const string NotificationsSeen = "notifications/seen";
        private const string NotificationImpression = "notifications/impression";

        private const string LimitQueryParamName = "limit";
        private const string OffsetQueryParamName = "offset";
        /// <summary>
        /// sessionId is added to both list queries in every case; this class does not check it for
        /// null or empty.
        /// </summary>
        private const string SessionIdQueryParamName = "sessionId";
        private const string CreatedBeforeQueryParamName = "createdBefore";
        private const string SessionStartQueryParamName = "sessionStart";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffNotificationsClient(IClient client, BffClientOptions options)
        {
            this.options = options;
            this.client = client;
        }

        public async Task<List<NotificationContractData>> GetLatestNotificationsAsync(
            string sessionId,
            DateTime? sessionStart = default,
            CancellationToken ct = default)
        {
            var op = client
                .CreateGetOperation(options.BffUrlHost, LatestNotificationsList, ct)
                .WithQuery(SessionIdQueryParamName, sessionId);

            if (sessionStart.HasValue)
            {
                // The format string ends in a literal Z; WithQuery converts the DateTime to UTC
                // first, so a Local or Unspecified value is sent as its UTC time.
                op.WithQuery(SessionStartQueryParamName, sessionStart.Value, IBffOperation.UtcTimeIso8601Format);
            }

            return await client.ExecuteAsync<List<NotificationContractData>>(op);
        }

        /// <summary>
        /// offset and limit are non-nullable here, so both are always sent, unlike the optional
        /// paging of the other list methods.
        /// </summary>
        public async Task<List<NotificationContractData>> GetNotificationsHistoryAsync(
            string sessionId,
            DateTime createdBefore,
            int offset,
            int limit,
            CancellationToken ct = default)
        {
            // createdBefore is required and goes through the same UTC ISO 8601 format as
            // sessionStart.
            var op = client
                .CreateGetOperation(options.BffUrlHost, NotificationsHistoryList, ct)
                .WithQuery(SessionIdQueryParamName, sessionId)
                .WithQuery(CreatedBeforeQueryParamName, createdBefore, IBffOperation.UtcTimeIso8601Format)
                .WithQuery(OffsetQueryParamName, offset)
                .WithQuery(LimitQueryParamName, limit);

            return await client.ExecuteAsync<List<NotificationContractData>>(op);
        }

        public async Task SetNotificationsAsSeenAsync(string[] notificationIds, CancellationToken ct = default)
        {
            // A null array and an empty array are both rejected with ArgumentNullException, so no
            // request is sent with nothing to mark.
            if (notificationIds == null || notificationIds.Length == 0)
            {
                throw new ArgumentNullException(nameof(notificationIds));
            }

            var op = client
                .CreatePostOperation(options.BffUrlHost, NotificationsSeen, ct)
                .WithBody(new Dictionary<string, string[]>
                {
                    { "notificationIds", notificationIds }
                });

            await client.ExecuteAsync(op);
        }

        public async Task SetNotificationImpressionAsync(
            string notificationId,
            NotificationImpressionContractData impression,
            CancellationToken ct = default)
        {
            // Only the id is checked, and the check runs before any request is built.
            if (string.IsNullOrEmpty(notificationId))
            {
                throw new ArgumentNullException(nameof(notificationId));
            }

            // The impression is sent as its ToString() text in lower case, next to the id, with
            // both as string values.
            var op = client
                .CreatePostOperation(options.BffUrlHost, NotificationImpression, ct)
                .WithBody(new Dictionary<string, string>
                {
                    { "notificationId", notificationId },
                    { "impression", impression.ToString().ToLower() }
                });

            await client.ExecuteAsync(op);
        }
    }
}
