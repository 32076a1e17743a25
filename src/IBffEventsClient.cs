using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Requests;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF EVENTS API
    /// </summary>
    public interface IBffEventsClient
    {
        /// <summary>
        /// Returns a list of events based on the specified filter on the request.
        /// </summary>
        /// <param name="content">the filter of which type of events to return.<see cref="GetEventsContentType"/></param>
        /// <param name="offset">paging - the beginning of the range of items to return.</param>
        /// <param name="limit">paging - how many items the query should return.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success a list of events <see cref="List{EventContractData}"/>.</returns>
        Task<List<EventContractData>> GetEventsAsync(
            GetEventsContentType content,
            int? offset,
            int? limit,
            CancellationToken ct = default);

        /// <summary>
        /// Returns a detailed information about the event specified by the eventSessionId.
        /// </summary>
        /// <param name="eventSessionId">the id of the event.</param>
        /// <param name="force">set to true to retrieve latest state from backend if multiple events with the same id exit (optional, default to false)</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success detailed information about the requested event <see cref="EventDetailContractData"/>.</returns>
        Task<EventDetailContractData> GetEventAsync(string eventSessionId, bool force = false, CancellationToken ct = default);

        /// <summary>
        /// Registers the authenticated user to this event.
        /// </summary>
        /// <param name="eventSessionId">the id of the event.</param>
        /// <param name="passphrase">for the closed events this has to be provided.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success detailed information about the requested event <see cref="EventDetailContractData"/>.</returns>
        Task<EventDetailContractData> RegisterToEventAsync(string eventSessionId, string? passphrase = null, CancellationToken ct = default);

        /// <summary>
        /// Unregisters the authenticated user from this event.
        /// </summary>
        /// <param name="eventSessionId">the id of the event.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success detailed information about the requested event <see cref="EventDetailContractData"/>.</returns>
        Task<EventDetailContractData> UnregisterFromEventAsync(string eventSessionId, CancellationToken ct = default);

        /// <summary>
        /// Gets the event invitation by the invitation ID.
        /// </summary>
        /// <param name="invitationId">The invitation id.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<EventInvitationDetailContractData> GetEventInvitationAsync(string invitationId, CancellationToken ct = default);

        /// <summary>
        /// Gets a list of event invitation
        /// </summary>
        /// <param name="offset">paging - the beginning of the range of items to return.</param>
        /// <param name="limit">paging - how many items the query should return.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success a list of event invitations <see cref="List{EventInvitationContractData}"/>.</returns>
        Task<List<EventInvitationContractData>> GetEventInvitationsAsync(int? offset, int? limit, CancellationToken ct = default);

        /// <summary>
        /// Delete event invitation.
        /// </summary>
        /// <param name="invitationId">The invitation id.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<bool> RejectEventInvitationAsync(string invitationId, CancellationToken ct = default);

        /// <summary>
        /// Gets a count of the event invitation.
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success the count of the event invitations <see cref="List{EventInvitationContractData}"/>.</returns>
        Task<int> GetEventInvitationsCountAsync(CancellationToken ct = default);

        /// <summary>
        /// Get a list of registered users for the requested event
        /// </summary>
        /// <param name="eventSessionId">the id of the event.</param>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>On success a list of registered users <see cref="List{EventRiderData}"/>.</returns>
        Task<List<EventRiderData>> GetEventStartListAsync(string eventSessionId, CancellationToken ct = default);
    }
}
