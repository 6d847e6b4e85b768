using System;
using System.IO;
using BrateRel.Player;
using BrateRel.vt.root;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace BrateRel.Tests
{
    // The race and its result (J43-J54).
    [Collection("Unity")]
    public class RaceTests : IDisposable
    {
        private readonly string data = Path.Combine(Path.GetTempPath(), "BrateRelRace" + Guid.NewGuid().ToString("N"));

        public RaceTests()
        {
            PlayerLoop.Reset();
            Context.firstContext = null;
            Directory.CreateDirectory(data);
            Application.persistentDataPath = data;
            PlayManageSingleton.Instance().Reset();
            EasyHillManager.Instance().ResetEasyHillManager();
            Scenes.RegisterAll();
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            Context.firstContext = null;
            Time.timeScale = 1f;
            Directory.Delete(data, true);
        }

        // The server stand-in's runStart reply.
        private static string RunStartReply()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "GameServer", "data", "play.json")))
            {
                dir = dir.Parent;
            }
            return File.ReadAllText(Path.Combine(dir.FullName, "stubs", "GameServer", "data", "play.json"));
        }

        // Boots to the title, then does what GamePlayCommand does once runStart answered and the
        // play bundles are in: the reply is stored, PlayManage loads and the play loop starts.
        private static void StartRace(Action<PlayManageModel> reply = null)
        {
            SceneManager.LoadScene("_Starter");
            PlayerLoop.Step(10);
            HomeManageSingleton.Instance().homeManageModel.profileInfo = new ProfileInfo { userGold = 1200 };
            PlayManageSingleton.Instance().setGamePlayInfo(RunStartReply());
            // The deck the server adds to its reply.
            MainCarInfo deck = PlayManageSingleton.Instance().playManageModel.carInfoObject;
            deck.machineObject = new DeckMachine("U1", "M1");
            deck.partsList = new System.Collections.Generic.List<DeckParts> { new DeckParts { uniqueId = "P1", partsId = "1001", type = 1 } };
            if (reply != null)
            {
                reply(PlayManageSingleton.Instance().playManageModel);
            }
            IEventDispatcher root = ((MVCSContext)Context.firstContext).dispatcher;
            root.Dispatch(RootEvent.LoadLeveScene, "PlayManage");
            root.Dispatch(GameEvent.PLAY_LOOP);
            PlayerLoop.Step(60);
        }

        private static T Find<T>(string path) where T : Component
        {
            return GameObject.Find(path).GetComponent<T>();
        }

        [Fact]
        public void TheCarRunsAlongTheCourseAndTheHudFollows()
        {
            StartRace();
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");
            UIView ui = Find<UIView>("UIContextRoot/UIView");

            PlayerLoop.Step(300);

            Assert.Equal(CarState.CarRun, car.carState);
            Assert.True(car.transform.position.x > 100f);
            Assert.Equal(0f, car.transform.position.y, 1);
            Assert.True(ui.recordParam.totalTime > 4f);
            Assert.True(ui.carFParams.batteryCurrenValue < ui.carFParams.batteryMaxValue);
            Assert.Equal(car.GetTotalRunMileage().ToString(), ui.uiConfiguration.mileageText.text);
        }
    
        [Fact]
        public void AnEmptyBatteryEndsTheRunAndTheResultShowsItsScore()
        {
            StartRace();
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");

            PlayerLoop.Step(1300);

            Assert.Equal(CarGameOverType.CarBatteryEmpty, car.carOverType);
            PlayResultModel result = PlayManageSingleton.Instance().PlayManageResult;
            Assert.NotNull(result);
            Assert.Equal("1", result.runEnd);
            Assert.NotNull(GameObject.Find("GameResultContexRoot"));
            Assert.Null(GameObject.Find("UIContextRoot"));
            Text score = GameObject.Find("GameResultContexRoot/Canvas/ResultOffset/ResultInfo/GameResult/Offset/Results/Background/Score/Background/Total/Point").GetComponent<Text>();
            Assert.Equal(result.playScore.ToString(), score.text);
            Text gold = GameObject.Find("GameResultContexRoot/Canvas/ResultOffset/ResultInfo/GameResult/Offset/Results/Background/Gold/Background/PossessionGold/Point").GetComponent<Text>();
            Assert.Equal((result.medal + 1200).ToString(), gold.text);
        }
    
        [Fact]
        public void ABoostAndObstaclesChangeTheRunSpeed()
        {
            StartRace();
            CarMainView car = Find<CarMainView>("CarContextRoot/CarMainView");
            CarParameter p = car.carParameter;

            car.carSpeedUp = CarRunUp.Boosting;
            car.speedBoost.StartSpeedBoosting();
            Assert.Equal(p.maxSkillBoostSpeed + 50f, p.currentRunSpeed);
            car.speedBoost.SpeedBoostStop();
            Assert.Equal(p.defaultRunSpeed, p.currentRunSpeed);

            car.carSpeedUp = CarRunUp.Nothing;
            car.obstacleCollides.ObstacleSpeedDown("ObstacleRock", 40f);
            Assert.Equal(110f, p.currentRunSpeed);
            car.obstacleCollides.ObstacleSpeedDown("ObstacleRock", 40f);
            Assert.Equal(80f, p.currentRunSpeed);
            car.obstacleCollides.TagObstacleSpeedUp(40f);
            Assert.Equal(p.defaultRunSpeed, p.currentRunSpeed);
        }

        [Theory]
        [InlineData(10f, CornerResult.PERFECT, 10)]
        [InlineData(15f, CornerResult.GREAT, 5)]
        [InlineData(20f, CornerResult.GOOD, 3)]
        [InlineData(25f, CornerResult.BAD, -1)]
        [InlineData(26f, CornerResult.MISS, -3)]
        public void ACornerTapIsJudgedByItsDistanceToTheMark(float distance, CornerResult expected, int score)
        {
            Assert.Equal(expected, UICornerView.JudgeCorner(500f - distance, 500f));
            Assert.Equal(expected, UICornerView.JudgeCorner(500f + distance, 500f));
            Assert.Equal(score, UICornerView.HoldScore(expected));
        }

        [Fact]
        public void TwoPerfectCornerTapsScoreThePerfectBonusAndBoost()
        {
            StartRace(model => model.mapInfoObject.curveList = new System.Collections.Generic.List<int> { 300 });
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
            Assert.Equal(2 * CornerConst.HoldPerfectScore + CornerConst.PerfectScore, ui.cornerScore);
            Assert.Equal(CarRunUp.cornerIng, car.carSpeedUp);
        }

        [Theory]
        [InlineData(30.5, true, "00:30")]
        [InlineData(-1.0, false, null)]
        public void TheTimeBonusWindowShowsTheLevelsTargetTime(double target, bool shown, string text)
        {
            StartRace(model => model.mapInfoObject.distance[0].targetTime = target);
            UIView ui = Find<UIView>("UIContextRoot/UIView");

            Assert.Equal(shown, ui.isHasTimeBouns);
            Assert.Equal(shown, ui.uiConfiguration.bonusChanceWindow.gameObject.activeSelf);
            if (shown)
            {
                Assert.Equal(text, DateTimeUtils.GetMinSecTime(ui.recordParam.targetTime));
                Assert.StartsWith("00:", ui.uiConfiguration.timeText.text);
            }
        }

        [Fact]
        public void TheResultAddsMedalPointsAndTheRankBonus()
        {
            PlayManageSingleton.Instance().setGamePlayInfo(RunStartReply());
            Coefficient c = PlayManageSingleton.Instance().playManageModel.gameCoefficientObject;
            c.medalCoefficient = 3;
            c.rankCoefficient = 0.5;
            PlayResultModel result = new PlayResultModel { medal = 7, playScore = 1000 };

            new ResultService().playResultCalculation(result);

            Assert.Equal(21, result.playPoint);
            Assert.Equal(500, result.bonusPoint);
            Assert.Equal(1500, result.playScore);
            Assert.Equal(PlayManageSingleton.Instance().courseInfo.keyName, result.courseId);
        }
    }
}
