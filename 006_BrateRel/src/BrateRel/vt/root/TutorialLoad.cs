/*
 * Keeps tutorial progress as integer flags in PlayerPrefs, one key per tutorial screen, and spawns
 * the matching tutorial prefabs. InitTotorialLoad sets the flags to 1 on first run. CheckIsOn
 * reads a flag as true when it is nonzero. SetInstantTotorialObject loads a prefab named after the
 * key, fills its text through LanguageProcessing and clears one-shot flags as soon as they are
 * shown. The set* methods write 0 to groups of flags once a step is done, and the two skip methods
 * write 0 to most flags at once. Flags are set to 0 rather than deleted, so the keys stay present
 * after the tutorial ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	//===========================================================================
	/// <summary>チュートリアルの管理Class
	/// </summary>
	//===========================================================================
	public class TutorialLoad {
		
		//===========================================================================
		//本体 
		//===========================================================================
		
		/// <summary>チュートリアル生成
		/// </summary>
		public static void InitTotorialLoad ()
		{	
			// TutorialName is written on every call. The flags below are written only on the first
			// run.
			PlayerPrefsUtils.SetIntToPlayerPrefs("TutorialName",1);
			// garageMainView is the first-run marker. Nothing in this class removes it; the other
			// methods only set it to 0. Once it exists this block is not run again, so a finished
			// tutorial is not armed a second time.
			if(!PlayerPrefs.HasKey ("garageMainView")){
					// Each flag starts at 1, which CheckIsOn reports as true. Each key string must
					// match the case labels in LanguageProcessing, the exclusion list in
					// SetInstantTotorialObject and the prefab name under Tutorial/Prefabs.
					PlayerPrefsUtils.SetIntToPlayerPrefs("garageMainView",1); //Garage 
					PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineChangeView",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineChangeView2",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView2",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView3",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView",1); //part compose 
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView2",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView3",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView4",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView5",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView6",1);
					// garagePartComposeTabView, the machine, parts, map, shop and gacha-view flags
					// below, and GachaView4 are not in SetInstantTotorialObject's exclusion list.
					// Each of them is cleared the first time its prefab is spawned, and the skip
					// methods leave them at 1.
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeTabView",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineView",1); //machine
					PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineSale",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineLimitTab",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartsListView",1); //parts
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartsComposeButton",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartsDetailButton",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("garageLastView",1); //last view
					PlayerPrefsUtils.SetIntToPlayerPrefs("GarageReturnHome",1);//return
					PlayerPrefsUtils.SetIntToPlayerPrefs("mapAreaView",1); //map
					PlayerPrefsUtils.SetIntToPlayerPrefs("shopView",1); //shop 
					PlayerPrefsUtils.SetIntToPlayerPrefs("shopStarTab",1); //shop starParts_Shop
					PlayerPrefsUtils.SetIntToPlayerPrefs("shopGoldTab",1); //shop GoldParts_Shop
					PlayerPrefsUtils.SetIntToPlayerPrefs("shopVitalityTab",1); //shop 
					PlayerPrefsUtils.SetIntToPlayerPrefs("nomalGachaView",1); //gacha
					PlayerPrefsUtils.SetIntToPlayerPrefs("premiumGachaView",1); //gacha
					// RunResult is set here, but CheckIsOn returns true for it whatever is stored,
					// because its key contains "Run".
					PlayerPrefsUtils.SetIntToPlayerPrefs("RunResult",1);
					/*page 00*/
					PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToInbox",1);
					// HomeViewToInbox and HomeViewToGarage are excluded from clearing on spawn;
					// setTotorialInbox, setTotorialPartCompose and the skips clear them.
					// HomeViewToGacha and HomeViewToPlay are cleared when their prefab spawns, and
					// also by the skips.
					PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToGarage",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToGacha",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToPlay",1);
					/*page 00 inbox*/
					PlayerPrefsUtils.SetIntToPlayerPrefs("GiftInboxViewPopUp",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("GiftInboxViewClose",1);
					/*page 00 gacha*/
					PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGachaView",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGachaView2",1);
					/*page 01*/
					PlayerPrefsUtils.SetIntToPlayerPrefs("GachaView",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("GachaViewBegin",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("GachaViewEnd",1);
					PlayerPrefsUtils.SetIntToPlayerPrefs("GachaView4",1);
					/*page 00 info*/
					PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGarageBegin",1);

			}
		}
		//===========================================================================
		//chack on
		//===========================================================================
		public static void setTotorialInbox ()	{
			//------------------------
			//通常制御
			//------------------------
			if(PlayerPrefs.HasKey ("HomeViewToInbox")) 
			{
				// Runs whenever the key exists, whatever its value, so repeat calls just write 0
				// again. The inbox entry flag and both popup flags are cleared together here
				// because SetInstantTotorialObject does not clear any of the three on spawn.
				PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToInbox",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("GiftInboxViewPopUp",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("GiftInboxViewClose",0);
			}
		}
		/// <summary>
		/// Writes 0 to the garage-entry flag and to every machine-change, part-change and
		/// part-compose flag in one step. garagePartComposeTabView is not in this group. The guard
		/// tests only whether HomeViewToGarage exists, not its value.
		/// </summary>
		public static void setTotorialPartCompose ()	{
			//------------------------
			//通常制御
			//------------------------
			if(PlayerPrefs.HasKey ("HomeViewToGarage")) 
			{
				PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToGarage",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineChangeView",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineChangeView2",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView2",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView3",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView",0); //part compose 
				PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView2",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView3",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView4",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView5",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView6",0);
			}
		}
		/// <summary>
		/// Writes 0 to HomeGarageBegin, garageMainView, garageLastView and GarageReturnHome. The
		/// guard key garageMainView is also InitTotorialLoad's first-run marker, and writing 0
		/// keeps it present, so first-run setup still stays skipped afterwards.
		/// </summary>
		public static void setTotorialGaraeHomeBack ()	{
			//------------------------
			//通常制御
			//------------------------
			if(PlayerPrefs.HasKey ("garageMainView")) {
				PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGarageBegin",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("garageMainView",0); //Garageの戻り処理
				PlayerPrefsUtils.SetIntToPlayerPrefs("garageLastView",0); //last view
				PlayerPrefsUtils.SetIntToPlayerPrefs("GarageReturnHome",0);//return
			}

		}
		/// <summary>
		/// Writes 0 to the home-gacha and gacha-view flags. GachaView4 is left at 1 here and is
		/// cleared only when its prefab is spawned.
		/// </summary>
		public static void setTotorialGacha ()	{
			
			//------------------------
			//通常制御
			//------------------------
			if(PlayerPrefs.HasKey ("HomeGachaView")) 
			{
				PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGachaView",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGachaView2",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("GachaView",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("GachaViewBegin",0);
				PlayerPrefsUtils.SetIntToPlayerPrefs("GachaViewEnd",0);
			}
		}
		/// <summary>
		/// Sets TutorialManageView.Tutorial to false, then writes 0 to TutorialName and to every
		/// key that SetInstantTotorialObject excludes from clearing, except RunResult. It also
		/// writes 0 to HomeGarageBegin, HomeViewToGacha and HomeViewToPlay. Unlike the set*
		/// methods, it writes each key without a HasKey check.
		/// </summary>
		public static void setTotorialRalbenorSkip ()	{
			
			TutorialManageView.Tutorial = false;
			PlayerPrefsUtils.SetIntToPlayerPrefs("TutorialName",0);
			
			/*page 00*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToInbox",0);
			/*page 00 inbox*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("GiftInboxViewPopUp",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("GiftInboxViewClose",0);
			/*page 00 garage*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToGarage",0);
			/*page 00 Garage*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineChangeView",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineChangeView2",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView2",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView3",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView",0); //part compose 
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView2",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView3",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView4",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView5",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView6",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGarageBegin",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garageMainView",0); //Garageの戻り処理
			PlayerPrefsUtils.SetIntToPlayerPrefs("garageLastView",0); //last view
			PlayerPrefsUtils.SetIntToPlayerPrefs("GarageReturnHome",0);//return
			/*page 00 gacha*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGachaView",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGachaView2",0);
			/*page 01*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("GachaView",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("GachaViewBegin",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("GachaViewEnd",0);
			/*page 00 play*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToGacha",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToPlay",0);
		}
		/// <summary>チュートリアルが終了したか確認する
		/// <para>value:==0:チュートリアル　==1:チュートリアル終了</para>
		/// </summary>
		//===========================================================================
		/// <summary>
		/// 	チュートリアルが終了したか確認する
		/// 	<para>value:==0:チュートリアル　==1:チュートリアル終了</para>
		/// </summary>
		/// <param name="TutorialModelKey">Tutorial model key.</param>
		public static  bool CheckIsOn(string TutorialModelKey)
		{
			// A key that was never stored gives false.
			bool thisStatus = false;
			// IndexOf is case-sensitive here. "RunResult" matches and returns true without reading
			// PlayerPrefs, but the lowercase "run1" to "run6" keys do not match and go on to the
			// stored-value check.
			if(TutorialModelKey.IndexOf("Run") >= 0){
				thisStatus = true;
			}
			else if(PlayerPrefs.HasKey(TutorialModelKey)){
				// Convert.ToBoolean maps 0 to false and any other int to true. For example, the 1
				// written by InitTotorialLoad gives true, and the 0 written after a spawn or a
				// set* call gives false.
				thisStatus = System.Convert.ToBoolean(PlayerPrefsUtils.GetIntFromPlayerPrefs(TutorialModelKey,0));
			}
			return thisStatus;	
		}
		
		/// <summary>チュートリアルを新規生成する
		/// </summary>
		//===========================================================================
		/// <summary>
		/// 新規生成を行う　
		/// </summary>
		/// <returns>The instant totorial object.</returns>
		/// <param name="TutorialModelKey">Tutorial model key.</param>
		public static GameObject SetInstantTotorialObject (string TutorialModelKey)
		{
			
			// The key doubles as the prefab path, so "shopView" loads Tutorial/Prefabs/shopView.
			// Resources.Load returns null when nothing is there, which leads to the log branch and
			// a null return.
			string tutorialPath = "Tutorial/Prefabs/" + TutorialModelKey;
			GameObject tutorialPrefab = Resources.Load(tutorialPath) as GameObject;
			GameObject tutorialObj = null;
			
			if(tutorialPrefab != null)
			{
				// Created at the origin with no rotation and no parent. It is renamed to the bare
				// key instead of Unity's default clone name.
				tutorialObj = Object.Instantiate(tutorialPrefab
				                                 ,Vector3.zero
				                                 ,Quaternion.identity) as GameObject;
				tutorialObj.name = TutorialModelKey;
				// Text is filled before the shop check and the flag write. A key with no case in
				// LanguageProcessing keeps the text the prefab already carries.
				LanguageProcessing(tutorialObj,TutorialModelKey);
				/*判断処理 shopのみ*/
				if(TutorialModelKey =="shopGoldTab"||TutorialModelKey =="shopStarTab"||TutorialModelKey =="shopVitalityTab"){
					// For the three shop tabs only: when an active object named shopView is in the
					// scene, the clone's Offset child is hidden. These tab prefabs must have a
					// direct child named Offset, since FindChild returns null otherwise.
					if(GameObject.Find("shopView")!=null){
						tutorialObj.transform.FindChild("Offset").gameObject.SetActive(false);
					}
				}
				
				// Marks one-shot tutorials as shown. A stored key that is not listed here is set
				// to 0 as soon as its prefab spawns. A key that was never stored is left absent.
				// Most listed keys are cleared in groups by setTotorialInbox,
				// setTotorialPartCompose, setTotorialGaraeHomeBack, setTotorialGacha or the skip
				// methods. RunResult is listed and is never written to 0 by this class.
				if( (PlayerPrefs.HasKey(TutorialModelKey)) 
				   && (TutorialModelKey !="RunResult") 
				   && (TutorialModelKey !="HomeViewToInbox") 
				   && (TutorialModelKey !="GiftInboxViewPopUp") 
				   && (TutorialModelKey !="GiftInboxViewClose") 
				   && (TutorialModelKey !="HomeViewToGarage") 
				   && (TutorialModelKey !="garageMachineChangeView") 
				   && (TutorialModelKey !="garageMachineChangeView2") 
				   && (TutorialModelKey !="garagePartChangeView") 
				   && (TutorialModelKey !="garagePartChangeView2") 
				   && (TutorialModelKey !="garagePartChangeView3") 
				   && (TutorialModelKey !="garagePartComposeView") 
				   && (TutorialModelKey !="garagePartComposeView2")
				   && (TutorialModelKey !="garagePartComposeView3") 
				   && (TutorialModelKey !="garagePartComposeView4") 
				   && (TutorialModelKey !="garagePartComposeView5") 
				   && (TutorialModelKey !="garagePartComposeView6") 
				   && (TutorialModelKey !="garageMainView") 
				   && (TutorialModelKey !="garageLastView") 
				   && (TutorialModelKey !="GarageReturnHome") 
				   && (TutorialModelKey !="HomeGachaView") 
				   && (TutorialModelKey !="HomeGachaView2")
				   && (TutorialModelKey !="GachaView") 
				   && (TutorialModelKey !="GachaViewBegin") 
				   && (TutorialModelKey !="GachaViewEnd")
				   )
				{
					// The 0 written here is what makes CheckIsOn return false from now on, so
					// spawning the prefab once is enough to mark its step done.
					PlayerPrefsUtils.SetIntToPlayerPrefs(TutorialModelKey,0);
				}
			}else{
				// A missing prefab is only logged, and the caller receives null.
				Debug.Log("Error : no Totorial prefab "+TutorialModelKey);
			}
			
			// The object is returned at the world origin without a parent; placing it is up to the
			// caller.
			return tutorialObj;
		}
		
		/// <summary>
		/// Same clearing as setTotorialRalbenorSkip, except TutorialManageView.Tutorial is left as
		/// it is.
		/// </summary>
		public static void setDebugTotorialSkip ()	{
			
			PlayerPrefsUtils.SetIntToPlayerPrefs("TutorialName",0);
			
			/*page 00*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToInbox",0);
			/*page 00 inbox*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("GiftInboxViewPopUp",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("GiftInboxViewClose",0);
			/*page 00 garage*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToGarage",0);
			/*page 00 Garage*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineChangeView",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garageMachineChangeView2",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView2",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartChangeView3",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView",0); //part compose 
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView2",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView3",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView4",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView5",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garagePartComposeView6",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGarageBegin",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("garageMainView",0); //Garageの戻り処理
			PlayerPrefsUtils.SetIntToPlayerPrefs("garageLastView",0); //last view
			PlayerPrefsUtils.SetIntToPlayerPrefs("GarageReturnHome",0);//return
			
			/*page 00 gacha*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGachaView",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeGachaView2",0);
			/*page 01*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("GachaView",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("GachaViewBegin",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("GachaViewEnd",0);
			/*page 00 play*/
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToGacha",0);
			PlayerPrefsUtils.SetIntToPlayerPrefs("HomeViewToPlay",0);
		}
		
		
		//===========================================================================
		//言語設定
		//===========================================================================
		public static void LanguageProcessing (GameObject TutorialGameObject, string TutorialModelKey)
		{
		
			// Each case fills Text components at fixed paths of the form
			// Offset/FrontImageNN/Chara/Windows/Text with labels from LabelUtils. If a path is
			// missing, FindChild returns null and the chained GetComponent call fails, so each
			// prefab's layout must match its case.
			switch (TutorialModelKey) 
			{
				// Fills six windows, FrontImage01, 02 and 04 to 07, with consecutive label ids.
				// FrontImage03 is not written.
				case "garageMainView":

					// Each case gets its own transform variable because all sections of a C#
					// switch share one scope, so the names cannot repeat.
					Transform iamgeText01 = TutorialGameObject.transform;

					iamgeText01.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000001");
					iamgeText01.FindChild("Offset/FrontImage02/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000002");
					iamgeText01.FindChild("Offset/FrontImage04/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000003");
					iamgeText01.FindChild("Offset/FrontImage05/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000004");
					iamgeText01.FindChild("Offset/FrontImage06/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000005");
					iamgeText01.FindChild("Offset/FrontImage07/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000006");

				break;

				// Most single-window cases below write the same label id. Adding a tutorial means
				// adding its key here and a prefab with the same name.
				case "garageMachineView":

					Transform iamgeText02 = TutorialGameObject.transform;

					iamgeText02.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");
				break;

				case "garageMachineSale":

				Transform iamgeText03 = TutorialGameObject.transform;

				iamgeText03.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");

				break;

				case "garageMachineLimitTab":

				Transform iamgeText04 = TutorialGameObject.transform;

				iamgeText04.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");

				break;

				case "garagePartsListView":

				Transform iamgeText05 = TutorialGameObject.transform;

				iamgeText05.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");

				break;

				case "garagePartsComposeButton":

				Transform iamgeText06 = TutorialGameObject.transform;

				iamgeText06.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");

				break;

				case "garagePartsDetailButton":

				Transform iamgeText07 = TutorialGameObject.transform;

				iamgeText07.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000034");

				break;

				// All six map windows receive the same label id.
				case "mapAreaView":

					Transform iamgeText08 = TutorialGameObject.transform;

					iamgeText08.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");//1
					iamgeText08.FindChild("Offset/FrontImage02/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");//2
					iamgeText08.FindChild("Offset/FrontImage03/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");//3
					iamgeText08.FindChild("Offset/FrontImage04/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");//4
					iamgeText08.FindChild("Offset/FrontImage05/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");//5
					iamgeText08.FindChild("Offset/FrontImage06/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");//6

				break;

				case "shopView":

				Transform iamgeText09 = TutorialGameObject.transform;

				iamgeText09.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000007");

				break;

				// Each shop tab fills three windows with three consecutive label ids. The Offset
				// parent of these windows may then be hidden by SetInstantTotorialObject.
				case "shopStarTab":

				Transform iamgeText10 = TutorialGameObject.transform;

				iamgeText10.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000008");
				iamgeText10.FindChild("Offset/FrontImage02/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000009");
				iamgeText10.FindChild("Offset/FrontImage03/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000010");

				break;

				case "shopGoldTab":

				Transform iamgeText11 = TutorialGameObject.transform;

				iamgeText11.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000011");
				iamgeText11.FindChild("Offset/FrontImage02/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000012");
				iamgeText11.FindChild("Offset/FrontImage03/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000013");

				break;

				case "shopVitalityTab":

				Transform iamgeText12 = TutorialGameObject.transform;

				iamgeText12.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000014");
				iamgeText12.FindChild("Offset/FrontImage02/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000015");
				iamgeText12.FindChild("Offset/FrontImage03/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000016");

				break;

				case "nomalGachaView":

				Transform iamgeText13 = TutorialGameObject.transform;

				iamgeText13.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000017");
				iamgeText13.FindChild("Offset/FrontImage02/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000018");

				break;

				// Premium gacha fills four windows, one more than any shop tab, again with
				// consecutive label ids.
				case "premiumGachaView":

				Transform iamgeText14 = TutorialGameObject.transform;

				iamgeText14.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000019");
				iamgeText14.FindChild("Offset/FrontImage02/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000020");
				iamgeText14.FindChild("Offset/FrontImage03/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000021");
				iamgeText14.FindChild("Offset/FrontImage04/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000022");

				break;

				// The run cases are lowercase. CheckIsOn's case-sensitive "Run" test does not
				// match them, and InitTotorialLoad stores none of them, so their flags are read
				// from PlayerPrefs like any other key.
				case "run1":
				Transform iamgeText15 = TutorialGameObject.transform;
				
				iamgeText15.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");

				break;

				case "run2":
				Transform iamgeText16 = TutorialGameObject.transform;
				
				iamgeText16.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");
				break;

				case "run3":
				Transform iamgeText17 = TutorialGameObject.transform;
				
				iamgeText17.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");

				break;

				case "run4":
				Transform iamgeText18 = TutorialGameObject.transform;
				
				iamgeText18.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");

				break;

				case "run5":
				Transform iamgeText19 = TutorialGameObject.transform;
				
				iamgeText19.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");

				break;

				case "run6":
				Transform iamgeText20 = TutorialGameObject.transform;
				
				iamgeText20.FindChild("Offset/FrontImage01/Chara/Windows/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Tutorial_00000023");

				break;
			}
		}
		//===========================================================================
		//チュートリアルログ変数
		//===========================================================================
		
		private static Dictionary<string, int> tutorialLog;
		
		/// <summary>
		/// Off and On have the underlying values 0 and 1, the same ints written to the flags.
		/// </summary>
		public enum TutorialValue{
			Off,
			On
		}
		
	}
}
