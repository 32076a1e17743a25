// A plain stand-in for the game's BFF server, which can't be had here. It serves every path and
// verb that the library's clients send, from in-memory data made at start (Data.cs), so that the
// library and its example can run. It is not the BFF: it only answers in the BFF's shapes.
// Start: dotnet run --project stubs/BffServer -- --urls http://127.0.0.1:5080
// The bearer token is the caller's user id (u1 to u4 exist).
using System.Globalization;
using BffServer;
using Microsoft.AspNetCore.Mvc;
using SoldeTia.Bff.Model.Response;
using Route = BffServer.Route;

var app = WebApplication.CreateBuilder(args).Build();
var data = Data.Seed();
var gate = new SemaphoreSlim(1);

// Every path but the health check and the activity media ones needs a known user's token; the
// requests are answered one at a time, as they all share the same data.
app.Use(async (context, next) =>
{
    var path = context.Request.Path.Value ?? string.Empty;
    var token = context.Request.Headers.Authorization.ToString();
    var user = token.StartsWith("Bearer ") ? data.Users.GetValueOrDefault(token.Substring(7)) : null;
    if (user == null && path != "/server-health" && !path.StartsWith("/activity/media/"))
    {
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        return;
    }

    context.Items["user"] = user;
    await gate.WaitAsync();
    try
    {
        await next();
    }
    finally
    {
        gate.Release();
    }
});

string Me(HttpContext context) => ((User)context.Items["user"]).FirebaseUid;
IResult Unprocessable(HttpContext context, string message) =>
    Results.Json(new ErrorTraceResponse { Message = message, TraceId = context.TraceIdentifier }, statusCode: StatusCodes.Status422UnprocessableEntity);
IEnumerable<T> Page<T>(IEnumerable<T> items, int? offset, int? limit) => items.Skip(offset ?? 0).Take(limit ?? int.MaxValue);
string[] Split(string list) => string.IsNullOrEmpty(list) ? Array.Empty<string>() : list.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
IEnumerable<T> Sort<T>(IEnumerable<T> items, string sort, string order, Func<string, Func<T, object>> key)
{
    var by = key(sort ?? "name");
    return by == null ? items : string.Equals(order, "desc", StringComparison.OrdinalIgnoreCase) ? items.OrderByDescending(by) : items.OrderBy(by);
}
Func<Route, object> RouteKey(string sort) => sort switch { "name" => r => r.Name, "distance" => r => r.Distance, "ascent" => r => r.Ascent, "rating" => r => r.Rating ?? 0, _ => null };
Func<Workout, object> WorkoutKey(string sort) => sort switch { "name" => w => w.Name, "duration" => w => w.Duration, _ => null };
double Popularity(object id) => data.Popularity.GetValueOrDefault(id.ToString());
IEnumerable<T> Newest<T>(IEnumerable<T> items, Func<T, DateTime> added, int days = 14) =>
    items.Where(i => added(i) >= DateTime.UtcNow.AddDays(-days)).OrderByDescending(added);
object Tile(string type, object id, string title) => new { ItemId = id.ToString(), Title = title, Type = type };
Route RouteOf(int id) => data.Routes.FirstOrDefault(r => r.Id == id);
Workout WorkoutOf(int id) => data.Workouts.FirstOrDefault(w => w.Id == id);
IEnumerable<Workout> Visible(HttpContext context) => data.Workouts.Where(w => w.Owner == null || w.Owner == Me(context));
object Registration(HttpContext context, Registrable r) => new { r.Id, r.Name, r.Reward, IsRegistered = r.Registered.Contains(Me(context)), Registered = r.Registered.Count };
IResult Register(HttpContext context, Registrable r, bool register)
{
    if (r == null)
    {
        return Results.NotFound();
    }

    if (register)
    {
        r.Registered.Add(Me(context));
    }
    else
    {
        r.Registered.Remove(Me(context));
    }

    return Results.Ok(Registration(context, r));
}
object EventDetail(HttpContext context, Event e) => new { e.Id, e.Name, e.RouteId, e.Start, e.Closed, IsRegistered = e.Riders.Contains(Me(context)), Riders = e.Riders.Count };
object RouteCollectionDetail(Collection c, IEnumerable<Route> routes) => new { c.Slug, c.Name, Routes = routes };
object WorkoutCollectionDetail(Collection c, IEnumerable<Workout> workouts) => new { c.Slug, c.Name, Workouts = workouts };
object Friend(string id) => data.Users[id];

// Recommendations: routes the user has not rated yet, best rated first; workouts outside the
// user's collections, most popular first.
List<Route> RoutesFor(string me) => data.Routes.Where(r => !r.Ratings.ContainsKey(me)).OrderByDescending(r => r.Rating ?? 0).ThenBy(r => r.Id).ToList();
List<Workout> WorkoutsFor(HttpContext context)
{
    var collected = data.WorkoutCollections.Where(c => c.Owner == Me(context)).SelectMany(c => c.ItemIds).ToHashSet();
    return Visible(context).Where(w => !collected.Contains(w.Id)).OrderByDescending(w => Popularity(w.Id)).ThenBy(w => w.Id).ToList();
}
IEnumerable<T> After<T>(List<T> items, Func<T, int> id, string recommendationId) =>
    items.Skip(items.FindIndex(i => id(i).ToString() == recommendationId) + 1);

List<Event> SpotlightEvents() => Newest(data.Events.Where(e => e.Start > DateTime.UtcNow), e => e.Added).ToList();
object Spotlight(HttpContext context) => new
{
    Workouts = Newest(Visible(context), w => w.Added).ToList(),
    Routes = Newest(data.Routes, r => r.Added).ToList(),
    TrainingPlans = Newest(data.TrainingPlans, p => p.Added).Select(p => Registration(context, p)).ToList(),
    Challenges = Newest(data.Challenges, c => c.Added).Select(c => Registration(context, c)).ToList(),
    Events = SpotlightEvents(),
    Rewards = Newest(data.Challenges, c => c.Added).Select(c => new { c.Id, Name = c.Reward }).ToList(),
};

app.MapGet("/server-health", () => Results.Ok("healthy"));

// Achievements
app.MapGet("/achievements", (HttpContext c) => data.Achievements.Where(a => data.Users[Me(c)].Achievements.Contains(a.Id)));
app.MapGet("/achievements/country-progress", (HttpContext c) =>
    new { Completed = data.Users[Me(c)].CountriesCompleted.Count, Total = data.Routes.Select(r => r.Country).Distinct().Count() });

// Activity; the media paths are authenticated by the session id alone.
app.MapGet("/activity/{activityId}/virtual-partner", (string activityId) =>
    data.Activities.FirstOrDefault(a => a.ActivityId == activityId) is { } a ? Results.Ok(a) : Results.NotFound());
string SignedUrl(HttpContext c, string session, string name) => $"{c.Request.Scheme}://{c.Request.Host}/media/{session}/{name}?signature={Math.Abs((session + name).GetHashCode()):x}";
app.MapGet("/activity/media/{sessionId}/{mediaType}", (HttpContext c, string sessionId, string mediaType) =>
    data.Sessions.TryGetValue(sessionId, out var s) && s.Media.FirstOrDefault(m => string.Equals(m.Value, mediaType, StringComparison.OrdinalIgnoreCase)).Key is { } name
        ? Results.Ok(SignedUrl(c, sessionId, name)) : Results.NotFound());
app.MapGet("/activity/media/{sessionId}", (HttpContext c, string sessionId) =>
    data.Sessions.TryGetValue(sessionId, out var s) ? Results.Ok(s.Media.Keys.Select(name => SignedUrl(c, sessionId, name))) : Results.NotFound());
app.MapPost("/activity/{activityId}/media/persist", (HttpContext c, string activityId, PersistBody body) =>
{
    var activity = data.Activities.FirstOrDefault(a => a.ActivityId == activityId);
    if (activity == null || !data.Sessions.TryGetValue(body.ActivitySession ?? string.Empty, out var session) || session.ActivityId != activityId)
    {
        return Results.NotFound();
    }

    var names = body.MediaNames ?? new List<string>();
    var missing = names.Where(n => !session.Media.ContainsKey(n)).ToList();
    if (missing.Count > 0)
    {
        return Unprocessable(c, "No such media in the session: " + string.Join(", ", missing));
    }

    foreach (var name in names)
    {
        session.Media.Remove(name);
        activity.PersistedMedia.Add(name);
    }

    return Results.Ok();
});

app.MapGet("/avatar-parts", () => new { AvatarParts = data.AvatarParts });

// Challenges
Registrable ChallengeOf(string id) => data.Challenges.FirstOrDefault(ch => ch.Id == id);
app.MapGet("/challenges", (HttpContext c, int? offset, int? limit) =>
    new { Items = Page(data.Challenges, offset, limit).Select(ch => Registration(c, ch)), TotalCount = data.Challenges.Count });
app.MapGet("/challenge/{id}", (HttpContext c, string id) => ChallengeOf(id) is { } ch ? Results.Ok(Registration(c, ch)) : Results.NotFound());
app.MapPost("/challenge/{id}/register", (HttpContext c, string id) => Register(c, ChallengeOf(id), true));
app.MapDelete("/challenge/{id}/unregister", (HttpContext c, string id) => Register(c, ChallengeOf(id), false));

// New content of one kind, newest first.
app.MapGet("/content/new/{type}", (HttpContext c, string type, int? limit, int? lastDaysCount) =>
{
    if (!Enum.TryParse<NewContentItemType>(type, out var kind))
    {
        return Results.NotFound();
    }

    var days = lastDaysCount ?? 30;
    IEnumerable<object> items = kind switch
    {
        NewContentItemType.AvatarPart => Newest(data.AvatarParts, i => i.Added, days),
        NewContentItemType.Event => Newest(data.Events, e => e.Added, days),
        NewContentItemType.Challenge => Newest(data.Challenges, ch => ch.Added, days).Select(ch => Registration(c, ch)),
        NewContentItemType.TrainingPlan => Newest(data.TrainingPlans, p => p.Added, days).Select(p => Registration(c, p)),
        NewContentItemType.Workout => Newest(Visible(c), w => w.Added, days),
        _ => Newest(data.Routes, r => r.Added, days),
    };
    return Results.Ok(new { ItemType = kind, Items = Page(items, 0, limit) });
});

// Events: content 0 is all, 1 upcoming, 2 those the user is registered to.
Event EventOf(string id) => data.Events.FirstOrDefault(e => e.Id == id);
app.MapGet("/events", (HttpContext c, int content, int? offset, int? limit) =>
    Page(data.Events.Where(e => content switch { 1 => e.Start > DateTime.UtcNow, 2 => e.Riders.Contains(Me(c)), _ => true }).OrderBy(e => e.Start), offset, limit));
app.MapGet("/event/{id}", (HttpContext c, string id) => EventOf(id) is { } e ? Results.Ok(new { Data = EventDetail(c, e) }) : Results.NotFound());
app.MapGet("/event/{id}/riders", (string id) => EventOf(id) is { } e ? Results.Ok(e.Riders.Select(Friend)) : Results.NotFound());
app.MapPost("/event/{id}/register", async (HttpContext c, string id) =>
{
    if (EventOf(id) is not { } e)
    {
        return Results.NotFound();
    }

    var body = c.Request.ContentLength > 0 ? await c.Request.ReadFromJsonAsync<Dictionary<string, string>>() : null;
    if (e.Closed && body?.GetValueOrDefault("passphrase") != e.Passphrase)
    {
        return Unprocessable(c, "Wrong passphrase for a closed event.");
    }

    e.Riders.Add(Me(c));
    return Results.Ok(new { Data = EventDetail(c, e) });
});
app.MapDelete("/event/{id}/unregister", (HttpContext c, string id) =>
{
    if (EventOf(id) is not { } e)
    {
        return Results.NotFound();
    }

    e.Riders.Remove(Me(c));
    return Results.Ok(new { Data = EventDetail(c, e) });
});
IEnumerable<Invitation> InvitationsOf(HttpContext c) => data.Invitations.Where(i => i.To == Me(c));
app.MapGet("/invitations/event", (HttpContext c, int? offset, int? limit) => Page(InvitationsOf(c), offset, limit));
app.MapGet("/invitations/event/count", (HttpContext c) => InvitationsOf(c).Count());
app.MapGet("/invitation/event/{id}", (HttpContext c, string id) =>
    InvitationsOf(c).FirstOrDefault(i => i.Id == id) is { } i ? Results.Ok(new { i.Id, i.From, Event = EventOf(i.EventId) }) : Results.NotFound());
app.MapDelete("/invitation/event/{id}", (HttpContext c, string id) =>
    data.Invitations.RemoveAll(i => i.Id == id && i.To == Me(c)) > 0 ? Results.Ok() : Results.NotFound());

// Featured: the best rated route, the next upcoming event and the newest workout; the workouts
// swimlane holds the most popular workouts.
app.MapGet("/featured/home/swimlane", (HttpContext c) => new[]
{
    data.Routes.OrderByDescending(r => r.Rating ?? 0).Select(r => Tile("route", r.Id, r.Name)).First(),
    data.Events.Where(e => e.Start > DateTime.UtcNow).OrderBy(e => e.Start).Select(e => Tile("event", e.Id, e.Name)).FirstOrDefault(),
    Visible(c).OrderByDescending(w => w.Added).Select(w => Tile("workout", w.Id, w.Name)).First(),
}.Where(t => t != null));
app.MapGet("/featured/workouts/swimlane", (HttpContext c) =>
    Visible(c).OrderByDescending(w => Popularity(w.Id)).ThenBy(w => w.Id).Take(3).Select(w => Tile("workout", w.Id, w.Name)));

// Friends
app.MapGet("/friends", (HttpContext c, int? offset, int? limit) => Page(data.Users[Me(c)].Friends.OrderBy(f => f).Select(Friend), offset, limit));
app.MapGet("/friends/counts", (HttpContext c) => new
{
    FriendsCount = data.Users[Me(c)].Friends.Count,
    FriendRequestsCount = data.FriendRequests.Count(r => r.ToFirebaseUid == Me(c)),
});
app.MapGet("/friend/{uid}", (HttpContext c, string uid) => data.Users[Me(c)].Friends.Contains(uid) ? Results.Ok(Friend(uid)) : Results.NotFound());
app.MapPost("/friend/request", (HttpContext c, SendFriendRequestModel body) =>
{
    if (!data.Users.ContainsKey(body.ToFirebaseUid ?? string.Empty))
    {
        return Results.NotFound();
    }

    if (body.ToFirebaseUid == Me(c) || data.Users[Me(c)].Friends.Contains(body.ToFirebaseUid))
    {
        return Unprocessable(c, "Already friends.");
    }

    var request = new FriendRequest { Id = "fr" + (data.FriendRequests.Count + 100), FromFirebaseUid = Me(c), ToFirebaseUid = body.ToFirebaseUid };
    data.FriendRequests.Add(request);
    return Results.Ok(request);
});
FriendRequest RequestTo(HttpContext c, string id) => data.FriendRequests.FirstOrDefault(r => r.ToFirebaseUid == Me(c) && (r.Id == id || r.FromFirebaseUid == id));
app.MapPost("/friend/request/{id}/accept", (HttpContext c, string id) =>
{
    if (RequestTo(c, id) is not { } request)
    {
        return Results.NotFound();
    }

    data.FriendRequests.Remove(request);
    data.Users[Me(c)].Friends.Add(request.FromFirebaseUid);
    data.Users[request.FromFirebaseUid].Friends.Add(Me(c));
    return Results.Ok(Friend(request.FromFirebaseUid));
});
app.MapDelete("/friend/request/{id}/reject", (HttpContext c, string id) =>
    RequestTo(c, id) is { } request && data.FriendRequests.Remove(request) ? Results.Ok() : Results.NotFound());

// Global challenge; the goal is 40,000 km.
object Global(HttpContext c) => new
{
    data.GlobalChallenge.Id,
    data.GlobalChallenge.Name,
    IsRegistered = data.GlobalChallenge.Registered.Contains(Me(c)),
    RewardsClaimed = data.GlobalRewardsClaimed.Contains(Me(c)),
    Progress = data.Users[Me(c)].GlobalProgress,
    Goal = 40000,
};
app.MapGet("/global-challenge", (HttpContext c) => Global(c));
app.MapPost("/global-challenge/register", (HttpContext c) =>
{
    data.GlobalChallenge.Registered.Add(Me(c));
    return Global(c);
});
app.MapPost("/global-challenge/claim", (HttpContext c) =>
{
    if (!data.GlobalChallenge.Registered.Contains(Me(c)))
    {
        return Results.Content("null", "application/json");
    }

    if (data.Users[Me(c)].GlobalProgress < 40000)
    {
        return Unprocessable(c, "The global challenge is not completed yet.");
    }

    data.GlobalRewardsClaimed.Add(Me(c));
    return Results.Ok(Global(c));
});
app.MapGet("/global-challenge/leaderboard", (HttpContext c, [FromQuery(Name = "friends-only")] bool friendsOnly) => new
{
    Entries = data.GlobalChallenge.Registered
        .Where(u => !friendsOnly || u == Me(c) || data.Users[Me(c)].Friends.Contains(u))
        .Select(u => new { data.Users[u].Name, Progress = data.Users[u].GlobalProgress })
        .OrderByDescending(e => e.Progress),
});

app.MapGet("/live-segments/{routeId:int}", (int routeId) =>
    RouteOf(routeId) is { } r ? Results.Ok(new { RouteId = r.Id, SegmentNames = r.Segments }) : Results.NotFound());
app.MapGet("/loading-screens", () => new { Screens = data.Routes.Select(r => $"loading/{r.Country.ToLowerInvariant()}-{r.Id}.jpg") });
app.MapGet("/misc/classic-trainers-parameters", () => data.Trainers);

// Multiplayer endpoints are on this host, one port per route or event.
app.MapGet("/multiplayer/endpoint/route/{routeId:int}", (HttpContext c, int routeId) =>
    RouteOf(routeId) is { } r ? Results.Ok(new { Host = c.Request.Host.Host, Port = 7000 + r.Id }) : Results.NotFound());
app.MapGet("/multiplayer/endpoint/event/{eventId}", (HttpContext c, string eventId) =>
    EventOf(eventId) is { } e ? Results.Ok(new { Host = c.Request.Host.Host, Port = 8000 + data.Events.IndexOf(e) }) : Results.NotFound());

// Notifications: the latest are those created since the session started, or all unseen ones.
IEnumerable<Notification> NotificationsOf(HttpContext c) => data.Notifications.Where(n => n.To == Me(c)).OrderByDescending(n => n.Created);
app.MapGet("/notifications", (HttpContext c, string sessionId, DateTime? sessionStart) =>
    NotificationsOf(c).Where(n => sessionStart.HasValue ? n.Created >= sessionStart.Value.ToUniversalTime() : !n.Seen));
app.MapGet("/notifications/history", (HttpContext c, string sessionId, DateTime createdBefore, int offset, int limit) =>
    Page(NotificationsOf(c).Where(n => n.Created < createdBefore.ToUniversalTime()), offset, limit));
app.MapPost("/notifications/seen", (HttpContext c, Dictionary<string, string[]> body) =>
{
    var ids = body.GetValueOrDefault("notificationIds") ?? Array.Empty<string>();
    var found = NotificationsOf(c).Where(n => ids.Contains(n.Id)).ToList();
    if (found.Count != ids.Length)
    {
        return Results.NotFound();
    }

    found.ForEach(n => n.Seen = true);
    return Results.Ok();
});
app.MapPost("/notifications/impression", (HttpContext c, Dictionary<string, string> body) =>
{
    if (NotificationsOf(c).FirstOrDefault(n => n.Id == body.GetValueOrDefault("notificationId")) is not { } n)
    {
        return Results.NotFound();
    }

    if (!Enum.TryParse<NotificationImpressionContractData>(body.GetValueOrDefault("impression"), true, out var impression))
    {
        return Unprocessable(c, "Unknown impression.");
    }

    n.Impression = impression.ToString().ToLowerInvariant();
    n.Seen |= impression == NotificationImpressionContractData.Opened;
    return Results.Ok();
});

// Recommendations; viewport and detail views make an item more popular.
app.MapGet("/recommendation/home/swimlane", (HttpContext c) => RoutesFor(Me(c)).Take(3).Select(r => Tile("route", r.Id, r.Name)));
app.MapGet("/recommendation/workouts/swimlane", (HttpContext c) => WorkoutsFor(c).Take(3).Select(w => Tile("workout", w.Id, w.Name)));
app.MapPost("/recommendation/viewport", (ViewBody body) =>
{
    data.Popularity[body.ItemId] = Popularity(body.ItemId) + body.Portion;
    return Results.Ok();
});
app.MapPost("/recommendation/detailview", (ViewBody body) =>
{
    data.Popularity[body.ItemId] = Popularity(body.ItemId) + 1 + (body.DurationInSeconds ?? 0) / 60.0;
    return Results.Ok();
});
app.MapGet("/recommendation/routes-to-item", (HttpContext c, int count, string scenario, string itemId) =>
{
    if (!int.TryParse(itemId, out var id) || RouteOf(id) is not { } item)
    {
        return Results.NotFound();
    }

    // The "country" scenario gives routes in the same country; any other, routes sharing a tag.
    var similar = RoutesFor(Me(c)).Where(r => r.Id != id && (scenario == "country" ? r.Country == item.Country : r.Tags.Intersect(item.Tags).Any()));
    return Results.Ok(similar.Take(count));
});
app.MapGet("/recommendation/routes-to-user", (HttpContext c, int count, string scenario) => RoutesFor(Me(c)).Take(count));
app.MapGet("/recommendation/workouts-to-user", (HttpContext c, int count, string scenario) => WorkoutsFor(c).Take(count));
app.MapGet("/recommendation/next-routes", (HttpContext c, int count, string recommendationId) => After(RoutesFor(Me(c)), r => r.Id, recommendationId).Take(count));
app.MapGet("/recommendation/next-workouts", (HttpContext c, int count, string recommendationId) => After(WorkoutsFor(c), w => w.Id, recommendationId).Take(count));

// Routes
app.MapGet("/routes", (string routeIds) => data.Routes.Where(r => Split(routeIds).Length == 0 || Split(routeIds).Contains(r.Id.ToString())));
app.MapGet("/routes/{id:int}", (int id) => RouteOf(id) is { } r ? Results.Ok(r) : Results.NotFound());
app.MapGet("/routes/search", (string searchQuery, int? minDistance, int? maxDistance, int? minAscended, int? maxAscended, string countries, string routeTags, int? offset, int? limit) =>
    Page(data.Routes.Where(r =>
        (string.IsNullOrEmpty(searchQuery) || r.Name.Contains(searchQuery, StringComparison.OrdinalIgnoreCase))
        && r.Distance >= (minDistance ?? 0) && r.Distance <= (maxDistance ?? int.MaxValue)
        && r.Ascent >= (minAscended ?? 0) && r.Ascent <= (maxAscended ?? int.MaxValue)
        && (Split(countries).Length == 0 || Split(countries).Contains(r.Country, StringComparer.OrdinalIgnoreCase))
        && (Split(routeTags).Length == 0 || Split(routeTags).Intersect(r.Tags).Any())), offset, limit));
app.MapGet("/routes/trending", (int? limit) => Page(data.Routes.OrderByDescending(r => Popularity(r.Id)).ThenByDescending(r => r.Rating ?? 0), 0, limit));
app.MapGet("/routes/countries", () => data.Routes.Select(r => r.Country).Distinct().Order());
app.MapGet("/routes/collections/global", () => data.RouteCollections.Where(rc => rc.Owner == null));
app.MapGet("/routes/collections", (HttpContext c) => data.RouteCollections.Where(rc => rc.Owner == Me(c)));
Collection RouteCollectionOf(HttpContext c, string slug) => data.RouteCollections.FirstOrDefault(rc => rc.Slug == slug && (rc.Owner == null || rc.Owner == Me(c)));
app.MapGet("/routes/collections/{slug}", (HttpContext c, string slug, int? offset, int? limit, string sort, string order) =>
    RouteCollectionOf(c, slug) is { } rc
        ? Results.Ok(RouteCollectionDetail(rc, Page(Sort(rc.ItemIds.Select(RouteOf), sort, order, RouteKey), offset, limit)))
        : Results.NotFound());
IResult ChangeRouteCollection(HttpContext c, string slug, RouteBody body, bool add)
{
    if (data.RouteCollections.FirstOrDefault(rc => rc.Slug == slug && rc.Owner == Me(c)) is not { } rc || !int.TryParse(body.RouteId, out var id) || RouteOf(id) == null)
    {
        return Results.NotFound();
    }

    rc.ItemIds.Remove(id);
    if (add)
    {
        rc.ItemIds.Add(id);
    }

    return Results.Ok(RouteCollectionDetail(rc, rc.ItemIds.Select(RouteOf)));
}
app.MapPost("/routes/collections/{slug}", (HttpContext c, string slug, RouteBody body) => ChangeRouteCollection(c, slug, body, true));
app.MapDelete("/routes/collections/{slug}", (HttpContext c, string slug, [FromBody] RouteBody body) => ChangeRouteCollection(c, slug, body, false));
app.MapGet("/routes/tags", () => data.Routes.SelectMany(r => r.Tags).Distinct().Order().Select(t => new { Name = t }));
app.MapPost("/routes/{id:int}/rate", (HttpContext c, int id, RateBody body) =>
{
    if (RouteOf(id) is not { } r)
    {
        return Results.NotFound();
    }

    if (body.Rating < 1 || body.Rating > 5)
    {
        return Unprocessable(c, "Rating must be from 1 to 5.");
    }

    r.Ratings[Me(c)] = body.Rating;
    return Results.Ok();
});
app.MapGet("/routes/{routeId:int}/virtual-partners", (int routeId, string username, string duration, string avgWkg, string orderBy, string orderDirection, int? limit, int? offset) =>
{
    // duration is the longest and avgWkg the lowest a partner may have.
    var maxDuration = double.TryParse(duration, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : double.MaxValue;
    var minWkg = double.TryParse(avgWkg, NumberStyles.Float, CultureInfo.InvariantCulture, out var w) ? w : 0;
    var partners = data.Activities.Where(a => a.RouteId == routeId && a.Duration <= maxDuration && a.AvgWkg >= minWkg
        && (string.IsNullOrEmpty(username) || a.Username.Contains(username, StringComparison.OrdinalIgnoreCase)));
    Func<Activity, object> key = orderBy switch { "avgWkg" => a => a.AvgWkg, "username" => a => a.Username, _ => a => a.Duration };
    return Page(string.Equals(orderDirection, "desc", StringComparison.OrdinalIgnoreCase) ? partners.OrderByDescending(key) : partners.OrderBy(key), offset, limit);
});
app.MapGet("/routes/ironman", (int? offset, int? limit) => Page(data.Routes.Where(r => r.Tags.Contains("ironman")), offset, limit));
app.MapGet("/routes/leaderboard/{routeId:int}", (int routeId) =>
    RouteOf(routeId) == null ? Results.NotFound() : Results.Ok(data.Activities.Where(a => a.RouteId == routeId).OrderBy(a => a.Duration).Select(a => new { a.Username, a.Duration })));

// Spotlight: what was added in the last two weeks.
app.MapGet("/spotlight", (HttpContext c) => Spotlight(c));
app.MapGet("/spotlight/swimlane-static", (HttpContext c) => new
{
    Tiles = Newest(data.Routes, r => r.Added).Select(r => Tile("route", r.Id, r.Name))
        .Concat(Newest(Visible(c), w => w.Added).Select(w => Tile("workout", w.Id, w.Name)))
        .Concat(SpotlightEvents().Select(e => Tile("event", e.Id, e.Name))),
});
app.MapGet("/spotlight/workouts", (HttpContext c) => Newest(Visible(c), w => w.Added));
app.MapGet("/spotlight/routes", () => Newest(data.Routes, r => r.Added));
app.MapGet("/spotlight/training-plans", (HttpContext c) => Newest(data.TrainingPlans, p => p.Added).Select(p => Registration(c, p)));
app.MapGet("/spotlight/challenges", (HttpContext c) => Newest(data.Challenges, ch => ch.Added).Select(ch => Registration(c, ch)));
app.MapGet("/spotlight/events", () => SpotlightEvents());
app.MapGet("/spotlight/rewards", () => Newest(data.Challenges, ch => ch.Added).Select(ch => new { ch.Id, Name = ch.Reward }));

// Training plans
Registrable PlanOf(int id) => data.TrainingPlans.FirstOrDefault(p => p.Id == id.ToString());
app.MapGet("/training-plans", (HttpContext c, int? offset, int? limit) => Page(data.TrainingPlans, offset, limit).Select(p => Registration(c, p)));
app.MapGet("/training-plan/{id:int}", (HttpContext c, int id) => PlanOf(id) is { } p ? Results.Ok(Registration(c, p)) : Results.NotFound());
app.MapPost("/training-plan/{id:int}/register", (HttpContext c, int id) => Register(c, PlanOf(id), true));
app.MapPost("/training-plan/{id:int}/unregister", (HttpContext c, int id) => Register(c, PlanOf(id), false));

// User; the segment and zones follow the user's FTP.
app.MapGet("/user", (HttpContext c) => data.Users[Me(c)]);
app.MapPost("/user", (HttpContext c, UpdateBody body) =>
{
    if (string.IsNullOrWhiteSpace(body.UserDetail?.Name))
    {
        return Unprocessable(c, "A name is required.");
    }

    data.Users[Me(c)].Name = body.UserDetail.Name;
    return Results.Ok(data.Users[Me(c)]);
});
app.MapGet("/user/segmentation/profile", (HttpContext c) => data.Users[Me(c)].Ftp switch
{
    < 200 => UserSegmentationProfileType.Newcomer,
    < 280 => UserSegmentationProfileType.Casual,
    _ => UserSegmentationProfileType.Competitive,
});
app.MapGet("/user/zones", (HttpContext c) => new { PowerZones = new[] { 55, 75, 90, 105, 120 }.Select(p => data.Users[Me(c)].Ftp * p / 100) });
app.MapGet("/user/estimated-ftp", (HttpContext c) => new { data.Users[Me(c)].Ftp });
app.MapGet("/user/datastore/get", (HttpContext c) => Results.Ok(data.Users[Me(c)].DataStore));
app.MapPost("/user/datastore/update", (HttpContext c, [FromBody] string store) => Results.Ok(data.Users[Me(c)].DataStore = store));

// Workouts; imported and synced workouts belong to the user who brought them.
app.MapGet("/workouts", (HttpContext c, string workoutIds) => Visible(c).Where(w => Split(workoutIds).Length == 0 || Split(workoutIds).Contains(w.Id.ToString())));
Workout VisibleWorkout(HttpContext c, int id) => Visible(c).FirstOrDefault(w => w.Id == id);
app.MapGet("/workout/{id:int}", (HttpContext c, int id) => VisibleWorkout(c, id) is { } w ? Results.Ok(w) : Results.NotFound());
app.MapPut("/workout/{id:int}", (HttpContext c, int id, WorkoutBody body) =>
{
    if (VisibleWorkout(c, id) is not { } w)
    {
        return Results.NotFound();
    }

    w.Name = body.Name ?? w.Name;
    w.Description = body.Description ?? w.Description;
    return Results.Ok(w);
});
app.MapDelete("/workout/{id:int}", (HttpContext c, int id) =>
{
    if (VisibleWorkout(c, id) is not { } w)
    {
        return Results.NotFound();
    }

    data.Workouts.Remove(w);
    data.WorkoutCollections.ForEach(wc => wc.ItemIds.Remove(id));
    return Results.Ok();
});
app.MapGet("/workouts/trending", (HttpContext c, int? offset, int? limit) => Page(Visible(c).OrderByDescending(w => Popularity(w.Id)).ThenBy(w => w.Id), offset, limit));
app.MapGet("/workouts/collections-global", () => data.WorkoutCollections.Where(wc => wc.Owner == null));
app.MapGet("/workouts/collections", (HttpContext c) => data.WorkoutCollections.Where(wc => wc.Owner == Me(c)));
Collection WorkoutCollectionOf(HttpContext c, string slug) => data.WorkoutCollections.FirstOrDefault(wc => wc.Slug == slug && (wc.Owner == null || wc.Owner == Me(c)));
app.MapGet("/workouts/collections/{slug}", (HttpContext c, string slug, int? offset, int? limit, string sort, string order) =>
    WorkoutCollectionOf(c, slug) is { } wc
        ? Results.Ok(WorkoutCollectionDetail(wc, Page(Sort(wc.ItemIds.Select(WorkoutOf), sort, order, WorkoutKey), offset, limit)))
        : Results.NotFound());
app.MapPut("/workouts/collections/{slug}", (HttpContext c, string slug, Dictionary<string, string[]> body) =>
{
    if (data.WorkoutCollections.FirstOrDefault(wc => wc.Slug == slug && wc.Owner == Me(c)) is not { } wc)
    {
        return Results.NotFound();
    }

    var add = body.GetValueOrDefault("addWorkoutIds") ?? Array.Empty<string>();
    var remove = body.GetValueOrDefault("removeWorkoutIds") ?? Array.Empty<string>();
    if (add.Any(id => !int.TryParse(id, out var n) || VisibleWorkout(c, n) == null))
    {
        return Results.NotFound();
    }

    wc.ItemIds.RemoveAll(id => remove.Contains(id.ToString()));
    wc.ItemIds.AddRange(add.Select(int.Parse).Where(id => !wc.ItemIds.Contains(id)));
    return Results.Ok(WorkoutCollectionDetail(wc, wc.ItemIds.Select(WorkoutOf)));
});
app.MapGet("/workouts/search", (HttpContext c, string searchQuery, int? minDuration, int? maxDuration, string searchRange, string workoutTags, int? offset, int? limit) =>
    // searchRange "mine" keeps the user's own workouts; any other value searches all of them.
    Page(Visible(c).Where(w =>
        (searchRange != "mine" || w.Owner == Me(c))
        && (string.IsNullOrEmpty(searchQuery) || w.Name.Contains(searchQuery, StringComparison.OrdinalIgnoreCase))
        && w.Duration >= (minDuration ?? 0) && w.Duration <= (maxDuration ?? int.MaxValue)
        && (Split(workoutTags).Length == 0 || Split(workoutTags).Intersect(w.Tags).Any())), offset, limit));
Workout AddWorkout(HttpContext c, string name, string description, int duration, string[] tags)
{
    var workout = new Workout { Id = data.Workouts.Max(w => w.Id) + 1, Name = name, Description = description, Duration = duration, Tags = tags, Owner = Me(c), Added = DateTime.UtcNow };
    data.Workouts.Add(workout);
    return workout;
}
app.MapPost("/workout/import", async (HttpContext c) =>
{
    var file = c.Request.HasFormContentType ? (await c.Request.ReadFormAsync()).Files.GetFile("file") : null;
    if (file == null || file.Length == 0)
    {
        return Unprocessable(c, "A non-empty file is required.");
    }

    return Results.Ok(AddWorkout(c, Path.GetFileNameWithoutExtension(file.FileName), $"Imported from {file.FileName} ({file.Length} bytes).", 60, Array.Empty<string>()));
});
app.MapGet("/workouts/tags", () => data.Workouts.SelectMany(w => w.Tags).Distinct().Order().Select(t => new { Name = t }));
app.MapPost("/workouts/external-sync/{providerId}", (HttpContext c, string providerId) =>
{
    if (!data.ProviderWorkouts.TryGetValue(providerId, out var synced))
    {
        return Results.NotFound();
    }

    foreach (var w in synced.Where(s => !Visible(c).Any(v => v.Owner == Me(c) && v.Name == s.Name)))
    {
        AddWorkout(c, w.Name, w.Description, w.Duration, w.Tags);
    }

    return Results.Ok();
});
app.MapGet("/workouts/ironman", (HttpContext c, int? offset, int? limit) => Page(Visible(c).Where(w => w.Tags.Contains("ironman")), offset, limit));

app.Run();

record PersistBody(string ActivitySession, List<string> MediaNames);
record RouteBody(string RouteId);
record RateBody(int Rating);
record ViewBody(string ItemId, double Portion, int? DurationInSeconds);
record WorkoutBody(string Name, string Description);
record UpdateBody(UserDetailBody UserDetail);
record UserDetailBody(string Name);
