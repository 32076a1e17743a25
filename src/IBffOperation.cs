using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// Represents an ongoing operation towards the Bff
    /// </summary>
    public interface IBffOperation
    {
        /// <summary>
        /// The default format of a c4wa utc time.
        /// </summary>
        public const string UtcTimeIso8601Format = "yyyy-MM-ddTHH:mm:ssZ";

        /// <summary>
        /// Unique ID of the operation
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Creates request from the current state of the operation
        /// </summary>
        /// <returns>HttpRequestMessage instance with Headers, Query, Body and ContentHeaders attached</returns>
        HttpRequestMessage CreateRequest();

        /// <summary>
        /// The token is kept on the operation and later passed to validation and deserialization as
        /// well.
        /// </summary>
        IBffOperation WithCancellationToken(CancellationToken ct);

        /// <summary>
        /// The token set by WithCancellationToken; the client's create methods always set it, to
        /// CancellationToken.None when none is given.
        /// </summary>
        CancellationToken CancellationToken { get; }

        /// <summary>
        /// Takes a nullable token.
        /// </summary>
        IBffOperation WithAuthToken(string? authToken);

        /// <summary>
        /// Defines a query parameter to the operation
        /// </summary>
        /// <param name="name">Name of the query parameter</param>
        /// <param name="value">Value of the query parameter</param>
        /// <returns>An operation instance with query parameter defined</returns>
        IBffOperation WithQuery(string name, string value);

        /// <summary>
        /// Defines a query parameter to the operation
        /// </summary>
        /// <param name="name">Name of the query parameter</param>
        /// <param name="value">Value of the query parameter</param>
        /// <returns>An operation instance with query parameter defined</returns>
        IBffOperation WithQuery(string name, int? value);

        /// <summary>
        /// Defines a query parameter to the operation
        /// </summary>
        /// <param name="name">Name of the query parameter</param>
        /// <param name="value">Value of the query parameter</param>
        /// <returns>An operation instance with query parameter defined</returns>
        IBffOperation WithQuery(string name, bool? value);

        /// <summary>
        /// Defines a query parameter to the operation
        /// </summary>
        /// <param name="name">Name of the query parameter</param>
        /// <param name="value">Value of the query parameter</param>
        /// <param name="format">Format of the DateTime</param>
        /// <returns>An operation instance with query parameter defined</returns>
        IBffOperation WithQuery(string name, DateTime value, string format = UtcTimeIso8601Format);

        /// <summary>
        /// Defines the JSON body of the operation - if object is FileStreamResult file stream will be used as body
        /// </summary>
        /// <param name="body">Object to be serialized as JSON or a FileStreamResult to use as body</param>
        /// <returns>An operation instance with query parameter defined</returns>
        IBffOperation WithBody(object body);

        /// <summary>
        /// Defines the upload file with multipart form data. This also defines the body of the request.
        /// </summary>
        /// <param name="fieldName">Name of the form parameter</param>
        /// <param name="fileStream">Content to upload</param>
        /// <param name="fileName">File name</param>
        /// <param name="contentType">Media type of the content</param>
        /// <returns>An operation instance with query parameter defined</returns>
        IBffOperation WithFile(string fieldName, Stream fileStream, string fileName, string contentType);

        /// <summary>
        /// Adds Accept-Language header to the request
        /// </summary>
        /// <param name="lang">Accepted content language</param>
        /// <returns>An operation instance with Accept-Language header defined</returns>
        IBffOperation WithLangHeader(string lang);

        /// <summary>
        /// Overrides the cache control header of the operation.
        /// </summary>
        /// <returns>An operation instance with cache control header defined</returns>
        public IBffOperation WithCacheControlHeader(CacheControlHeaderValue controlHeaderValue);

        /// <summary>
        /// Overrides the request timeout of the operation.
        /// </summary>
        /// <returns>An operation instance with request timeout defined</returns>
        public IBffOperation WithRequestTimeout(TimeSpan timeout);

        /// <summary>
        /// Adds the Firebase-Uid header for internal endpoints.
        /// </summary>
        /// <param name="firebaseUid">Firebase user's UID</param>
        /// <returns>An operation instance with Accept-Language header defined</returns>
        IBffOperation WithFirebaseUidHeader(string firebaseUid);
    }
}
