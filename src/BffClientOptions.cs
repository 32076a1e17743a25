using System;
using System.IO;
using System.Text.Json;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// Settings shared by every client of one <see cref="BffClient"/>.
    /// </summary>
    public class BffClientOptions
    {
        /// <summary>
        /// Base URL of the BFF that every path is joined to, e.g. "https://host/bff/".
        /// </summary>
        public string BffUrlHost { get; set; }

        /// <summary>
        /// Optional logger; nothing is logged without one.
        /// </summary>
        public IBffClientLogger? Logger { get; set; }

        /// <summary>
        /// Reads a response body as the given type; System.Text.Json with web defaults unless set.
        /// </summary>
        public Func<Stream, Type, object?> DeserializationFunc { get; set; } =
            (stream, type) => JsonSerializer.Deserialize(stream, type, JsonSerializerOptions.Web);
    }
}
