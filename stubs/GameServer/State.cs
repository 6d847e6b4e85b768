// Stand-in for the game's REST server: the data folder and the per-user state kept in memory.
namespace GameServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.Json.Nodes;

    public class User
    {
        public string Id;
        public string Name;
        public string RegisterToken, RegisterSecret, SessionToken, SessionSecret;
        public const int MaxVitality = 5, VitalitySeconds = 600;
        public int BuyStar, FreeStar = 50, Gold = 5000, Level = 1, Exp, Races, Distance, GachaDraws, BestScore, BestDistance, TotalPoint, TotalGold, Tricks, LoginDays, LoginFlag;

        /// <summary>
        /// The race count from which home asks for a review; 0 once the player answered that it
        /// is done (or never will be).
        /// </summary>
        public int ReviewAt = 3;
        public string LastLoginDay;
        public string RalbenorToken;
        public bool TutorialDone, FreeGachaUsed, InviteUsed, RacedSinceLogin;

        /// <summary>
        /// When the vitality point now coming back began to recover (kept at now while full).
        /// </summary>
        public DateTime VitalityFrom = DateTime.Now;
        private int vitality = MaxVitality;
        public List<JsonObject> Machines = new List<JsonObject>();
        public List<JsonObject> Parts = new List<JsonObject>();
        public string DeckMachine;
        public Dictionary<int, string> DeckParts = new Dictionary<int, string>();
        public List<string> Friends = new List<string>();
        public List<string> Applies = new List<string>();
        public HashSet<string> VitalitySent = new HashSet<string>();
        public List<JsonObject> Presents = new List<JsonObject>();
        public HashSet<string> MissionsDone = new HashSet<string>();
        public HashSet<string> UsedSerials = new HashSet<string>();
        public HashSet<string> UsedReceipts = new HashSet<string>();
        public HashSet<string> FirstDraws = new HashSet<string>();

        /// <summary>
        /// The machineIds and partsIds the user has owned: the library.
        /// </summary>
        public HashSet<string> Collected = new HashSet<string>();
        public int NextId;

        /// <summary>
        /// Comes back one point every VitalitySeconds up to MaxVitality (more, bought or given,
        /// is kept).
        /// </summary>
        public int Vitality
        {
            get { this.Recover(); return this.vitality; }
            set { this.Recover(); this.vitality = value; }
        }

        /// <summary>
        /// Seconds until the next vitality point; 0 while full.
        /// </summary>
        public int VitalityRemaining
        {
            get { return this.Vitality >= MaxVitality ? 0 : VitalitySeconds - (int)(DateTime.Now - this.VitalityFrom).TotalSeconds; }
        }

        public string NewId(string prefix)
        {
            return prefix + this.Id + "-" + (++this.NextId);
        }

        public string InviteCode
        {
            get { return "INV" + this.Id; }
        }

        public static JsonObject Find(List<JsonObject> items, string uniqueId)
        {
            return items.FirstOrDefault(i => (string)i["uniqueId"] == uniqueId);
        }

        public JsonObject Machine(string uniqueId)
        {
            return Find(this.Machines, uniqueId);
        }

        public JsonObject Part(string uniqueId)
        {
            return Find(this.Parts, uniqueId);
        }

        public bool InDeck(string uniqueId)
        {
            return this.DeckMachine == uniqueId || this.DeckParts.ContainsValue(uniqueId);
        }

        public int Stars
        {
            get { return this.BuyStar + this.FreeStar; }
        }

        private void Recover()
        {
            var now = DateTime.Now;
            var points = Math.Max(0, Math.Min(MaxVitality - this.vitality, (int)((now - this.VitalityFrom).TotalSeconds / VitalitySeconds)));
            this.vitality += points;
            this.VitalityFrom = this.vitality >= MaxVitality ? now : this.VitalityFrom.AddSeconds(points * VitalitySeconds);
        }

        /// <summary>
        /// Takes free stars first, then bought ones; false (nothing taken) when there are too few.
        /// </summary>
        public bool PayStars(int amount)
        {
            if (this.Stars < amount)
            {
                return false;
            }

            var free = Math.Min(this.FreeStar, amount);
            this.FreeStar -= free;
            this.BuyStar -= amount - free;
            return true;
        }
    }

    public class State
    {
        private readonly Dictionary<string, User> registered = new Dictionary<string, User>();
        private readonly Dictionary<string, User> sessions = new Dictionary<string, User>();
        private readonly Random random = new Random(4);
        private int userCount;

        public State(string folder)
        {
            this.Machines = Load(folder, "machines.json").AsArray().Select(n => n.AsObject()).ToList();
            this.Parts = Load(folder, "parts.json").AsArray().Select(n => n.AsObject()).ToList();
            this.Courses = Load(folder, "courses.json").AsObject();
            this.Home = Load(folder, "home.json").AsObject();
            this.Gacha = Load(folder, "gacha.json").AsObject();
            this.Shop = Load(folder, "shop.json").AsObject();
            this.Missions = Load(folder, "missions.json").AsArray().Select(n => n.AsObject()).ToList();
            this.Presents = Load(folder, "presents.json").AsArray().Select(n => n.AsObject()).ToList();
            this.Npcs = Load(folder, "friends.json").AsArray().Select(n => n.AsObject()).ToList();
            this.Play = Load(folder, "play.json").AsObject();
        }

        public List<JsonObject> Machines, Parts, Missions, Presents, Npcs;
        public JsonObject Courses, Home, Gacha, Shop, Play;

        public JsonObject Npc(string userId)
        {
            return this.Npcs.FirstOrDefault(n => (string)n["userInfo"]["userId"] == userId);
        }

        /// <summary>
        /// What getAssetBundle tells every player: NoticeFlag 1 shows the serious notice before
        /// the download, AppDownload 1 asks for an app update (androidAppDownload).
        /// </summary>
        public int NoticeFlag, AppDownload;

        /// <summary>
        /// The store's check of a purchase receipt: true only for the receipt of a paid purchase.
        /// No store is reached from here, so none passes unless the host gives the store's check
        /// (the tests give Unibiller.Verify).
        /// </summary>
        public Func<string, bool> VerifyReceipt = receipt => false;

        public IEnumerable<User> Users
        {
            get { return this.registered.Values.Distinct(); }
        }

        public static string Now(double addDays = 0)
        {
            return DateTime.Now.AddDays(addDays).ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static T Copy<T>(T node) where T : JsonNode
        {
            return (T)node.DeepClone();
        }

        public int Next(int max)
        {
            return this.random.Next(max);
        }

        public string Token()
        {
            return Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
        }

        /// <summary>
        /// A new user with the first machine, its default parts as deck, a friend, an application
        /// and the welcome presents.
        /// </summary>
        public User Register()
        {
            var user = new User { Id = (++this.userCount).ToString("D4"), RegisterToken = this.Token(), RegisterSecret = this.Token() };
            user.Name = "Player" + user.Id;
            var machine = this.GiveMachine(user, (string)this.Machines[0]["machineId"]);
            user.DeckMachine = (string)machine["uniqueId"];

            foreach (var deckPart in machine["defaultPartsList"].AsArray())
            {
                var part = this.GivePart(user, (string)deckPart["partsId"]);
                user.DeckParts[(int)part["type"]] = (string)part["uniqueId"];
            }

            user.Friends.Add((string)this.Npcs[0]["userInfo"]["userId"]);
            user.Applies.Add((string)this.Npcs[1]["userInfo"]["userId"]);

            foreach (var present in this.Presents)
            {
                this.GivePresent(user, Copy(present));
            }

            this.registered[user.RegisterToken] = user;
            return user;
        }

        public void Login(User user)
        {
            if (user.SessionToken != null)
            {
                this.sessions.Remove(user.SessionToken);
            }

            user.RacedSinceLogin = false;
            user.SessionToken = this.Token();
            user.SessionSecret = this.Token();
            this.sessions[user.SessionToken] = user;
        }

        public User ByRegisterToken(string token)
        {
            User user;
            return token != null && this.registered.TryGetValue(token, out user) ? user : null;
        }

        /// <summary>
        /// A take-over: the registration's token signs the user in from now on.
        /// </summary>
        public void MoveRegistration(string registerToken, User user)
        {
            this.registered[registerToken] = user;
        }

        public User BySessionToken(string token)
        {
            User user;
            return token != null && this.sessions.TryGetValue(token, out user) ? user : null;
        }

        public JsonObject GiveMachine(User user, string machineId)
        {
            var machine = Copy(this.Machines.First(m => (string)m["machineId"] == machineId));
            machine["uniqueId"] = user.NewId("UM");
            user.Collected.Add(machineId);
            user.Machines.Add(machine);
            return machine;
        }

        public JsonObject GivePart(User user, string partsId)
        {
            var part = Copy(this.Parts.First(p => (string)p["partsId"] == partsId));
            part["uniqueId"] = user.NewId("UP");
            user.Collected.Add(partsId);
            user.Parts.Add(part);
            return part;
        }

        public void GivePresent(User user, JsonObject present)
        {
            present["uuid"] = user.NewId("PR");
            present["presentDate"] = Now();
            user.Presents.Add(present);
        }

        private static JsonNode Load(string folder, string name)
        {
            return JsonNode.Parse(File.ReadAllText(Path.Combine(folder, name)));
        }
    }
}
