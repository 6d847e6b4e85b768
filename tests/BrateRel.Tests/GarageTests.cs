/*
 * Drives the garage through the real UI and a server running in the same process: each test gives
 * a fresh user past the tutorial extra machines or parts on the server, reaches home, opens the
 * garage and taps views or cards. It then checks the client's home model (through Owned) against
 * the server's user record, so a change counts only when both agree. Cards are found by the unique
 * id in their hidden text, and StepUntil waits for canvases or model changes, with the logs as the
 * failure message. The last tests skip the server: OwnedItems fills the home model by hand and the
 * select services are called directly.
 */
using System;
using System.Linq;
using BrateRel.Player;
using BrateRel.vt.root;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace BrateRel.Tests
{
    // Garage (with its missions and the way back home): a user past the tutorial reaches home and
    // opens the garage there.
    [Collection("Unity")]
    public class GarageTests : IDisposable
    {
        /// <summary>
        /// One harness per test; Dispose stops its server and deletes its data folder.
        /// </summary>
        private readonly GameHarness game = new GameHarness();
        /// <summary>
        /// The server-side user of the current test, set by OpenGarage and read afterwards to check
        /// what the server stored.
        /// </summary>
        private GameServer.User user;

        public void Dispose()
        {
            game.Dispose();
        }

        /// <summary>
        /// Read from the singleton on every access, so after a server answer it shows the model the
        /// client holds at that moment.
        /// </summary>
        private HomeCarModelInfo Owned
        {
            get { return HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo; }
        }

        /// <summary>
        /// Home with the garage open; the user also owns the given machines and parts (the first
        /// of each at the given level).
        /// </summary>
        private void OpenGarage(string[] machines = null, string[] parts = null, int firstLevel = 1)
        {
            user = game.UserPastTutorial();
            // A null list counts as empty, so OpenGarage() gives the user nothing extra.
            foreach (string id in machines ?? new string[0])
            {
                // Every entry equal to the first id gets firstLevel, so duplicates count too: with
                // parts P102, P102, P101 and level 10, both P102 are level 10 and P101 is level 1.
                game.Server.State.GiveMachine(user, id)["level"] = id == machines[0] ? firstLevel : 1;
            }
            foreach (string id in parts ?? new string[0])
            {
                game.Server.State.GivePart(user, id)["level"] = id == parts[0] ? firstLevel : 1;
            }
            // The server items are given before ReachHome so the login loads them into the home
            // model.
            game.ReachHome();
            Program.Click("HomeView.OnGarageButton", null);
            // The garage canvas turning active marks the garage as open; on timeout the assertion
            // message carries every log line.
            Assert.True(game.StepUntil(() => RootBaseModel.GarageCanvas.gameObject.activeSelf), Log());
        }

        private string Log()
        {
            // Joins all captured log lines so a failed wait shows what the game wrote.
            return string.Join(Environment.NewLine, game.Logs);
        }

        private static Text GarageText(string path)
        {
            return RootBaseModel.GarageCanvas.FindChild(path).GetComponent<Text>();
        }

        [Fact]
        public void OpeningTheGarageShowsTheDeckOfTheUser()
        {
            OpenGarage();

            // Single throws unless the user owns exactly one machine, which holds when OpenGarage
            // gives no extra machines.
            AllMachine deck = Owned.allMachineList.Single();
            Assert.Equal(deck.name, GarageText("Offset/Machine/Name/Text").text);
            // The home UI canvas is hidden while the garage shows.
            Assert.False(RootBaseModel.homeUiCanvas.gameObject.activeSelf);
            // The garage's editable deck starts with the same machine as the stored deck.
            Assert.Equal(Owned.carInfo.deckMachine.uniqueId, HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckMachine.uniqueId);
        }

        /// <summary>
        /// Taps a button of the card (a list entry) that shows the item with this unique id.
        /// </summary>
        private static void TapCard(Transform list, string uniqueId, string button)
        {
            // Only active list entries are searched, and the card is matched by the text of its
            // hidden UniqueId label; First throws when no active card shows that id.
            Transform card = list.Cast<Transform>().First(c => c.gameObject.activeSelf
                && c.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text == uniqueId);
            // The button's click handler is called directly, without any pointer event.
            card.FindChild(button).GetComponent<Button>().onClick.Invoke();
        }

        [Fact]
        public void ChangingTheDeckMachineIsSavedBySetDecks()
        {
            OpenGarage(new[] { "M002" });
            string other = Owned.allMachineList.Single(m => m.machineId == "M002").uniqueId;

            Program.Click("GarageView.OnMachineChangeButton", null);
            Assert.True(game.StepUntil(() => RootBaseModel.GarageCarMainSelectCanvas.gameObject.activeSelf), Log());
            TapCard(RootBaseModel.GarageMachineScrollData, other, "BackGround/MachineSelect");

            // The wait ends once the client's model holds the new deck; the next line checks that
            // the server stored the same machine.
            Assert.True(game.StepUntil(() => Owned.carInfo.deckMachine.uniqueId == other), Log());
            Assert.Equal(other, user.DeckMachine);
            Assert.Equal(Owned.allMachineList.Single(m => m.uniqueId == other).name, GarageText("Offset/Machine/Name/Text").text);
        }

        [Fact]
        public void TheMachineListSortsByLevelAfterTheSortButton()
        {
            // M002 is the first given machine, so it is level 5 and M003 is level 1.
            OpenGarage(new[] { "M002", "M003" }, firstLevel: 5);
            OpenMachineList();

            View<GarageMachineMainSelectView>().OnSortButtonClick();

            // The first row of the list after sorting must be the level 5 M002.
            string first = RootBaseModel.GarageMachineScrollData.GetChild(0).FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text;
            Assert.Equal("M002", Owned.allMachineList.Single(m => m.uniqueId == first).machineId);
        }

        [Fact]
        public void ADeckTheServerRefusesIsNotKept()
        {
            OpenGarage(new[] { "M002" });
            string current = Owned.carInfo.deckMachine.uniqueId;
            // The server answers the next setDecks request with status 400.
            game.Server.FailNext("setDecks", 400);
            OpenMachineList();

            TapCard(RootBaseModel.GarageMachineScrollData, MachineUid("M002"), "BackGround/MachineSelect");
            Assert.True(game.StepUntil(() => NavigationDialogUtils.IsDialogOpen), Log());
            // After the refusal neither the client model nor the server record changes its deck
            // machine.
            Assert.Equal(current, Owned.carInfo.deckMachine.uniqueId);
            Assert.Equal(current, user.DeckMachine);

            // Pressing the dialog's button leads to a request for the title scene.
            NavigationDialogUtils.PressButton();
            Assert.True(game.StepUntil(() => game.AskedFor("Title")), Log());
        }

        [Fact]
        public void ChangingAPartOfTheDeckIsSavedBySetDecks()
        {
            OpenGarage(null, new[] { "P502" });
            string tire = Owned.allPartsList.Single(p => p.partsId == "P502").uniqueId;

            // The argument "5" picks the parts slot of type 5, the same type checked below and
            // shown under the Tire label.
            Program.Click("GarageView.OnPartsChangeButton", "5");
            Assert.True(game.StepUntil(() => RootBaseModel.GarageCommonSelectCanvas.gameObject.activeSelf), Log());
            TapCard(RootBaseModel.GarageCommontScrollData, tire, "BackGround/PartsSelect");

            Assert.True(game.StepUntil(() => Owned.carInfo.deckPartsList.Single(p => p.type == 5).uniqueId == tire), Log());
            // The server keeps the deck part under its type number.
            Assert.Equal(tire, user.DeckParts[5]);
            Assert.Equal(Owned.allPartsList.Single(p => p.uniqueId == tire).name, GarageText("Offset/Parts/Tire/Name").text);
        }

        private static T View<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        private void OpenMachineList()
        {
            Program.Click("GarageView.OnMachineChangeButton", null);
            Assert.True(game.StepUntil(() => RootBaseModel.GarageCarMainSelectCanvas.gameObject.activeSelf), Log());
        }

        private void OpenPartsList()
        {
            Program.Click("GarageView.OnPartsListButton", null);
            // The parts list is ready once its data transform has children; one more frame is
            // stepped before cards are tapped.
            Assert.True(game.StepUntil(() => View<GaragePartsListView>().SelectPartData.childCount > 0), Log());
            PlayerLoop.Step();
        }

        private string MachineUid(string machineId, int skip = 0)
        {
            // Skip picks the n-th owned item with that id in list order, so skip 1 needs at least
            // two of them; First throws otherwise.
            return Owned.allMachineList.Where(m => m.machineId == machineId).Skip(skip).First().uniqueId;
        }

        private string PartUid(string partsId, int skip = 0)
        {
            return Owned.allPartsList.Where(p => p.partsId == partsId).Skip(skip).First().uniqueId;
        }

        [Fact]
        public void ThePartsListShowsEveryOwnedPartAndItsDetail()
        {
            OpenGarage(null, new[] { "P102" });
            OpenPartsList();

            GaragePartsListView list = View<GaragePartsListView>();
            // Only children named PartsButton count as cards, and there is one for each owned
            // part.
            Assert.Equal(Owned.allPartsList.Count, list.SelectPartData.Cast<Transform>().Count(c => c.name.StartsWith("PartsButton")));
            // With the list filled, the busy indicator is no longer shown.
            Assert.False(NavigationDialogUtils.IsIndicatorActive);

            string motor = PartUid("P102");
            TapCard(list.SelectPartData, motor, "BackGround/PartsDetail");
            Assert.True(game.StepUntil(() => RootBaseModel.GaragePartDetailCanvas.gameObject.activeSelf), Log());
            Assert.Equal(Owned.allPartsList.Single(p => p.uniqueId == motor).name,
                RootBaseModel.GaragePartDetailCanvas.FindChild("Offset/BackGround/Window/Name/Text").GetComponent<Text>().text);
        }

        [Fact]
        public void AMachinesDetailShowsItsLevelAndLevelCap()
        {
            OpenGarage(new[] { "M002" });
            OpenMachineList();
            string other = MachineUid("M002");

            TapCard(RootBaseModel.GarageMachineScrollData, other, "BackGround/MachineDetail");

            Assert.True(game.StepUntil(() => RootBaseModel.GarageCarDetailCanvas.gameObject.activeSelf), Log());
            // level 1 of a rarity 2 machine, whose cap is 20 (no limit break yet)
            Assert.Equal("1/20", RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/BackGround/Level/Pram").GetComponent<Text>().text);
        }

        private static string ComposeText(string side, string path)
        {
            // side is "Before" or "After", the two columns of the compose confirm screen.
            return RootBaseModel.GaragePartComposeConfirmCanvas.FindChild("Offset/BackGround/Contents/Windows/Image/Info/" + side + "/BackGround/PartsInfo/" + path).GetComponent<Text>().text;
        }

        private static string ResultLevel()
        {
            // The level the result screen shows after a compose.
            return RootBaseModel.GarageComposeResultCanvas.FindChild("Offset/BackGround/Level/After").GetComponent<Text>().text;
        }

        // The level and stats the confirm screen predicts are what the part then has.
        [Fact]
        public void StrengtheningAPartUsesTheMaterialsAndPaysLevelTimes150PerMaterial()
        {
            // Both P102 are level 10 and P101 is level 1; the base is the second P101 in list
            // order.
            OpenGarage(null, new[] { "P102", "P102", "P101" }, 10);
            int gold = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold;
            string basePart = PartUid("P101", 1);
            string material = PartUid("P102");
            // One level 10 P102 is the only material.
            ConfirmPartCompose(basePart, new[] { material });
            // a level 10 Torque Motor gives upBaseExp 20 x 10: level 2's totalExp
            Assert.Equal("2/15", ComposeText("After", "Level/Value"));
            // The predicted weight is kept to compare with the real one after the compose.
            string weight = ComposeText("After", "Weight/Value");
            View<PartsComposeConfirmView>().OnGarageComposeSumitButton();

            Assert.True(game.StepUntil(() => RootBaseModel.GarageComposeResultCanvas.gameObject.activeSelf), Log());
            // The base is level 1 and one material is used, so the price is 1 × 150 gold, and the
            // client shows the same gold as the server.
            Assert.Equal(gold - 1 * 150, HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold);
            Assert.Equal(user.Gold, HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold);
            // The material is gone from the owned parts.
            Assert.DoesNotContain(Owned.allPartsList, p => p.uniqueId == material);
            Assert.Equal("2", ResultLevel());

            View<ComposeResultView>().OnCloseResult();
            // Opening the confirm screen again on the same base shows its real values in the
            // Before column, which must match the level and weight predicted before.
            ConfirmPartCompose(basePart, new[] { PartUid("P102") });
            Assert.Equal("2/15", ComposeText("Before", "Level/Value"));
            Assert.Equal(weight, ComposeText("Before", "Weight/Value"));
        }

        [Fact]
        public void AComposeThePlayerCannotPayOffersTheShop()
        {
            OpenGarage(null, new[] { "P101", "P102" });
            // Only the client's gold is lowered, to 100, below the 150 that one material at base
            // level 1 costs.
            HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold = 100;

            ConfirmPartCompose(PartUid("P101", 1), new[] { PartUid("P102") });

            // Confirming opens a dialog titled "gold" right away, without stepping frames.
            Assert.True(NavigationDialogUtils.IsDialogOpen);
            Assert.Equal("gold", NavigationDialogUtils.DialogTitle);
        }

        /// <summary>
        /// Parts list, compose tab, the base part, its materials, then the confirm screen.
        /// </summary>
        private void ConfirmPartCompose(string basePart, string[] materials)
        {
            OpenPartsList();

            View<GaragePartsListView>().OnPartsComposeListTabButton();
            // In the compose tab the base card's PartsCompose button opens the material select
            // view.
            TapCard(View<GaragePartsListView>().SelectPartData, basePart, "BackGround/PartsCompose");
            PartsComposeSelectView select = View<PartsComposeSelectView>();
            // The material list is ready once it has rows; one more frame is stepped before
            // tapping.
            Assert.True(game.StepUntil(() => select.SelectPartData.childCount > 0), Log());
            PlayerLoop.Step();
            foreach (string material in materials)
            {
                TapCard(select.SelectPartData, material, "BackGround/PartsSelect");
            }
            // Applying the picks opens the confirm screen, which the caller then reads or submits.
            select.OnClickComposeApply();
            Assert.True(game.StepUntil(() => RootBaseModel.GaragePartComposeConfirmCanvas.gameObject.activeSelf), Log());
        }

        [Fact]
        public void StrengtheningAMachineUsesTheMaterialMachines()
        {
            // M002 is level 10 and M001 is level 1; the base is the second M001 in list order.
            OpenGarage(new[] { "M002", "M001" }, null, 10);
            int gold = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold;
            string baseMachine = MachineUid("M001", 1);
            string material = MachineUid("M002");
            OpenMachineList();
            View<GarageMachineMainSelectView>().OnCarComposeTabButtonClick();

            // In the compose tab the machine cards sit in the sale data list.
            TapCard(RootBaseModel.GarageMachineSaleData, baseMachine, "BackGround/MachineCompose");
            MachineComposeMatSelectView select = View<MachineComposeMatSelectView>();
            Assert.True(game.StepUntil(() => RootBaseModel.GarageCarComposMatSelectCanvas.gameObject.activeSelf), Log());
            TapCard(select.SelectComposeMatMachineData, material, "BackGround/MachineSelect");
            select.OnClickComposeApply();
            Assert.True(game.StepUntil(() => RootBaseModel.GarageCarComposeConfirmCanvas.gameObject.activeSelf), Log());
            View<MachineComposeConfirmView>().OnGarageComposeSumitButton();

            Assert.True(game.StepUntil(() => RootBaseModel.GarageComposeResultCanvas.gameObject.activeSelf), Log());
            // One material at base level 1 costs 150 gold, and client and server agree on the new
            // total.
            Assert.Equal(gold - 150, user.Gold);
            Assert.Equal(user.Gold, HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold);
            // The material machine is gone from the owned machines.
            Assert.DoesNotContain(Owned.allMachineList, m => m.uniqueId == material);
            // a level 10 Magnum Blast gives upBaseExp 40 x 10: level 2's totalExp
            Assert.Equal("2", ResultLevel());
        }

        // The merge animation's slots follow the picks: a dropped pick leaves no gap and a
        // cleared list fills them from the first again.
        [Fact]
        public void TheMaterialPicksFillTheMergeSlotsInOrder()
        {
            OpenGarage(new[] { "M002", "M001", "M003" });
            OpenMachineList();
            View<GarageMachineMainSelectView>().OnCarComposeTabButtonClick();
            TapCard(RootBaseModel.GarageMachineSaleData, MachineUid("M001", 1), "BackGround/MachineCompose");
            MachineComposeMatSelectView select = View<MachineComposeMatSelectView>();
            Assert.True(game.StepUntil(() => RootBaseModel.GarageCarComposMatSelectCanvas.gameObject.activeSelf), Log());

            // Tapping M003 twice deselects it, so after M003, M002, M003 only M002 is picked and
            // it fills slot 0.
            TapCard(select.SelectComposeMatMachineData, MachineUid("M003"), "BackGround/MachineSelect");
            TapCard(select.SelectComposeMatMachineData, MachineUid("M002"), "BackGround/MachineSelect");
            TapCard(select.SelectComposeMatMachineData, MachineUid("M003"), "BackGround/MachineSelect");
            Assert.Equal("M002", select.subId[0]);

            // Clearing drops every pick, so the next pick, M003, fills slot 0 again.
            select.OnMachineSaleSelectClear();
            TapCard(select.SelectComposeMatMachineData, MachineUid("M003"), "BackGround/MachineSelect");
            Assert.Equal("M003", select.subId[0]);
        }

        [Fact]
        public void ALimitBreakTakesTheMaterialAndRaisesTheBreakCount()
        {
            // Two M002 at level 1: the first in list order is the base, the second the material.
            OpenGarage(new[] { "M002", "M002" });
            int gold = user.Gold;
            string baseMachine = MachineUid("M002");
            string material = MachineUid("M002", 1);
            OpenMachineList();
            View<GarageMachineMainSelectView>().OnLimitBreakTabButtonClick();
            GarageLimitBreakView limit = View<GarageLimitBreakView>();

            limit.OnGarageSelectBaseButton();
            // The base picker is ready once its list has rows.
            Assert.True(game.StepUntil(() => View<GarageLimitSelectView>().SelectLimitMachineData.childCount > 0), Log());
            TapCard(View<GarageLimitSelectView>().SelectLimitMachineData, baseMachine, "BackGround/MachineSelect");
            limit.OnGarageSelectMaterialButton();
            // The condition never holds, so this only steps frames for about 0.2 seconds to let
            // the material list load; the false it returns is ignored.
            game.StepUntil(() => false, 0.2);
            TapCard(View<GarageLimitSelectView>().SelectLimitMachineData, material, "BackGround/MachineSelect");
            limit.OnGarageLimitConfirmButton();
            Assert.True(game.StepUntil(() => RootBaseModel.GarageCarLimitConfirmCanvas.gameObject.activeSelf), Log());
            View<GarageLimitConfirmView>().OnLimitUpdateButton();

            // The wait ends once the client no longer holds the material machine.
            Assert.True(game.StepUntil(() => Owned.allMachineList.All(m => m.uniqueId != material)), Log());
            // The base's break count rises from 0 to 1 in the client model and in the server
            // record, and the server has no material machine left.
            Assert.Equal(1, Owned.allMachineList.Single(m => m.uniqueId == baseMachine).exceedCnt);
            Assert.Equal(1, (int)user.Machine(baseMachine)["exceedCnt"]);
            Assert.Null(user.Machine(material));
            // limitBreakCost of rarity 2
            Assert.Equal(gold - 2000, user.Gold);
            Assert.Equal(user.Gold, HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold);

            // Closing the result goes back to the machine list, over the garage, with its rows.
            View<GarageLimitReusltView>().OnCloseResult();
            // One frame lets the close take effect before the canvases are checked.
            PlayerLoop.Step();
            Assert.True(RootBaseModel.GarageCanvas.gameObject.activeSelf);
            Assert.True(RootBaseModel.GarageCarMainSelectCanvas.gameObject.activeSelf);
            // The machine list is filled with rows again after the result closes.
            Assert.NotEqual(0, View<GarageMachineMainSelectView>().SelectChangeMachineData.childCount);
        }

        // The limit-break picker lists on the common select canvas with its tabs hidden; a base
        // with no other machine of its kind gets the NoMachine note.
        [Fact]
        public void TheLimitBreakPickerListsOnTheCommonSelectCanvas()
        {
            // One M003 and two M002 are added to the user's machines.
            OpenGarage(new[] { "M003", "M002", "M002" });
            OpenMachineList();
            View<GarageMachineMainSelectView>().OnLimitBreakTabButtonClick();
            GarageLimitBreakView limit = View<GarageLimitBreakView>();
            Transform select = RootBaseModel.GarageCommonSelectCanvas;

            limit.OnGarageSelectBaseButton();
            // The base picker lists three machines in the common scroll list.
            Assert.True(game.StepUntil(() => RootBaseModel.GarageCommontScrollData.childCount == 3), Log());
            // The tab buttons of the common select canvas are hidden while it serves as the
            // limit-break picker.
            Assert.False(select.FindChild("Offset/Top/TabButton").gameObject.activeSelf);
            TapCard(RootBaseModel.GarageCommontScrollData, MachineUid("M003"), "BackGround/MachineSelect");
            limit.OnGarageSelectMaterialButton();

            // The user has no second M003, so the material list empties and the NoMachine note
            // shows.
            Assert.True(game.StepUntil(() => RootBaseModel.GarageCommontScrollData.childCount == 0), Log());
            Assert.True(select.FindChild("Offset/BackGround/Center/NoMachine").gameObject.activeSelf);
        }

        [Fact]
        public void ALimitBreakWithoutAMaterialShowsError111()
        {
            OpenGarage(new[] { "M002" });
            OpenMachineList();
            View<GarageMachineMainSelectView>().OnLimitBreakTabButtonClick();

            // Confirming with no base or material picked opens the select error canvas.
            View<GarageLimitBreakView>().OnGarageLimitConfirmButton();

            Assert.True(game.StepUntil(() => RootBaseModel.GarageSelectErrorCanvas.gameObject.activeSelf), Log());
            // The confirm canvas stays closed.
            Assert.False(RootBaseModel.GarageCarLimitConfirmCanvas.gameObject.activeSelf);
        }

        [Fact]
        public void SellingTwoMachinesAddsTheirPriceTimesLevelToTheGold()
        {
            // M002 is level 3 and M003 is level 1.
            OpenGarage(new[] { "M002", "M003" }, null, 3);
            int gold = user.Gold;
            string[] sold = { MachineUid("M002"), MachineUid("M003") };
            OpenMachineList();
            GarageMachineMainSelectView list = View<GarageMachineMainSelectView>();
            list.OnSellTabButtonClick();

            foreach (string uid in sold)
            {
                // Each tap on a card's large select button adds that machine's price to tempPric.
                TapCard(RootBaseModel.GarageMachineSaleData, uid, "BackGround/MachineSelectLarge");
            }
            // 200 × 3 for the level 3 M002 plus 300 for the level 1 M003 gives 900.
            Assert.Equal(200 * 3 + 300, list.tempPric);
            list.OnSaleMachine();
            Assert.True(game.StepUntil(() => RootBaseModel.GarageSaleCanvas.gameObject.activeSelf), Log());
            View<GarageSaleView>().OnStartUpdateSale();

            // After the sale only one machine is left in the client model.
            Assert.True(game.StepUntil(() => Owned.allMachineList.Count == 1), Log());
            // The server adds the same 900 gold that the list showed, and the client agrees.
            Assert.Equal(gold + 900, user.Gold);
            Assert.Equal(gold + 900, HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold);
        }

        [Fact]
        public void TheLibraryPagesThroughTheCollection()
        {
            OpenGarage();
            Program.Click("GarageView.OnLibraryButton", null);
            Assert.True(game.StepUntil(() => RootBaseModel.GarageLibraryCanvas.gameObject.activeSelf), Log());
            GarageLibraryView library = View<GarageLibraryView>();

            // Switching to parts starts at page 1.
            library.OnLibaryChangeToPart();
            Assert.Equal(1, library.pageNow);
            // Rounds up: with a page size of 8, for instance, 9 parts give (9 + 7) / 8 = 2 pages.
            Assert.Equal((Owned.userPartsList.Count + GarageLibraryBaseView.PageSize - 1) / GarageLibraryBaseView.PageSize, library.pageAll);
            library.moveToNextPage();
            // With a single page the next-page step stays on page 1.
            Assert.Equal(Math.Min(2, library.pageAll), library.pageNow);
        }

        // Of two achieved missions, the tapped one is claimed (each has a key of its own).
        [Fact]
        public void AnAchievedGarageMissionIsClaimed()
        {
            OpenGarage();
            // Race count and distance are set on the server before the mission view opens, so the
            // missions it loads count as achieved.
            user.Races = 1;
            user.Distance = 1000;
            Program.Click("GarageView.OnMissionButton", null);
            Assert.True(game.StepUntil(() => RootBaseModel.GarageMissionCanvas.gameObject.activeSelf), Log());
            int presents = user.Presents.Count;

            // Claims only the mission with key MS02.
            View<GarageMissionView>().OnGetBounsItem("MS02");

            // Waits until the server records a claimed mission.
            Assert.True(game.StepUntil(() => user.MissionsDone.Count > 0), Log());
            // Only MS02 is claimed, and one present named "Star" is added for it.
            Assert.Equal(new[] { "MS02" }, user.MissionsDone);
            Assert.Equal(presents + 1, user.Presents.Count);
            Assert.Equal("Star", (string)user.Presents.Last()["name"]);
        }

        [Fact]
        public void BackHomeHidesTheGarageAndShowsHome()
        {
            OpenGarage();

            Program.Click("GarageView.OnBackHomeButton", null);

            // Waits until the garage canvas is hidden; the home UI is then shown.
            Assert.True(game.StepUntil(() => !RootBaseModel.GarageCanvas.gameObject.activeSelf), Log());
            Assert.True(RootBaseModel.homeUiCanvas.gameObject.activeSelf);
        }

        [Theory]
        [InlineData(MachineSortType.rarityDown, "M003")]
        [InlineData(MachineSortType.rarityUp, "M001")]
        public void TheLibrarySortsMachinesByRarity(MachineSortType sort, string first)
        {
            // M002 and M003 are added to the user's machines.
            OpenGarage(new[] { "M002", "M003" });
            Program.Click("GarageView.OnLibraryButton", null);
            Assert.True(game.StepUntil(() => RootBaseModel.GarageLibraryCanvas.gameObject.activeSelf), Log());
            GarageLibraryView library = View<GarageLibraryView>();

            // The sort type is set on the view directly and applied.
            library.machineSortType = sort;
            library.OnApplySection();

            string name = Owned.userMachineList.Single(m => m.machineId == first).name;
            // The first library slot shows the name of the machine expected first.
            Assert.Equal(name, RootBaseModel.GarageLibraryCanvas.FindChild("Offset/BackGround/CarOffset/Item1/Name").GetComponent<Text>().text);
        }

        [Fact]
        public void TheLibraryShowsOnlyThePartsOfTheChosenType()
        {
            OpenGarage();
            Program.Click("GarageView.OnLibraryButton", null);
            Assert.True(game.StepUntil(() => RootBaseModel.GarageLibraryCanvas.gameObject.activeSelf), Log());
            GarageLibraryView library = View<GarageLibraryView>();
            library.OnLibaryChangeToPart();

            // Restricts the part filter to tires before applying it.
            library.TireSelectButton();
            library.OnApplySection();

            Transform parts = RootBaseModel.GarageLibraryCanvas.FindChild("Offset/BackGround/PartOffset");
            int tires = Owned.userPartsList.Count(p => p.type == (int)PartType.Tire);
            // Each active slot is a part shown, and their count equals the owned tires.
            Assert.Equal(tires, parts.Cast<Transform>().Count(slot => slot.gameObject.activeSelf));
            // All tires fit on one page.
            Assert.Equal(1, library.pageAll);
        }

        /// <summary>
        /// The user's cars and parts as the home model holds them, with deck machine D (parts DP)
        /// and an edited deck in the garage with machine E (parts EP).
        /// </summary>
        private static void OwnedItems()
        {
            // A new model replaces the one from login; no server is involved.
            HomeCarModelInfo owned = new HomeCarModelInfo();
            // D is the stored deck machine and E the edited one; A and B are M1 at rarity 3 with
            // one and two breaks, C is an M2 at rarity 1, and G is an M1 with masterType 2.
            owned.allMachineList = new[]
            {
                Machine("D", "M1", 3, 0, 0), Machine("E", "M1", 3, 0, 0), Machine("A", "M1", 3, 1, 0),
                Machine("B", "M1", 3, 2, 0), Machine("C", "M2", 1, 0, 0), Machine("G", "M1", 3, 0, 2)
            }.ToList();
            // Every part has id P and type 5; DP is in the stored deck and EP in the edited one.
            owned.allPartsList = new[] { Part("DP"), Part("EP"), Part("X"), Part("Y") }.ToList();
            owned.carInfo.deckMachine = new DeckMachine("D", "M1");
            owned.carInfo.deckPartsList.Add(new DeckParts("DP", "P", 5));
            HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo = owned;
            HomeCarInfo edited = new HomeCarInfo();
            edited.deckMachine = new DeckMachine("E", "M1");
            edited.deckPartsList.Add(new DeckParts("EP", "P", 5));
            // The edited deck is the garage change info, held apart from the stored deck in the
            // home model.
            HomeManageSingleton.Instance().homeCarGarageChangeInfo = edited;
        }

        private static AllMachine Machine(string uid, string machineId, int rarity, int exceedCnt, int masterType)
        {
            return new AllMachine { uniqueId = uid, machineId = machineId, rarity = rarity, exceedCnt = exceedCnt, masterType = masterType };
        }

        private static AllParts Part(string uid)
        {
            return new AllParts { uniqueId = uid, partsId = "P", type = 5 };
        }

        [Fact]
        public void CompositionMaterialsLeaveOutTheBaseAndBothDecks()
        {
            OwnedItems();

            // For base X, the base and the parts of both decks drop out, leaving Y.
            Assert.Equal(new[] { "Y" }, new GaragePartComposeService().SetGaragePartComposeModel("X").selctPartsList.Select(p => p.uniqueId));
            // For base A, A and both deck machines drop out; B, C and G stay.
            Assert.Equal(new[] { "B", "C", "G" }, new GarageMachineComposeService().SetGarageMachineComposeModel("A").selctMachineList.Select(m => m.uniqueId));
        }

        [Theory]
        [InlineData(LimitSelectType.Base, "", "D,E,A")]
        [InlineData(LimitSelectType.Material, "A", "B,G")]
        public void LimitBreakOffersOnlyEligibleMachines(LimitSelectType type, string baseUid, string expected)
        {
            // Base: plain machines (masterType 0) above rarity 1 with fewer than rarity - 1
            // breaks (B has 2 of 2; C is rarity 1; G is a training machine). Material: the same
            // kind, not the base and in neither deck.
            OwnedItems();
            // The base uid is empty when picking a base, and A when picking its material.
            LimitBreakSelectParam param = new LimitBreakSelectParam { type = type, BaseUniqueId = baseUid };

            LimitBreakSelectModel model = new GarageLimitSelectService().SetGarageLimitSelectModel(param);

            // The order checked is the order of allMachineList.
            Assert.Equal(expected.Split(','), model.machineList.Select(m => m.uniqueId));
        }
    }
}
