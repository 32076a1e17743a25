// Part of the plain stand-in for the game's BFF server (see Program.cs): the in-memory data it
// serves, made anew at every start and changed only by the requests it answers.
using System.Text.Json.Serialization;

namespace BffServer
{
    public class User
    {
        public string FirebaseUid { get; set; }
        public string Name { get; set; }
        [JsonIgnore] public int Ftp { get; set; }
        [JsonIgnore] public HashSet<string> Friends { get; } = new();
        [JsonIgnore] public HashSet<string> Achievements { get; } = new();
        [JsonIgnore] public HashSet<string> CountriesCompleted { get; } = new();
        [JsonIgnore] public double GlobalProgress { get; set; }
        [JsonIgnore] public string DataStore { get; set; } = "{}";
    }

    public class Route
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public double Distance { get; set; }
        public int Ascent { get; set; }
        public string Country { get; set; }
        public string[] Tags { get; set; }
        public double? Rating => Ratings.Count == 0 ? null : Math.Round(Ratings.Values.Average(), 2);
        [JsonIgnore] public string[] Segments { get; set; }
        [JsonIgnore] public DateTime Added { get; set; }
        [JsonIgnore] public Dictionary<string, int> Ratings { get; } = new();
    }

    public class Workout
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int Duration { get; set; }
        public string[] Tags { get; set; } = Array.Empty<string>();
        [JsonIgnore] public string Owner { get; set; }
        [JsonIgnore] public DateTime Added { get; set; }
    }

    public class Collection
    {
        public string Slug { get; set; }
        public string Name { get; set; }
        [JsonIgnore] public string Owner { get; set; }
        [JsonIgnore] public List<int> ItemIds { get; set; }
    }

    public class Event
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int RouteId { get; set; }
        public DateTime Start { get; set; }
        public bool Closed => Passphrase != null;
        [JsonIgnore] public string Passphrase { get; set; }
        [JsonIgnore] public DateTime Added { get; set; }
        [JsonIgnore] public HashSet<string> Riders { get; } = new();
    }

    public class Invitation
    {
        public string Id { get; set; }
        public string EventId { get; set; }
        public string From { get; set; }
        [JsonIgnore] public string To { get; set; }
    }

    public class Registrable
    {
        public string Id { get; set; }
        public string Name { get; set; }
        [JsonIgnore] public string Reward { get; set; }
        [JsonIgnore] public DateTime Added { get; set; }
        [JsonIgnore] public HashSet<string> Registered { get; } = new();
    }

    public class FriendRequest
    {
        public string Id { get; set; }
        public string FromFirebaseUid { get; set; }
        public string ToFirebaseUid { get; set; }
    }

    public class Notification
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public DateTime Created { get; set; }
        public bool Seen { get; set; }
        public string Impression { get; set; }
        [JsonIgnore] public string To { get; set; }
    }

    public class Activity
    {
        public string ActivityId { get; set; }
        public string Username { get; set; }
        public int RouteId { get; set; }
        public double Duration { get; set; }
        public double AvgWkg { get; set; }
        [JsonIgnore] public List<string> PersistedMedia { get; } = new();
    }

    public class Item
    {
        public string Id { get; set; }
        public string Name { get; set; }
        [JsonIgnore] public DateTime Added { get; set; }
    }

    public class Data
    {
        public Dictionary<string, User> Users { get; } = new();
        public List<Route> Routes { get; } = new();
        public List<Workout> Workouts { get; } = new();
        public Dictionary<string, List<Workout>> ProviderWorkouts { get; } = new();
        public List<Collection> RouteCollections { get; } = new();
        public List<Collection> WorkoutCollections { get; } = new();
        public List<Event> Events { get; } = new();
        public List<Invitation> Invitations { get; } = new();
        public List<Registrable> TrainingPlans { get; } = new();
        public List<Registrable> Challenges { get; } = new();
        public Registrable GlobalChallenge { get; set; }
        public HashSet<string> GlobalRewardsClaimed { get; } = new();
        public List<FriendRequest> FriendRequests { get; } = new();
        public List<Notification> Notifications { get; } = new();
        public List<Activity> Activities { get; } = new();
        public Dictionary<string, (string ActivityId, Dictionary<string, string> Media)> Sessions { get; } = new();
        public List<Item> AvatarParts { get; } = new();
        public List<Item> Achievements { get; } = new();
        public List<Item> Trainers { get; } = new();
        public Dictionary<string, double> Popularity { get; } = new();

        public static Data Seed()
        {
            var now = DateTime.UtcNow;
            var d = new Data();
            foreach (var (id, name, ftp) in new[] { ("u1", "Ann", 250), ("u2", "Ben", 210), ("u3", "Cleo", 180), ("u4", "Dan", 310) })
            {
                d.Users[id] = new User { FirebaseUid = id, Name = name, Ftp = ftp };
            }

            d.Users["u1"].Friends.Add("u2");
            d.Users["u2"].Friends.Add("u1");
            d.Users["u1"].Achievements.UnionWith(new[] { "a1", "a3" });
            d.Users["u1"].CountriesCompleted.UnionWith(new[] { "FR", "CZ" });
            d.Users["u1"].GlobalProgress = 12000;
            d.Users["u2"].GlobalProgress = 18000;
            d.Users["u3"].GlobalProgress = 5000;
            d.Users["u4"].GlobalProgress = 41000;

            d.Routes.Add(new Route { Id = 1, Name = "Col du Vent", Distance = 42.5, Ascent = 1350, Country = "FR", Tags = new[] { "climb", "alps" }, Segments = new[] { "Lower Hairpins", "Summit Sprint" }, Added = now.AddDays(-2) });
            d.Routes.Add(new Route { Id = 2, Name = "Coastal Loop", Distance = 28, Ascent = 210, Country = "ES", Tags = new[] { "flat", "coast" }, Segments = new[] { "Harbour Dash" }, Added = now.AddDays(-10) });
            d.Routes.Add(new Route { Id = 3, Name = "Ironman Lap", Distance = 90, Ascent = 800, Country = "US", Tags = new[] { "ironman", "endurance" }, Segments = new[] { "Lava Fields", "Queen K" }, Added = now.AddDays(-40) });
            d.Routes.Add(new Route { Id = 4, Name = "Old Town Crit", Distance = 12.3, Ascent = 60, Country = "CZ", Tags = new[] { "flat", "city" }, Segments = new[] { "Cobbled Corner" }, Added = now.AddDays(-5) });
            d.Routes.Add(new Route { Id = 5, Name = "Black Forest Climb", Distance = 65, Ascent = 980, Country = "DE", Tags = new[] { "climb", "forest" }, Segments = new[] { "Forest Wall" }, Added = now.AddDays(-20) });
            d.Routes[0].Ratings["u2"] = 5;
            d.Routes[1].Ratings["u2"] = 3;
            d.Routes[4].Ratings["u4"] = 4;

            d.Workouts.Add(new Workout { Id = 1, Name = "Sweet Spot 3x12", Description = "Three blocks at 90% FTP.", Duration = 60, Tags = new[] { "sweetspot", "threshold" }, Added = now.AddDays(-1) });
            d.Workouts.Add(new Workout { Id = 2, Name = "VO2 Max 5x3", Description = "Five hard efforts.", Duration = 45, Tags = new[] { "vo2max" }, Added = now.AddDays(-8) });
            d.Workouts.Add(new Workout { Id = 3, Name = "Endurance Base", Description = "Long steady ride.", Duration = 120, Tags = new[] { "endurance", "ironman" }, Added = now.AddDays(-15) });
            d.Workouts.Add(new Workout { Id = 4, Name = "Recovery Spin", Description = "Easy legs.", Duration = 30, Tags = new[] { "recovery" }, Added = now.AddDays(-50) });
            d.ProviderWorkouts["provider-a"] = new List<Workout> { new Workout { Name = "Synced Tempo", Description = "Tempo ride from provider A.", Duration = 50, Tags = new[] { "tempo" } } };

            d.RouteCollections.Add(new Collection { Slug = "classics", Name = "Classics", ItemIds = new List<int> { 1, 5 } });
            d.RouteCollections.Add(new Collection { Slug = "favourites", Name = "Favourites", Owner = "u1", ItemIds = new List<int> { 2 } });
            d.WorkoutCollections.Add(new Collection { Slug = "starter", Name = "Starter Pack", ItemIds = new List<int> { 1, 4 } });
            d.WorkoutCollections.Add(new Collection { Slug = "my-plan", Name = "My Plan", Owner = "u1", ItemIds = new List<int> { 2 } });

            d.Events.Add(new Event { Id = "e1", Name = "Sunday Group Ride", RouteId = 2, Start = now.AddDays(2), Added = now.AddDays(-3) });
            d.Events.Add(new Event { Id = "e2", Name = "Climbers Cup", RouteId = 1, Start = now.AddDays(5), Passphrase = "summit", Added = now.AddDays(-1) });
            d.Events.Add(new Event { Id = "e3", Name = "Old Town Crit Race", RouteId = 4, Start = now.AddDays(-3), Added = now.AddDays(-30) });
            d.Events[2].Riders.Add("u2");
            d.Invitations.Add(new Invitation { Id = "inv1", EventId = "e2", From = "u2", To = "u1" });
            d.Invitations.Add(new Invitation { Id = "inv2", EventId = "e1", From = "u3", To = "u1" });

            d.TrainingPlans.Add(new Registrable { Id = "1", Name = "FTP Builder", Added = now.AddDays(-4) });
            d.TrainingPlans.Add(new Registrable { Id = "2", Name = "First Century", Added = now.AddDays(-60) });
            d.Challenges.Add(new Registrable { Id = "c1", Name = "Climb 5000 m", Reward = "Mountain Jersey", Added = now.AddDays(-6) });
            d.Challenges.Add(new Registrable { Id = "c2", Name = "Ride 10 Countries", Reward = "Globe Badge", Added = now.AddDays(-25) });
            d.Challenges.Add(new Registrable { Id = "c3", Name = "Weekend Warrior", Reward = "Weekend Socks", Added = now.AddDays(-2) });
            d.GlobalChallenge = new Registrable { Id = "g1", Name = "Around the World", Reward = "World Jersey" };
            d.GlobalChallenge.Registered.UnionWith(new[] { "u2", "u4" });

            d.FriendRequests.Add(new FriendRequest { Id = "fr1", FromFirebaseUid = "u3", ToFirebaseUid = "u1" });
            d.Notifications.Add(new Notification { Id = "n1", To = "u1", Title = "Ben rated Coastal Loop", Created = now.AddHours(-3) });
            d.Notifications.Add(new Notification { Id = "n2", To = "u1", Title = "New event: Climbers Cup", Created = now.AddDays(-1) });
            d.Notifications.Add(new Notification { Id = "n3", To = "u1", Title = "Welcome", Created = now.AddDays(-10), Seen = true });
            d.Notifications.Add(new Notification { Id = "n4", To = "u2", Title = "Welcome", Created = now.AddDays(-20) });

            d.Activities.Add(new Activity { ActivityId = "act1", Username = "Ben", RouteId = 1, Duration = 5400, AvgWkg = 3.1 });
            d.Activities.Add(new Activity { ActivityId = "act2", Username = "Dan", RouteId = 1, Duration = 4800, AvgWkg = 3.9 });
            d.Activities.Add(new Activity { ActivityId = "act3", Username = "Ann", RouteId = 2, Duration = 3000, AvgWkg = 2.8 });
            d.Activities.Add(new Activity { ActivityId = "act4", Username = "Cleo", RouteId = 4, Duration = 1500, AvgWkg = 2.5 });
            d.Sessions["s1"] = ("act3", new Dictionary<string, string> { ["photo-1.jpg"] = "Photo", ["voice-1.m4a"] = "Audio" });

            d.AvatarParts.Add(new Item { Id = "helmet-red", Name = "Red Helmet", Added = now.AddDays(-3) });
            d.AvatarParts.Add(new Item { Id = "jersey-blue", Name = "Blue Jersey", Added = now.AddDays(-12) });
            d.AvatarParts.Add(new Item { Id = "shoes-white", Name = "White Shoes", Added = now.AddDays(-45) });
            d.Achievements.Add(new Item { Id = "a1", Name = "First Ride" });
            d.Achievements.Add(new Item { Id = "a2", Name = "Century" });
            d.Achievements.Add(new Item { Id = "a3", Name = "Mountain Goat" });
            d.Trainers.Add(new Item { Id = "t1", Name = "Fluid Trainer" });
            d.Trainers.Add(new Item { Id = "t2", Name = "Magnetic Trainer" });
            return d;
        }
    }
}
