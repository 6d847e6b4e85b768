using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Base of the home screen's own view parts (friend area, login bonus, car, HomeView): the
	/// home screen's texts and objects, and the news posting shown in a web view.
	/// </summary>
	public class HomeViewBase : HomeBaseView
	{
		/// <summary>
		/// The home screen's texts and objects, found under the home canvas by FindHomeParameters.
		/// </summary>
		protected HomeParameters homeParameters = new HomeParameters();

		/// <summary>
		/// The address of the news the posting shows.
		/// </summary>
		protected string newsOpenUrl = string.Empty;

		/// <summary>
		/// True while the news posting is open.
		/// </summary>
		protected bool isNewsOpen;

		/// <summary>
		/// Finds the home screen's texts and objects under the home canvas and the car detail.
		/// </summary>
		protected void FindHomeParameters()
		{
			Transform home = RootBaseModel.homeUiCanvas;
			Transform header = home.FindChild("HomeOffset/Header");
			homeParameters.starText = header.FindChild("Star/Text").GetComponent<Text>();
			homeParameters.goldText = header.FindChild("Gold/Text").GetComponent<Text>();
			homeParameters.vitalityText = header.FindChild("Vitality/Text").GetComponent<Text>();
			homeParameters.vitalityTimeText = header.FindChild("Vitality/Time").GetComponent<Text>();
			homeParameters.levelText = header.FindChild("Level/Text").GetComponent<Text>();
			homeParameters.userNameText = header.FindChild("UserName/Text").GetComponent<Text>();

			Transform news = RootBaseModel.webviewCanvas.FindChild("Offset");
			homeParameters.homeNewsText = news.FindChild("Tabs/News/Text").GetComponent<Text>();
			homeParameters.homeUpdateText = news.FindChild("Tabs/Update/Text").GetComponent<Text>();
			homeParameters.homeFailureText = news.FindChild("Tabs/Failure/Text").GetComponent<Text>();
			homeParameters.homeEventText = news.FindChild("Tabs/Event/Text").GetComponent<Text>();
			homeParameters.eventNewsText = news.FindChild("EventTabs/News/Text").GetComponent<Text>();
			homeParameters.eventUpdateText = news.FindChild("EventTabs/Update/Text").GetComponent<Text>();
			homeParameters.eventFailureText = news.FindChild("EventTabs/Failure/Text").GetComponent<Text>();
			homeParameters.eventEventText = news.FindChild("EventTabs/Event/Text").GetComponent<Text>();
			// Labelled once here, as the day's notice labels them, for every way the posting opens.
			homeParameters.homeNewsText.text = homeParameters.eventNewsText.text = LabelUtils.GetLabel("Home_00000001");
			homeParameters.homeUpdateText.text = homeParameters.eventUpdateText.text = LabelUtils.GetLabel("Home_00000005");
			homeParameters.homeFailureText.text = homeParameters.eventFailureText.text = LabelUtils.GetLabel("Home_00000006");
			homeParameters.homeEventText.text = homeParameters.eventEventText.text = LabelUtils.GetLabel("Home_00000007");
			homeParameters.newsPanel = news.FindChild("WebPanel").GetComponent<RectTransform>();
			homeParameters.homeNewsListButton = home.FindChild("HomeOffset/NewsListButton");
			homeParameters.reviewPopUp = home.FindChild("ReviewPopUp");

			Transform car = RootBaseModel.homeRoot.FindChild("CarDetail/CarParameterInfo");
			homeParameters.carParameterInfo = car;
			homeParameters.carParameterDragPanel = RootBaseModel.homeRoot.FindChild("CarDetail/DragPanel");
			homeParameters.machineName = car.FindChild("MachineName").GetComponent<Text>();
			homeParameters.rareStars = car.FindChild("RareStars");
			homeParameters.level = car.FindChild("Level").GetComponent<Text>();
			homeParameters.skillName = car.FindChild("SkillName").GetComponent<Text>();
			homeParameters.graphTransform = car.FindChild("Graph");
			homeParameters.maxSpeedGraphText = car.FindChild("Graph/MaxSpeed").GetComponent<Text>();
			homeParameters.speedGraphText = car.FindChild("Graph/Speed").GetComponent<Text>();
			homeParameters.powerGraphText = car.FindChild("Graph/Power").GetComponent<Text>();
			homeParameters.maxPowerGraphText = car.FindChild("Graph/MaxPower").GetComponent<Text>();
			homeParameters.corneringGraphText = car.FindChild("Graph/Cornering").GetComponent<Text>();
			homeParameters.fuelGraphText = car.FindChild("Graph/Fuel").GetComponent<Text>();
			homeParameters.racerImage = home.FindChild("HomeOffset/Racer").GetComponent<Image>();
			homeParameters.Logo = home.FindChild("HomeOffset/Logo");
			homeParameters.LogoImage = homeParameters.Logo.GetComponent<Image>();
		}

		/// <summary>
		/// Opens the news posting: the web view canvas with the news address in its panel. Opened
		/// by the home itself (isHome) it is the day's notice; otherwise another screen asked.
		/// </summary>
		public void OpenNewsPosting(bool isHome)
		{
			isNewsOpen = true;
			RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = false;
			ComponentUtils.SetActiveTransform(RootBaseModel.webviewCanvas, true);
			MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect(newsOpenUrl, homeParameters.newsPanel);
		}

		/// <summary>
		/// Closes the news posting and gives the home its input back.
		/// </summary>
		protected void CloseNewsPosting()
		{
			isNewsOpen = false;
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
			ComponentUtils.SetActiveTransform(RootBaseModel.webviewCanvas, false);
			RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			homeParameters.homeNewsListButton.GetComponent<Button>().interactable = true;
		}

		/// <summary>
		/// The home screen's texts and objects.
		/// </summary>
		protected class HomeParameters
		{
			// Header: currencies and the user.
			public Text starText;
			public Text goldText;
			public Text vitalityText;
			public Text vitalityTimeText;
			public Text levelText;
			public Text userNameText;

			// News posting tabs (home and event lists) and its list button.
			public Text homeNewsText;
			public Text homeUpdateText;
			public Text homeFailureText;
			public Text homeEventText;
			public Text eventNewsText;
			public Text eventUpdateText;
			public Text eventFailureText;
			public Text eventEventText;
			public RectTransform newsPanel;
			public Transform homeNewsListButton;
			public Transform reviewPopUp;

			// Car detail.
			public Transform carParameterInfo;
			public Transform carParameterDragPanel;
			public Text machineName;
			public Transform rareStars;
			public Text level;
			public Text skillName;
			public Transform graphTransform;
			public Text maxSpeedGraphText;
			public Text speedGraphText;
			public Text powerGraphText;
			public Text maxPowerGraphText;
			public Text corneringGraphText;
			public Text fuelGraphText;
			public Image racerImage;
			public Transform Logo;
			public Image LogoImage;
		}
	}
}
