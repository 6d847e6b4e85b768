/*
 * Drives the game through a GameHarness, which each test uses to boot it, tap start, step frames
 * until a condition holds and read its log lines. Errors are brought in by Server.FailNext with a
 * request name and status, or by setting fields on Server.State before the tap. Outcomes are read
 * from logged lines, PlayerPrefs, the game's singletons, UI objects found by scene path, and the
 * users the server has stored. Program.Click presses a button by its handler name. The closing
 * theory calls IAPWrapper directly, with Unibiller.Paid deciding the store's answer.
 */
using System;
using System.Linq;
using BrateRel.Player;
using BrateRel.vt.root;
using IAPLib.vt.root;
using UnityEngine;
using Xunit;

namespace BrateRel.Tests
{
    // The title start against the server stand-in: register / login, IAP, asset info and
    // download, then on to the tutorial or home; the server's error answers on that path.
    [Collection("Unity")]
    public class TitleFlowTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance per test, so each test gets a fresh harness that Dispose
        /// tears down.
        /// </summary>
        private readonly GameHarness game = new GameHarness();

        public void Dispose()
        {
            game.Dispose();
        }

        /// <summary>
        /// Counts the log lines that contain the text, for checks where the number of attempts
        /// matters.
        /// </summary>
        private int Count(string text)
        {
            return game.Logs.Count(l => l.Contains(text));
        }

        [Fact]
        public void FirstStartRegistersLogsInLoadsTheAssetsAndAsksForTheTutorial()
        {
            game.TapStart();

            // With no saved token the client registers first, and the single user's register token
            // ends up under RegistToken_DEV. The session token shows that the login followed.
            Assert.True(game.StepUntil(() => game.AskedFor("Tutorial")));
            GameServer.User user = game.Server.State.Users.Single();
            Assert.Equal(user.RegisterToken, PlayerPrefs.GetString("RegistToken_DEV"));
            Assert.NotNull(user.SessionToken);
            // These are checked only after the Tutorial request, so the assets were fully loaded
            // and the re-download flag left at 0 before the scene change.
            Assert.Equal(0, RootManageSingleton.Instance().AssetBunleAllInfo.moveToScenes);
            Assert.True(RootManageSingleton.Instance().AllAssetLoaded);
            Assert.Equal(0, PlayerPrefs.GetInt(BundleBaseService.assetReDownload, 0));
            Assert.True(IAPWrapper.IsIAPInitialized());
        }

        [Fact]
        public void SecondStartWithTheSavedTokenOnlyLogsInAndGoesWhereTheServerSays()
        {
            game.TapStart();
            Assert.True(game.StepUntil(() => game.AskedFor("Tutorial")));
            GameServer.User user = game.Server.State.Users.Single();
            string firstSession = user.SessionToken;
            // The server-side tutorial flag decides where the second start leads.
            user.TutorialDone = true;

            game.TapStart();

            Assert.True(game.StepUntil(() => game.AskedFor("HomeManage")));
            Assert.Single(game.Server.State.Users);
            // The second start logs in with a new session but does not register again: across both
            // starts the register success line appears once.
            Assert.NotEqual(firstSession, user.SessionToken);
            Assert.Equal(1, Count("Success to regist."));
        }

        [Fact]
        public void AnUnauthorizedReplyMakesTheClientRegisterAgainAndRetry()
        {
            // One 401 from getAssetBundle leads to a second successful login, yet the server still
            // holds only one user.
            game.Server.FailNext("getAssetBundle", 401);
            game.TapStart();

            Assert.True(game.StepUntil(() => game.AskedFor("Tutorial")));
            Assert.Equal(2, Count("Success to login."));
            Assert.Single(game.Server.State.Users);
        }

        [Fact]
        public void MaintenanceSendsThePlayerBackToTheTitleWithTheMaintenancePage()
        {
            // A 503 on register is treated as maintenance: a web view opens the maintenance page,
            // the title's maintenance popup shows, and no user is created.
            game.Server.FailNext("register", 503);
            game.TapStart();

            Assert.True(game.StepUntil(() => game.Logged("WebView open: ")));
            Assert.True(game.Logged("maintenance/maintenance.html"));
            Assert.True(GameObject.Find("TitleView/MaintenancePopupCanvas").activeSelf);
            Assert.Equal(200, DataMainService.ErrCode);
            Assert.Empty(game.Server.State.Users);
        }

        // DataMainService sends its LoadTitleScene on its own (injected, unnamed) dispatcher, which
        // only the commands waiting for its data events listen to, so no title load follows: what
        // the player sees is the dialog and the store page.
        [Fact]
        public void PleaseUpdateAppAsksToUpdateThenOpensTheStore()
        {
            game.Server.FailNext("login", (int)Telravel.OpenAuth1.HttpStatusCode.PleaseUpdateApp);
            game.TapStart();

            Assert.True(game.StepUntil(() => NavigationDialogUtils.IsDialogOpen));
            // The update message is label ErrMsg_00000005, and the store opens only once the
            // button is pressed.
            Assert.Equal(LabelUtils.GetLabel("ErrMsg_00000005"), NavigationDialogUtils.DialogMessage);
            Assert.False(game.Logged("Application.OpenURL"));

            Program.Click("NavigationDialogUtils.PressButton", null);

            Assert.True(game.Logged("Application.OpenURL: https://play.google.com/store/apps/details?id=com.example.letgo"));
            Assert.False(NavigationDialogUtils.IsDialogOpen);
            // Registration succeeded before the failing login, so the user exists without a
            // session token.
            Assert.Null(game.Server.State.Users.Single().SessionToken);
        }

        [Fact]
        public void TheSeriousNoticeShowsThePlayersAccountAndClosingItStartsTheDownload()
        {
            // A nonzero NoticeFlag stops the flow after login at the serious notice, and the
            // download waits until that popup is closed.
            game.Server.State.NoticeFlag = 1;
            game.TapStart();

            Assert.True(game.StepUntil(() => game.Logged("WebView open: ")));
            Assert.True(game.Logged("close_announce.html"));
            GameServer.User user = game.Server.State.Users.Single();
            // The popup shows the user id prefixed with INV and the user's free star count from
            // the server.
            Assert.Equal("INV" + user.Id, Text("TitleView/SeriousNoticePopupCanvas/Offset/Background/Status/UserId/Pram"));
            Assert.Equal(user.FreeStar.ToString(), Text("TitleView/SeriousNoticePopupCanvas/Offset/Background/Status/FreeStar/Pram"));
            Assert.False(game.Logged("AssetsBundleAllDownload"));
            GameObject popup = GameObject.Find("TitleView/SeriousNoticePopupCanvas");

            Program.Click("TitleView.CloseSeriousNoticePopup", null);

            Assert.True(game.StepUntil(() => game.AskedFor("Tutorial")));
            Assert.False(popup.activeSelf);
            // Closing the popup resumes the flow without a second login.
            Assert.Equal(1, Count("Success to login."));
        }

        [Fact]
        public void AnAppUpdateNamedInTheAssetInfoStopsBeforeTheDownloadAndOpensTheStore()
        {
            // AppDownload in the asset info brings up the update dialog before any bundle
            // download; the button press then quits and opens the store.
            game.Server.State.AppDownload = 1;
            game.TapStart();

            Assert.True(game.StepUntil(() => NavigationDialogUtils.IsDialogOpen));
            Assert.Equal(LabelUtils.GetLabel("ErrMsg_00000005"), NavigationDialogUtils.DialogMessage);

            Program.Click("NavigationDialogUtils.PressButton", null);

            Assert.True(game.Logged("Application.Quit"));
            Assert.True(game.Logged("Application.OpenURL: https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID"));
            Assert.False(game.Logged("AssetsBundleAllDownload"));
        }

        [Fact]
        public void ASavedTokenTheServerDoesNotKnowIsTriedTenTimesThenThePlayerIsToldAndSentToTheTitle()
        {
            // Booting without tapping start lets the saved token and secret be replaced before the
            // start handler reads them.
            game.Boot();
            PlayerPrefs.SetString("RegistToken_DEV", "unknown");
            PlayerPrefs.SetString("RegistSecret_DEV", "unknown");
            Program.Click("TitleView.OnGamestart", null);

            Assert.True(game.StepUntil(() => NavigationDialogUtils.IsDialogOpen));
            Assert.Equal(string.Format(LabelUtils.GetLabel("ErrMsg_00000002"), 401), NavigationDialogUtils.DialogMessage);
            // A rejected saved token never leads to a fresh registration: the server's user list
            // stays empty while the failed logins reach eleven.
            Assert.Equal(11, Count("Failed to login!"));
            Assert.Empty(game.Server.State.Users);
            TitleView title = UnityEngine.Object.FindObjectOfType<TitleView>();

            Program.Click("NavigationDialogUtils.PressButton", null);

            // Pressing the button reloads the title, which shows up as a different TitleView
            // instance.
            Assert.True(game.StepUntil(() => UnityEngine.Object.FindObjectOfType<TitleView>() != title));
        }

        [Fact]
        public void BundlesThatFailThreeTimesEndInAMessageAndTheTitle()
        {
            game.TapStart();
            Assert.True(game.StepUntil(() => game.Logged("AssetsBundleAllDownload")));
            // The server stops only once the bundle download has begun, so the failures hit the
            // download itself.
            game.Server.Stop();

            Assert.True(game.StepUntil(() => NavigationDialogUtils.IsDialogOpen));
            Assert.Equal(LabelUtils.GetLabel("ErrMsg_00000008"), NavigationDialogUtils.DialogMessage);
            // The download stops counting errors at three and leaves the assets unloaded.
            Assert.Equal(3, AssetBundleManager.downLoadNowErrorCount);
            Assert.False(RootManageSingleton.Instance().AllAssetLoaded);
            TitleView title = UnityEngine.Object.FindObjectOfType<TitleView>();

            Program.Click("NavigationDialogUtils.PressButton", null);

            Assert.True(game.Logged("Download done"));
            Assert.True(game.StepUntil(() => UnityEngine.Object.FindObjectOfType<TitleView>() != title));
            // After the failed download the re-download flag reads 1, where a finished load left
            // it at 0.
            Assert.Equal(1, PlayerPrefs.GetInt(BundleBaseService.assetReDownload, 1));
        }

        private static string Text(string path)
        {
            // Throws if the scene path or its Text component is missing.
            return GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text;
        }

        private static BuyItemStatus Buy(string unibillId)
        {
            BuyItemStatus? result = null;
            // The result is read right after the call, so a callback must have run before BuyItem
            // returns; otherwise Value throws InvalidOperationException.
            IAPWrapper.BuyItem(unibillId, r => result = r.status, f => result = f);
            return result.Value;
        }

        [Theory]
        [InlineData(false, "com.example.star100", BuyItemStatus.FAILURE)]
        [InlineData(true, "com.example.star500", BuyItemStatus.SUCCESS)]
        [InlineData(true, "com.example.unlisted", BuyItemStatus.FAILURE)]
        public void AStarPurchaseIsPaidOnlyWhenTheStoreSaysSoAndItsReceiptBlocksTheNext(bool paid, string unibillId, BuyItemStatus expected)
        {
            // The library is initialised with no-op callbacks so that purchases can be made.
            IAPWrapper.InitIAPLib(s => { }, f => { });
            // Paid decides whether the store reports the payment, and finally resets it so later
            // tests start unpaid.
            Unibiller.Paid = paid;
            try
            {
                // Only a paid, listed product succeeds and leaves a saved receipt with its id. A
                // second purchase then repeats the first result, or gives SAVED_RECEIPT_EXISTS
                // while that receipt remains saved.
                Assert.Equal(expected, Buy(unibillId));

                SavedReceipt saved = IAPWrapper.GetSavedReceipt();
                Assert.Equal(expected == BuyItemStatus.SUCCESS ? unibillId : null, saved == null ? null : saved.productId);
                Assert.Equal(saved == null ? expected : BuyItemStatus.SAVED_RECEIPT_EXISTS, Buy(unibillId));
            }
            finally
            {
                Unibiller.Paid = false;
            }
        }
    }
}
