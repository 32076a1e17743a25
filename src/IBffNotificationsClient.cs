using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF NOTIFICATIONS API
    /// </summary>
    public interface IBffNotificationsClient
    {
        /// <summary>
        /// Returns a list of notifications based on the specified filter on the request.
        /// </summary>
        /// <param name="sessionId">Device identifier of the authenticated user.</param>
        /// <param name="createdBefore"></param>
        /// <param name="offset">paging ....</param>
        /// <param name="limit">paging ....</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success a list of notifications is returned <see cref="List{NotificationContractData}"/>.</returns>
        Task<List<NotificationContractData>> GetNotificationsHistoryAsync(
            string sessionId,
            DateTime createdBefore,
            int offset,
            int limit,
            CancellationToken ct = default);

        /// <summary>
        /// Gets the latest notifications.
        /// </summary>
        /// <param name="sessionId">Device identifier of the authenticated user.</param>
        /// <param name="sessionStart"><see cref="DateTime"/> indicating app start time.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success a list of notifications <see cref="List{NotificationContractData}"/>.</returns>
        Task<List<NotificationContractData>> GetLatestNotificationsAsync(
            string sessionId,
            DateTime? sessionStart = null,
            CancellationToken ct = default);

        /// <summary>
        /// Sets the provided notifications as seen.
        /// </summary>
        /// <param name="notificationIds">(Required) The collection of identifier of the notifications to mark as seen.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success check status code.</returns>
        Task SetNotificationsAsSeenAsync(
            string[] notificationIds,
            CancellationToken ct = default);

        /// <summary>
        /// Sets the notification impression data for the provided notification id.
        /// </summary>
        /// <param name="notificationId">Received notification id</param>
        /// <param name="impression">Impression data</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success check status code.</returns>
        Task SetNotificationImpressionAsync(
            string notificationId, NotificationImpressionContractData impression,
            CancellationToken ct = default);
    }
}
