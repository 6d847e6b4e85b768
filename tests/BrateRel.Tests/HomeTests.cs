/*
 * Drives the game through a harness from login to the home scene and asserts what home shows and
 * does: the header and its countdown, the login bonus, the day's notice and review prompt, course
 * starts, option switches, the account link and receipt sending. Each test gets its own
 * GameHarness and a server user already past the tutorial, and Dispose tears the harness down
 * afterwards. Most tests call ReachHome, then close the login bonus and the notice, because those
 * windows come first and block the home buttons behind them. Clicks go through Program.Click by
 * handler name, and PlayerLoop.Step or game.StepUntil advance frames until the expected state
 * shows. The Unity collection keeps these tests from running in parallel with other tests in that
 * collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrateRel.Player;
using BrateRel.vt.root;
using IAPLib.vt.root;
using com.weltator.ralbenorplugin;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace BrateRel.Tests
{
    // Home: a user past the tutorial starts the game and reaches home.
    [Collection("Unity")]
    public class HomeTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets a fresh
        /// harness, which Dispose releases.
        /// </summary>
        private readonly GameHarness game = new GameHarness();
        /// <summary>
        /// The server-side user record. Tests change its fields before ReachHome so that home loads
        /// with them, and read them back after clicks to see what the server stored.
        /// </summary>
        private readonly GameServer.User user;

        public HomeTests()
        {
            // Made in the constructor so every test starts with the tutorial done; a test that
            // wants other values sets them on this record before calling ReachHome.
            user = game.UserPastTutorial();
        }

        public void Dispose()
        {
            game.Dispose();
        }

        /// <summary>
        /// Paths are relative to RootBaseModel.homeRoot, so the login bonus and purchase canvases
        /// read here sit beneath it. Find returns null for a wrong path, so a typo shows up as a
        /// NullReferenceException rather than as a failed assertion.
        /// </summary>
        private static string Text(string path)
        {
            return RootBaseModel.homeRoot.Find(path).GetComponent<Text>().text;
        }

        /// <summary>
        /// Uses activeInHierarchy rather than activeSelf, so a child counts as hidden whenever any
        /// of its parents is off.
        /// </summary>
        private static bool Shown(Transform t)
        {
            return t.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Looked up on every read rather than cached, so it always finds the HomeView of whichever
        /// home scene is currently loaded.
        /// </summary>
        private static HomeView View
        {
            get { return UnityEngine.Object.FindObjectOfType<HomeView>(); }
        }

        /// <summary>
        /// Closes the login bonus, then the day's notice it leads to.
        /// </summary>
        private void CloseBonusAndNotice()
        {
            // Both clicks take no argument. Tests that need the review prompt stop after the bonus
            // instead, because closing the notice is what brings the prompt up.
            Program.Click("HomeView.OnLoginBonusClose", null);
            Program.Click("HomeView.OnNewsClose", null);
        }

        [Fact]
        public void EnteringHomeLoadsTheHomeSceneWithTheServersProfileAndItsMusic()
        {
            game.ReachHome();

            // Checks the active scene, not merely a loaded one, so home must be the scene in
            // front.
            Assert.Equal("HomeManage", SceneManager.GetActiveScene().name);
            // The header labels show the server's numbers as plain ToString output, with no
            // separators.
            Assert.Equal(user.Stars.ToString(), Text("HomeCanvas/HomeOffset/Header/Star/Text"));
            Assert.Equal(user.Gold.ToString(), Text("HomeCanvas/HomeOffset/Header/Gold/Text"));
            Assert.Equal(user.Vitality.ToString(), Text("HomeCanvas/HomeOffset/Header/Vitality/Text"));
            Assert.Equal(user.Name, Text("HomeCanvas/HomeOffset/Header/UserName/Text"));
            // The deck machine held by the client must carry the same unique id as the server
            // user's DeckMachine.
            Assert.Equal(user.DeckMachine, RootManageSingleton.Instance().getDeckMachineInfo(null).uniqueId);
            // Music is checked on the object named by SoundItems.BGM_Manager: it must be playing,
            // with the clip BGM001.
            AudioSource bgm = GameObject.Find(SoundItems.BGM_Manager).GetComponent<AudioSource>();
            Assert.True(bgm.isPlaying);
            Assert.Equal("BGM001", bgm.clip.name);
        }

        [Fact]
        public void TheHomeTickShowsTheCurrenciesOfTheHomeModel()
        {
            game.ReachHome();
            // Edits the client's model directly rather than the server user, so only the next
            // frame's tick can carry these values into the header.
            ProfileInfo profile = HomeManageSingleton.Instance().homeManageModel.profileInfo;
            profile.userStar = 77;
            profile.userGold = 12;
            // 125 seconds is two minutes and five seconds, so the vitality timer must read 02:05
            // in mm:ss.
            profile.remainingTime = 125;

            PlayerLoop.Step();

            Assert.Equal("77", Text("HomeCanvas/HomeOffset/Header/Star/Text"));
            Assert.Equal("12", Text("HomeCanvas/HomeOffset/Header/Gold/Text"));
            Assert.Equal("02:05", Text("HomeCanvas/HomeOffset/Header/Vitality/Time"));
        }

        // Vitality comes back a point every ten minutes up to five; the header counts down
        // to the next point.
        [Fact]
        public void VitalityComesBackAPointPerIntervalUpToItsMaximum()
        {
            user.Vitality = 2;
            // 630 seconds back is one full 600-second interval plus 30 seconds. That gives 2 + 1 =
            // 3 points, and the next point is 570 seconds (9:30) away, hence the 09: prefix.
            user.VitalityFrom = DateTime.Now.AddSeconds(-630);
            game.ReachHome();

            Assert.Equal("3", Text("HomeCanvas/HomeOffset/Header/Vitality/Text"));
            Assert.StartsWith("09:", Text("HomeCanvas/HomeOffset/Header/Vitality/Time"));
            // An hour back is six intervals, which would give 8, but the count stops at the
            // maximum of 5. The record reads back 5 with no reload, so the server user's Vitality
            // is worked out from VitalityFrom when it is read.
            user.VitalityFrom = DateTime.Now.AddHours(-1);
            Assert.Equal(5, user.Vitality);
        }

        [Fact]
        public void TheFirstLoginOfTheDayShowsTheBonusThenTheNoticeOnceADay()
        {
            game.ReachHome();

            Assert.True(Shown(RootBaseModel.loginBonusCanvas));
            // While the bonus is up, the home canvas's raycaster is off, so taps can't reach the
            // home buttons underneath.
            Assert.False(RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled);
            // The first bonus day shows ×100 and carries its claimed mark.
            Assert.Equal("×100", Text("LoginBonusCanvas/Offset/Window/Content/Icons/Item1/Number"));
            Assert.True(Shown(RootBaseModel.loginBonusCanvas.Find("Offset/Window/Content/Icons/Item1/GetMark")));
            Assert.False(Shown(RootBaseModel.webviewCanvas));

            // Closing the bonus opens the notice web view and stores today's date under
            // InsertingNewsOpenTime; that key keeps the notice to once a day.
            Program.Click("HomeView.OnLoginBonusClose", null);

            Assert.False(Shown(RootBaseModel.loginBonusCanvas));
            Assert.True(Shown(RootBaseModel.webviewCanvas));
            Assert.True(game.Logged("WebView open: http://127.0.0.1/notice"));
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), PlayerPrefs.GetString("InsertingNewsOpenTime"));

            // A second trip home on the same day shows neither window and gives home its input
            // back.
            game.ReachHome();

            Assert.False(Shown(RootBaseModel.loginBonusCanvas));
            Assert.False(Shown(RootBaseModel.webviewCanvas));
            Assert.True(RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled);
        }

        // After three races the server asks for a review; the answer stops the asking.
        [Fact]
        public void TheReviewPromptComesAfterTheNoticeAndSendsTheChosenFlag()
        {
            // Three races is the count the prompt needs. The prompt must wait until both the bonus
            // and the notice have closed.
            user.Races = 3;
            game.ReachHome();
            Transform review = RootBaseModel.homeUiCanvas.Find("ReviewPopUp");
            Program.Click("HomeView.OnLoginBonusClose", null);
            Assert.False(Shown(review));

            Program.Click("HomeView.OnNewsClose", null);
            Assert.True(Shown(review));
            // "0" is the chosen flag. The answer reaches the server over later frames, so
            // StepUntil waits for the server user's ReviewAt to become 0.
            Program.Click("HomeView.OnReviewButton", "0");

            Assert.False(Shown(review));
            Assert.True(game.StepUntil(() => user.ReviewAt == 0));
        }

        [Fact]
        public void ACoursesStartLoadsTheRaceOnThatCourse()
        {
            game.ReachHome();
            CloseBonusAndNotice();
            // Selects course index 1 of the home model's course list; the race must then load that
            // course's keyName.
            Program.Click("HomeMapAreaView.OnCourseMove", "1");

            Program.Click("HomeMapAreaView.OnPlayStart", null);

            // The start goes through the server, so frames are stepped until the harness sees the
            // PlayManage scene requested.
            Assert.True(game.StepUntil(() => game.AskedFor("PlayManage")));
            CourseInfo course = PlayManageSingleton.Instance().courseInfo;
            Assert.Equal(HomeManageSingleton.Instance().homeManageModel.playMapModelInfo.courseInfoList[1].keyName, course.keyName);
            // A course started from the map runs as a Normal play.
            Assert.Equal(PlayModelType.Normal, PlayManageSingleton.Instance().playModelType);
        }

        [Theory]
        [InlineData(0, 5000, 0, "Not enough vitality to race.")]
        [InlineData(3, 50, 1, "Not enough gold for the chosen items.")]
        public void ACourseDoesNotStartWithoutVitalityOrTheGoldForTheItems(int vitality, int gold, int item, string message)
        {
            // Row one has gold but no vitality. Row two has vitality and 50 gold, but item 1 is
            // checked, and it costs 100 (see the gear-and-chip race test), which is more than the
            // player has.
            game.ReachHome();
            CloseBonusAndNotice();
            ProfileInfo profile = HomeManageSingleton.Instance().homeManageModel.profileInfo;
            profile.vitality = vitality;
            profile.userGold = gold;
            // An item of 0 means nothing is checked.
            if (item > 0)
            {
                Program.Click("HomeMapAreaView.OnItemCheck", item.ToString());
            }

            Program.Click("HomeMapAreaView.OnPlayStart", null);
            // 30 frames give any request time to go out. The asserts then show none did: the
            // dialog holds the reason, home stays, and DbRequestIng is clear so the start can be
            // tapped again.
            PlayerLoop.Step(30);

            Assert.Equal(message, NavigationDialogUtils.DialogMessage);
            Assert.Equal("HomeManage", SceneManager.GetActiveScene().name);
            Assert.False(HomeBaseView.DbRequestIng);
        }

        [Theory]
        [InlineData("BGMOnOff", "BGMSwitch")]
        [InlineData("SEOnOff", "SESwitch")]
        [InlineData("VoiceOnOff", "VoiceSwitch")]
        public void AnOptionSoundSwitchStoresItsKeyAndMutesItsSound(string button, string key)
        {
            game.ReachHome();
            CloseBonusAndNotice();
            // Each row pairs an option button with the PlayerPrefs key it toggles: the first click
            // writes 0 (off), and the second writes 1.
            Program.Click("HomeOptionView." + button, null);
            // One frame lets the switch reach the audio source.
            PlayerLoop.Step();

            Assert.Equal(0, PlayerPrefs.GetInt(key, 0));
            AudioSource bgm = GameObject.Find(SoundItems.BGM_Manager).GetComponent<AudioSource>();
            // Only the BGM switch stops the music; the SE and voice switches leave it playing.
            Assert.Equal(key != "BGMSwitch", bgm.isPlaying);

            Program.Click("HomeOptionView." + button, null);
            PlayerLoop.Step();

            Assert.Equal(1, PlayerPrefs.GetInt(key, 0));
            Assert.True(bgm.isPlaying);
        }

        [Fact]
        public void TheOptionShowsTheRecordsAndPurchasesKeepsTheHandAndReopensTheNotice()
        {
            user.BestScore = 4321;
            user.Races = 7;
            game.ReachHome();
            CloseBonusAndNotice();
            // The review is answered with "1" here, so the prompt stays away later when the
            // reopened notice is closed, even though the race count of 7 is past three.
            Program.Click("HomeView.OnReviewButton", "1");

            Program.Click("HomeOptionView.OnOptionStart", null);
            // The travel-distance screen must show the server's best score and race count, and the
            // purchase canvas must show the free stars.
            Program.Click("HomeOptionView.OnTravelingDistanceStart", null);

            Assert.True(Shown(RootBaseModel.travelingDistanceCanvas));
            Assert.Equal("4321", Text("TravelingDistanceCanvas/Offset/Background/Bottom/Window/BestRecord/Pram/Text"));
            Assert.Equal("7", Text("TravelingDistanceCanvas/Offset/Background/Bottom/Window/PlayConut/Pram/Text"));
            Assert.Equal(user.FreeStar.ToString(), Text("PurchaseInformationCanvas/Offset/Background/Center/Window/Item/Free/Pram"));

            // The hand switch takes "true" and stores LRSwitch as 1.
            Program.Click("HomeOptionView.OnLeftRightSwith", "true");
            Assert.Equal(1, PlayerPrefs.GetInt("LRSwitch", 0));

            Program.Click("HomeOptionView.OnNoticeStart", null);
            Assert.True(Shown(RootBaseModel.webviewCanvas));
            // The count is 2: the first notice opened when the bonus closed, and this one reopened
            // from the option.
            Assert.Equal(2, game.Logs.Count(l => l.EndsWith("WebView open: http://127.0.0.1/notice")));
            Program.Click("HomeView.OnNewsClose", null);
            Assert.False(Shown(RootBaseModel.webviewCanvas));
            // No review prompt follows the reopened notice, since the review was answered above.
            Assert.False(Shown(RootBaseModel.homeUiCanvas.Find("ReviewPopUp")));
        }

        // The option's Ralbenor link signs this machine's Ralbenor account in, links it to the
        // player on the server and goes back to the title.
        [Fact]
        public void TheOptionLinksThePlayerToThisMachinesRalbenorAccountAndGoesToTheTitle()
        {
            game.ReachHome();
            CloseBonusAndNotice();
            Program.Click("HomeOptionView.OnOptionStart", null);
            Program.Click("HomeOptionView.OnRalbenorStart", null);
            Program.Click("HomeOptionView.ShowDashBoardButtonClick", null);

            // The link ends with a trip to the title scene. The token the server stored must equal
            // the text of Caller.AccountFile, and the login flag must be set to 1.
            Assert.True(game.StepUntil(() => game.AskedFor("Title")));
            Assert.Equal(File.ReadAllText(Caller.AccountFile), user.RalbenorToken);
            Assert.Equal(1, PlayerPrefs.GetInt("RalbenorLoginFlag", 0));

            // Home shows the link's mark from then on.
            game.ReachHome();
            // Checks activeSelf of the mark itself, not whether its parents are active.
            Assert.True(RootBaseModel.homeUiCanvas.FindChild("HomeOffset/RalbenorMark").gameObject.activeSelf);
        }

        // Rules the jobs rest on.

        [Theory]
        [InlineData(-1, 1, "", true)]
        [InlineData(1, 2, "", false)]
        [InlineData(-3, -1, "", false)]
        [InlineData(-1, 1, "today", false)]
        public void TheNoticeShowsOnlyInsideItsDatesAndOnceADay(int startDays, int endDays, string openedOn, bool shown)
        {
            // Rows: inside the dates and not yet opened, so the notice shows; starting tomorrow;
            // ended yesterday; already opened today. The view's method is called directly, after
            // home has been reached and both windows closed.
            game.ReachHome();
            CloseBonusAndNotice();
            // With the review flag set, the review prompt comes up whenever the notice does not,
            // which is why the last assert expects the opposite of shown.
            HomeManageSingleton.Instance().homeManageModel.profileInfo.reviewFlag = 1;
            DateTime now = DateTime.Now;
            // Any date other than today counts as not yet opened; 2000-01-01 is simply a past day.
            PlayerPrefs.SetString("InsertingNewsOpenTime", openedOn == "today" ? now.ToString("yyyy-MM-dd") : "2000-01-01");
            // All dates are written as yyyy-MM-dd HH:mm:ss, and serverDate is now, the moment the
            // start and end are judged against.
            NoticeInfo notice = new NoticeInfo
            {
                url = "http://127.0.0.1/news",
                startDate = now.AddDays(startDays).ToString("yyyy-MM-dd HH:mm:ss"),
                endDate = now.AddDays(endDays).ToString("yyyy-MM-dd HH:mm:ss"),
                serverDate = now.ToString("yyyy-MM-dd HH:mm:ss")
            };

            View.NoticInfoDisplay(new List<NoticeInfo> { notice });

            Assert.Equal(shown, Shown(RootBaseModel.webviewCanvas));
            Assert.Equal(!shown, Shown(RootBaseModel.homeUiCanvas.Find("ReviewPopUp")));
        }

        [Theory]
        [InlineData(true, 3, "Item3", "Item4")]
        [InlineData(false, 7, "Item7", null)]
        public void TheLoginBonusCalendarStampsTheClaimedDays(bool firstWeek, int today, string stamped, string tomorrow)
        {
            // Row one: a first week with days 1 to 3 claimed, so Item3 carries the stamp and Item4
            // the next-day note. Row two: a looping week with all seven days claimed, so no next
            // day is checked and Item1 shows its Month mark.
            game.ReachHome();
            Program.Click("HomeView.OnLoginBonusClose", null);
            List<CommonBonus> week = new List<CommonBonus>();
            for (int day = 1; day <= 7; day++)
            {
                // Day n gives n × 10 gold and counts as claimed when n ≤ today, so today's item
                // reads ×30 in row one and ×70 in row two.
                week.Add(new CommonBonus { day = day, itemType = (int)PresentCategory.Gold, itemName = "Gold", number = day * 10, getFlag = day <= today ? 1 : 0 });
            }
            LoginBonusModel bonus = new LoginBonusModel();
            if (firstWeek)
            {
                bonus.firstSevenDayBonusList = week;
            }
            else
            {
                // The first-week list is left empty, so only loopWeekBonusList holds days.
                bonus.firstSevenDayBonusList = new List<CommonBonus>();
                bonus.loopWeekBonusList = week;
            }
            Transform icons = RootBaseModel.loginBonusCanvas.Find("Offset/Window/Content/Icons");

            View.LoginBonusDisplay(bonus);

            Assert.True(Shown(RootBaseModel.loginBonusCanvas));
            Assert.True(Shown(icons.Find(stamped + "/GetMark")));
            Assert.Equal("×" + today * 10, Text("LoginBonusCanvas/Offset/Window/Content/TodayLoginItem/Back/Number"));
            Assert.Equal(!firstWeek, Shown(icons.Find("Item1/Month")));
            if (tomorrow != null)
            {
                Assert.True(Shown(icons.Find(tomorrow + "/NextInfo")));
            }
        }

        [Fact]
        public void TheSeventhLoginDayShowsItsPopupBeforeTheNotice()
        {
            // Six days are already logged, so today is the seventh. Closing the bonus brings the
            // seven-day popup, and that popup must close before the notice opens.
            user.LoginDays = 6;
            game.ReachHome();
            Transform popup = RootBaseModel.loginBonusCanvas.Find("SevenDayLoginOffset");
            Assert.Equal("×700", Text("LoginBonusCanvas/Offset/Window/Content/TodayLoginItem/Back/Number"));

            Program.Click("HomeView.OnLoginBonusClose", null);

            Assert.True(Shown(popup));
            Assert.Equal("Seven days in a row! You got Star.", Text("LoginBonusCanvas/SevenDayLoginOffset/BackgroundWindow/Contents"));
            Assert.False(Shown(RootBaseModel.webviewCanvas));
            Program.Click("HomeView.OnBonusPopUpClose", null);
            Assert.False(Shown(RootBaseModel.loginBonusCanvas));
            Assert.True(Shown(RootBaseModel.webviewCanvas));
        }

        // A saved receipt goes to the server before home: one the store never issued is refused
        // (409) and dropped, uncredited; a failed send keeps it and goes back to the title.
        [Theory]
        [InlineData(0, false, "HomeManage")]
        [InlineData(500, true, "Title")]
        public void APendingReceiptIsSentBeforeHomeAndKeptOnlyWhenTheSendFails(int status, bool kept, string scene)
        {
            // Saves a receipt for star_100 before login; TapStart then sends it before home loads.
            IAPWrapper.SaveReceipt("star_100", "receipt-1");
            // A status of 0 sets no failure, so the receipt reaches the server and is refused
            // there; 500 makes the next buyShopItem call fail.
            if (status != 0)
            {
                game.Server.FailNext("buyShopItem", status);
            }

            game.TapStart();

            // Waits for the expected scene and, in the row where the receipt is not kept, also for
            // the saved receipt to be gone.
            Assert.True(game.StepUntil(() => game.AskedFor(scene) && (kept || !IAPPlugin.SavedReceiptExists())));
            Assert.Equal(kept, IAPPlugin.SavedReceiptExists());
            // BuyStar stays 0 in both rows: the refused receipt credits nothing, and the failed
            // send never got through.
            Assert.Equal(0, user.BuyStar);
        }
    }
}
