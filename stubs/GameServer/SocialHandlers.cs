// Stand-in for the game's REST server: friends, friend applications, presents and the ranking.
namespace GameServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Nodes;

    public static class SocialHandlers
    {
        public static void Register(Dictionary<string, Func<Call, object>> routes)
        {
            routes["getPageFriendList"] = FriendView;
            routes["applyFriend"] = ApplyFriend;
            routes["searchFriends"] = SearchFriends;
            routes["releaseFriend"] = c => { c.User.Friends.Remove(c.Str("userId")); return HomeHandlers.Ok(); };
            routes["changeNickname"] = ChangeNickname;
            routes["sendFlag"] = c => SendVitality(c, new[] { c.Str("userId") });
            routes["sendFlags"] = c => SendVitality(c, c.User.Friends.ToArray());
            routes["getPageApplyList"] = c => ApplyList(c, new JsonObject());
            routes["resultFriendApply"] = ResultFriendApply;
            routes["resultBulkDenial"] = c => { c.User.Applies.Clear(); return HomeHandlers.Ok(); };
            routes["getPagePresentList"] = c => PresentPage(c, c.Int("pageId", 1));
            routes["presentsReceive"] = PresentsReceive;
            routes["getRanking"] = Ranking;
        }

        /// <summary>
        /// FriendViewInfo with the user's friends; vitalityOnflag 1 while vitality can still be
        /// sent to that friend.
        /// </summary>
        public static JsonObject FriendView(Call call)
        {
            return new JsonObject
            {
                ["missionFinishCount"] = HomeHandlers.MissionFinishCount(call),
                ["nowServerTime"] = State.Now(),
                ["friendList"] = Users(call, call.User.Friends),
                ["friendFindList"] = new JsonArray(),
                ["friendApplyList"] = new JsonArray()
            };
        }

        /// <summary>
        /// FriendShowModel entries of the other players (the ones in data/friends.json).
        /// </summary>
        private static JsonArray Users(Call call, IEnumerable<string> ids)
        {
            var list = new JsonArray();

            foreach (var id in ids)
            {
                var npc = call.State.Npc(id);

                if (npc != null)
                {
                    var copy = State.Copy(npc);
                    copy["userInfo"]["lastLoginTime"] = State.Now(-0.5);
                    copy["userInfo"]["applyTime"] = State.Now(-1);
                    copy["userInfo"]["vitalityOnflag"] = call.User.VitalitySent.Contains(id) ? 0 : 1;
                    copy["userInfo"]["lastSendVitalityTime"] = call.User.VitalitySent.Contains(id) ? State.Now() : string.Empty;
                    list.Add(copy);
                }
            }

            return list;
        }

        private static int MaxFriends(Call call)
        {
            var param = call.State.Home["masterModel"]["friendParam"].AsArray();
            return (int)(param.LastOrDefault(p => (int)p["userLevel"] <= call.User.Level) ?? param[0])["maxFriendNumber"];
        }

        /// <summary>
        /// FriendApplyModel.applyResult: 1 added (the other players accept at once), 2 own list
        /// full, 4 no such player.
        /// </summary>
        private static object ApplyFriend(Call call)
        {
            var id = call.Str("userId");
            var known = call.State.Npc(id) != null;
            var result = !known ? 4 : call.User.Friends.Count >= MaxFriends(call) ? 2 : 1;

            if (result == 1 && !call.User.Friends.Contains(id))
            {
                call.User.Friends.Add(id);
            }

            return new JsonObject { ["missionFinishCount"] = HomeHandlers.MissionFinishCount(call), ["applyResult"] = result };
        }

        private static object SearchFriends(Call call)
        {
            var key = call.Str("findKey");
            var found = call.State.Npcs
                .Where(n => !call.User.Friends.Contains((string)n["userInfo"]["userId"]) && key.Length > 0
                    && (((string)n["userInfo"]["userId"]).Contains(key, StringComparison.OrdinalIgnoreCase) || ((string)n["userInfo"]["userName"]).Contains(key, StringComparison.OrdinalIgnoreCase)))
                .Select(n => (string)n["userInfo"]["userId"]);
            var view = FriendView(call);
            view["friendFindList"] = Users(call, found);
            return view;
        }

        private static object ChangeNickname(Call call)
        {
            var name = call.Str("userName").Trim();

            if (name.Length == 0 || name.Length > 12)
            {
                throw new ServerError(400, "a name has 1 to 12 characters");
            }

            call.User.Name = name;
            return HomeHandlers.Ok();
        }

        /// <summary>
        /// One vitality to each given friend, once per day (the server keeps no days: once).
        /// </summary>
        private static object SendVitality(Call call, string[] ids)
        {
            foreach (var id in ids.Where(call.User.Friends.Contains))
            {
                call.User.VitalitySent.Add(id);
            }

            return FriendView(call);
        }

        private static JsonObject ApplyList(Call call, JsonObject into)
        {
            var pageId = call.Int("pageId", 1);
            into["totalCount"] = call.User.Applies.Count;
            into["pageId"] = pageId;
            into["friendApplyList"] = new JsonArray(HomeHandlers.Page(Users(call, call.User.Applies).Select(n => n.AsObject()), pageId).ToArray());
            return into;
        }

        /// <summary>
        /// FriendUpdateModel: friendResult 1 accepts the application, anything else refuses it;
        /// admitStatus 1 (an error) when the friend list is full.
        /// </summary>
        private static object ResultFriendApply(Call call)
        {
            var id = call.Str("userId");

            if (!call.User.Applies.Remove(id))
            {
                throw new ServerError(400, "no such application");
            }

            var full = call.Str("friendResult") == "1" && call.User.Friends.Count >= MaxFriends(call);

            if (call.Str("friendResult") == "1" && !full)
            {
                call.User.Friends.Add(id);
            }

            var reply = ApplyList(call, new JsonObject { ["admitStatus"] = full ? 1 : 0, ["nowServerTime"] = State.Now() });
            reply["homeFriendList"] = Users(call, call.User.Friends);
            return reply;
        }

        private static JsonObject PresentPage(Call call, int pageId)
        {
            return new JsonObject
            {
                ["totalCount"] = call.User.Presents.Count,
                ["pageId"] = pageId,
                ["presentBox"] = new JsonArray(HomeHandlers.Page(call.User.Presents, pageId).ToArray())
            };
        }

        /// <summary>
        /// PresentUpdateModel: the presents named by presentIds (empty ones skipped) are taken out
        /// of the box and given by their PresentCategory.
        /// </summary>
        private static object PresentsReceive(Call call)
        {
            var user = call.User;
            var machines = new JsonArray();
            var parts = new JsonArray();
            var received = 0;

            foreach (var id in call.Values("presentIds"))
            {
                var present = user.Presents.FirstOrDefault(p => (string)p["uuid"] == id);

                if (present == null)
                {
                    continue;
                }

                user.Presents.Remove(present);
                received++;
                var amount = (int)present["amount"];

                switch ((int)present["category"])
                {
                    case 1: user.BuyStar += amount; break;
                    case 2: user.FreeStar += amount; break;
                    case 3: user.Gold += amount; break;
                    case 4: user.Vitality += amount; break;
                    case 5: machines.Add(State.Copy(call.State.GiveMachine(user, (string)present["mid"]))); break;
                    case 6: parts.Add(State.Copy(call.State.GivePart(user, (string)present["mid"]))); break;
                }
            }

            return new JsonObject
            {
                ["getResultStatus"] = received > 0 ? 1 : 0,
                ["presentInfo"] = PresentPage(call, call.Int("pageId", 1)),
                ["commonProfileInfo"] = HomeHandlers.Currency(user),
                ["newMachineList"] = machines,
                ["newPartsList"] = parts,
                ["starLatestRecord"] = HomeHandlers.StarRecord(user, string.Empty)
            };
        }

        /// <summary>
        /// AllRankingInfo of this week by best score: the user and friends, and everyone. The
        /// game knows its own entry by the invitation code (profile invitedCodeID), the id it shows.
        /// </summary>
        private static object Ranking(Call call)
        {
            var user = call.User;
            var machine = user.Machine(user.DeckMachine);
            var me = Entry(user.InviteCode, user.Name, user.Level, user.BestScore, (string)machine["machineId"], (string)machine["name"], (int)machine["rarity"], (int)machine["level"], (string)machine["racerId"]);
            Func<JsonObject, JsonObject> npc = n => Entry((string)n["userInfo"]["userId"], (string)n["userInfo"]["userName"], (int)n["userInfo"]["userLevel"],
                int.Parse((string)n["userInfo"]["runMaxScore"]), (string)n["carInfo"]["deckMachine"]["machineId"], (string)n["carInfo"]["deckMachine"]["name"],
                (int)n["carInfo"]["deckMachine"]["rarity"], (int)n["carInfo"]["deckMachine"]["level"], (string)n["carInfo"]["deckMachine"]["racerId"]);
            var monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

            return new JsonObject
            {
                ["friendRankingInfoList"] = Ordered(new[] { me }.Concat(call.State.Npcs.Where(n => user.Friends.Contains((string)n["userInfo"]["userId"])).Select(npc))),
                ["worldRankingInfoList"] = Ordered(new[] { State.Copy(me) }.Concat(call.State.Npcs.Select(npc))),
                ["rankingStartTime"] = monday.ToString("yyyy-MM-dd HH:mm:ss"),
                ["rankingEndTime"] = monday.AddDays(7).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss")
            };
        }

        private static JsonObject Entry(string id, string name, int level, int score, string machineId, string machineName, int rarity, int machineLevel, string racerId)
        {
            return new JsonObject
            {
                ["userRankInfo"] = new JsonObject { ["orderNumber"] = 0, ["lastWeekOrderNumber"] = 0, ["score"] = score.ToString(), ["lastWeekScore"] = "0" },
                ["userInfo"] = new JsonObject { ["userId"] = id, ["userName"] = name, ["userLevel"] = level, ["userRank"] = level, ["lastLoginTime"] = State.Now() },
                ["carInfo"] = new JsonObject { ["machineId"] = machineId, ["name"] = machineName, ["rarity"] = rarity, ["level"] = machineLevel, ["racerId"] = racerId }
            };
        }

        private static JsonArray Ordered(IEnumerable<JsonObject> entries)
        {
            var list = entries.OrderByDescending(e => int.Parse((string)e["userRankInfo"]["score"])).ToList();

            for (var i = 0; i < list.Count; i++)
            {
                list[i]["userRankInfo"]["orderNumber"] = i + 1;
            }

            return new JsonArray(list.Select(e => (JsonNode)e).ToArray());
        }
    }
}
