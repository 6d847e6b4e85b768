// Stand-in for the game's REST server: register, associate (Ralbenor link and take-over), login and
// the asset bundle info.
namespace GameServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Nodes;

    public static class AccountHandlers
    {
        public static void Register(Dictionary<string, Func<Call, object>> routes)
        {
            routes["register"] = Register;
            routes["associate"] = Associate;
            routes["login"] = Login;
            routes["getAssetBundle"] = AssetBundle;
        }

        /// <summary>
        /// register and register?accessToken=: a new user; the reply's token and secret sign login.
        /// </summary>
        private static object Register(Call call)
        {
            var user = call.State.Register();
            return new JsonObject { ["token"] = user.RegisterToken, ["secret"] = user.RegisterSecret };
        }

        /// <summary>
        /// associate?accessToken=: a Ralbenor account already linked to a player takes this
        /// registration over (its token now signs that player in); a new one is linked to this
        /// registration's player.
        /// </summary>
        private static object Associate(Call call)
        {
            var token = call.Str("accessToken");
            var linked = call.State.Users.FirstOrDefault(u => u.RalbenorToken == token);

            if (linked == null)
            {
                call.User.RalbenorToken = token;
            }
            else
            {
                call.State.MoveRegistration(call.User.RegisterToken, linked);
            }

            return new JsonObject { ["result"] = 1 };
        }

        private static object Login(Call call)
        {
            call.State.Login(call.User);
            return new JsonObject { ["token"] = call.User.SessionToken, ["secret"] = call.User.SessionSecret };
        }

        /// <summary>
        /// AssetBundleModle: moveToScenes 0 sends a new player to the tutorial; bundles are served
        /// under /assets/.
        /// </summary>
        private static object AssetBundle(Call call)
        {
            var state = call.State;
            var user = call.User;
            Func<IEnumerable<string>, JsonArray> bundles = keys => new JsonArray(keys.Distinct().Select(k => (JsonNode)new JsonObject { ["keyName"] = k, ["assetVersion"] = 1 }).ToArray());
            Func<int, JsonArray> parts = type => bundles(state.Parts.Where(p => (int)p["type"] == type).Select(p => (string)p["partsId"]));
            var courses = state.Courses["courseInfoList"].AsArray().Select(c => (string)c["keyName"]).ToList();

            return new JsonObject
            {
                ["invitedCodeID"] = user.InviteCode,
                ["moveToScenes"] = user.TutorialDone ? 1 : 0,
                ["assetBundleUrl"] = call.BaseUrl.Substring(0, call.BaseUrl.Length - "/rest".Length) + "/assets/",
                ["iosAppVersion"] = "1.0.0",
                ["androidAppVersion"] = "1.0.0",
                ["iosAppDownload"] = 0,
                ["androidAppDownload"] = state.AppDownload,
                ["isNoticeFlag"] = state.NoticeFlag,
                ["userBuyStar"] = user.BuyStar,
                ["userFreeStar"] = user.FreeStar,
                ["defaultPartsList"] = new JsonArray(state.Machines[0]["defaultPartsList"].AsArray().Select(p => (JsonNode)(string)p["partsId"]).ToArray()),
                ["mapCourseList"] = bundles(courses),
                ["mapCourseSpriteList"] = bundles(courses),
                ["mapEventSpriteList"] = bundles(state.Courses["eventInfoList"].AsArray().Select(e => (string)e["eventId"])),
                ["carModelList"] = bundles(state.Machines.Select(m => (string)m["machineId"])),
                ["carPartsTireList"] = parts(5),
                ["carPartsRollerList"] = parts(3),
                ["carPartsWheelList"] = parts(6),
                ["carPartsBumperList"] = parts(2),
                ["carPartsMotorList"] = parts(1),
                ["carPartsBearingList"] = parts(4),
                ["carCharacterList"] = bundles(state.Machines.Select(m => (string)m["racerId"])),
                ["carSkillEffectList"] = bundles(new[] { (string)state.Play["carInfoObject"]["skillInfoObject"]["machineSkillEffectId"] }),
                ["carLogoList"] = bundles(state.Machines.Select(m => (string)m["logoId"])),
                ["carAnimatorList"] = bundles(state.Machines.Select(m => (string)m["racerId"]))
            };
        }
    }
}
