// Stand-in for the game's REST server: gacha draws and shop purchases.
namespace GameServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Nodes;

    public static class ShopHandlers
    {
        public static void Register(Dictionary<string, Func<Call, object>> routes)
        {
            routes["gatcha"] = Gacha;
            routes["buyShopItem"] = BuyShopItem;
        }

        /// <summary>
        /// type 0 (normal): parts for gold from normalCostList, the first single draw free; type 1
        /// (premium) / 2 (limited): content machine / parts for stars from preMGInfoList /
        /// prePGInfoList (limitGachaInfo's limitMGInfoList / limitPGInfoList). The cost is the list
        /// entry whose gachaNumbers is count; a premium draw's first time costs
        /// currencyNumberFirstTime.
        /// </summary>
        private static object Gacha(Call call)
        {
            var user = call.User;
            var type = call.Int("type");
            var content = call.Str("content");
            var count = Math.Max(1, call.Int("count", 1));
            var machine = content == "machine";
            var list = type == 0 ? call.State.Gacha["normalCostList"]
                : type == 1 && (machine || content == "parts") ? call.State.Gacha[machine ? "preMGInfoList" : "prePGInfoList"]
                : type == 2 && (machine || content == "parts") ? call.State.Gacha["limitGachaInfo"][machine ? "limitMGInfoList" : "limitPGInfoList"]
                : null;
            var cost = list == null ? null : list.AsArray().FirstOrDefault(c => (int)c["gachaNumbers"] == count);

            if (cost == null)
            {
                throw new ServerError(400, "no such draw");
            }

            var price = (int)cost["currencyNumber"];
            var first = type == 1 ? FirstDrawKey(content, cost.GetElementIndex()) : null;

            if (type == 0 && count == 1 && !user.FreeGachaUsed)
            {
                price = 0;
            }
            else if (first != null && !user.FirstDraws.Contains(first))
            {
                price = (int)cost["currencyNumberFirstTime"];
            }

            var gold = (int)cost["currencyType"] == 3;

            if (gold ? user.Gold < price : !user.PayStars(price))
            {
                throw new ServerError(406, "not enough currency");
            }

            if (gold)
            {
                user.Gold -= price;
            }

            user.FreeGachaUsed |= type == 0 && count == 1;

            if (first != null)
            {
                user.FirstDraws.Add(first);
            }

            var machines = new JsonArray();
            var parts = new JsonArray();

            for (var n = 0; n < count; n++)
            {
                if (machine)
                {
                    machines.Add(State.Copy(call.State.GiveMachine(user, (string)call.State.Machines[call.State.Next(call.State.Machines.Count)]["machineId"])));
                }
                else
                {
                    parts.Add(State.Copy(call.State.GivePart(user, (string)call.State.Parts[call.State.Next(call.State.Parts.Count)]["partsId"])));
                }
            }

            user.GachaDraws += count;
            return new JsonObject
            {
                ["gachaMachineList"] = machines,
                ["gachaPartsList"] = parts,
                ["missionFinishCount"] = HomeHandlers.MissionFinishCount(call),
                ["starLatestRecord"] = HomeHandlers.StarRecord(user, string.Empty)
            };
        }

        /// <summary>
        /// 1 once the user drew this premium draw (machine / parts, entry 0 once, 1 continuity),
        /// so the first-time price is gone: the profile's first*GachaFlag.
        /// </summary>
        public static int FirstDrawFlag(User user, string content, int entry)
        {
            return user.FirstDraws.Contains(FirstDrawKey(content, entry)) ? 1 : 0;
        }

        private static string FirstDrawKey(string content, int entry)
        {
            return content + entry;
        }

        /// <summary>
        /// category 1: stars bought in the store (productId is the product or its unibillId),
        /// credited only for a receipt the store verifies and only once: any other is a 409, which
        /// the game takes as done and drops; 2: gold and 3: vitality, paid with stars.
        /// </summary>
        private static object BuyShopItem(Call call)
        {
            var user = call.User;
            var category = call.Int("category");
            var productId = call.Str("productId");
            var list = category == 1 ? "starInfoList" : category == 2 ? "medalInfoList" : category == 3 ? "vitalityInfoList" : null;
            var item = list == null ? null : call.State.Shop[list].AsArray().FirstOrDefault(i => (string)i["productId"] == productId || (string)i["unibillId"] == productId);

            if (item == null)
            {
                throw new ServerError(400, "unknown product");
            }

            var number = (int)item["number"];

            if (category == 1)
            {
                var receipt = call.Str("receipt");

                if (receipt.Length == 0)
                {
                    throw new ServerError(400, "no receipt");
                }

                if (!call.State.VerifyReceipt(receipt) || !user.UsedReceipts.Add(receipt))
                {
                    throw new ServerError(409, "receipt not verified by the store or already used");
                }

                user.BuyStar += number;
            }
            else if (!user.PayStars((int)item["price"]))
            {
                throw new ServerError(406, "not enough stars");
            }
            else if (category == 2)
            {
                user.Gold += number;
            }
            else
            {
                user.Vitality += number;
            }

            return new JsonObject
            {
                ["profileCurrency"] = HomeHandlers.Currency(user),
                ["starLatestRecord"] = HomeHandlers.StarRecord(user, (string)item["productId"])
            };
        }
    }
}
