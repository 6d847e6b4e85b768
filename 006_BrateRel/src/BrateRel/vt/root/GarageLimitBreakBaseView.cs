/*
 * Holds the widgets of the machine limit-break screen. There is one column for the base machine
 * and one for the material machine, and each column shows either a placeholder text or a machine
 * info block. initMachineLimitView finds these widgets by path under GarageCarLimitCanvas and
 * caches them in protected fields for the subclass view. GetLimitMachineMaxLv computes, from
 * master data, the level cap a machine has at its current break count. MachineSelectBack hands
 * control back to the machine selection view.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
namespace BrateRel.vt.root
{
	public class GarageLimitBreakBaseView : GarageBaseView
	{
		protected Text baseButton;
		protected Text materialButton;

		protected Transform baseDefaultInfo;
		protected Transform baseMachineInfo;

		protected Transform materialDefaultInfo;
		protected Transform materialMachineInfo;

		protected Text BaseMachineName;
		protected Transform BaseRareStarts;
		protected Text BaseLimitBreakValue;
		protected Text BaseMaxLevelValue;

		protected Text BaseMachineRare;
		protected Text BaseMachineLevel;
		protected Text BaseMachineLimitBreak;
		protected Text BaseMachineMaxLevel;

		protected Text MaterialMachineName;
		protected Transform MaterialRareStarts;
		protected Text  MaterialLimitBreakValue;
		protected Text 	MaterialMachineMaxLevel;

		protected Text MaterialMachineRare;
		protected Text MaterialMachineLevel;
		protected Text MaterialMachineLimitBreak;
		protected Text MaterialMaxLeve;

		protected Text rarityTitle;
		protected Text levelTitle;
		protected Text exceedCountTitle;
		protected Text maxLimitLevel;
		protected Transform LimitOkButton;

		/// <summary>
		/// Each reference is looked up only while its field is null, so a second call keeps the
		/// cached objects and only fills gaps. All paths are relative to GarageCarLimitCanvas, and
		/// the canvas hierarchy must match them exactly.
		/// </summary>
		protected void initMachineLimitView ()
		{
			//初期化处理

			if (baseDefaultInfo == null) {
				baseDefaultInfo = RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Base/Button/DefaultText");

			}
			// baseButton is the Text on baseDefaultInfo, so baseDefaultInfo has to be found first;
			// the material side keeps the same order.
			if (baseButton == null) {
				baseButton = baseDefaultInfo.GetComponent<Text>();

			}
			if(baseMachineInfo==null)
			{
				baseMachineInfo = RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Base/Button/MachineInfo");
			}

			if (materialDefaultInfo == null) {
				materialDefaultInfo = RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Material/Button/DefaultText");

			}
			if (materialButton == null) {
				materialButton = materialDefaultInfo.GetComponent<Text>();

			}
			if(materialMachineInfo==null)
			{
				materialMachineInfo = RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Material/Button/MachineInfo");
			}


			if(BaseMachineName==null)
			{
				BaseMachineName=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Base/Button/MachineInfo/Name/Text").GetComponent<Text>();
			}
			if(BaseMachineLevel==null)
			{
				BaseMachineLevel=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Base/Button/MachineInfo/Level/Text").GetComponent<Text>();
			}
			if(BaseMachineRare==null)
			{
				BaseMachineRare=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Base/Button/MachineInfo/Rare/Text").GetComponent<Text>();
			}
			if(BaseMachineMaxLevel==null)
			{
				BaseMachineMaxLevel=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Base/Button/MachineInfo/MaxLevel/Text").GetComponent<Text>();
			}
			if(BaseMachineLimitBreak==null)
			{
				BaseMachineLimitBreak=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Base/Button/MachineInfo/LimitBreak/Text").GetComponent<Text>();
			}

			if(MaterialMachineName==null)
			{
				MaterialMachineName=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Material/Button/MachineInfo/Name/Text").GetComponent<Text>();
			}
			
			if(MaterialMachineRare==null)
			{
				MaterialMachineRare=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Material/Button/MachineInfo/Rare/Text").GetComponent<Text>();
			}
			if(MaterialMachineLevel==null)
			{
				MaterialMachineLevel=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Material/Button/MachineInfo/Level/Text").GetComponent<Text>();
			}

			if(MaterialMachineLimitBreak==null)
			{
				MaterialMachineLimitBreak=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Material/Button/MachineInfo/LimitBreak/Text").GetComponent<Text>();
			}


			// The Starts transforms are kept as parents; the subclass finds Star1 to Star5 under
			// them when showing rarity.
			if(BaseRareStarts==null)
			{
				BaseRareStarts=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Base/Button/MachineInfo/Rare/Starts");
			}
			if(BaseLimitBreakValue==null)
			{
				BaseLimitBreakValue=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Base/Button/MachineInfo/LimitBreak/Value").GetComponent<Text>();
			}
			if(BaseMaxLevelValue==null)
			{
				BaseMaxLevelValue=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Base/Button/MachineInfo/MaxLevel/Value").GetComponent<Text>();
			}


			if(MaterialRareStarts==null)
			{
				MaterialRareStarts=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Material/Button/MachineInfo/Rare/Starts");
			}
			if(MaterialLimitBreakValue==null)
			{
				MaterialLimitBreakValue=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Material/Button/MachineInfo/LimitBreak/Value").GetComponent<Text>();
			}
			if(MaterialMachineMaxLevel==null)
			{
				MaterialMachineMaxLevel=RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Material/Button/MachineInfo/MaxLevel/Value").GetComponent<Text>();
			}
			if (LimitOkButton == null) {
				// The decide button is cached as a Transform, not as a Button component.
				LimitOkButton = RootBaseModel.GarageCarLimitCanvas.FindChild ("Offset/BackGround/Contents/Decide/Button");

			}

		}
		//回到选择页面
		protected void MachineSelectBack ()
		{
			// Finds GarageSelectView under GarageViewRoot by name and calls OnBackFromLimit on its
			// GarageMachineMainSelectView, so that object must exist there when the limit screen
			// closes.
			RootBaseModel.GarageViewRoot.FindChild ("GarageSelectView").GetComponent<GarageMachineMainSelectView> ().OnBackFromLimit ();

		}
		/// <summary>
		/// 获取该车的最大等级按照当前突破等级
		/// </summary>
		protected int GetLimitMachineMaxLv ( AllMachine deckMach)
		{
			// The cap grows linearly with break count. The master row for the machine's rarity
			// gives baseMaxLv and maxLvUp, so with baseMaxLv 30, maxLvUp 5 and exceedCnt 2 the
			// result is 30 + 5 × 2 = 40. The master list must hold a row for the machine's rarity,
			// and the first matching row is used.
			List<MachineLimitBreakParam> paramList =	HomeManageSingleton.Instance().homeManageModel.masterModel.machineLBParam;
			int exceedCnt = deckMach.exceedCnt;
			MachineLimitBreakParam sinParam = paramList.FirstOrDefault(x=>x.rarity==deckMach.rarity); 
			int maxLimitLevel = sinParam.baseMaxLv + sinParam.maxLvUp * exceedCnt;
			return maxLimitLevel;
		}
	}
}
