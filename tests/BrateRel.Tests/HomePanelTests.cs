/*
 * Drives the home panels end to end through a game harness and its in-process server. Each test
 * calls Home to create a user past the tutorial, optionally changes that user's server record
 * before the game reaches home, then presses UI methods by "Class.Method" name through
 * Program.Click. It steps the game until a UI or server condition holds, then checks both the
 * texts found under RootBaseModel's canvases and the server-side user record. Wait only succeeds
 * once the busy indicator is down, so assertions run after the panel's requests have finished.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using BrateRel.Player;
using BrateRel.vt.root;
using Ralbenor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace BrateRel.Tests
{
    // Home panels: missions, ranking, friends, inbox and presents, campaign and
    // invitation, opened from home by a user past the tutorial.
    [Collection("Unity")]
    public class HomePanelTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so every test gets its own harness, and Dispose
        /// releases it afterwards.
        /// </summary>
        private readonly GameHarness game = new GameHarness();
        /// <summary>
        /// Set by Home; it stays null until Home runs, so a test must call Home before it reads the
        /// user.
        /// </summary>
        private GameServer.User user;

        public void Dispose()
        {
            game.Dispose();
        }

        private static ProfileInfo Profile
        {
            // Read through the singleton on every access instead of being cached, so a Wait
            // condition sees the profile as it stands after each game step.
            get { return HomeManageSingleton.Instance().homeManageModel.profileInfo; }
        }

        private void Home(Action<GameServer.User> setUp = null)
        {
            // setUp runs after the user exists but before ReachHome, so its changes to the server
            // record are already in place when the game reaches home.
            user = game.UserPastTutorial();
            if (setUp != null)
            {
                setUp(user);
            }
            game.ReachHome();
        }

        /// <summary>
        /// Taps the button (a public method of the active component) and waits as Wait does.
        /// </summary>
        private void Tap(string target, Func<bool> until)
        {
            // The target names a public method as "Class.Method"; the second argument is a string
            // parameter, as OnPageing receives "true" or "false" further down.
            Program.Click(target, null);
            // The target also serves as the label of the failure message.
            Wait(until, target);
        }

        /// <summary>
        /// Steps until the condition holds and no request keeps the busy indicator up.
        /// </summary>
        private void Wait(Func<bool> until, string what = "wait")
        {
            // If StepUntil gives up, the message starts with the label followed by "did not lead
            // on:", then lists every harness log line, one per line.
            Assert.True(game.StepUntil(() => until() && !NavigationDialogUtils.IsIndicatorActive), what + " did not lead on:" + Environment.NewLine + string.Join(Environment.NewLine, game.Logs));
        }

        private static Text TextAt(Transform root, string path)
        {
            // FindChild returns null for a path that is not there, so a wrong path fails here with
            // a NullReferenceException rather than a clear assertion.
            return root.FindChild(path).GetComponent<Text>();
        }

        private static T[] Active<T>() where T : Component
        {
            // FindObjectsOfType returns only active objects, so counting handles counts the list
            // rows that are currently shown.
            return UnityEngine.Object.FindObjectsOfType<T>();
        }

        private static bool Shown(Transform t)
        {
            // activeInHierarchy is false if any parent is inactive, so a panel counts as shown
            // only when its whole chain is on.
            return t.gameObject.activeInHierarchy;
        }

        private void AddMissions(int count)
        {
            // The first server mission is the template, so at least one mission must exist.
            // DeepClone is needed because a JsonNode that already has a parent cannot be added to
            // a second array. Each copy gets the id MX0, MX1, and so on, with reachMaxValue 100.
            JsonObject model = game.Server.State.Missions[0];
            for (int i = 0; i < count; i++)
            {
                JsonObject copy = (JsonObject)model.DeepClone();
                copy["missionId"] = "MX" + i;
                copy["reachMaxValue"] = 100;
                game.Server.State.Missions.Add(copy);
            }
        }

        // The mission list opens on page 1; a finished mission's reward goes to the inbox,
        // and home's inbox button counts it.
        [Fact]
        public void AFinishedMissionsRewardIsClaimedAndTheMailCountRises()
        {
            // One race completes the mission "Finish 1 race", so its receive button can be used.
            Home(u => u.Races = 1);
            int mails = Profile.mailCount;
            Text badge = TextAt(RootBaseModel.homeOffset, "Top/InboxButton/Star/Text");
            // The badge must show the starting count before anything is claimed, so the later
            // check for mails + 1 measures only the claim.
            Wait(() => badge.text == mails.ToString());
            Text page = TextAt(RootBaseModel.GarageMissionCanvas, "Offset/BackGround/Contents/Page/Window/Text");
            // "1/1": the default missions fit on one page.
            Tap("HomeView.OnMissionButton", () => page.text == "1/1");

            Transform first = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/list/BackGround/Window/ScrollRect").GetChild(0);
            Assert.Equal("Finish 1 race", TextAt(first, "Window/ConditionsTitle").text);
            // The row's button listeners are invoked directly, and the Wait below covers the
            // request they start.
            first.FindChild("Window/Buttons/ReceiveButton").GetComponent<Button>().onClick.Invoke();

            Wait(() => badge.text == (mails + 1).ToString());
            Assert.Contains("MS01", user.MissionsDone);
            // Claiming the mission brings the finished-mission count back to 0, and the server's
            // present list grows to match the badge.
            Assert.Equal(0, Profile.missionFinishCount);
            Assert.Equal(mails + 1, user.Presents.Count);
        }

        // The ranking opens on the friends, with the period; the world list has everyone.
        [Fact]
        public void TheRankingShowsFriendAndWorldListsWithThePeriod()
        {
            // A best score of 15000 places the user third in the world list, behind Chika and Ben
            // and ahead of Aki.
            Home(u => u.BestScore = 15000);
            Transform window = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Window");
            Transform world = window.FindChild("WorldRankingList/WorldScrollRect");
            // The friend list opens first, but the test waits until the hidden world list has its
            // four rows.
            Tap("HomeView.OnRankingButton", () => world.childCount == 4);

            Transform friends = window.FindChild("FriendRankingList/FriendScrollRect");
            Assert.Equal(new[] { "Player0001", "Aki" }, Enumerable.Range(0, friends.childCount).Select(i => TextAt(friends.GetChild(i), "UserProfile/BackGround/Name").text));
            // DayOfWeek counts from Sunday as 0, so (d + 6) % 7 is the number of days since
            // Monday. A Wednesday (3) goes back 2 days and a Sunday (0) goes back 6. The period
            // runs from that Monday to the Sunday six days later.
            DateTime monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            Assert.Equal(monday.ToString("MM/dd") + " - " + monday.AddDays(6).ToString("MM/dd"), TextAt(window, "Info/Text").text);

            Tap("HomeRankingView.OnRankingWorldButtonClick", () => Shown(world));
            Assert.Equal(new[] { "Chika", "Ben", "Player0001", "Aki" }, Enumerable.Range(0, 4).Select(i => TextAt(world.GetChild(i), "UserProfile/BackGround/Name").text));
            // Calling the top row's handler opens that player's profile, so the name read
            // afterwards must be Chika's.
            world.GetChild(0).GetComponent<FriendRankingListHandle>().OnUserInfoView();
            Assert.True(Shown(RootBaseModel.rankingUserProfileCanvas));
            Assert.Equal("Chika", TextAt(RootBaseModel.rankingUserProfileCanvas, "Offset/Background/Contents/Bottom/UserInfo/Name/Title/Pram").text);
        }

        // A player is searched for and applied for; an application is accepted, the rest
        // refused at once.
        [Fact]
        public void AFriendIsSearchedAppliedForAndAcceptedAndTheOtherApplicationsRefused()
        {
            // An application from U9003 already waits in this user's list when home opens.
            Home(u => u.Applies.Add("U9003"));
            Tap("HomeView.OnFriendSearchOpen", () => Shown(RootBaseModel.FriendSearchBeforeCanvas));
            // The text under the InputField is set directly. "chi" must match exactly one player.
            TextAt(RootBaseModel.FriendSearchBeforeCanvas, "Offset/Background/Center/FriendSearchWindow/InputField/Text").text = "chi";
            Tap("HomeView.OnFriendSearch", () => Active<FriendFindDataHandle>().Length == 1);
            Tap("FriendFindDataHandle.OnFriendApplyView", () => Shown(RootBaseModel.friendPopUpCanvas));
            Assert.Equal("Chika was sent a friend request.", TextAt(RootBaseModel.friendPopUpCanvas, "Offset/Background/Center/Window/Info").text);
            // U9003 had already applied to this user, so applying back leaves them friends on the
            // server.
            Assert.Contains("U9003", user.Friends);

            Tap("HomeView.OnFriendApplyButton", () => Active<FriendInboxDataHandle>().Length == 2);
            // The accepted application is picked by id, because the row order is not checked.
            FriendInboxDataHandle ben = Active<FriendInboxDataHandle>().First(h => h.userId == "U9002");
            ben.OnClickOkButton();
            // The home model's friend count reaching 3 signals that the accept request has been
            // applied.
            Wait(() => HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendList.Count == 3);
            Assert.Contains("U9002", user.Friends);

            // A new application is added on the server while home is open; reopening the list must
            // show two rows again.
            user.Applies.Add("U9001");
            Tap("HomeView.OnFriendApplyButton", () => Active<FriendInboxDataHandle>().Length == 2);
            // Refusing all empties the server's application list, and the Wait below then checks
            // that the rows are gone as well.
            Tap("HomeFriendView.OnRefuseAllFriendApplyButtonClick", () => user.Applies.Count == 0);
            Wait(() => Active<FriendInboxDataHandle>().Length == 0);
        }

        // Another registered player is found by invitation code, finds the application
        // in its own list and ranks in the world list.
        [Fact]
        public void AnotherRegisteredPlayerIsFoundAppliedToAndRanked()
        {
            // The player is registered before home, so it exists when it is searched for. A best
            // score of 99999 puts it first in the world list.
            GameServer.User other = game.Server.State.Register();
            other.BestScore = 99999;
            Home();
            Tap("HomeView.OnFriendSearchOpen", () => Shown(RootBaseModel.FriendSearchBeforeCanvas));
            // This time the search uses an invitation code rather than part of a name.
            TextAt(RootBaseModel.FriendSearchBeforeCanvas, "Offset/Background/Center/FriendSearchWindow/InputField/Text").text = other.InviteCode;
            Tap("HomeView.OnFriendSearch", () => Active<FriendFindDataHandle>().Length == 1);
            Tap("FriendFindDataHandle.OnFriendApplyView", () => Shown(RootBaseModel.friendPopUpCanvas));
            // The application is recorded in the other player's Applies under this user's
            // invitation code.
            Assert.Contains(user.InviteCode, other.Applies);

            Transform world = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Window/WorldRankingList/WorldScrollRect");
            // Five rows: the four from the default world list plus the registered player.
            Tap("HomeView.OnRankingButton", () => world.childCount == 5);
            Tap("HomeRankingView.OnRankingWorldButtonClick", () => Shown(world));
            Assert.Equal(other.Name, TextAt(world.GetChild(0), "UserProfile/BackGround/Name").text);
        }

        // From the friend list a friend gets vitality, the own name changes and a friend
        // is removed.
        [Fact]
        public void AFriendGetsVitalityTheNameChangesAndTheFriendIsDeleted()
        {
            // With U9002 added, the friend list shows two rows, U9001 and U9002.
            Home(u => u.Friends.Add("U9002"));
            Tap("HomeView.OnFriendButton", () => Active<FriendHomeListHandle>().Length == 2 && Shown(RootBaseModel.FriendListCanvas));

            // One friend gets vitality from its own row, then the give-to-all button reaches the
            // rest, including U9002.
            Active<FriendHomeListHandle>().First(h => h.userId == "U9001").OnGiveOneFriendVitality();
            Wait(() => user.VitalitySent.Contains("U9001"));
            Tap("HomeView.OnGiveMoreFriendVitality", () => user.VitalitySent.Contains("U9002"));

            Tap("HomeView.OnSelfInfoButton", () => Shown(RootBaseModel.userProfileCanvas));
            Program.Click("HomeFriendView.OnUserNameView", null);
            // The spaces around the name are trimmed before it is confirmed and saved.
            TextAt(RootBaseModel.userNameViewCanvas, "Offset/Background/Center/Window/Contents/NameInput/Input/InputField/Text").text = " Racer ";
            Program.Click("HomeFriendView.RalbenorRequestCheckText", null);
            // The native text-check reply is simulated. Here "0" lets the name through; in the
            // theory below, "1" leads to the NG-word refusal.
            new GameObject("Native").AddComponent<RalbenorPlugin>().ReceiveCheckText("0");
            Assert.True(Shown(RootBaseModel.userReNameResultsCanvas));
            // Confirming saves the name both in the profile and on the server.
            Tap("HomeFriendView.OnReNameChangeExcute", () => Profile.userName == "Racer");
            Assert.Equal("Racer", user.Name);

            Active<FriendHomeListHandle>().First(h => h.userId == "U9002").OnUserInfoView();
            Wait(() => Shown(RootBaseModel.userProfileCanvas));
            // Delete only opens the confirmation, and the OK press that follows sends the request.
            Program.Click("HomeFriendView.OnDeleleFriend", null);
            Tap("HomeFriendView.OnDeleteFriendConfirmOK", () => !user.Friends.Contains("U9002"));
            Wait(() => Active<FriendHomeListHandle>().Length == 1);
            // After deletion the list holds one row and the profile panel is closed.
            Assert.False(Shown(RootBaseModel.userProfileCanvas));
        }

        // The inbox shows the presents; receiving them adds currencies and the part.
        [Fact]
        public void PresentsAreReceivedIntoTheCurrenciesAndTheOwnedParts()
        {
            Home();
            int parts = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.Count;
            int gold = Profile.userGold;
            int stars = Profile.userStar;
            // The inbox shows the three presents that a new user starts with.
            Tap("HomeView.OnPresentButton", () => Active<GiftInboxDataHandle>().Length == 3);

            Active<GiftInboxDataHandle>()[0].OnPresentGetButton();
            // Receiving the first present adds 50 stars and takes its row away, leaving a mail
            // count of 2.
            Wait(() => Profile.userStar == stars + 50);
            Wait(() => Active<GiftInboxDataHandle>().Length == 2);
            Assert.Equal(2, Profile.mailCount);

            // Receiving the other two adds 3000 gold and one part, and the server list is then
            // empty.
            Tap("HomeInboxView.OnGetAllPresentButtonClick", () => Profile.mailCount == 0);
            Assert.Equal(gold + 3000, Profile.userGold);
            Assert.Equal(parts + 1, HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.Count);
            Assert.Empty(user.Presents);
            Wait(() => Active<GiftInboxDataHandle>().Length == 0);
        }

        // A serial code and an invitation code are checked; the notice says how it went. The own
        // code is shared and copied.
        [Fact]
        public void ASerialCodeAndAnInvitationCodeAreChecked()
        {
            // The inviter is registered first, so "INV" plus its Id is a code the server knows.
            GameServer.User inviter = game.Server.State.Register();
            Home();
            Text notice = TextAt(RootBaseModel.campaignNoticeCanvas, "Offset/Background/Center/Window/Notice/Main");

            Tap("HomeCampaignView.OnSerialCodeButtonClick", () => Shown(RootBaseModel.serialCodeCanvas));
            // Unlike the name tests, this sets the InputField's own text property.
            RootBaseModel.serialCodeCanvas.FindChild("Offset/Background/Center/Window/Contents/IdInputArea/InputField").GetComponent<InputField>().text = "S001";
            Tap("HomeCampaignView.SendSerialCodeId", () => Shown(RootBaseModel.campaignNoticeCanvas));
            Assert.Equal("The code was accepted.", notice.text);
            Assert.Contains("S001", user.UsedSerials);

            // The notice is closed before the next panel is opened.
            Program.Click("HomeCampaignView.CloseNotice", null);
            Tap("HomeCampaignView.OnCampaignButtonClick", () => Shown(RootBaseModel.campaignCanvas));
            RootBaseModel.campaignCanvas.FindChild("Offset/Background/Center/Contents/Left/BackGround/InputField").GetComponent<InputField>().text = "INV" + inviter.Id;
            Tap("HomeCampaignView.SendInvitationId", () => Shown(RootBaseModel.campaignNoticeCanvas));
            Assert.Equal("The code was accepted.", notice.text);
            // An accepted invitation sets invitedReceiveResponse to 1, disables the send button
            // and gives the inviter exactly one present named "Invitation".
            Assert.Equal(1, Profile.invitedReceiveResponse);
            Assert.False(RootBaseModel.campaignCanvas.FindChild("Offset/Background/Center/Contents/Left/BackGround/SendButton").GetComponent<Button>().enabled);
            Assert.Single(inviter.Presents, p => (string)p["name"] == "Invitation");

            Program.Click("HomeCampaignView.SendTwitter", null);
            // The shared message carries this user's own invitation code, the form "INV" plus its
            // Id.
            Assert.Equal("Play BrateRel with me! My invitation code: INV" + user.Id, SocialConnector.LastMessage);
            Program.Click("HomeCampaignView.OnClickCopyMyInvitationCode", null);
            // The copy is checked through the harness log entry for the clipboard.
            Assert.True(game.Logged("clipboard: INV" + user.Id));
        }

        // Mission pages: the arrows show only where a page lies; a turn past the end asks nothing.
        [Fact]
        public void MissionPagesTurnWithinTheirRange()
        {
            Home();
            // The missions are added after home loads but before the panel opens, and the panel
            // fetches its page when it opens, so the nine extra missions still count and make two
            // pages.
            AddMissions(9);
            Transform pager = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/Page");
            Transform list = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/list/BackGround/Window/ScrollRect");
            Text page = TextAt(pager, "Window/Text");
            Tap("HomeView.OnMissionButton", () => page.text == "1/2");
            Assert.False(Shown(pager.FindChild("BackButton")));
            Assert.True(Shown(pager.FindChild("NextButton")));

            // "false" turns back. On page 1 this sends no request, so the indicator is still down
            // right after the click.
            Program.Click("HomeMissionView.OnPageing", "false");
            Assert.False(NavigationDialogUtils.IsIndicatorActive);
            // "true" turns forward; the last page holds three missions.
            Program.Click("HomeMissionView.OnPageing", "true");
            Wait(() => page.text == "2/2" && list.childCount == 3);
            Assert.True(Shown(pager.FindChild("BackButton")));
            Assert.False(Shown(pager.FindChild("NextButton")));
        }

        // Inbox pages: ten presents a page; receiving the whole last page falls back a page.
        [Fact]
        public void InboxPagesTurnAndAnEmptiedLastPageFallsBack()
        {
            Home(u =>
            {
                for (int i = 0; i < 10; i++)
                {
                    // Ten presents of ten gold each are added to the three a new user starts with,
                    // 13 in all: 10 on page 1 and 3 on page 2.
                    game.Server.State.GivePresent(u, new JsonObject { ["mid"] = "", ["name"] = "Gold " + i, ["description"] = "", ["partType"] = 0, ["category"] = 3, ["amount"] = 10 });
                }
            });
            Transform info = RootBaseModel.giftInboxCanvas.FindChild("Offset/Background/Contents/Info");
            Text footer = TextAt(info, "Page/Window/Text");
            Tap("HomeView.OnPresentButton", () => footer.text == "1/2" && Active<GiftInboxDataHandle>().Length == 10);
            // The arrows are judged by whether their buttons are enabled, not by whether they are
            // shown.
            Assert.False(info.FindChild("LeftArrow/Button").GetComponent<Button>().enabled);
            Assert.True(info.FindChild("RightArrow/Button").GetComponent<Button>().enabled);

            Tap("HomeInboxView.OnNextPageButtonClick", () => footer.text == "2/2" && Active<GiftInboxDataHandle>().Length == 3);
            Assert.True(info.FindChild("LeftArrow/Button").GetComponent<Button>().enabled);
            Assert.False(info.FindChild("RightArrow/Button").GetComponent<Button>().enabled);

            // Receiving all takes the three on page 2. The remaining ten fit one page, so the
            // footer falls back to "1/1".
            Tap("HomeInboxView.OnGetAllPresentButtonClick", () => footer.text == "1/1" && Active<GiftInboxDataHandle>().Length == 10);
            Assert.Equal(10, Profile.mailCount);
        }

        // The new name: blank or unchanged does nothing, forbidden characters and NG words are
        // refused, a good one (trimmed) goes to the confirmation.
        [Theory]
        [InlineData("  ", "0", "none")]
        [InlineData("Player0001", "0", "none")]
        [InlineData("Ra<cer", "0", "This name cannot be used.")]
        [InlineData("Racer", "1", "This name cannot be used. Please enter another one.")]
        [InlineData(" Racer ", "0", "Racer")]
        public void ANewNameIsCheckedBeforeItIsSent(string typed, string ngCheck, string outcome)
        {
            Home();
            Tap("HomeView.OnSelfInfoButton", () => Shown(RootBaseModel.userProfileCanvas));
            Program.Click("HomeFriendView.OnUserNameView", null);
            TextAt(RootBaseModel.userNameViewCanvas, "Offset/Background/Center/Window/Contents/NameInput/Input/InputField/Text").text = typed;
            Program.Click("HomeFriendView.RalbenorRequestCheckText", null);
            new GameObject("Native").AddComponent<RalbenorPlugin>().ReceiveCheckText(ngCheck);

            // The open panel decides which text is read: the result canvas shows the proposed
            // name, the popup shows its message, an open dialog shows its text, and "none" means
            // nothing opened.
            string shown = Shown(RootBaseModel.userReNameResultsCanvas)
                ? TextAt(RootBaseModel.userReNameResultsCanvas, "Offset/Background/Center/Window/Input/Name").text
                : Shown(RootBaseModel.friendPopUpCanvas) ? TextAt(RootBaseModel.friendPopUpCanvas, "Offset/Background/Center/Window/Info").text
                : NavigationDialogUtils.IsDialogOpen ? NavigationDialogUtils.DialogMessage : "none";
            // The expected string passes through the same label lookup as the game's texts.
            Assert.Equal(LabelUtils.GetLabel(outcome), shown);
            // No case confirms the change, so the server name stays the default.
            Assert.Equal("Player0001", user.Name);
        }

        // The server's refusals of a serial code (2 unknown, 3 used) and an invitation code (2
        // unknown or own, 3 a code was entered before), as the notice words them; nothing is given.
        [Theory]
        [InlineData(true, "S999", false, "This serial code does not exist.")]
        [InlineData(true, "S001", true, "This serial code has already been used.")]
        [InlineData(false, "INV0002", false, "This invitation code does not exist.")]
        [InlineData(false, "INV9999", false, "This invitation code does not exist.")]
        [InlineData(false, "INV0001", true, "You have already entered an invitation code.")]
        public void TheCampaignNoticeNamesTheServersResult(bool serial, string code, bool usedBefore, string notice)
        {
            // One other player is registered before home, so the server knows at least one
            // invitation code besides this user's own.
            game.Server.State.Register();
            Home(u =>
            {
                u.UsedSerials.Add(usedBefore ? "S001" : "");
                // usedBefore puts S001 among the used serials and marks an invitation code as
                // already entered.
                u.InviteUsed = usedBefore;
            });
            Transform canvas = serial ? RootBaseModel.serialCodeCanvas : RootBaseModel.campaignCanvas;
            Tap(serial ? "HomeCampaignView.OnSerialCodeButtonClick" : "HomeCampaignView.OnCampaignButtonClick", () => Shown(canvas));
            canvas.FindChild(serial ? "Offset/Background/Center/Window/Contents/IdInputArea/InputField" : "Offset/Background/Center/Contents/Left/BackGround/InputField").GetComponent<InputField>().text = code;
            Tap(serial ? "HomeCampaignView.SendSerialCodeId" : "HomeCampaignView.SendInvitationId", () => Shown(RootBaseModel.campaignNoticeCanvas));

            Assert.Equal(notice, TextAt(RootBaseModel.campaignNoticeCanvas, "Offset/Background/Center/Window/Notice/Main").text);
            // The user still has only the three starting presents, so no refusal gave anything.
            Assert.Equal(3, user.Presents.Count);
        }
    

        // A panel's request refused by the server (400): the error dialog's button sends the
        // player back to the title.
        [Theory]
        [InlineData("getPageMissionList", "HomeView.OnMissionButton")]
        [InlineData("getRanking", "HomeView.OnRankingButton")]
        [InlineData("getPageFriendList", "HomeView.OnFriendButton")]
        [InlineData("getPageApplyList", "HomeView.OnFriendApplyButton")]
        [InlineData("getPagePresentList", "HomeView.OnPresentButton")]
        public void ARefusedPanelRequestReturnsToTheTitle(string endpoint, string button)
        {
            Home();
            // The next request to this endpoint is refused with 400 before the panel's button is
            // pressed.
            game.Server.FailNext(endpoint, 400);
            Program.Click(button, null);
            // StepUntil is used directly, because only the error dialog matters here, not the busy
            // indicator.
            Assert.True(game.StepUntil(() => NavigationDialogUtils.IsDialogOpen));
            Assert.Equal("The request failed. (400)", NavigationDialogUtils.DialogMessage);
            // Pressing the dialog's only button leads to the game asking for the Title scene.
            NavigationDialogUtils.PressButton();
            Assert.True(game.StepUntil(() => game.AskedFor("Title")), string.Join(Environment.NewLine, game.Logs));
        }
    

        // The own rank on the world list: within the first 100 the list scrolls to it, further
        // down the "100+" window shows it.
        [Theory]
        [InlineData(15000, 0, false)]
        [InlineData(10, 101, true)]
        public void TheOwnWorldRankIsScrolledToOrShownBeyondTheHundredth(int bestScore, int others, bool beyond)
        {
            // The 15000 case keeps the default list, so the user is third. In the 10 case, 101
            // extra players scoring 20000 to 20100 all rank above the user, pushing it past place
            // 100.
            Home(u => u.BestScore = bestScore);
            for (int i = 0; i < others; i++)
            {
                JsonObject npc = (JsonObject)game.Server.State.Npcs[0].DeepClone();
                // D3 gives ids U8000 to U8100, and the score is stored as a string, like the
                // template's.
                npc["userInfo"]["userId"] = "U8" + i.ToString("D3");
                npc["userInfo"]["runMaxScore"] = (20000 + i).ToString();
                game.Server.State.Npcs.Add(npc);
            }
            Transform world = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Window/WorldRankingList/WorldScrollRect");
            // The list stops at 100 rows: no extra players give 4 rows, and 101 extra give 105,
            // capped at 100.
            Tap("HomeView.OnRankingButton", () => world.childCount == Math.Min(100, others + 4));
            Program.Click("HomeRankingView.OnRankingWorldButtonClick", null);
            // The own position is nonzero once the world list has placed the user.
            Wait(() => Active<HomeRankingView>()[0].SelfOrderPos != 0);

            Program.Click("HomeRankingView.OnSelfRankingInfoView", null);
            Transform over = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over");
            Assert.Equal(beyond, Shown(over));
            if (beyond)
            {
                Assert.Equal("Player0001", TextAt(over, "Window/Contents/UserName/Text").text);
                // Beyond the hundredth place the list is not scrolled; the "100+" window shows the
                // user instead.
                Assert.Equal(0f, world.GetComponent<RectTransform>().anchoredPosition.y);
            }
            else
            {
                // In third place the list scrolls two steps of 166.35, one for each row above the
                // user, compared to two decimal places.
                Assert.Equal(2 * 166.35f, world.GetComponent<RectTransform>().anchoredPosition.y, 2);
            }
        }
    }
}
