/*
 * Handles the limit-break screen's buttons. The player picks a base machine, then a material
 * machine, then confirms; each pick and the confirm go out as a LimitBreakSelectParam through the
 * mediator. The chosen param comes back through ShowSelectResult, which stores it and switches
 * each column between its placeholder and the machine's details. The canvas raycaster is turned
 * off when a select request goes out, and when a confirm is sent with a complete selection.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
namespace BrateRel.vt.root
{
	public class GarageLimitBreakView: GarageLimitBreakBaseView
	{
		/// <summary>
		/// The current selection, shared by all buttons; ShowSelectResult replaces it with the
		/// param it receives, and OnBackMachineListView replaces it with a new instance.
		/// </summary>
		LimitBreakSelectParam mBreakSelect = new LimitBreakSelectParam();

		internal void init()
		{

			initMachineLimitView();
		}

		/// <summary>
		/// machine详情第2界面关闭按钮。
		/// </summary>
		public void OnBackMachineListView()
		{
			
			dispatcher.Dispatch ("PlaySE", "SE047");
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarLimitCanvas, false);

			// The selection is dropped and both columns go back to their placeholders before
			// returning to the select view, so the next open starts from the placeholder layout.
			mBreakSelect = new LimitBreakSelectParam ();
			ComponentUtils.SetActiveTransform (baseMachineInfo, false);
			ComponentUtils.SetActiveTransform (baseDefaultInfo, true);
			ComponentUtils.SetActiveTransform (materialMachineInfo, false);
			ComponentUtils.SetActiveTransform (materialDefaultInfo, true);

			MachineSelectBack ();
		}
		/// <summary>
		/// 确定突破按钮被点击
		/// </summary>
		public void OnGarageLimitConfirmButton()
		{
			dispatcher.Dispatch ("PlaySE", "SE047");
			// The confirm event is always dispatched with the current selection, but input is
			// blocked only when the type is set and both ids are non-empty.
			if(mBreakSelect.type!=LimitSelectType.none&&mBreakSelect.BaseUniqueId!=string.Empty&&mBreakSelect.MaterialUniqueId!=string.Empty)
			{
				RootBaseModel.GarageCarLimitCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
			}
			dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineLimitConfirm,mBreakSelect);
		}
		/// <summary>
		/// 底车被选择
		/// </summary>
		public void OnGarageSelectBaseButton()
		{
			dispatcher.Dispatch ("PlaySE", "SE047");
			RootBaseModel.GarageCarLimitCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
			// The type marks which slot the returned pick fills; ShowSelectResult reads it to
			// decide whether to clear or show the material.
			mBreakSelect.type = LimitSelectType.Base;
			dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineLimitSelect,mBreakSelect);

		}
		/// <summary>
		/// 素材车被选择
		/// </summary>
		public void OnGarageSelectMaterialButton()
		{
			dispatcher.Dispatch ("PlaySE", "SE047");
			// A material can be picked only after a base: with an empty BaseUniqueId, the tap only
			// plays the sound.
			if(mBreakSelect.BaseUniqueId!=string.Empty)
			{
				RootBaseModel.GarageCarLimitCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
				mBreakSelect.type = LimitSelectType.Material;

				dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineLimitSelect,mBreakSelect);


			}
		}
		/// <summary>
		/// 选择完成后界面显示处理
		/// </summary>
		public void ShowSelectResult(LimitBreakSelectParam param)
		{
			// param becomes the shared selection, so clearing MaterialUniqueId below also clears
			// it on the caller's object.
			mBreakSelect = param;
			HomeCarModelInfo homeInfo = HomeManageSingleton.Instance ().homeManageModel.homeCarModelInfo;

			if(param.BaseUniqueId!=string.Empty)
			{
				ComponentUtils.SetActiveTransform (baseMachineInfo, true);
				ComponentUtils.SetActiveTransform (baseDefaultInfo, false);
				//显示选择Base车辆数据
				AllMachine baseSearch=	homeInfo.allMachineList.FirstOrDefault (x => x.uniqueId == param.BaseUniqueId);
				if(baseSearch!=null)
				{
					BaseMachineName.text=baseSearch.name;
					// Names longer than 10 characters are cut to their first 9 plus "...", so a
					// 14-character name shows as 12 characters, while a 10-character name is left
					// whole.
					if(BaseMachineName.text.Length>10)
					{
						string SaveName=BaseMachineName.text;
						BaseMachineName.text=SaveName.Substring(0,9)+"...";
					}

					// Stars are lit up to the rarity: rarity 3 shows Star1 to Star3 and hides
					// Star4 and Star5.
					for(int nj=1;nj<=5;nj++)
					{
						ComponentUtils.SetActiveTransform(BaseRareStarts.FindChild("Star"+nj),baseSearch.rarity>=nj);
					}

					BaseLimitBreakValue.text=baseSearch.exceedCnt.ToString();

					BaseMaxLevelValue.text=GetLimitMachineMaxLv(baseSearch).ToString();
				}

				// A new base choice cancels any earlier material, so its id is cleared and the
				// else branch below shows the material placeholder.
				if(mBreakSelect.type==LimitSelectType.Base)
				{
					mBreakSelect.MaterialUniqueId=string.Empty;
				}



				if(mBreakSelect.type==LimitSelectType.Material&&param.MaterialUniqueId!=string.Empty)
				{

					ComponentUtils.SetActiveTransform (materialMachineInfo, true);
					ComponentUtils.SetActiveTransform (materialDefaultInfo, false);

					//显示material车辆数据
					AllMachine materialSearch=	homeInfo.allMachineList.FirstOrDefault (x => x.uniqueId == param.MaterialUniqueId);
					if(materialSearch!=null)
					{
						MaterialMachineName.text=materialSearch.name;
						if(MaterialMachineName.text.Length>10)
						{
							string SaveName=MaterialMachineName.text;
							MaterialMachineName.text=SaveName.Substring(0,9)+"...";
						}
						for(int ni=1;ni<=5;ni++)
						{
							ComponentUtils.SetActiveTransform(MaterialRareStarts.FindChild("Star"+ni),materialSearch.rarity>=ni);
						}

						MaterialLimitBreakValue.text=materialSearch.exceedCnt.ToString();

						MaterialMachineMaxLevel.text=GetLimitMachineMaxLv(materialSearch).ToString();

					}
				}
				else
				{
					ComponentUtils.SetActiveTransform (materialMachineInfo, false);
					ComponentUtils.SetActiveTransform (materialDefaultInfo, true);
				}
			}
		    //底车和产料车都没有选择
			else
			{
				ComponentUtils.SetActiveTransform (baseMachineInfo, false);
				ComponentUtils.SetActiveTransform (baseDefaultInfo, true);
				ComponentUtils.SetActiveTransform (materialMachineInfo, false);
				ComponentUtils.SetActiveTransform (materialDefaultInfo, true);
			}
		}

    }

}
