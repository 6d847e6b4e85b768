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
            routes["releaseFriend"] = ReleaseFriend;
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
        /// The ids of every player: those of data/friends.json and the registered players, whose
        /// id is their invitation code (the id the game shows as the player's own).
        /// </summary>
        private static IEnumerable<string> PlayerIds(State state)
        {
            return state.Npcs.Select(n => (string)n["userInfo"]["userId"]).Concat(state.Users.Select(u => u.InviteCode));
        }

        private static User Registered(State state, string id)
        {
            return state.Users.FirstOrDefault(u => u.InviteCode == id);
        }

        /// <summary>
        /// The FriendShowModel of a player by id, or null.
        /// </summary>
        private static JsonObject Player(State state, string id)
        {
            var npc = state.Npc(id);
            var user = Registered(state, id);

            if (npc != null || user == null)
            {
                return npc == null ? null : State.Copy(npc);
            }

            return new JsonObject
            {
                ["userInfo"] = new JsonObject { ["userId"] = id, ["userName"] = user.Name, ["userLevel"] = user.Level, ["userRank"] = user.Level, ["friendCount"] = user.Friends.Count, ["runMaxScore"] = user.BestScore.ToString() },
                ["carInfo"] = new JsonObject
                {
                    ["deckMachine"] = Pick(user.Machine(user.DeckMachine), "machineId", "name", "rarity", "level", "racerId"),
                    ["deckPartsList"] = new JsonArray(user.DeckParts.Values.Select(p => (JsonNode)Pick(user.Part(p), "type", "partsId", "name", "rarity", "level")).ToArray())
                }
            };
        }

        private static JsonObject Pick(JsonNode node, params string[] keys)
        {
            return new JsonObject(keys.Select(k => new KeyValuePair<string, JsonNode>(k, node[k].DeepClone())));
        }

        /// <summary>
        /// FriendShowModel entries of other players.
        /// </summary>
        private static JsonArray Users(Call call, IEnumerable<string> ids)
        {
            var list = new JsonArray();

            foreach (var id in ids)
            {
                var copy = Player(call.State, id);

                if (copy != null)
                {
                    copy["userInfo"]["lastLoginTime"] = State.Now(-0.5);
                    copy["userInfo"]["applyTime"] = State.Now(-1);
                    copy["userInfo"]["vitalityOnflag"] = call.User.VitalitySent.Contains(id) ? 0 : 1;
                    copy["userInfo"]["lastSendVitalityTime"] = call.User.VitalitySent.Contains(id) ? State.Now() : string.Empty;
                    list.Add(copy);
                }
            }

            return list;
        }

        private static int MaxFriends(State state, User user)
        {
            var param = state.Home["masterModel"]["friendParam"].AsArray();
            return (int)(param.LastOrDefault(p => (int)p["userLevel"] <= user.Level) ?? param[0])["maxFriendNumber"];
        }

        /// <summary>
        /// FriendApplyModel.applyResult: 1 applied (the players of data/friends.json accept at
        /// once; a registered player finds the application in its list), 2 own list full, 3 that
        /// player's list full, 4 no such player.
        /// </summary>
        private static object ApplyFriend(Call call)
        {
            var id = call.Str("userId");
            var me = call.User.InviteCode;
            var other = Registered(call.State, id);
            var result = Player(call.State, id) == null || id == me ? 4 : call.User.Friends.Count >= MaxFriends(call.State, call.User) ? 2
                : other != null && other.Friends.Count >= MaxFriends(call.State, other) ? 3 : 1;

            if (result == 1 && other != null && !other.Applies.Contains(me) && !other.Friends.Contains(me))
            {
                other.Applies.Add(me);
            }
            else if (result == 1 && other == null && !call.User.Friends.Contains(id))
            {
                call.User.Friends.Add(id);
            }

            return new JsonObject { ["missionFinishCount"] = HomeHandlers.MissionFinishCount(call), ["applyResult"] = result };
        }

        private static object SearchFriends(Call call)
        {
            var key = call.Str("findKey");
            Func<string, bool> has = text => text.Contains(key, StringComparison.OrdinalIgnoreCase);
            var found = PlayerIds(call.State)
                .Where(id => id != call.User.InviteCode && !call.User.Friends.Contains(id) && key.Length > 0 && (has(id) || has((string)Player(call.State, id)["userInfo"]["userName"])));
            var view = FriendView(call);
            view["friendFindList"] = Users(call, found);
            return view;
        }

        /// <summary>
        /// Ends a friendship, on both sides when the friend is a registered player.
        /// </summary>
        private static object ReleaseFriend(Call call)
        {
            var id = call.Str("userId");
            call.User.Friends.Remove(id);
            Registered(call.State, id)?.Friends.Remove(call.User.InviteCode);
            return HomeHandlers.Ok();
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
        /// FriendUpdateModel: friendResult 1 accepts the application (a registered applicant gets
        /// this player as a friend too), anything else refuses it; admitStatus 1 (an error) when
        /// the friend list is full.
        /// </summary>
        private static object ResultFriendApply(Call call)
        {
            var id = call.Str("userId");

            if (!call.User.Applies.Remove(id))
            {
                throw new ServerError(400, "no such application");
            }

            var full = call.Str("friendResult") == "1" && call.User.Friends.Count >= MaxFriends(call.State, call.User);
            var applicant = Registered(call.State, id);

            if (call.Str("friendResult") == "1" && !full)
            {
                call.User.Friends.Add(id);

                if (applicant != null && !applicant.Friends.Contains(call.User.InviteCode))
                {
                    applicant.Friends.Add(call.User.InviteCode);
                }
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
        /// AllRankingInfo of this week by best score: the user and friends, and every player. The
        /// game knows its own entry by the invitation code (profile invitedCodeID), the id it shows.
        /// </summary>
        private static object Ranking(Call call)
        {
            var user = call.User;
            Func<IEnumerable<string>, JsonArray> entries = ids => Ordered(ids.Select(id => Entry(Player(call.State, id))));
            var monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

            return new JsonObject
            {
                ["friendRankingInfoList"] = entries(new[] { user.InviteCode }.Concat(user.Friends)),
                ["worldRankingInfoList"] = entries(PlayerIds(call.State)),
                ["rankingStartTime"] = monday.ToString("yyyy-MM-dd HH:mm:ss"),
                ["rankingEndTime"] = monday.AddDays(7).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss")
            };
        }

        private static JsonObject Entry(JsonObject player)
        {
            var info = Pick(player["userInfo"], "userId", "userName", "userLevel", "userRank");
            info["lastLoginTime"] = State.Now();

            return new JsonObject
            {
                ["userRankInfo"] = new JsonObject { ["orderNumber"] = 0, ["lastWeekOrderNumber"] = 0, ["score"] = (string)player["userInfo"]["runMaxScore"], ["lastWeekScore"] = "0" },
                ["userInfo"] = info,
                ["carInfo"] = Pick(player["carInfo"]["deckMachine"], "machineId", "name", "rarity", "level", "racerId")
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
