// A short example of the library in use: the caller's own executor and logger, one BffClient,
// and a few calls printed. Start: dotnet run --project example -- http://127.0.0.1:5080/ <userId>
using System.Text.RegularExpressions;
using SoldeTia.Bff.Client;
using SoldeTia.Bff.Model.Requests;

if (args.Length < 2)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <bff url> <user id>");
    return 2;
}

var bff = new BffClient(new HttpExecutor(new HttpClient(), args[1]), new BffClientOptions { BffUrlHost = args[0], Logger = new ConsoleLogger() });

Console.WriteLine($"BFF healthy: {await bff.Health.GetBffHealthyAsync()}");

var user = await bff.User.GetUserAsync();
Console.WriteLine($"User: {user.Name} ({user.FirebaseUid})");

var routes = await bff.Routes.SearchRoutesAsync(null, 20, null, null, null, null, "climb", 0, 10);
Console.WriteLine($"Climbs of 20 km or more: {string.Join(", ", routes.Select(r => $"{r.Name} (#{r.Id})"))}");

var upcoming = await bff.Events.GetEventsAsync(GetEventsContentType.Upcoming, 0, 1);
var registered = await bff.Events.RegisterToEventAsync(upcoming[0].Id);
Console.WriteLine($"Registered to {registered.Name}: {registered.IsRegistered}");
return 0;

/// <summary>
/// The caller's pipeline: sets the user's token and language on each operation and sends it.
/// </summary>
class HttpExecutor : IBffOperationExecutor
{
    private readonly HttpClient http;
    private readonly string authToken;

    public HttpExecutor(HttpClient http, string authToken)
    {
        this.http = http;
        this.authToken = authToken;
    }

    public async Task<HttpResponseMessage> ExecuteBffOperationAsync(IBffOperation operation)
    {
        using var request = operation.WithAuthToken(authToken).WithLangHeader("en").CreateRequest();
        return await http.SendAsync(request, operation.CancellationToken);
    }
}

/// <summary>
/// Writes the library's log lines to the console.
/// </summary>
class ConsoleLogger : IBffClientLogger
{
    public void LogDebug(string message, params object[] values) => Write("debug", null, message, values);

    public void LogInformation(string message, params object[] values) => Write("info", null, message, values);

    public void LogWarning(string message, params object[] values) => Write("warn", null, message, values);

    public void LogWarning(Exception ex, string message, params object[] values) => Write("warn", ex, message, values);

    public void LogError(string message, params object[] values) => Write("error", null, message, values);

    public void LogError(Exception ex, string message, params object[] values) => Write("error", ex, message, values);

    private static void Write(string level, Exception ex, string message, object[] values)
    {
        var next = 0;
        var text = Regex.Replace(message, @"\{@?\w+\}", m => next < values.Length ? $"{values[next++]}" : m.Value);
        Console.WriteLine($"[{level}] {text}{(ex == null ? string.Empty : ": " + ex.Message)}");
    }
}
