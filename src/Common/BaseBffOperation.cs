/*
 * Holds one HTTP call to the BFF as mutable state: URL, method, query pairs, headers, a body
 * factory and cancellation. The fluent With* methods fill that state in, and CreateRequest turns
 * it into a new HttpRequestMessage each time it is called, so one operation can yield several
 * requests. A body is stored as bytes captured up front plus a factory that wraps them, because
 * content is disposed along with its request. A timeout links to whatever token was set before it,
 * so WithCancellationToken must come before WithRequestTimeout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;

namespace SoldeTia.Bff.Client.Common
{
    /// <summary>
    /// The one <see cref="IBffOperation"/> of the library. Every With* call changes this operation
    /// in place and returns it, and CreateRequest builds a new request from its state each time.
    /// </summary>
    internal class BaseBffOperation : IBffOperation
    {
        private readonly string url;
        private readonly HttpMethod method;
        /// <summary>
        /// A list rather than a dictionary, so one name can be added more than once and the pairs
        /// keep their insertion order in the query string.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> query = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Keyed by header name, so setting the same header twice keeps only the last value.
        /// </summary>
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        private Func<HttpContent>? content;
        private CancellationToken cancellationToken;
        /// <summary>
        /// Null until WithRequestTimeout is called; once set, its token replaces cancellationToken
        /// as the one callers see.
        /// </summary>
        private CancellationTokenSource? timeoutSource;

        public BaseBffOperation(string host, string path, HttpMethod method, BffClientOptions options)
        {
            // Joined by exactly one slash, so a leading slash in the path keeps the host's own path.
            this.url = host.TrimEnd('/') + "/" + path.TrimStart('/');
            this.method = method;
        }

        public string Id { get; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Once a request timeout is set, this token is also cancelled when the timeout passes.
        /// </summary>
        public CancellationToken CancellationToken => this.timeoutSource?.Token ?? this.cancellationToken;

        public HttpRequestMessage CreateRequest()
        {
            // Example: the pairs (offset, "0") and (q, "a b") give "offset=0&q=a%20b". With no
            // pairs the string is empty, and no '?' is appended.
            var queryString = string.Join("&", this.query.Select(
                q => Uri.EscapeDataString(q.Key) + "=" + Uri.EscapeDataString(q.Value)));
            var request = new HttpRequestMessage(this.method, queryString.Length == 0 ? this.url : this.url + "?" + queryString);
            foreach (var header in this.headers)
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            // The factory creates new content for every request, so each request owns its own
            // content and can dispose it. Content is null when no body was set.
            request.Content = this.content?.Invoke();
            return request;
        }

        public IBffOperation WithCancellationToken(CancellationToken ct)
        {
            // This only affects a timeout source created after this call, because
            // WithRequestTimeout links to the token held at that moment.
            this.cancellationToken = ct;
            return this;
        }

        public IBffOperation WithAuthToken(string? authToken)
        {
            // A null or empty token leaves any earlier Authorization header in place instead of
            // clearing it.
            if (!string.IsNullOrEmpty(authToken))
            {
                this.headers["Authorization"] = "Bearer " + authToken;
            }

            return this;
        }

        public IBffOperation WithQuery(string name, string value)
        {
            // Null and empty values are skipped. This is how the nullable overloads leave unset
            // parameters out of the query.
            if (!string.IsNullOrEmpty(value))
            {
                this.query.Add(new KeyValuePair<string, string>(name, value));
            }

            return this;
        }

        public IBffOperation WithQuery(string name, int? value)
        {
            // Invariant culture keeps the digits free of locale formatting. A null value becomes
            // null here and is then dropped by the string overload.
            return this.WithQuery(name, value?.ToString(CultureInfo.InvariantCulture));
        }

        public IBffOperation WithQuery(string name, bool? value)
        {
            // Sent as the lower-case literals true and false; null is omitted.
            return this.WithQuery(name, value.HasValue ? (value.Value ? "true" : "false") : null);
        }

        public IBffOperation WithQuery(string name, DateTime value, string format = IBffOperation.UtcTimeIso8601Format)
        {
            // The value is converted to UTC first, and ToUniversalTime treats a DateTime of
            // Unspecified kind as local time.
            return this.WithQuery(name, value.ToUniversalTime().ToString(format, CultureInfo.InvariantCulture));
        }

        public IBffOperation WithBody(object body)
        {
            // The body is serialized once, here, with web defaults. It uses the runtime type, so
            // derived and anonymous objects keep all their properties. The body must not be null,
            // because GetType is called on it.
            var json = JsonSerializer.SerializeToUtf8Bytes(body, body.GetType(), JsonSerializerOptions.Web);
            this.content = () =>
            {
                var jsonContent = new ByteArrayContent(json);
                jsonContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                return jsonContent;
            };
            return this;
        }

        /// <summary>
        /// The stream is read here, so it stays the caller's and each request gets its own copy.
        /// </summary>
        public IBffOperation WithFile(string fieldName, Stream fileStream, string fileName, string contentType)
        {
            using var buffer = new MemoryStream();
            // Copies from the stream's current position to its end. The caller's stream is neither
            // rewound nor disposed here.
            fileStream.CopyTo(buffer);
            var bytes = buffer.ToArray();
            this.content = () =>
            {
                var file = new ByteArrayContent(bytes);
                file.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                // Each call wraps a new ByteArrayContent in a new multipart form, under the given
                // field name and file name.
                return new MultipartFormDataContent { { file, fieldName, fileName } };
            };
            return this;
        }

        public IBffOperation WithLangHeader(string lang)
        {
            this.headers["Accept-Language"] = lang;
            return this;
        }

        public IBffOperation WithCacheControlHeader(CacheControlHeaderValue controlHeaderValue)
        {
            this.headers["Cache-Control"] = controlHeaderValue.ToString();
            return this;
        }

        public IBffOperation WithRequestTimeout(TimeSpan timeout)
        {
            // Linked to the token set so far, so either that token or the timeout cancels the
            // operation. Calling this again builds a new source from cancellationToken, not from
            // the earlier timeout, so only the latest timeout applies.
            this.timeoutSource = CancellationTokenSource.CreateLinkedTokenSource(this.cancellationToken);
            // The countdown starts when this is called, not when the request is sent.
            this.timeoutSource.CancelAfter(timeout);
            return this;
        }

        public IBffOperation WithFirebaseUidHeader(string firebaseUid)
        {
            this.headers["Firebase-Uid"] = firebaseUid;
            return this;
        }
    }
}
