// Stand-in for the game's REST server: deck, compose (strength), limit break and sales.
namespace GameServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Nodes;

    public static class GarageHandlers
    {
        internal static readonly string[] Stats = { "maxSpeed", "weight", "accelerate", "batteryFuel", "maxTapSpeed", "maxTapAccelerate", "cornering" };
        private static readonly string[] DeckKeys = { null, "motor", "bumper", "roller", "bearing", "tire", "wheel" };

        public static void Register(Dictionary<string, Func<Call, object>> routes)
        {
            routes["setDecks"] = SetDecks;
            routes["strength"] = c => Compose(c, false);
            routes["machineStrength"] = c => Compose(c, true);
            routes["limitBreak"] = LimitBreak;
            routes["sales"] = Sales;
        }

        /// <summary>
        /// Adds experience and raises the level while the next level's totalExp is reached and
        /// the rarity's maxLevel allows. The stat fields stay as they are: at a level the game
        /// shows each as field + cv x level (see Stat).
        /// </summary>
        public static void AddExp(State state, JsonObject item, int exp, bool isPart)
        {
            var compose = state.Home["masterModel"][isPart ? "partsComposeParam" : "machineComposeParam"];
            var rarity = compose[isPart ? "partsRarityList" : "machineRarityList"].AsArray().First(r => (int)r["rarity"] == (int)item["rarity"]);
            var levels = compose[isPart ? "partsLvUpList" : "machineLvUpList"].AsArray();
            var maxLevel = (int)rarity["maxLevel"] + (isPart ? 0 : 5 * (int)item["exceedCnt"]);
            item["exp"] = (int)item["exp"] + exp;

            while ((int)item["level"] < maxLevel)
            {
                var next = levels.FirstOrDefault(l => (int)l["level"] == (int)item["level"] + 1);

                if (next == null || (int)item["exp"] < (int)next["totalExp"])
                {
                    break;
                }

                item["level"] = (int)item["level"] + 1;
            }
        }

        /// <summary>
        /// A stat of a machine or part at its level, as the game computes it: field + cv x level.
        /// </summary>
        public static double Stat(JsonObject item, string stat)
        {
            var cv = "cv" + char.ToUpperInvariant(stat[0]) + stat.Substring(1);
            return Math.Round((double)item[stat] + (double)item[cv] * (int)item["level"], 2);
        }

        /// <summary>
        /// machine, motor, bumper, roller, bearing, tire, wheel: unique ids the user owns, each
        /// part of the slot's type; a slot left out stays empty (the machine's default part).
        /// </summary>
        private static object SetDecks(Call call)
        {
            var user = call.User;

            if (user.Machine(call.Str("machine")) == null)
            {
                throw new ServerError(400, "machine not owned");
            }

            var parts = new Dictionary<int, string>();

            for (var type = 1; type < DeckKeys.Length; type++)
            {
                if (call.Query[DeckKeys[type]] == null)
                {
                    continue;
                }

                var part = user.Part(call.Str(DeckKeys[type]));

                if (part == null || (int)part["type"] != type)
                {
                    throw new ServerError(400, DeckKeys[type] + " not owned or of another type");
                }

                parts[type] = (string)part["uniqueId"];
            }

            user.DeckMachine = call.Str("machine");
            user.DeckParts = parts;
            return HomeHandlers.Ok();
        }

        /// <summary>
        /// strength (baseParts, parts1..n) / machineStrength (baseMachine, machine1..n), by the
        /// game's rules: the materials are used up and give the base upBaseExp x level each (x 1.25,
        /// rounded, when of the same kind; a bronze / silver / gold training machine gives 650 /
        /// 2800 / 10000); costs base level x 150 gold per material.
        /// </summary>
        private static object Compose(Call call, bool machines)
        {
            var user = call.User;
            var owned = machines ? user.Machines : user.Parts;
            var prefix = machines ? "machine" : "parts";
            var baseItem = User.Find(owned, call.Str(machines ? "baseMachine" : "baseParts"));
            var materials = new List<JsonObject>();

            for (var n = 1; call.Query[prefix + n] != null; n++)
            {
                var item = User.Find(owned, call.Str(prefix + n));

                if (item == null || item == baseItem || user.InDeck((string)item["uniqueId"]) || materials.Contains(item))
                {
                    throw new ServerError(400, "material " + n + " can't be used");
                }

                materials.Add(item);
            }

            if (baseItem == null || materials.Count == 0)
            {
                throw new ServerError(400, "nothing to compose");
            }

            var compose = call.State.Home["masterModel"][machines ? "machineComposeParam" : "partsComposeParam"];
            var idKey = machines ? "machineId" : "partsId";
            var cost = (int)baseItem["level"] * 150 * materials.Count;

            if (user.Gold < cost)
            {
                throw new ServerError(406, "not enough gold");
            }

            var exp = 0;

            foreach (var item in materials)
            {
                exp += MaterialExp(compose[machines ? "machineRarityList" : "partsRarityList"].AsArray(), item, (string)item[idKey] == (string)baseItem[idKey]);
                owned.Remove(item);
            }

            user.Gold -= cost;
            AddExp(call.State, baseItem, exp, !machines);
            return new JsonObject
            {
                ["missionFinishCount"] = HomeHandlers.MissionFinishCount(call),
                [machines ? "baseMachine" : "baseParts"] = State.Copy(baseItem)
            };
        }

        /// <summary>
        /// machine1 (base) takes machine2 (same kind, not in the deck) as material: exceedCnt + 1
        /// for limitBreakCost gold; each break allows 5 more levels. As in the game, only a plain
        /// machine (masterType 0) of rarity 2 or more breaks, at most rarity - 1 times.
        /// </summary>
        private static object LimitBreak(Call call)
        {
            var user = call.User;
            var baseMachine = user.Machine(call.Str("machine1"));
            var material = user.Machine(call.Str("machine2"));

            if (baseMachine == null || material == null || baseMachine == material || user.InDeck((string)material["uniqueId"])
                || (string)baseMachine["machineId"] != (string)material["machineId"])
            {
                throw new ServerError(400, "these machines can't be combined");
            }

            var param = call.State.Home["masterModel"]["machineLBParam"].AsArray().First(p => (int)p["rarity"] == (int)baseMachine["rarity"]);

            if ((int)baseMachine["masterType"] != 0 || (int)baseMachine["rarity"] < 2
                || (int)baseMachine["exceedCnt"] >= (int)baseMachine["rarity"] - 1 || user.Gold < (int)param["limitBreakCost"])
            {
                throw new ServerError(406, "limit reached or not enough gold");
            }

            user.Gold -= (int)param["limitBreakCost"];
            baseMachine["exceedCnt"] = (int)baseMachine["exceedCnt"] + 1;
            user.Machines.Remove(material);
            return HomeHandlers.Ok();
        }

        /// <summary>
        /// type 1 machines / 2 parts, sale = unique ids (empty ones skipped): each sells for its
        /// price x level, as the game shows; items in the deck can't be sold.
        /// </summary>
        private static object Sales(Call call)
        {
            var user = call.User;
            var owned = call.Int("type") == 1 ? user.Machines : user.Parts;
            var sold = call.Values("sale").Select(id => User.Find(owned, id)).ToList();

            if (sold.Count == 0 || sold.Any(i => i == null || user.InDeck((string)i["uniqueId"])) || sold.Distinct().Count() != sold.Count)
            {
                throw new ServerError(400, "these items can't be sold");
            }

            foreach (var item in sold)
            {
                user.Gold += (int)item["price"] * (int)item["level"];
                owned.Remove(item);
            }

            return new JsonObject { ["resultCount"] = HomeHandlers.MissionFinishCount(call) };
        }

        private static int MaterialExp(JsonArray rarities, JsonObject item, bool sameKind)
        {
            var masterType = item["masterType"] == null ? 0 : (int)item["masterType"];

            if (masterType > 0)
            {
                return new[] { 0, 650, 2800, 10000 }[Math.Min(masterType, 3)];
            }

            var upBaseExp = (int)rarities.First(r => (int)r["rarity"] == (int)item["rarity"])["upBaseExp"];
            return sameKind ? (int)Math.Round(1.25 * upBaseExp * (int)item["level"]) : upBaseExp * (int)item["level"];
        }
    }
}
