/*
 * Plays races through the harness and asserts how the car, the HUD and the result behave: running,
 * speed from the machine, battery end, goal, pause and stop, items, mines, medals, skills,
 * corners, course levels and the result's points as recorded on the server. Most tests call
 * StartRace, which makes a user past the tutorial, reaches home and presses start, and then step
 * frames with PlayerLoop.Step or game.StepUntil until a state shows. Several tests first edit
 * game.Server.State.Play, the play data the server sends, such as goalMileage or curveList, so
 * those edits must happen before the race starts. Put places objects on the course, and some tests
 * call view or car methods directly to check one rule without driving a whole race.
 */
using System;
using System.Linq;
using BrateRel.Player;
using BrateRel.vt.root;
using UnityEngine;
using UnityEngine.UI;
using System.Text.Json.Nodes;
using Xunit;

namespace BrateRel.Tests
{
    // The race and its result.
    [Collection("Unity")]
    public class RaceTests : IDisposable
    {
        /// <summary>
        /// Created new for each test, and Dispose releases it. Users are read back from
        /// game.Server.State.Users with Single, so each test must make exactly one user.
        /// </summary>
        private readonly GameHarness game = new GameHarness();

        public void Dispose()
        {
            game.Dispose();
        }

        // From home (a user past the tutorial, logged in against the server stand-in), the player
        // taps the course's start (after checking the gear, if asked); steps until the race scene
        // runs.
        private CarMainView StartRace(bool gear = false)
        {
            // No user exists before this call. A test that needs the server user changed first
            // calls UserPastTutorial and ReachHome itself and then Race.
            game.UserPastTutorial();
            game.ReachHome();
            if (gear)
            {
                // Gear is item 1. It is checked at home, so it is paid for and carried into the
                // race.
                Program.Click("HomeMapAreaView.OnItemCheck", "1");
            }
            return Race();
        }

        // The start button at home; steps until the race's main car is set up.
        private CarMainView Race()
        {
            Program.Click("HomeMapAreaView.OnPlayStart", null);
            // The second half only runs once the first finds the object, so the Find inside it
            // can't return null.
            Assert.True(game.StepUntil(() => GameObject.Find("CarContextRoot/CarMainView") != null && Find<CarMainView>("CarContextRoot/CarMainView").carParameter.rbCarBody != null));
            return Find<CarMainView>("CarContextRoot/CarMainView");
        }

        // Steps until the car runs, then the frames; the car's x then.
        private float RunFor(CarMainView car, int frames)
        {
            // Counting starts from CarRun, so the frames before the run don't count. That makes
            // the x after a fixed number of frames comparable between races.
            Assert.True(game.StepUntil(() => car.carState == CarState.CarRun));
            PlayerLoop.Step(frames);
            return car.transform.position.x;
        }

        private static int ShownSpeed
        {
            // The HUD speed label parsed as an int; this throws if the label is not a plain
            // integer.
            get { return int.Parse(Find<UIView>("UIContextRoot/UIView").uiConfiguration.speedText.text); }
        }

        private static T Find<T>(string path) where T : Component
        {
            // GameObject.Find sees active objects only and returns null otherwise, in which case
            // GetComponent throws.
            return GameObject.Find(path).GetComponent<T>();
        }

        [Fact]
        public void TheCarRunsAlongTheCourseAndTheHudFollows()
        {
            StartRace();
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");
            UIView ui = Find<UIView>("UIContextRoot/UIView");

            // After 300 frames the car must be running past x 100, with over four seconds on the
            // clock and some battery spent.
            PlayerLoop.Step(300);

            Assert.Equal(CarState.CarRun, car.carState);
            Assert.True(car.transform.position.x > 100f);
            // Precision 1 means y must round to 0 at one decimal place.
            Assert.Equal(0f, car.transform.position.y, 1);
            Assert.True(ui.recordParam.totalTime > 4f);
            Assert.True(ui.carFParams.batteryCurrenValue < ui.carFParams.batteryMaxValue);
            Assert.Equal(car.GetTotalRunMileage().ToString(), ui.uiConfiguration.mileageText.text);
            // The main camera follows forward while the background image moves the other way.
            Assert.True(Camera.main.transform.position.x > 0f);
            Assert.True(GameObject.Find("MapContextRoot/BackgroundCamera/Canvas/Offset/Background_1").transform.position.x < 0f);
        }
    
        [Fact]
        public void ALevelledMachineCoversMoreDistanceInTheSameFrames()
        {
            // Runs 240 frames from CarRun at the starting level, then leaves the race through
            // pause and home.
            float deck = RunFor(StartRace(), 240);
            Program.Click("UIView.OnPauseButton", null);
            Program.Click("UIView.OnBackHomeButton", null);
            Assert.True(game.StepUntil(() => game.AtHome));
            PlayerLoop.Step(30);
            GameServer.User user = game.Server.State.Users.Single();
            // Sets the deck machine to level 5 on the server. The next race loads it and must
            // cover more than 100 extra in the same 240 frames.
            user.Machine(user.DeckMachine)["level"] = 5;

            Assert.True(RunFor(Race(), 240) > deck + 100f);
        }

        // The car rolls at the machine's speed (defaultAcceleration) and the accelerator holds its
        // tap speed (defaultMaxAcceleration), as the HUD's speed shows.
        [Fact]
        public void TheCarRollsAtItsMachinesSpeedAndTheAcceleratorHoldsItsTapSpeed()
        {
            RunFor(StartRace(), 180);
            CarParameterInfo machine = PlayManageSingleton.Instance().playManageModel.carInfoObject.carParameterObject;
            // The rolling speed shown equals defaultAcceleration rounded to an int.
            Assert.Equal((int)Math.Round(machine.defaultAcceleration), ShownSpeed);

            // The accelerator is pressed and 120 frames pass before the held speed is read.
            Program.Click("UIView.OnAccelerateDown", null);
            PlayerLoop.Step(120);

            Assert.Equal((int)Math.Round(machine.defaultMaxAcceleration), ShownSpeed);
        }

        [Fact]
        public void AnEmptyBatteryEndsTheRunTheResultIsSentAndBackHomeEndsThePlay()
        {
            StartRace();
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");

            // Nothing is tapped, so the battery drains; the larger step limit gives it time to run
            // out.
            Assert.True(game.StepUntil(() => GameObject.Find("GameResultContexRoot") != null, 60));

            Assert.Equal(CarGameOverType.CarBatteryEmpty, car.carOverType);
            PlayResultModel result = PlayManageSingleton.Instance().PlayManageResult;
            // runEnd "1" marks a run that ended without the goal; the goal test expects "0".
            Assert.Equal("1", result.runEnd);
            Assert.Null(GameObject.Find("UIContextRoot"));
            string results = "GameResultContexRoot/Canvas/ResultOffset/ResultInfo/GameResult/Offset/Results/Background/";
            Assert.Equal(result.playScore.ToString(), Find<Text>(results + "Score/Background/Total/Point").text);
            // The gold label shows the race's medal count added to the gold held before.
            Assert.Equal((result.medal + HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold).ToString(), Find<Text>(results + "Gold/Background/PossessionGold/Point").text);

            ResultView view = Find<ResultView>("GameResultContexRoot/ResultView");
            // isUpdataedFlag turns true once the result has reached the server, so the server's
            // numbers are checked only after that.
            Assert.True(game.StepUntil(() => view.isUpdataedFlag));
            GameServer.User user = game.Server.State.Users.Single();
            Assert.Equal(1, user.Races);
            // The server adds play points and bonus points to the user's total. A rank up is
            // expected exactly when the level has passed 1.
            Assert.Equal(result.playPoint + result.bonusPoint, user.TotalPoint);
            Assert.Equal(user.Level > 1, view.isRankUp);

            // Leaving the result may take more than one press, so the button is pressed up to four
            // times until home is reached.
            for (int i = 0; i < 4 && !game.AtHome; i++)
            {
                Program.Click("ResultView.OnClickResultButton", null);
                game.StepUntil(() => game.AtHome, 3);
            }
            Assert.True(game.AtHome);
            Assert.Null(GameObject.Find("GameResultContexRoot"));
            Assert.Null(GameObject.Find("CarContextRoot"));
        }

        // An object of the course: a box collider with the tag, at x on the ground.
        private static GameObject Put(string tag, float x)
        {
            // The holder sits under the course's main segment list, so the object is placed among
            // the course nodes.
            GameObject holder = new GameObject(tag + "Holder");
            holder.transform.SetParent(EasyHillManager.Instance().mainSegementList, false);
            GameObject item = new GameObject(tag);
            item.transform.SetParent(holder.transform, false);
            // The position is set after parenting, so x is a world x.
            item.transform.position = new Vector3(x, 2f, 0f);
            item.tag = tag;
            // A 4×4 scale makes the default unit box collider span 4 by 4.
            item.transform.localScale = new Vector3(4f, 4f, 1f);
            item.AddComponent<BoxCollider2D>();
            return item;
        }

        // The map area's event course button lists the events; the NPC event's row opens its
        // course window (the event's best and rank), whose start races the NPC on the event's
        // course to the event result. The NPC marker shows only the state the NPC is in.
        [Fact]
        public void AnNpcEventRaceRunsFromHomeToItsResult()
        {
            // The NPC's course-out odds are set to 100, so its run-off at the corner is certain
            // and the marker must reach State3.
            game.Server.State.Play["npcInfoObject"]["npcCorneringProbability"]["courseOut"] = 100;
            game.UserPastTutorial();
            game.ReachHome();
            Program.Click("HomeMapAreaView.OnEventCourseButton", null);
            Program.Click("EventCourseSelectHandle.OnClickEventCourse", null);
            Transform ranking = GameObject.Find("RecommendOffset/CourseSelectWindow").transform.Find("Top/Contents/Status/Ranking");
            // A fresh user has no event record, so the best reads 0 and the rank 0/10.
            Assert.Equal("0 0/10", ranking.Find("Best/Text").GetComponent<Text>().text + " " + ranking.Find("Rank/Text").GetComponent<Text>().text);
            CarMainView car = Race();
            CarMainView npc = Find<CarMainView>("CarContextRoot/CarMatchView");
            UiConfiguration ui = Find<UIView>("UIContextRoot/UIView").uiConfiguration;
            // Joins the names of the NPC marker images that are on: "" means none is on, and a
            // single name means only that state shows.
            Func<string> marker = () => string.Concat(new[] { ui.npcStateBoost, ui.npcStateSkill, ui.npcStateOut, ui.npcNoBatteray, ui.npcInCornering }.Where(t => t.gameObject.activeSelf).Select(t => t.name));

            // Before the course's first corner, where the NPC runs off (its odds here).
            RunFor(car, 150);

            Assert.Equal(CarState.CarRun, npc.carState);
            Assert.True(npc.transform.position.x > 100f);
            Assert.Equal("", marker());
            Assert.True(game.StepUntil(() => marker() == "State3"));
            // The event race runs on the course with keyName "4".
            Assert.Equal("4", PlayManageSingleton.Instance().courseInfo.keyName);
            Assert.True(game.StepUntil(() => GameObject.Find("GameResultContexRoot") != null, 60));
            // The event result panel shows, not the normal one.
            Assert.True(GameObject.Find("GameResultContexRoot/Canvas/EventResultOffset").activeSelf);
        }

        [Fact]
        public void ReachingTheGoalEndsTheRunWithTheGoalPicture()
        {
            // A goal at 300 lets the car reach it quickly.
            game.Server.State.Play["mapInfoObject"]["goalMileage"] = 300;
            StartRace();
            UIView ui = Find<UIView>("UIContextRoot/UIView");
            Transform goal = ui.uiConfiguration.GoalGameOver;
            Assert.False(goal.gameObject.activeSelf);

            Assert.True(game.StepUntil(() => PlayManageSingleton.Instance().PlayManageResult != null, 30));

            // runEnd "0" marks a run that reached the goal.
            Assert.Equal("0", PlayManageSingleton.Instance().PlayManageResult.runEnd);
            Assert.True(goal.gameObject.activeSelf);
            Assert.True(PlayManageSingleton.Instance().PlayManageResult.mileage >= 200);
        }

        [Fact]
        public void ARankUpTheServerReportsOpensTheRankUpWindow()
        {
            game.Server.State.Play["mapInfoObject"]["goalMileage"] = 300;
            StartRace();
            GameServer.User user = game.Server.State.Users.Single();
            // One exp short of level 2, so this race's exp must level the user up, and the window
            // must then read rank 2.
            user.Exp = GameServer.HomeHandlers.UserExpForNext(1) - 1;

            Assert.True(game.StepUntil(() => GameObject.Find("GameResultContexRoot/ResultView") != null, 30));
            ResultView view = Find<ResultView>("GameResultContexRoot/ResultView");
            Assert.True(game.StepUntil(() => view.isUpdataedFlag));
            Assert.True(view.isRankUp);
            Program.Click("ResultView.OnClickResultButton", null);

            Assert.True(GameObject.Find("GameResultContexRoot/Canvas/RankupOffset").activeSelf);
            Assert.EndsWith("2", Find<Text>("GameResultContexRoot/Canvas/RankupOffset/Window/RankLevel").text);
        }

        [Fact]
        public void WhenTheServerRefusesTheRaceThePlayerIsSentToTheTitle()
        {
            game.UserPastTutorial();
            game.ReachHome();
            // Vitality is zeroed on the server only after home has loaded, so the client still
            // allows the start and the server is the one that refuses.
            game.Server.State.Users.Single().Vitality = 0;
            TitleView title = UnityEngine.Object.FindObjectOfType<TitleView>();
            Program.Click("HomeMapAreaView.OnPlayStart", null);

            Assert.True(game.StepUntil(() => NavigationDialogUtils.IsDialogOpen));
            Program.Click("NavigationDialogUtils.PressButton", null);

            // A TitleView other than the one found before the tap means the title has been loaded
            // again.
            Assert.True(game.StepUntil(() => UnityEngine.Object.FindObjectOfType<TitleView>() != title));
            Assert.Null(GameObject.Find("CarContextRoot"));
        }

        [Fact]
        public void AMineThrowsTheCarUpAndTapsInTheAirGiveABoostOnLanding()
        {
            StartRace();
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");
            // Waits until the front tire is on the ground, so the mine is met during a normal run.
            Assert.True(game.StepUntil(() => car.carState == CarState.CarRun && car.isFrontTireContact));
            // The mine is placed 60 ahead of the car.
            Put("ObstacleMine", car.transform.position.x + 60f);

            Assert.True(game.StepUntil(() => !car.isFrontTireContact));
            // Tapping opens once the car is in the air, and tapping tapGaugeMaxVaule times must
            // set the landing to Blue.
            Assert.True(car.stableInfo.isTap);
            for (int i = 0; i < car.stableInfo.tapGaugeMaxVaule; i++)
            {
                Program.Click("UIView.OnTapButton", null);
            }
            Assert.Equal(LandingFlag.Blue, car.stableInfo.landingFlag);
            Assert.True(game.StepUntil(() => car.isFrontTireContact));

            // A blue landing boosts the car to maxSkillBoostSpeed + 50 and counts one nice
            // landing; the speed then falls back to defaultRunSpeed.
            Assert.Equal(CarRunUp.Boosting, car.carSpeedUp);
            Assert.Equal(car.carParameter.maxSkillBoostSpeed + 50f, car.carParameter.currentRunSpeed);
            Assert.Equal(1, Find<UIView>("UIContextRoot/UIView").recordParam.niceLandingNum);
            Assert.True(game.StepUntil(() => car.carSpeedUp == CarRunUp.Nothing));
            Assert.Equal(car.carParameter.defaultRunSpeed, car.carParameter.currentRunSpeed);
        }

        [Fact]
        public void TheGearTakenIntoTheRaceSpeedsTheCarUpForItsTime()
        {
            StartRace(true);
            // The checked gear is listed under "1" as gained.
            Assert.True(PlayManageSingleton.Instance().gainItemInfoDic["1"]);
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");
            Assert.True(game.StepUntil(() => car.carState == CarState.CarRun));

            Program.Click("UIView.OnItemButton", null);

            Assert.Equal(CarRunUp.Iteming, car.carSpeedUp);
            // The first press sets the speed to 1.5 × defaultRunSpeed, compared to three decimal
            // places.
            Assert.Equal(car.carParameter.defaultRunSpeed * 1.5f, car.carParameter.currentRunSpeed, 3);
            Program.Click("UIView.OnItemButton", null);
            Assert.True(car.itemParameter.isUsedGear);
            // 60 × 5 frames plus 10 more; after that the speed must be back to defaultRunSpeed.
            PlayerLoop.Step(60 * 5 + 10);
            Assert.Equal(CarRunUp.Nothing, car.carSpeedUp);
            Assert.Equal(car.carParameter.defaultRunSpeed, car.carParameter.currentRunSpeed);
        }

        [Fact]
        public void ARaceWithTheGearAndTheChipCostsTheirPrices()
        {
            game.Server.State.Play["mapInfoObject"]["goalMileage"] = 300;
            game.UserPastTutorial();
            game.ReachHome();
            // Items 1 and 3 cost 100 and 300. The server gold must end as gold − 400 plus the
            // race's medal count.
            Program.Click("HomeMapAreaView.OnItemCheck", "1");
            Program.Click("HomeMapAreaView.OnItemCheck", "3");
            GameServer.User user = game.Server.State.Users.Single();
            int gold = user.Gold;
            Race();

            Assert.True(game.StepUntil(() => GameObject.Find("GameResultContexRoot/ResultView") != null, 30));
            Assert.True(game.StepUntil(() => Find<ResultView>("GameResultContexRoot/ResultView").isUpdataedFlag));

            Assert.Equal(gold - 100 - 300 + PlayManageSingleton.Instance().PlayManageResult.medal, user.Gold);
        }

        [Fact]
        public void WithoutTheGoldForTheCheckedItemsTheRaceDoesNotStart()
        {
            // With zero gold and both items checked, the start opens a dialog at once, and 60
            // frames later home is still up.
            game.UserPastTutorial().Gold = 0;
            game.ReachHome();
            Program.Click("HomeMapAreaView.OnItemCheck", "1");
            Program.Click("HomeMapAreaView.OnItemCheck", "3");

            Program.Click("HomeMapAreaView.OnPlayStart", null);

            Assert.True(NavigationDialogUtils.IsDialogOpen);
            PlayerLoop.Step(60);
            Assert.True(game.AtHome);
        }

        [Fact]
        public void AMedalOnTheCourseIsPickedUpForScoreAndCount()
        {
            StartRace();
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");
            UIView ui = Find<UIView>("UIContextRoot/UIView");
            GameObject medal = Put("ItemMedal", car.transform.position.x + 40f);
            // The collider is switched off, yet the medal must still go inactive as the car passes
            // and count once.
            medal.GetComponent<BoxCollider2D>().enabled = false;

            Assert.True(game.StepUntil(() => !medal.activeSelf));

            Assert.Equal(1, ui.recordParam.medal);
        }

        [Fact]
        public void PauseStopsTheRaceAndResumeGoesOn()
        {
            StartRace();
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");
            game.StepUntil(() => car.carState == CarState.CarRun);
            Assert.False(GameObject.Find("UIContextRoot").transform.Find("OptionCanvas").gameObject.activeSelf);

            Program.Click("UIView.OnPauseButton", null);
            // One frame lets the pause take effect before x is read; 30 paused frames must leave
            // the car where it was.
            PlayerLoop.Step();
            float x = car.transform.position.x;
            PlayerLoop.Step(30);

            // Pause sets timeScale to 0, and resume puts it back to 1.
            Assert.Equal(0f, Time.timeScale);
            Assert.True(GameObject.Find("UIContextRoot/OptionCanvas").activeSelf);
            Assert.Equal(x, car.transform.position.x);

            Program.Click("UIView.OnResumeButton", null);
            PlayerLoop.Step(30);

            Assert.Equal(1f, Time.timeScale);
            Assert.True(car.transform.position.x > x);
        }

        [Fact]
        public void StopInThePausedRaceEndsTheRunAtTheResult()
        {
            // Stopping from the pause menu after 60 running frames ends the run with runEnd "1",
            // and the server counts one race.
            RunFor(StartRace(), 60);
            Program.Click("UIView.OnPauseButton", null);

            Program.Click("UIView.OnStopButton", null);

            Assert.True(game.StepUntil(() => GameObject.Find("GameResultContexRoot/ResultView") != null));
            Assert.Equal("1", PlayManageSingleton.Instance().PlayManageResult.runEnd);
            Assert.True(game.StepUntil(() => game.Server.State.Users.Single().Races == 1));
        }

        // The skill button fires the machine's skill from its full gauge: the car speeds up by the
        // skill's factor until the gauge has emptied, and a medal fills it again.
        [Fact]
        public void TheSkillFiresFromItsFullGaugeBoostsUntilItEmptiesAndMedalsRefillIt()
        {
            CarMainView car = StartRace();
            UIView ui = Find<UIView>("UIContextRoot/UIView");
            RunFor(car, 120);
            // The speed at rolling pace, to compare against the skill's speed.
            int rolling = ShownSpeed;

            Program.Click("UIView.OnSkillButton", null);
            PlayerLoop.Step(60);

            Assert.Equal(CarRunUp.Skilling, car.carSpeedUp);
            // Within 60 frames the skill raises the shown speed by more than 50.
            Assert.True(ShownSpeed > rolling + 50);
            Assert.True(game.StepUntil(() => car.carSpeedUp == CarRunUp.Nothing));
            Assert.Equal(0f, ui.uiConfiguration.WhiteSkillGaugeImage.fillAmount);
            // The gauge is at 0, so the button does nothing.
            Program.Click("UIView.OnSkillButton", null);
            Assert.Equal(CarRunUp.Nothing, car.carSpeedUp);
            GameObject medal = Put("ItemMedal", car.transform.position.x + 40f);
            medal.GetComponent<BoxCollider2D>().enabled = false;
            Assert.True(game.StepUntil(() => !medal.activeSelf));
            PlayerLoop.Step();
            // One medal fills 0.02 of the gauge, compared to three places.
            Assert.Equal(0.02f, ui.uiConfiguration.WhiteSkillGaugeImage.fillAmount, 3);
        }

        // Past the first level's mileage the course goes on with the second level's nodes.
        [Fact]
        public void TheCourseReachesItsSecondLevel()
        {
            StartRace();

            // Level2MapNode appears once the car is past the first level's mileage.
            Assert.True(game.StepUntil(() => GameObject.Find("Level2MapNode") != null, 30));
        }

        // Past the level before it, the course's last level comes too.
        [Fact]
        public void TheCourseReachesItsLastLevel()
        {
            // The first two levels end at 200 and 400, so level 3 comes soon.
            game.Server.State.Play["mapInfoObject"]["distance"][0]["mileage"] = 200;
            game.Server.State.Play["mapInfoObject"]["distance"][1]["mileage"] = 400;
            StartRace();

            Assert.True(game.StepUntil(() => PlayManageSingleton.Instance().Level == 3, 30));
        }

        [Fact]
        public void ABoostAndObstaclesChangeTheRunSpeed()
        {
            StartRace();
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");
            CarParameter p = car.carParameter;

            // Calls the speed methods directly: boosting sets maxSkillBoostSpeed + 50, and
            // stopping returns the speed to defaultRunSpeed.
            car.carSpeedUp = CarRunUp.Boosting;
            car.speedBoost.StartSpeedBoosting();
            Assert.Equal(p.maxSkillBoostSpeed + 50f, p.currentRunSpeed);
            car.speedBoost.SpeedBoostStop();
            Assert.Equal(p.defaultRunSpeed, p.currentRunSpeed);

            car.carSpeedUp = CarRunUp.Nothing;
            // A rock hit of 40 lowers the speed by 40; a second hit of 50 must leave it at 80, and
            // TagObstacleSpeedUp(40) brings it back to defaultRunSpeed.
            car.obstacleCollides.ObstacleSpeedDown("ObstacleRock", 40f);
            Assert.Equal(p.defaultRunSpeed - 40f, p.currentRunSpeed);
            car.obstacleCollides.ObstacleSpeedDown("ObstacleRock", 50f);
            Assert.Equal(80f, p.currentRunSpeed);
            car.obstacleCollides.TagObstacleSpeedUp(40f);
            Assert.Equal(p.defaultRunSpeed, p.currentRunSpeed);
        }

        // A corner tap is judged by its distance to the mark, before or after it (CornerConst's
        // tiers), and scores its judgement's hold score.
        [Fact]
        public void ACornerTapIsJudgedByItsDistanceToTheMark()
        {
            // These are parallel arrays: tapping distance i before the mark's begin and after its
            // end gives result i and hold score i. 25 is still BAD, while 26 is already MISS.
            float[] distances = { 10f, 15f, 20f, 25f, 26f };
            CornerResult[] results = { CornerResult.PERFECT, CornerResult.GREAT, CornerResult.GOOD, CornerResult.BAD, CornerResult.MISS };
            int[] scores = { 10, 5, 3, -1, -3 };
            // Corners at 400, 800, 1200, 1600 and 2000, so cornerList has the five entries used
            // below.
            game.Server.State.Play["mapInfoObject"]["curveList"] = new JsonArray(400, 800, 1200, 1600, 2000);
            CarMainView car = StartRace();
            UIView ui = Find<UIView>("UIContextRoot/UIView");
            for (int i = 0; i < distances.Length; i++)
            {
                CornerModel corner = ui.cornerList[i];
                // The car is moved by setting its position rather than by driving, so each tap is
                // judged at exactly that distance.
                car.transform.position = new Vector3(corner.markBeginPosX - distances[i], 0f, 0f);
                ui.OnCornerButton();
                car.transform.position = new Vector3(corner.markEndPosX + distances[i], 0f, 0f);
                ui.OnCornerButton();

                Assert.Equal(results[i], corner.cornerBeginResult);
                Assert.Equal(results[i], corner.cornerEndResult);
                Assert.Equal(scores[i], corner.touchEndScore);
            }
        }

        [Fact]
        public void TwoPerfectCornerTapsScoreThePerfectBonusAndBoost()
        {
            // A single corner at 300: the first tap at x 300 and the second at 500 must both be
            // PERFECT.
            game.Server.State.Play["mapInfoObject"]["curveList"] = new JsonArray(300);
            StartRace();
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");
            UIView ui = Find<UIView>("UIContextRoot/UIView");
            while (car.transform.position.x < 300f)
            {
                PlayerLoop.Step();
            }
            ui.OnCornerButton();
            while (car.transform.position.x < 500f)
            {
                PlayerLoop.Step();
            }
            ui.OnCornerButton();

            Assert.Equal(CornerResult.PERFECT, ui.cornerList[0].cornerBeginResult);
            Assert.Equal(CornerResult.PERFECT, ui.cornerList[0].cornerEndResult);
            // Two hold-perfect scores plus the perfect bonus, and the car goes into cornerIng.
            Assert.Equal(2 * CornerConst.HoldPerfectScore + CornerConst.PerfectScore, ui.cornerScore);
            Assert.Equal(CarRunUp.cornerIng, car.carSpeedUp);
        }

        [Theory]
        [InlineData(30.5, true, "00:30")]
        [InlineData(-1.0, false, null)]
        public void TheTimeBonusWindowShowsTheLevelsTargetTime(double target, bool shown, string text)
        {
            // Sets level one's targetTime. 30.5 seconds shows as 00:30, while −1 gives no time
            // bonus and keeps the window hidden.
            game.Server.State.Play["mapInfoObject"]["distance"][0]["targetTime"] = target;
            StartRace();
            UIView ui = Find<UIView>("UIContextRoot/UIView");

            Assert.Equal(shown, ui.isHasTimeBouns);
            Assert.Equal(shown, ui.uiConfiguration.bonusChanceWindow.gameObject.activeSelf);
            if (shown)
            {
                Assert.Equal(text, DateTimeUtils.GetMinSecTime(ui.recordParam.targetTime));
                Assert.StartsWith("00:", ui.uiConfiguration.timeText.text);
            }
        }

        [Theory]
        [InlineData("BGMOnOff", "BGMSwitch")]
        [InlineData("SEOnOff", "SESwitch")]
        [InlineData("VoiceOnOff", "VoiceSwitch")]
        public void ASoundSwitchInThePausedRaceWritesItsKey(string button, string key)
        {
            StartRace();
            Program.Click("UIView.OnPauseButton", null);

            Program.Click("UIView." + button, null);

            // The default of 1 in this read proves that 0 was really written; the next read's
            // default of 0 proves the same for 1.
            Assert.Equal(0, PlayerPrefs.GetInt(key, 1));
            Program.Click("UIView." + button, null);
            Assert.Equal(1, PlayerPrefs.GetInt(key, 0));
        }

        [Fact]
        public void HomeFromThePausedRaceLeavesTheRace()
        {
            StartRace();
            Program.Click("UIView.OnPauseButton", null);

            Program.Click("UIView.OnBackHomeButton", null);

            // The time scale is back to 1 at once after leaving the paused race.
            Assert.Equal(1f, Time.timeScale);
            Assert.True(game.StepUntil(() => game.AtHome));
            Assert.Null(GameObject.Find("CarContextRoot"));
        }

        [Fact]
        public void TheResultAddsMedalPointsAndTheRankBonus()
        {
            // Loads the server's play data straight into the client, with no race, so the
            // coefficients can be set by hand.
            PlayManageSingleton.Instance().setGamePlayInfo(game.Server.State.Play.ToJsonString());
            Coefficient c = PlayManageSingleton.Instance().playManageModel.gameCoefficientObject;
            c.medalCoefficient = 3;
            c.rankCoefficient = 0.5;
            PlayResultModel result = new PlayResultModel { medal = 7, playScore = 1000 };

            // medal 7 × medalCoefficient 3 gives 21 play points. playScore 1000 × rankCoefficient
            // 0.5 gives 500 bonus points, which are added to make 1500, and courseId is taken from
            // the current course.
            new ResultService().playResultCalculation(result);

            Assert.Equal(21, result.playPoint);
            Assert.Equal(500, result.bonusPoint);
            Assert.Equal(1500, result.playScore);
            Assert.Equal(PlayManageSingleton.Instance().courseInfo.keyName, result.courseId);
        }
    }
}
