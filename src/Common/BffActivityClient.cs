/*
 * Wraps four activity endpoints whose paths carry ids filled in by string.Format. Three are GETs
 * that read a partner activity, one signed media URL, or a list of media URLs. The fourth is a
 * POST that stores named media for an activity and returns nothing to the caller. Every method
 * forwards its token into the operation it creates.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    /// <summary>
    /// Virtual partner activity and the media of a finished activity session.
    /// </summary>
    public class BffActivityClient : IBffActivityClient
    {
        /// <summary>
        /// Placeholders are filled in by string.Format with the ids exactly as given, without URL
        /// escaping.
        /// </summary>
        private const string VirtualPartnerActivity = "activity/{0}/virtual-partner";
        /// <summary>
        /// Example: session "s1" and media type "video" give "activity/media/s1/video".
        /// </summary>
        private const string ActivityMediaSignedUrl = "activity/media/{0}/{1}";
        private const string ActivityMediaUrls = "activity/media/{0}";
        private const string PersistActivityMedia = "activity/{0}/media/persist";

        private readonly IClient client;
        private readonly BffClientOptions options;

        internal BffActivityClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        public async Task<VirtualPartnerActivityContractData> GetVirtualPartnerActivityAsync(string activityId, CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, string.Format(VirtualPartnerActivity, activityId), ct);
            return await client.ExecuteAsync<VirtualPartnerActivityContractData>(op).ConfigureAwait(false);
        }

        public async Task<string> GetActivityMediaSignedUrlAsync(string activitySessionId, string mediaType, CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, string.Format(ActivityMediaSignedUrl, activitySessionId, mediaType), ct);
            // The body is read through the options' deserializer as a string. With the default
            // JSON reader, the body must be a JSON string literal.
            return await client.ExecuteAsync<string>(op).ConfigureAwait(false);
        }

        public async Task<List<string>> GetActivityMediaUrlsAsync(string activitySessionId, CancellationToken ct = default)
        {
            var op = client.CreateGetOperation(options.BffUrlHost, string.Format(ActivityMediaUrls, activitySessionId), ct);
            return await client.ExecuteAsync<List<string>>(op).ConfigureAwait(false);
        }

        public async Task PersistActivityMediaAsync(string activityId, string activitySession, IList<string> mediaNames, CancellationToken ct = default)
        {
            // The body is an anonymous object whose property names come from the parameter names
            // activitySession and mediaNames.
            var op = client.CreatePostOperation(options.BffUrlHost, string.Format(PersistActivityMedia, activityId), ct)
                .WithBody(new { activitySession, mediaNames });
            // The non-generic ExecuteAsync is awaited only for completion; nothing is returned to
            // the caller.
            await client.ExecuteAsync(op).ConfigureAwait(false);
        }
    }
}
