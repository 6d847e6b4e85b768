// Stand-in for the game's REST server: the start of a race and its result.
namespace GameServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.Json.Nodes;

    public static class PlayHandlers
    {
        public static void Register(Dictionary<string, Func<Call, object>> routes)
        {
            routes["runStart"] = RunStart;
            routes["setAggregateScore"] = AggregateScore;
        }

        /// <summary>
        /// PlayManageModel for the deck car against an NPC, each with its machine's parameters, on
        /// the course asked for (play.json's courseGoals give a course its own goal). A race costs
        /// one vitality; without any, isPlayFlag is 0 and the game refuses to start.
        /// </summary>
        private static object RunStart(Call call)
        {
            var user = call.User;
            var play = State.Copy(call.State.Play);
            var machine = user.Machine(user.DeckMachine);
            var canPlay = user.Vitality > 0;
            user.RacedSinceLogin = true;

            if (canPlay)
            {
                user.Vitality--;
            }

            play["racerID"] = (string)machine["racerId"];
            play["mapInfoObject"]["isPlayFlag"] = canPlay ? 1 : 0;

            var car = play["carInfoObject"].AsObject();
            var deck = HomeHandlers.DeckCar(user);
            car["machineObject"] = State.Copy(deck["deckMachine"]);
            car["partsList"] = State.Copy(deck["deckPartsList"]);
            CarParameters(car, machine, user.DeckParts.Values.Select(user.Part));

            var npcMachine = State.Copy(call.State.Machines[call.State.Next(call.State.Machines.Count)]);
            var npc = play["npcInfoObject"].AsObject();
            npc["machineObject"] = npcMachine;
            npc["partsList"] = State.Copy(npcMachine["defaultPartsList"]);
            CarParameters(npc, npcMachine, npcMachine["defaultPartsList"].AsArray().Select(d => call.State.Parts.First(p => (string)p["partsId"] == (string)d["partsId"])));

            var goal = play["courseGoals"][call.Str("courseId")];
            play.Remove("courseGoals");
            if (goal != null)
            {
                play["mapInfoObject"]["goalMileage"] = (int)goal;
            }

            play["gameCoefficientObject"]["bestScore"] = user.BestScore;
            return play;
        }

        /// <summary>
        /// The car's run from its machine's stats with its parts' (each at its level): rolling and
        /// accelerator speeds (maxSpeed, maxTapSpeed), their accelerations (accelerate,
        /// maxTapAccelerate), the corner speed (cornering) and the battery (batteryFuel), in the
        /// race's units.
        /// </summary>
        private static void CarParameters(JsonObject car, JsonObject machine, IEnumerable<JsonObject> parts)
        {
            var p = car["carParameterObject"];
            Func<string, double, double> stat = (name, scale) => (GarageHandlers.Stat(machine, name) + parts.Sum(part => GarageHandlers.Stat(part, name))) * scale;
            p["defaultAcceleration"] = stat("maxSpeed", 4);
            p["defaultMaxAcceleration"] = stat("maxTapSpeed", 4);
            p["defaultAccelerate"] = stat("accelerate", 20);
            p["defaultMaxAccelerate"] = stat("maxTapAccelerate", 20);
            p["defaultCornerSpeed"] = stat("cornering", 40);
            p["batteryMaxValue"] = stat("batteryFuel", 1);
        }

        /// <summary>
        /// GameResultInfo: gold and experience are added, the items taken along (itemArray: "1"
        /// gear, "2" putty, "3" chip) cost their tradeInitItemList price; the deck machine's
        /// experience can raise its level (and stats), the user's can raise the rank.
        /// </summary>
        private static object AggregateScore(Call call)
        {
            var user = call.User;
            var score = call.Int("playScore");
            var point = call.Int("playPoint") + call.Int("bonusPoint");
            var gold = call.Int("gold");
            double distance;
            double.TryParse(call.Str("distance"), NumberStyles.Float, CultureInfo.InvariantCulture, out distance);

            user.Races++;
            user.Distance += (int)distance;
            user.Gold += gold;
            user.TotalGold += gold;

            foreach (var item in call.Str("itemArray").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                user.Gold -= (int)call.State.Home["tradeInitItemList"][int.Parse(item) - 1]["price"];
            }

            user.TotalPoint += point;
            user.Tricks += call.Int("niceLandingNum");
            user.BestScore = Math.Max(user.BestScore, score);
            user.BestDistance = Math.Max(user.BestDistance, (int)distance);

            var rankUp = new JsonObject { ["rankUpFlag"] = 0, ["rankLevel"] = user.Level, ["rankupInfoList"] = new JsonArray() };
            user.Exp += point;

            while (user.Exp >= HomeHandlers.UserExpForNext(user.Level))
            {
                user.Exp -= HomeHandlers.UserExpForNext(user.Level);
                user.Level++;
                user.Vitality = Math.Max(user.Vitality, 5);
                user.FreeStar += 5;
                rankUp["rankUpFlag"] = 1;
                rankUp["rankLevel"] = user.Level;
                rankUp["rankupInfoList"].AsArray().Add(new JsonObject { ["typeL"] = 1, ["typeM"] = 2, ["itemID"] = "", ["itemNum"] = 5 });
            }

            var machine = user.Machine(call.Str("machineUniqueId")) ?? user.Machine(user.DeckMachine);
            var levelUp = new JsonObject { ["carID"] = (string)machine["machineId"], ["carUniqueId"] = (string)machine["uniqueId"] };

            foreach (var stat in GarageHandlers.Stats)
            {
                levelUp[stat + "Old"] = GarageHandlers.Stat(machine, stat);
            }

            var oldLevel = (int)machine["level"];
            GarageHandlers.AddExp(call.State, machine, point, false);

            foreach (var stat in GarageHandlers.Stats)
            {
                levelUp[stat + "New"] = GarageHandlers.Stat(machine, stat);
            }

            levelUp["levelUpFlag"] = (int)machine["level"] > oldLevel ? 1 : 0;
            levelUp["level"] = (int)machine["level"];
            levelUp["exp"] = (int)machine["exp"];
            return new JsonObject { ["rankUpInfoObject"] = rankUp, ["levelupInfoObject"] = levelUp };
        }
    }
}
