// Stand-in for the game's REST server: home data, missions, review and campaigns, and the model
// pieces the other handlers share.
namespace GameServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Nodes;

    public static class HomeHandlers
    {
        public const int PageSize = 10;

        public static void Register(Dictionary<string, Func<Call, object>> routes)
        {
            routes["getInitialData"] = InitialData;
            routes["playOverToHome"] = PlayOverToHome;
            routes["getPageMissionList"] = c => MissionPage(c, c.Int("pageIndex", 1));
            routes["missionComplete"] = MissionComplete;
            routes["review"] = c => { c.User.ReviewAt = c.Int("reviewFlag") == 1 ? c.User.Races + 3 : 0; return Ok(); };
            routes["checkCampaign"] = CheckCampaign;
            routes["checkInvite"] = CheckInvite;
        }

        public static JsonObject Ok()
        {
            return new JsonObject { ["result"] = 1 };
        }

        /// <summary>
        /// HomeManageModel. The tutorial sends it before its race and again to come home after
        /// it: the call after a race (since login) ends the tutorial, so later asset info sends
        /// the player straight home and the day's login counts from this home on.
        /// </summary>
        private static object InitialData(Call call)
        {
            call.User.TutorialDone |= call.User.RacedSinceLogin;
            var reply = HomeBack(call);
            var notices = State.Copy(call.State.Home["noticeInfoList"].AsArray());

            foreach (var notice in notices)
            {
                notice["startDate"] = State.Now(-1);
                notice["endDate"] = State.Now(7);
                notice["serverDate"] = State.Now();
            }

            reply["noticeInfoList"] = notices;
            reply["ralbenorLoginInfo"] = new JsonObject { ["loginStatus"] = call.User.RalbenorToken != null ? 1 : 0 };
            reply["starLatestRecord"] = StarRecord(call.User, string.Empty);
            reply["shopModel"] = State.Copy(call.State.Shop);
            reply["masterModel"] = State.Copy(call.State.Home["masterModel"]);
            return reply;
        }

        private static object PlayOverToHome(Call call)
        {
            return HomeBack(call);
        }

        /// <summary>
        /// HomeBackManageModel; past the tutorial, the first call of a day also gives the next
        /// login bonus.
        /// </summary>
        private static JsonObject HomeBack(Call call)
        {
            var user = call.User;
            var today = DateTime.Now.ToString("yyyy-MM-dd");
            var bonus = State.Copy(call.State.Home["loginBonus"].AsObject());
            user.LoginFlag = 0;

            if (user.TutorialDone && user.LastLoginDay != today)
            {
                user.LastLoginDay = today;
                user.LoginDays++;
                user.LoginFlag = 1;
                var list = bonus[user.LoginDays <= 7 ? "firstSevenDayBonusList" : "loopWeekBonusList"].AsArray();
                user.Gold += (int)list[(user.LoginDays - 1) % 7]["number"];
            }

            foreach (var key in new[] { "firstSevenDayBonusList", "loopWeekBonusList" })
            {
                foreach (var day in bonus[key].AsArray())
                {
                    var claimed = key == "firstSevenDayBonusList" ? user.LoginDays >= (int)day["day"] : user.LoginDays > 7 && (user.LoginDays - 1) % 7 + 1 >= (int)day["day"];
                    day["getFlag"] = claimed ? 1 : 0;
                }
            }

            return new JsonObject
            {
                ["homeCarModelInfo"] = HomeCar(call),
                ["playMapModelInfo"] = PlayMap(call),
                ["loginBonus"] = bonus,
                ["friendShowInfo"] = SocialHandlers.FriendView(call),
                ["profileInfo"] = Profile(call),
                ["tradeInitItemList"] = State.Copy(call.State.Home["tradeInitItemList"]),
                ["highScoreInfo"] = new JsonObject
                {
                    ["bestRecord"] = user.BestScore.ToString(),
                    ["highestDistance"] = user.BestDistance.ToString(),
                    ["getPoint"] = user.TotalPoint.ToString(),
                    ["playCount"] = user.Races.ToString(),
                    ["successTrick"] = user.Tricks.ToString(),
                    ["getGold"] = user.TotalGold.ToString()
                },
                ["gachaModel"] = State.Copy(call.State.Gacha)
            };
        }

        /// <summary>
        /// HomeCarModelInfo: the deck, the user's machines and parts, and the library (the
        /// catalogue's entries of what the user has owned).
        /// </summary>
        public static JsonObject HomeCar(Call call)
        {
            var user = call.User;
            string[] libraryOnly = { "uniqueId", "level", "exp", "masterType", "price", "exceedCnt", "bumperPosition", "logoId", "defaultPartsList" };

            return new JsonObject
            {
                ["carInfo"] = DeckCar(user),
                ["allMachineList"] = new JsonArray(user.Machines.Select(m => (JsonNode)State.Copy(m)).ToArray()),
                ["allPartsList"] = new JsonArray(user.Parts.Select(p => (JsonNode)State.Copy(p)).ToArray()),
                ["userMachineList"] = new JsonArray(call.State.Machines.Where(m => user.Collected.Contains((string)m["machineId"])).Select(m => (JsonNode)Without(m, libraryOnly)).ToArray()),
                ["userPartsList"] = new JsonArray(call.State.Parts.Where(p => user.Collected.Contains((string)p["partsId"])).Select(p => (JsonNode)Without(p, libraryOnly)).ToArray())
            };
        }

        /// <summary>
        /// The deck: its machine and its parts by slot.
        /// </summary>
        public static JsonObject DeckCar(User user)
        {
            var machine = user.Machine(user.DeckMachine);
            var deckParts = new JsonArray(user.DeckParts.OrderBy(p => p.Key).Select(p => (JsonNode)new JsonObject
            {
                ["uniqueId"] = p.Value,
                ["partsId"] = (string)user.Part(p.Value)["partsId"],
                ["type"] = p.Key
            }).ToArray());

            return new JsonObject
            {
                ["deckMachine"] = new JsonObject { ["uniqueId"] = user.DeckMachine, ["machineId"] = (string)machine["machineId"] },
                ["deckPartsList"] = deckParts
            };
        }

        public static JsonObject PlayMap(Call call)
        {
            var map = State.Copy(call.State.Courses);
            map["nowServerTime"] = State.Now();

            foreach (var e in map["eventInfoList"].AsArray())
            {
                e["eventEndTime"] = State.Now(7);
            }

            return map;
        }

        public static JsonObject Profile(Call call)
        {
            var user = call.User;

            return new JsonObject
            {
                ["userName"] = user.Name,
                ["expRate"] = Math.Min(1.0, user.Exp / (double)UserExpForNext(user.Level)),
                ["vitality"] = user.Vitality,
                ["remainingTime"] = user.VitalityRemaining,
                ["userLevel"] = user.Level,
                ["userGold"] = user.Gold,
                ["userStar"] = user.Stars,
                ["mailCount"] = user.Presents.Count,
                ["missionFinishCount"] = MissionFinishCount(call),
                ["loginFlag"] = user.LoginFlag,
                ["reviewFlag"] = user.ReviewAt > 0 && user.Races >= user.ReviewAt ? 1 : 0,
                ["freegachaFlag"] = user.FreeGachaUsed ? 1 : 0,
                ["firstMachineOnceGachaFlag"] = ShopHandlers.FirstDrawFlag(user, "machine", 0),
                ["firstMachineContinuityGachaFlag"] = ShopHandlers.FirstDrawFlag(user, "machine", 1),
                ["firstPartsOnceGachaFlag"] = ShopHandlers.FirstDrawFlag(user, "parts", 0),
                ["firstPartsContinuityGachaFlag"] = ShopHandlers.FirstDrawFlag(user, "parts", 1),
                ["invitedReceiveResponse"] = user.InviteUsed ? 1 : 0,
                ["invitedCodeID"] = user.InviteCode,
                ["invitationFlag"] = 0,
                ["nowServerTime"] = State.Now()
            };
        }

        /// <summary>
        /// Experience a user needs to pass from this level to the next.
        /// </summary>
        public static int UserExpForNext(int level)
        {
            return 100 * level;
        }

        public static JsonObject StarRecord(User user, string itemName)
        {
            return new JsonObject { ["buyStar"] = user.BuyStar, ["freeStar"] = user.FreeStar, ["itemName"] = itemName };
        }

        public static JsonObject Currency(User user)
        {
            return new JsonObject { ["userStar"] = user.Stars, ["userGold"] = user.Gold, ["vitality"] = user.Vitality };
        }

        /// <summary>
        /// The missions not yet received, with their progress from the user's counters.
        /// </summary>
        private static List<JsonObject> Missions(Call call)
        {
            var user = call.User;
            var list = new List<JsonObject>();

            foreach (var mission in call.State.Missions.Where(m => !user.MissionsDone.Contains((string)m["missionId"])))
            {
                var counter = (string)mission["counter"];
                var progress = counter == "races" ? user.Races : counter == "distance" ? user.Distance : user.GachaDraws;
                var max = (int)mission["reachMaxValue"];
                var copy = Without(mission, "counter");
                copy["reachCurrentValue"] = Math.Min(progress, max);
                copy["missionStatus"] = progress >= max ? 1 : 0;
                copy["remainingTime"] = (int)mission["missionType"] == 2 ? (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds : 0;
                list.Add(copy);
            }

            return list;
        }

        public static int MissionFinishCount(Call call)
        {
            return Missions(call).Count(m => (int)m["missionStatus"] == 1);
        }

        private static object MissionPage(Call call, int pageIndex)
        {
            var missions = Missions(call);

            return new JsonObject
            {
                ["pageIndex"] = pageIndex,
                ["pageNum"] = Math.Max(1, (missions.Count + PageSize - 1) / PageSize),
                ["garageMissionList"] = new JsonArray(Page(missions, pageIndex).ToArray()),
                ["presentGetCount"] = call.User.Presents.Count,
                ["presentNum"] = call.User.Presents.Count,
                ["missionFinishCount"] = missions.Count(m => (int)m["missionStatus"] == 1)
            };
        }

        /// <summary>
        /// Receives the achieved mission of the given type and difficulty (the key each mission
        /// has to itself in the data); its reward goes to the present box (MissionBounsItem and
        /// PresentCategory share their numbers).
        /// </summary>
        private static object MissionComplete(Call call)
        {
            // missionType comes as the MissionType name (None, Beginner, Daily) or its number.
            var type = Array.IndexOf(new[] { "None", "Beginner", "Daily" }, call.Str("missionType"));
            type = type >= 0 ? type : call.Int("missionType");
            var mission = Missions(call).FirstOrDefault(m => (int)m["missionStatus"] == 1
                && (int)m["missionType"] == type && (int)m["difficulty"] == call.Int("difficulty"));

            if (mission == null)
            {
                throw new ServerError(400, "no achieved mission of that kind");
            }

            call.User.MissionsDone.Add((string)mission["missionId"]);
            call.State.GivePresent(call.User, new JsonObject
            {
                ["mid"] = (string)mission["itemId"],
                ["name"] = (string)mission["itemName"],
                ["description"] = (string)mission["missionMessageInfo"],
                ["partType"] = 0,
                ["category"] = (int)mission["missionBonusItem"],
                ["amount"] = (int)mission["itemNum"]
            });
            return MissionPage(call, call.Int("pageIndex", 1));
        }

        /// <summary>
        /// SerialUpdateViewModel.resultResponse: 1 done (10 stars to the present box), 2 unknown
        /// code, 3 already used.
        /// </summary>
        private static object CheckCampaign(Call call)
        {
            var serial = call.Str("serialCodeID");
            var known = call.State.Home["masterModel"]["campaignSerialList"].AsArray().Any(s => (string)s["serialId"] == serial);
            var result = !known ? 2 : call.User.UsedSerials.Add(serial) ? 1 : 3;

            if (result == 1)
            {
                GiftStars(call.State, call.User, "Campaign", 10);
            }

            return new JsonObject { ["resultResponse"] = result };
        }

        /// <summary>
        /// CampaignUpdateViewModel: 1 done (both players get 10 stars), 2 unknown or own code,
        /// 3 this player already used a code.
        /// </summary>
        private static object CheckInvite(Call call)
        {
            var code = call.Str("invitedCodeID");
            var inviter = call.State.Users.FirstOrDefault(u => u.InviteCode == code && u != call.User);
            var result = inviter == null ? 2 : call.User.InviteUsed ? 3 : 1;

            if (result == 1)
            {
                call.User.InviteUsed = true;
                GiftStars(call.State, call.User, "Invitation", 10);
                GiftStars(call.State, inviter, "Invitation", 10);
            }

            return new JsonObject { ["invitedResultResponse"] = result, ["invitedReceiveResponse"] = call.User.InviteUsed ? 1 : 0 };
        }

        private static void GiftStars(State state, User user, string name, int amount)
        {
            state.GivePresent(user, new JsonObject { ["mid"] = "", ["name"] = name, ["description"] = name, ["partType"] = 0, ["category"] = 2, ["amount"] = amount });
        }

        public static IEnumerable<JsonNode> Page(IEnumerable<JsonObject> items, int page)
        {
            return items.Skip((Math.Max(1, page) - 1) * PageSize).Take(PageSize).Select(i => (JsonNode)State.Copy(i));
        }

        public static JsonObject Without(JsonObject node, params string[] keys)
        {
            var copy = State.Copy(node);

            foreach (var key in keys)
            {
                copy.Remove(key);
            }

            return copy;
        }
    }
}
