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
        /// content machine / parts: premium draws of machines / parts for stars (preMGInfoList /
        /// prePGInfoList); empty: the normal draw of parts for gold (normalCostList), the first
        /// single one free. The cost is the list entry whose gachaNumbers is count.
        /// </summary>
        private static object Gacha(Call call)
        {
            var user = call.User;
            var content = call.Str("content");
            var count = Math.Max(1, call.Int("count", 1));
            var list = content == "machine" ? "preMGInfoList" : content == "parts" ? "prePGInfoList" : "normalCostList";
            var cost = call.State.Gacha[list].AsArray().FirstOrDefault(c => (int)c["gachaNumbers"] == count);

            if (cost == null)
            {
                throw new ServerError(400, "no such draw");
            }

            var price = (int)cost["currencyNumber"];

            if (content == string.Empty && count == 1 && !user.FreeGachaUsed)
            {
                user.FreeGachaUsed = true;
                price = 0;
            }

            var paid = (int)cost["currencyType"] == 3 ? user.Gold >= price : user.PayStars(price);

            if (!paid)
            {
                throw new ServerError(406, "not enough currency");
            }

            if ((int)cost["currencyType"] == 3)
            {
                user.Gold -= price;
            }

            var machines = new JsonArray();
            var parts = new JsonArray();

            for (var n = 0; n < count; n++)
            {
                if (content == "machine")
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
        /// category 1: stars bought in the store (productId is the product or its unibillId; a
        /// receipt sent twice is a 409); 2: gold and 3: vitality, paid with stars.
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

                if (!user.UsedReceipts.Add(receipt))
                {
                    throw new ServerError(409, "receipt already used");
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
