/*
 * Xunit tests that drive the game through a GameHarness from the home screen into the gacha and
 * the shop. Each test sets up a server user past the tutorial, reaches home, then fires view
 * handlers by name with Program.Click and advances frames with PlayerLoop.Step or game.StepUntil
 * until the canvas it waits for is shown. Assertions compare three things: the client profile read
 * from HomeManageSingleton, the server-side user record, and which canvases are active and what
 * text they show. Some tests change Unibiller's static Paid and Unpaid settings, and Dispose puts
 * them back to false and Failed before disposing the harness. The "Unity" collection keeps these
 * tests from running in parallel with others in it, which matters because this static game state
 * is shared.
 */
using System;
using System.Linq;
using BrateRel.Player;
using BrateRel.vt.root;
using IAPLib.vt.root;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace BrateRel.Tests
{
    // Gacha and shop from home: a user past the tutorial reaches home and opens them.
    [Collection("Unity")]
    public class GachaShopTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// harness, and Dispose tears it down.
        /// </summary>
        private readonly GameHarness game = new GameHarness();
        /// <summary>
        /// Assigned by Home. Tests compare it with Profile to check that the server's record and
        /// the client's display agree after a purchase or a draw.
        /// </summary>
        private GameServer.User user;

        public void Dispose()
        {
            Unibiller.Paid = false;
            Unibiller.Unpaid = UnpaidAnswer.Failed;
            game.Dispose();
        }

        /// <summary>
        /// Read from the singleton on every access, so a value taken before an action (for example
        /// gold before a draw) can be compared with the value read afterwards.
        /// </summary>
        private static ProfileInfo Profile
        {
            get { return HomeManageSingleton.Instance().homeManageModel.profileInfo; }
        }

        /// <summary>
        /// Both conditions must hold: the object must be found, and it must be active in the
        /// hierarchy. An object whose own flag is on but whose parent is inactive therefore counts
        /// as not shown.
        /// </summary>
        private static bool Shown(string path)
        {
            GameObject found = GameObject.Find(path);
            return found != null && found.activeInHierarchy;
        }

        /// <summary>
        /// Fails with an exception, not an assertion message, when the path is missing or has no
        /// Text component.
        /// </summary>
        private static string TextAt(Transform root, string path)
        {
            return root.Find(path).GetComponent<Text>().text;
        }

        /// <summary>
        /// A text on a shop canvas, where the shop views write it.
        /// </summary>
        private static string CanvasText(Transform canvas, string path)
        {
            // FindChild goes through the same path lookup as Find, so this reads a text exactly as
            // TextAt does.
            return canvas.FindChild(path).GetComponent<Text>().text;
        }

        /// <summary>
        /// Home reached with the user's stars and gold set first (the server's free stars).
        /// </summary>
        private void Home(int stars = 50, bool freeDrawUsed = false)
        {
            user = game.UserPastTutorial();
            user.FreeStar = stars;
            user.FreeGachaUsed = freeDrawUsed;
            game.ReachHome();
        }

        private void OpenGacha()
        {
            Program.Click("HomeMapAreaView.OnGachaButton", null);
            Assert.True(game.StepUntil(() => Shown("GachaContextRoot/NormalGachaSelectCanvas")), "gacha not open");
        }

        /// <summary>
        /// A draw button, then the popup's buy button; steps until the result canvas shows.
        /// </summary>
        private void Draw(string button, string resultCanvas)
        {
            Program.Click("GachaView." + button, null);
            Assert.True(Shown("GachaContextRoot/BuyPopUpCanvas"));
            Program.Click("BuyPopUpView.OnBuyGachaStart", null);
            Assert.True(game.StepUntil(() => Shown("GachaContextRoot/" + resultCanvas)), "no result:\n" + string.Join("\n", game.Logs));
        }

        private void OpenShop()
        {
            Program.Click("HomeView.OnShopButton", null);
            Assert.True(game.StepUntil(() => Shown("ShopContextRoot/ShopCanvas")), "shop not open");
        }

        /// <summary>
        /// Taps the item button of a product in the shop's list (StarItems, GoldItems, VitalityItems).
        /// </summary>
        private static void TapItem(string list, int index)
        {
            Transform items = RootBaseModel.ShopCanvas.Find("Offset/Center/Window/Center/" + list);
            items.GetChild(index).GetComponent<ShopButtonHandle>().OnClickBuyButton();
            PlayerLoop.Step();
        }

        /// <summary>
        /// The StepUntil result is not asserted here, so if the loading indicator never clears, the
        /// test's own assertions that follow are what fail.
        /// </summary>
        private void Buy()
        {
            Program.Click("PurchaseConfirmView.OnBuyStart", null);
            game.StepUntil(() => !NavigationDialogUtils.IsIndicatorActive);
        }

        [Fact]
        public void TheGachaOpensFromHomeWithItsTabsAndPrices()
        {
            // With the free draw unused by default, the normal tab shows the Free button and hides
            // the single paid price, and the premium tab shows its first-time button instead of
            // the regular one.
            Home();
            OpenGacha();

            Assert.False(RootBaseModel.homeUiCanvas.gameObject.activeSelf);
            Transform normal = RootBaseModel.NormalGachaSelectCanvas;
            Assert.Equal("300", TextAt(normal, "Offset/Background/Center/Window/Price/One/Button/Icon/Point"));
            Assert.Equal("11", TextAt(normal, "Offset/Background/Center/Window/Price/More/Button/Number"));
            Assert.True(normal.Find("Offset/Background/Center/Window/Free").gameObject.activeSelf);
            Assert.False(normal.Find("Offset/Background/Center/Window/Price/One").gameObject.activeSelf);

            Program.Click("GachaView.OnPremiumTabButtonClick", null);
            Transform premium = RootBaseModel.PremiumGachaSelectCanvas;
            Assert.True(premium.gameObject.activeSelf);
            Assert.False(normal.gameObject.activeSelf);
            Assert.Equal("300", TextAt(premium, "Offset/Background/Center/Window/CarGacha/Image/Buttons/More/Button/Icon/Text"));
            Assert.True(premium.Find("Offset/Background/Center/Window/CarGacha/Image/Buttons/One/FirstButton").gameObject.activeSelf);
            Assert.False(premium.Find("Offset/Background/Center/Window/CarGacha/Image/Buttons/One/Button").gameObject.activeSelf);
            // Last throws if no log line contains "WebView open: ", and otherwise checks the most
            // recent such line.
            Assert.EndsWith("premium_gacha_informations.html", game.Logs.Last(l => l.Contains("WebView open: ")));
        }

        [Fact]
        public void AGoldGachaAndAnElevenDrawStarGachaAreBoughtAndShown()
        {
            // Starts with 500 stars and the free draw already used, so both draws are paid ones.
            Home(stars: 500, freeDrawUsed: true);
            OpenGacha();
            int parts = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.Count;
            int machines = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList.Count;
            int gold = Profile.userGold;

            Draw("OnClickGoldOneGacha", "OnceGachaResultCanvas");
            Assert.Equal(parts + 1, HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.Count);
            // The gold single draw costs 300 gold and adds exactly one part. The result window's
            // name text is that newest part's name.
            Assert.Equal(gold - 300, Profile.userGold);
            Assert.Equal(user.Gold, Profile.userGold);
            Assert.Equal(HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.Last().name,
                TextAt(RootBaseModel.OnceGachaResultCanvas, "Offset/Background/Center/MessageWindow/NameWindow/Name/Text"));

            Program.Click("GachaResultView.OnCloseResultClick", null);
            Program.Click("GachaView.OnPremiumTabButtonClick", null);
            Draw("OnClickFirstGemMachineElevenGacha", "ContinuityGachaResultCanvas");
            Assert.Equal(machines + 11, HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList.Count);
            // The first-time eleven draw costs 200 stars, so 500 - 200 = 300 remain on both client
            // and server. It adds 11 machines and sets the first-time flag to 1.
            Assert.Equal(500 - 200, Profile.userStar);
            Assert.Equal(user.Stars, Profile.userStar);
            Assert.Equal(1, Profile.firstMachineContinuityGachaFlag);
            Assert.True(RootBaseModel.ContinuityGachaResultCanvas.Find("Offset/Background/Center/Parts10").gameObject.activeSelf);
            Assert.False(RootBaseModel.GachaAnimationCavas.gameObject.activeSelf);
        }

        [Fact]
        public void LeavingTheGachaReturnsHome()
        {
            Home();
            OpenGacha();

            Program.Click("GachaView.OnBackHomeStart", null);
            // Two frames after the back click, the gacha root has been destroyed and the home
            // canvas is active again.
            PlayerLoop.Step(2);

            Assert.Null(GameObject.Find("GachaContextRoot"));
            Assert.True(RootBaseModel.homeUiCanvas.gameObject.activeSelf);
        }

        [Fact]
        public void FreeAndFirstTimeDrawsAreUsedOnceAndAShortBalanceLeadsToTheShop()
        {
            // Starts with 40 stars so that the later regular premium draw cannot be afforded.
            Home(stars: 40);
            OpenGacha();
            int gold = Profile.userGold;

            Draw("OnClickGoldFreeGacha", "OnceGachaResultCanvas");
            // The free draw leaves gold unchanged on both sides. Afterwards the Free button hides
            // and the paid single price appears.
            Assert.Equal(gold, Profile.userGold);
            Assert.Equal(gold, user.Gold);
            Program.Click("GachaResultView.OnCloseResultClick", null);
            Transform normal = RootBaseModel.NormalGachaSelectCanvas;
            Assert.False(normal.Find("Offset/Background/Center/Window/Free").gameObject.activeSelf);
            Assert.True(normal.Find("Offset/Background/Center/Window/Price/One").gameObject.activeInHierarchy);

            Program.Click("GachaView.OnPremiumTabButtonClick", null);
            Draw("OnClickFirstGemMachineOneGacha", "OnceGachaResultCanvas");
            // The first-time single premium draw costs 15 stars: 40 - 15 = 25. After it, the
            // first-time button is replaced by the regular one.
            Assert.Equal(40 - 15, Profile.userStar);
            Program.Click("GachaResultView.OnCloseResultClick", null);
            Transform buttons = RootBaseModel.PremiumGachaSelectCanvas.Find("Offset/Background/Center/Window/CarGacha/Image/Buttons/One");
            Assert.False(buttons.Find("FirstButton").gameObject.activeSelf);
            Assert.True(buttons.Find("Button").gameObject.activeSelf);

            // With 25 stars, the regular draw opens the "Not enough stars." dialog instead of the
            // buy popup, and the server balance stays 25.
            Program.Click("GachaView.OnClickGemMachineOneGacha", null);
            Assert.True(NavigationDialogUtils.IsDialogOpen);
            Assert.Equal("Not enough stars.", NavigationDialogUtils.DialogMessage);
            Assert.False(RootBaseModel.BuyPopUpCanvas.gameObject.activeSelf);
            Assert.Equal(25, user.Stars);

            // Confirming the dialog leaves the gacha (its root is destroyed) and opens the shop
            // with the GoldItems list active.
            NavigationDialogUtils.PressButton();
            Assert.True(game.StepUntil(() => Shown("ShopContextRoot/ShopCanvas")), "shop not open");
            Assert.Null(GameObject.Find("GachaContextRoot"));
            Assert.True(RootBaseModel.ShopCanvas.Find("Offset/Center/Window/Center/GoldItems").gameObject.activeSelf);
        }

        [Fact]
        public void AFullGarageStopsAPartsDrawWithANotice()
        {
            Home();
            OpenGacha();
            HomeManageModel model = HomeManageSingleton.Instance().homeManageModel;
            // Setting the limit to the current parts count makes the garage full before any draw.
            model.masterModel.masterConstData.partsMaxNumber = model.homeCarModelInfo.allPartsList.Count;

            Program.Click("GachaView.OnClickGoldFreeGacha", null);

            // The notice replaces the buy popup, and the select canvas's raycaster stays disabled
            // until the notice is closed.
            Assert.True(RootBaseModel.MessageGachaCanvas.gameObject.activeSelf);
            Assert.False(RootBaseModel.BuyPopUpCanvas.gameObject.activeSelf);
            Assert.False(RootBaseModel.NormalGachaSelectCanvas.GetComponent<GraphicRaycaster>().enabled);
            Program.Click("GachaView.OnclickOnCloseMessageCanvas", null);
            Assert.False(RootBaseModel.MessageGachaCanvas.gameObject.activeSelf);
            Assert.True(RootBaseModel.NormalGachaSelectCanvas.GetComponent<GraphicRaycaster>().enabled);
        }

        [Fact]
        public void ARefusedDrawReturnsToTheTitle()
        {
            Home();
            OpenGacha();
            // Set before the draw so that the draw's request is the one refused. After the error
            // dialog, the game returns to the title, and the server user's free draw stays unused.
            game.Server.FailNext("gatcha", 500);

            Program.Click("GachaView.OnClickGoldFreeGacha", null);
            Program.Click("BuyPopUpView.OnBuyGachaStart", null);

            Assert.True(game.StepUntil(() => NavigationDialogUtils.IsDialogOpen));
            Assert.Equal("A server error occurred. Returning to the title.", NavigationDialogUtils.DialogMessage);
            NavigationDialogUtils.PressButton();
            Assert.True(game.StepUntil(() => GameObject.Find("TitleContextView") != null));
            Assert.False(user.FreeGachaUsed);
        }

        [Fact]
        public void TheShopOpensFromHomeWithItsListsAndLeavesBackHome()
        {
            Home();
            OpenShop();

            Transform center = RootBaseModel.ShopCanvas.Find("Offset/Center/Window/Center");
            // The lists hold 2 star products, 2 gold products and 1 vitality product. The star
            // list is the one shown first.
            Assert.Equal(2, center.Find("StarItems").childCount);
            Assert.Equal(2, center.Find("GoldItems").childCount);
            Assert.Equal(1, center.Find("VitalityItems").childCount);
            Assert.True(center.Find("StarItems").gameObject.activeSelf);
            Assert.False(center.Find("GoldItems").gameObject.activeSelf);
            Assert.Equal("1000 gold", TextAt(center.Find("GoldItems").GetChild(0), "Background/ItemName"));

            Program.Click("ShopView.OnBackHomeStart", null);
            // Two frames after the back click, the shop root is gone and home is active again, as
            // with the gacha.
            PlayerLoop.Step(2);
            Assert.Null(GameObject.Find("ShopContextRoot"));
            Assert.True(RootBaseModel.homeUiCanvas.gameObject.activeSelf);
        }

        [Fact]
        public void TheFirstStarPurchaseAsksTheAgeBracket()
        {
            Home();
            OpenShop();

            // With FirstPurchase not yet set, the first star product opens age verification
            // instead of the purchase confirmation.
            TapItem("StarItems", 0);
            Assert.True(RootBaseModel.AgeVerificationCanvas.gameObject.activeSelf);
            Assert.False(RootBaseModel.PurchaseConfirmCanvas.gameObject.activeSelf);

            Program.Click("AgeVerificationView.OnPurchaseConfirmStart", null);
            PlayerLoop.Step();
            // Confirming the age bracket stores FirstPurchase as 1 and moves on to the
            // confirmation for 100 stars.
            Assert.Equal(1, PlayerPrefs.GetInt("FirstPurchase", 0));
            Assert.True(RootBaseModel.PurchaseConfirmCanvas.gameObject.activeSelf);
            Assert.Equal("Buy 100 stars?", CanvasText(RootBaseModel.PurchaseConfirmCanvas, "Offset/Center/Window/Top/MessageWindow/Text"));
        }

        [Fact]
        public void AStarPackPurchaseThroughBillingEndsUnpaidWithTheFailureMessage()
        {
            Home();
            // Presetting FirstPurchase to 1 skips the age check. Billing keeps the unpaid Failed
            // answer that Dispose restores.
            PlayerPrefs.SetInt("FirstPurchase", 1);
            OpenShop();

            TapItem("StarItems", 0);
            Buy();

            Assert.True(NavigationDialogUtils.IsDialogOpen);
            Assert.Equal("The purchase could not be completed.", NavigationDialogUtils.DialogMessage);
            // A failed purchase leaves no saved receipt, credits no stars, and shows no result
            // canvas.
            Assert.False(IAPPlugin.SavedReceiptExists());
            Assert.Equal(0, user.BuyStar);
            Assert.False(RootBaseModel.BuyResultCanvas.gameObject.activeSelf);
        }

        [Fact]
        public void AVitalityPurchaseWithStarsShowsTheCount()
        {
            Home();
            OpenShop();
            Program.Click("ShopView.OnVitalityTabButtonClick", null);

            TapItem("VitalityItems", 0);
            Buy();

            Assert.True(RootBaseModel.BuyResultCanvas.gameObject.activeSelf);
            Assert.Equal("You got 5 vitality.", CanvasText(RootBaseModel.BuyResultCanvas, "Offset/Background/Top/Center/Window/DescriptionText"));
            Assert.Equal(10, Profile.vitality);
            // From Home's 50 stars, 45 remain on both client and server after buying 5 vitality.
            Assert.Equal(45, Profile.userStar);
            Assert.Equal(45, user.Stars);
        }

        [Fact]
        public void TooFewStarsOpenGemLackAndTheFundsNoticeOpens()
        {
            // With only 3 stars, the first gold product cannot be paid for, so Buy opens GemLack
            // instead of completing.
            Home(stars: 3);
            OpenShop();
            int gold = user.Gold;

            TapItem("GoldItems", 0);
            Buy();
            Assert.True(RootBaseModel.GemLackCanvas.gameObject.activeSelf);
            Assert.False(RootBaseModel.PurchaseConfirmCanvas.gameObject.activeSelf);
            Assert.Equal(gold, user.Gold);

            // Returning from GemLack switches the shop to the star list. The legal button then
            // opens the funds notice and disables the shop's raycaster.
            Program.Click("GemLackView.GemLackReturnToShop", null);
            Assert.False(RootBaseModel.GemLackCanvas.gameObject.activeSelf);
            Assert.True(RootBaseModel.ShopCanvas.Find("Offset/Center/Window/Center/StarItems").gameObject.activeSelf);

            Program.Click("ShopView.OnLegalButtonClick", null);
            Assert.True(RootBaseModel.FundsPactCanvas.gameObject.activeSelf);
            Assert.False(RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled);
        }

        [Theory]
        [InlineData(UnpaidAnswer.Cancelled, false)]
        [InlineData(UnpaidAnswer.Deferred, true)]
        public void AnUnpaidStarPurchaseOpensNoResult(UnpaidAnswer answer, bool message)
        {
            Home();
            PlayerPrefs.SetInt("FirstPurchase", 1);
            OpenShop();
            // Cancelled closes quietly and gives input back to the shop. Deferred opens a dialog
            // that keeps the shop's raycaster disabled. Neither shows a result or credits stars.
            Unibiller.Unpaid = answer;

            TapItem("StarItems", 1);
            Buy();

            Assert.Equal(message, NavigationDialogUtils.IsDialogOpen);
            Assert.Equal(!message, RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled);
            Assert.False(RootBaseModel.BuyResultCanvas.gameObject.activeSelf);
            Assert.Equal(0, user.BuyStar);
        }

        // Stars are credited only for a receipt the store verifies: a made-up saved receipt
        // is sent first, refused and dropped; a paid purchase is credited.
        [Fact]
        public void APaidStarPackIsCreditedAndAMadeUpSavedReceiptIsNot()
        {
            Home();
            PlayerPrefs.SetInt("FirstPurchase", 1);
            // Saved before the shop opens, so the saved-receipt check runs when the first item is
            // tapped.
            IAPWrapper.SaveReceipt("com.example.star500", "receipt-made-up");
            OpenShop();
            Unibiller.Paid = true;

            TapItem("StarItems", 0);
            // Waiting for the confirmation lets the saved receipt be checked first: it is refused,
            // removed, and credits nothing.
            game.StepUntil(() => RootBaseModel.PurchaseConfirmCanvas.gameObject.activeSelf);
            Assert.Equal(0, user.BuyStar);
            Assert.False(IAPPlugin.SavedReceiptExists());

            Buy();
            Assert.True(RootBaseModel.BuyResultCanvas.gameObject.activeSelf);
            Assert.Equal(100, user.BuyStar);
            // 50 starting stars + 100 bought = 150.
            Assert.Equal(150, Profile.userStar);
            Assert.False(IAPPlugin.SavedReceiptExists());
        }
    }
}
