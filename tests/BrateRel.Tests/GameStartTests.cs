/*
 * Checks the game's start: booting through the harness must land on the title with the frame rate
 * and version text set, and the init command must turn each sound switch stored as zero into its
 * mute event and setting.
 */
using System;
using System.Collections.Generic;
using BrateRel.Player;
using BrateRel.vt.root;
using strange.extensions.dispatcher.eventdispatcher.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace BrateRel.Tests
{
    // The game's start: Root boots in _Starter and loads the title.
    [Collection("Unity")]
    public class GameStartTests : IDisposable
    {
        /// <summary>
        /// A fresh harness per test, with its own data folder, server and logs; Dispose tears it
        /// down.
        /// </summary>
        private readonly GameHarness game = new GameHarness();

        public void Dispose()
        {
            game.Dispose();
        }

        [Fact]
        public void StartThroughRootOpensTheTitleWithItsVersion()
        {
            game.Boot();

            Assert.Equal("Title", SceneManager.GetActiveScene().name);
            Assert.Equal(30, Application.targetFrameRate);
            Assert.NotNull(GameObject.Find("_Start"));
            Text version = GameObject.Find("TitleView/Canvas/Offset/TouchScreen/CacheClear/Version").GetComponent<Text>();
            // The title shows the player's version with a "Ver. " prefix.
            Assert.Equal("Ver. " + Program.Version, version.text);
        }

        [Theory]
        [InlineData("BGMSwitch", "MuteBGM")]
        [InlineData("SESwitch", "MuteSE")]
        [InlineData("VoiceSwitch", "MuteVoice")]
        public void ASwitchStoredAsZeroMutesItsSound(string key, string muteEvent)
        {
            game.Boot();
            // Set after Boot so the stored switch is present when the init command reads it.
            PlayerPrefs.SetInt(key, 0);
            List<object> sent = new List<object>();
            // A private dispatcher records each mute event in the order it is sent.
            EventDispatcher dispatcher = new EventDispatcher();
            foreach (string mute in new[] { "MuteBGM", "MuteSE", "MuteVoice" })
            {
                string name = mute;
                dispatcher.AddListener(name, () => sent.Add(name));
            }
            LocalSettingModel setting = new LocalSettingModel();

            // The command runs directly with its dispatcher and setting model filled in by hand.
            new GameInitCommand { dispatcher = dispatcher, settingModel = setting }.Execute();

            // Exactly one mute event, the one for the zeroed key, is sent, and only that sound's
            // flag in the setting model is off.
            Assert.Equal(new object[] { muteEvent }, sent);
            Assert.Equal(key != "BGMSwitch", setting.isBgmOn);
            Assert.Equal(key != "SESwitch", setting.isSeOn);
            Assert.Equal(key != "VoiceSwitch", setting.isVoiceOn);
        }
    }
}
