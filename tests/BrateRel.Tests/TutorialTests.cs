using System;
using System.IO;
using System.Linq;
using BrateRel.Player;
using BrateRel.vt.root;
using com.weltator.ralbenorplugin;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace BrateRel.Tests
{
    // The movie, the tutorial (name entry, race, hint overlays) and the debug view.
    [Collection("Unity")]
    public class TutorialTests : IDisposable
    {
        private const string Canvases = "TutorialContextView/";
        private const string NameField = Canvases + "InputNameCanvas/Offset/Window/InputName/InputField";

        private readonly GameHarness game = new GameHarness();

        public void Dispose()
        {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            game.Dispose();
        }

        private static bool Active(string path)
        {
            GameObject found = GameObject.Find(path);
            return found != null && found.activeInHierarchy;
        }

        private static T Find<T>(string path) where T : Component
        {
            return GameObject.Find(path).GetComponent<T>();
        }

        // A new player taps start on the title; after the download the tutorial opens on its
        // agreement.
        private void OpenTutorial()
        {
            game.TapStart();
            Assert.True(game.StepUntil(() => game.AskedFor("Tutorial")));
            PlayerLoop.Step(2);
            Assert.True(Active(Canvases + "AgreementCanvas"));
        }

        // Agreeing opens the name entry, with a suggested name; returns the suggestion.
        private string OpenNameEntry()
        {
            OpenTutorial();
            Program.Click("TutorialView.OnInputNameActive", null);
            return Find<Text>(NameField + "/Placeholder").text;
        }

        // Types the name and confirms it; the Ralbenor SDK answers the NG-word check as its native
        // side does (a message to the plugin object).
        private void EnterName(string name, string check)
        {
            Find<InputField>(NameField).text = name;
            Program.Click("TutorialView.OnConfirmationActive", null);
            if (check != null)
            {
                Program.Click("RalbenorPlugin.ReceiveCheckText", check);
            }
        }

        // From the name entry into the tutorial race, until the car runs.
        private CarMainView StartTutorialRace()
        {
            OpenNameEntry();
            EnterName("Alice", "0");
            Program.Click("TutorialView.OnTutorialstart", null);
            Assert.True(game.StepUntil(() => GameObject.Find("CarContextRoot/CarMainView") != null));
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");
            Assert.True(game.StepUntil(() => car.carState == CarState.CarRun));
            return car;
        }

        [Fact]
        public void ANewPlayerNamesTheRacerAndTheTutorialRaceStartsUnderThatName()
        {
            string placeholder = OpenNameEntry();
            Assert.True(Active(Canvases + "InputNameCanvas"));
            Assert.False(Active(Canvases + "AgreementCanvas"));
            Assert.Contains(placeholder, Enumerable.Range(26, 5).Select(i => LabelUtils.GetLabel("Tutorial_000000" + i)));

            EnterName(" Alice ", "0");

            Assert.True(Active(Canvases + "ConfirmationCanvas"));
            Assert.Equal("Alice", Find<Text>(Canvases + "ConfirmationCanvas/Offset/Window/InputName/TextField/Text").text);

            Program.Click("TutorialView.OnTutorialstart", null);

            Assert.True(game.StepUntil(() => GameObject.Find("CarContextRoot/CarMainView") != null));
            Assert.Equal("Alice", game.Server.State.Users.Single().Name);
            Assert.True(TutorialManageView.Tutorial);
            Assert.Equal("Alice", HomeManageSingleton.Instance().homeManageModel.profileInfo.userName);
        }

        [Fact]
        public void TheTutorialRacePausesAndReplaysAndItsResultEndsTheTutorialAtHome()
        {
            game.Server.State.Play["mapInfoObject"]["goalMileage"] = 300;
            CarMainView car = StartTutorialRace();
            const string controls = Canvases + "TutorialManageView/";
            Assert.True(Active(controls + "pauseButton"));

            Program.Click("TutorialManageView.OnPause", null);
            PlayerLoop.Step();
            float x = car.transform.position.x;
            PlayerLoop.Step(30);
            Assert.Equal(0f, Time.timeScale);
            Assert.False(GameLoop.GameUpdates);
            Assert.Equal(x, car.transform.position.x);
            Assert.True(Active(controls + "replayButton"));

            Program.Click("TutorialManageView.OnReplay", null);
            PlayerLoop.Step(30);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(car.transform.position.x > x);

            Assert.True(game.StepUntil(() => GameObject.Find("GameResultContexRoot/ResultView") != null, 30));
            Program.Click("ResultView.OnClickResultButton", null);
            Assert.NotNull(GameObject.Find("RunResult"));
            Program.Click("ResultView.OnClickLevelupButton", null);
            Assert.True(game.StepUntil(() => game.AtHome));
            Assert.False(TutorialManageView.Tutorial);
            Assert.Null(GameObject.Find("TutorialContextView"));
            Assert.Equal(0, game.Server.State.Users.Single().Races);
            Assert.True(game.Server.State.Users.Single().TutorialDone);
            Assert.True(game.StepUntil(() => RootBaseModel.loginBonusCanvas.gameObject.activeSelf));
            Assert.Equal(1, game.Server.State.Users.Single().LoginDays);
        }

        // Quitting during the tutorial race (the app started anew) opens the tutorial again:
        // neither its end nor the day's login was counted.
        [Fact]
        public void QuittingDuringTheTutorialRaceStartsTheTutorialAgain()
        {
            StartTutorialRace();
            Assert.False(game.Server.State.Users.Single().TutorialDone);
            Assert.Equal(0, game.Server.State.Users.Single().LoginDays);

            OpenTutorial();
        }

        // The tutorial's skip branch: without the name mark (TutorialName 0, the title's debug
        // skip) the tutorial hides its canvases and starts the race a second later, unnamed.
        [Fact]
        public void WithoutTheNameMarkTheTutorialGoesStraightToTheRaceUnnamed()
        {
            OpenTutorial();
            string name = game.Server.State.Users.Single().Name;
            TutorialLoad.setDebugTotorialSkip();
            Program.Click("TutorialView.OnTutorialStartOption", null);

            Assert.False(Active(Canvases + "AgreementCanvas"));
            Assert.Null(Camera.main);
            PlayerLoop.Step(30);
            Assert.Null(GameObject.Find("CarContextRoot"));
            Assert.True(game.StepUntil(() => GameObject.Find("CarContextRoot/CarMainView") != null));
            Assert.True(TutorialManageView.Tutorial);
            Assert.Equal(name, game.Server.State.Users.Single().Name);
        }

        [Theory]
        [InlineData("<Bob>", "0", false, null)]
        [InlineData("Bob", "1", false, "Tutorial_00000031")]
        [InlineData("Bob", "-1", false, "Tutorial_00000032")]
        [InlineData("Bob", null, false, "Tutorial_00000032")]
        [InlineData("  ", "0", true, null)]
        public void TheNameIsCheckedForNgWordsAndIllegalCharactersAnEmptyOneTakesTheSuggestion(string name, string check, bool confirmed, string message)
        {
            string placeholder = OpenNameEntry();
            if (check == null)
            {
                Application.internetReachability = NetworkReachability.NotReachable;
            }
            EnterName(name, check);

            Assert.Equal(confirmed, Active(Canvases + "ConfirmationCanvas"));
            Assert.Equal(!confirmed, Active(Canvases + "InputNameCanvas"));
            Assert.Equal(message != null, NavigationDialogUtils.IsDialogOpen);
            Assert.Equal(check != null, game.Logged("call RequestCheckText"));
            if (message != null)
            {
                Assert.Equal(LabelUtils.GetLabel(message), NavigationDialogUtils.DialogMessage);
            }
            if (confirmed)
            {
                Assert.Equal(placeholder, Find<Text>(Canvases + "ConfirmationCanvas/Offset/Window/InputName/TextField/Text").text);
            }
        }

        // A new player's take-over signs this machine's Ralbenor account in; the player linked
        // to it on another device takes this device's registration over: back at the title, start
        // goes home as that player. Once linked, the tutorial (replayed from the option) hides the
        // take-over button.
        [Fact]
        public void TheTakeOverFromTheTutorialGoesHomeAsThePlayerLinkedOnAnotherDevice()
        {
            const string takeover = Canvases + "AgreementCanvas/Offset/Window/Takeover";
            GameServer.User linked = game.Server.State.Register();
            linked.TutorialDone = true;
            linked.Name = "Alice";
            linked.Gold = 1234;
            linked.RalbenorToken = "account";
            File.WriteAllText(Caller.AccountFile, "account");
            OpenTutorial();
            Assert.True(Active(takeover));

            Program.Click("TutorialView.OnTakeover", null);
            Assert.True(game.StepUntil(() => game.AskedFor("Title")));
            Assert.Equal(1, PlayerPrefs.GetInt("RalbenorLoginFlag", 0));
            Assert.Same(linked, game.Server.State.Users.Single());

            Program.Click("TitleView.OnGamestart", null);
            Assert.True(game.StepUntil(() => game.AtHome));
            Assert.Equal("Alice", HomeManageSingleton.Instance().homeManageModel.profileInfo.userName);
            Assert.Equal(linked.Gold, HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold);

            Program.Click("HomeOptionView.OnTutorialRun", null);
            Assert.True(game.StepUntil(() => game.AskedFor("Tutorial")));
            PlayerLoop.Step(2);
            Assert.True(Active(Canvases + "AgreementCanvas"));
            Assert.False(Active(takeover));
        }

        // The tutorial's start button goes home with the player's first data and
        // drops the tutorial's context; the debug view over it then sets gold, vitality and stars
        // (a zero or empty field is kept) and shows a machine's sprite.
        [Fact]
        public void TheTutorialsGameStartGoesHomeWhereTheDebugViewSetsGoldVitalityAndStarsAndShowsSprites()
        {
            OpenTutorial();
            Program.Click("TutorialView.OnGamestart", null);
            Assert.True(game.StepUntil(() => game.AskedFor("HomeManage")));
            Assert.Null(GameObject.Find("TutorialContextView"));
            ProfileInfo profile = HomeManageSingleton.Instance().homeManageModel.profileInfo;
            Assert.NotNull(profile);
            int vitality = profile.vitality;

            Program.Click("DebugView.OnClickOpenDebug", null);
            Assert.True(Active("DebugRoot/DebugView/DebugWindow"));
            DebugView debug = UnityEngine.Object.FindObjectOfType<DebugView>();
            debug.gold.text = "5000";
            debug.vitality.text = "0";
            debug.start.text = "30";
            Program.Click("DebugView.OnClickUpdateResources", null);

            Assert.Equal(5000, profile.userGold);
            Assert.Equal(vitality, profile.vitality);
            Assert.Equal(30, profile.userStar);

            string machine = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo.deckMachine.machineId;
            debug.MasterId.text = machine;
            Find<ComboBox>("DebugRoot/DebugView/DebugWindow/Background/SpriteShow/ComboBox").SelectedIndex = 6;
            Program.Click("DebugView.OnClickSpiteShow", null);
            Assert.Equal(RootManageSingleton.Instance().GetCarSprite(machine, "sprite", 7).name, debug.spiteImage.sprite.name);
        }

        // A hint shows while its key is on; a one-shot hint clears its key as it shows, a
        // step hint keeps it until its group is done (here the title's debug skip), the race
        // hints run1-6 are never switched on.
        [Theory]
        [InlineData("shopView", false, true, 0)]
        [InlineData("GachaView", false, true, 1)]
        [InlineData("GachaView", true, false, 0)]
        [InlineData("shopView", true, true, 0)]
        [InlineData("run1", false, false, 0)]
        public void AHintOverlayFollowsItsKey(string key, bool skipped, bool shown, int keyAfter)
        {
            TutorialLoad.InitTotorialLoad();
            if (skipped)
            {
                TutorialLoad.setDebugTotorialSkip();
            }

            TutorialModelView.TutorialView(key);

            Assert.Equal(shown, TutorialModelView.pupUpWondow);
            Assert.Equal(shown, GameObject.Find(key) != null);
            Assert.Equal(keyAfter, PlayerPrefs.GetInt(key, 0));
        }

        // No code loads the movie scene; loaded once the player is in, it plays the movie through
        // the engine's full-screen player and opens the tutorial.
        [Fact]
        public void TheMoviePlaysAndOpensTheTutorial()
        {
            OpenTutorial();
            UnityEngine.Object.DestroyImmediate(GameObject.Find("TutorialContextView"));
            SceneManager.LoadScene("Movie");

            Assert.True(game.StepUntil(() => game.Logged("Handheld.PlayFullScreenMovie: Sample.mp4")));
            Assert.True(game.StepUntil(() => GameObject.Find("TutorialContextView") != null));
            PlayerLoop.Step(2);
            Assert.True(Active(Canvases + "AgreementCanvas"));
            Assert.Null(GameObject.Find("MovieContextRoot"));
        }
    }
}
