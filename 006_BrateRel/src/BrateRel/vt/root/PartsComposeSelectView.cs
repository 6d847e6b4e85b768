/*
 * Drives the screen where material parts are picked to feed into a base part.
 * InitGarageComposeViewData caches the base part and a rarity-sorted candidate list, then builds
 * one button per candidate. OnGaragePartsComposeSelect toggles a candidate in the selection, up to
 * UserMaxSelectCount, and keeps the subId and subType slot arrays and countup in step with the
 * selected unique IDs. OnClickComposeApply dispatches the selection for confirmation and shows the
 * chosen icons. Sorting, resetting and going back zero countup, and ResetCommonPartsList refreshes
 * the existing buttons after the candidate list changes.
 */
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
namespace BrateRel.vt.root
{
	/// <summary>
	/// 部品合成画面の表示処理
	/// </summary>
	public class PartsComposeSelectView : PartsComposeSelectBaseView
	{
    	//ベースパーツ情報
        private GaragePartComposeModel mCacheSelectModel = new GaragePartComposeModel();
        //選択したマテパーツ情報
		private GarageComposeParam mSelectedParam = new GarageComposeParam();
		//マテリアルが選択できる最大数
		private int UserMaxSelectCount = 10;
		/// <summary>
		/// Number of filled entries in subId and subType, which is also the slot the next picked
		/// part is written to.
		/// </summary>
		private int countup = 0;

        public PartsComposeSelectView()
        { }

    	/// <summary>
    	/// Returns the cached model itself, so callers see later changes to its base part and list.
    	/// </summary>
    	public GaragePartComposeModel GetComposePartsList()
		{
			return mCacheSelectModel;
		}
            
		// 初期化処理
		internal void init()
		{
			// 共通画面に対しての共通部分設定処理
			initComposeView ();
		}

		/// <summary>
		/// 戻るボタン
		/// </summary>
		public void OnBackGarageView()
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			
			// Hides the material canvas and turns raycasts back on for the common select canvas so
			// it takes touches again.
			ComponentUtils.SetActiveTransform(RootBaseModel.GaragePartComposeMatSelectCanvas, false);

			//自分越しにタッチされたのを防ぐ為
			RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;

			// 部品／パーツ ボタンボタンスクロールリストの初期化
			TransformScrollInit(GarageListType.CommonMainSelect);
			GaragePartListBack();
			ComponentUtils.SetActiveTransform(partTitle, false);
			ComponentUtils.SetActiveTransform(selectNoParts, false);

			// Restarts the slot counter so the next selection fills subId and subType from slot 0.
			countup = 0;
		}

		/// <summary>
		/// パーツ一覧
		/// </summary>
		public void OnGaragePartsComposeSelect(string uniqueId)
		{
			dispatcher.Dispatch("PlaySE", "SE047");

			// 選択された情報により、選択された情報を取る
			foreach (Transform child in SelectPartData) {
				// 戻す値取る
				string _uniqueId = child.FindChild ("BackGround/Hiden/UniqueId").GetComponent<Text> ().text.Trim();
				// Only the button whose hidden UniqueId text matches the tapped ID is handled, but
				// the loop still visits every child.
				if (_uniqueId != uniqueId) {
					continue;
				}
				
                // 選択された情報より削除する情報（unique Id取る）
				var removelist = this.mSelectedParam.selectedUniqueId.FirstOrDefault(x => x == uniqueId);

				// チエックボタン
				Transform SelectedALLParts = child.FindChild ("BackGround/PartsDetail/Checked");
			
				// FirstOrDefault gives null when the ID is not selected yet, so a non-null value
				// means this tap deselects the part.
				if (removelist != null)
				{
					// 選択済みの場合　キャンセルする(本管理する情報削除　unique Id　、モデルより表示する)
					ComponentUtils.SetActiveTransform(SelectedALLParts, false);
					// The index is read before removal so the same position can be dropped from
					// subId and subType.
					int removeIndex = this.mSelectedParam.selectedUniqueId.IndexOf(removelist);
					this.mSelectedParam.selectedUniqueId.Remove(removelist);
					// Taking a part out shifts the later slots of subId and subType down by one
					// and lowers the counter. For example, select A, B and C, then drop A: the
					// count is 2 and the slots hold B and C.
					for (int k = removeIndex; k < countup - 1; k++)
					{
						subId[k] = subId[k + 1];
						subType[k] = subType[k + 1];
					}
					countup--;
				}
				else if (this.mSelectedParam.selectedUniqueId.Count < this.UserMaxSelectCount)
				{
					// 新価値の場合
					ComponentUtils.SetActiveTransform(SelectedALLParts, true);
					// Reached only while fewer than UserMaxSelectCount (10) IDs are chosen; at the
					// limit, tapping an unselected part changes nothing except that the gold below
					// is recalculated.
					this.mSelectedParam.selectedUniqueId.Add(uniqueId);

					// 一時にモデルにて保存して，最後"適用"ボタン使って表示する
					subId[countup] = child.FindChild ("BackGround/Hiden/PartId").GetComponent<Text> ().text.Trim();
					// The hidden PartId and Type texts go into slot countup, which then moves on
					// by one; int.Parse throws if the Type text is not an integer.
					subType[countup] = int.Parse(child.FindChild ("BackGround/Hiden/Type").GetComponent<Text> ().text.Trim());
					countup++;
				}

			}
			// 金と経験値の数を計算して表示する
			GetComposeGold(this.mSelectedParam, this.mCacheSelectModel.BasePart);
		}

		/// <summary>
		/// 選択したパーツをリセットする
		/// </summary>
		public void ResetSelected()
		{
			// Zeroes the counter, clears the IDs and hides every check mark, then recomputes gold
			// and experience for an empty selection. Old subId and subType entries stay but are
			// overwritten from slot 0 on the next pick.
			countup = 0;
			this.mSelectedParam.selectedUniqueId.Clear();
			
			foreach (Transform child in SelectPartData) {
				// チエックボタン
				Transform SelectedALLParts = child.FindChild ("BackGround/PartsDetail/Checked");
				ComponentUtils.SetActiveTransform(SelectedALLParts, false);
			}

			// 金と経験値の数を計算して表示する
			GetComposeGold(this.mSelectedParam, this.mCacheSelectModel.BasePart);
		}

		/// <summary>
		/// 適用ボタン
		/// </summary>
		public void OnClickComposeApply()
		{
			dispatcher.Dispatch("PlaySE", "SE047");

			// With nothing selected no confirm event is sent, but the icons below are still
			// refreshed.
			if (this.mSelectedParam.selectedUniqueId.Count > 0)
			{
				// ライフルキャストの防止
				RootBaseModel.GaragePartComposeMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
				// 部品合成：一覧でベーススのパーツの確認画面、及び使ったマテリアルパーツのパラメーターの表示
				// マテパーツの選択ボタン（最大１０個まで選択）
				dispatcher.Dispatch(GarageViewMediaEvent.GarageComposeConfirmView, this.mSelectedParam);
			} 

			BaseParts.sprite = RootManageSingleton.Instance().GetCarSprite(this.mCacheSelectModel.BasePart.partsId, "sprite", this.mCacheSelectModel.BasePart.type);
			// Walks ten icon slots, the same number as UserMaxSelectCount's starting value: slot m
			// shows subId[m] and subType[m] while m is below the selected count and is hidden
			// otherwise. For example, with 3 selected, slots 0 to 2 show and slots 3 to 9 hide.
			for (int m = 0; m < 10; m++) {
				if (this.mSelectedParam.selectedUniqueId.Count > m) {
					ComponentUtils.SetActiveTransform(SubParts[m].transform,true);
					ComponentUtils.SetActiveTransform(subStar[m],true);
					SubParts[m].sprite = RootManageSingleton.Instance().GetCarSprite(subId [m],"sprite",subType [m]);
				} else {
					ComponentUtils.SetActiveTransform(SubParts[m].transform,false);
					ComponentUtils.SetActiveTransform(subStar[m],false);
				}
			}
		}

		/// <summary>
		/// パーツの詳細を表示する
		/// </summary>
		public void OnGaragePartsDetailView(string uniqueId)
		{
			// Turns off raycasts on the material canvas so touches do not reach it behind the
			// detail view, then dispatches a detail model marked as coming from the compose view.
			RootBaseModel.GaragePartComposeMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
			var model = new GaragePartDetailModel();
			model.FromPartType = GarageDetailType.PartsComposeView;
			model.uniqueId = uniqueId;
			dispatcher.Dispatch(GarageViewMediaEvent.GaragePartDetailView, model);
		}

		/// <summary>
		/// 　合成部品を選択するショウ画面
		/// </summary>
		/// <param name="SelectComoseModel">合成パーツの情報を含む.</param>
		public void InitGarageComposeViewData(GaragePartComposeModel SelectComoseModel)
		{
			// Shows the canvas and blanks the exp and gold texts, since no selection exists yet.
			ComponentUtils.SetActiveTransform(RootBaseModel.GaragePartComposeMatSelectCanvas, true);
			RootBaseModel.GaragePartComposeMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			getExp.text = string.Empty;
			consumptionGold.text = string.Empty;
			// 並び替えボタン　初期化
			this.sortType = SortType.Rarity;
			this.mCacheSelectModel.BasePart = SelectComoseModel.BasePart;
			// Candidates are stored sorted by rarity, highest first, to match the Rarity sort type
			// set just above.
			this.mCacheSelectModel.selctPartsList = SelectComoseModel.selctPartsList.OrderByDescending(x => x.rarity).ToList<AllParts>();
			
			// The base part's ID becomes mainUniqueId, and the previous selection is cleared
			// before the buttons are rebuilt.
			this.mSelectedParam.mainUniqueId = this.mCacheSelectModel.BasePart.uniqueId;
				
			this.mSelectedParam.selectedUniqueId.Clear();
			this.sortButtonText.text = LabelUtils.GetLabel("Garage_00000034");

			// 部品のリストを作成
			this.CreateComposePartsList();
			// 部品／パーツ ボタンボタンスクロールリストの初期化
			TransformScrollInit(GarageListType.PartsComposeMatSelect);
			ComponentUtils.SetActiveTransform(partTitle, true);
		}

		/// <summary>
		/// リスト再セッター
		/// </summary>
		public void ResetGarageComposeViewData(GaragePartComposeModel SelectComoseModel)
		{
			// Works like InitGarageComposeViewData, but it keeps the incoming list order without
			// re-sorting and reuses the existing buttons instead of rebuilding them; check marks
			// are turned off because the selection is cleared.
			ComponentUtils.SetActiveTransform(RootBaseModel.GaragePartComposeMatSelectCanvas, true);
			RootBaseModel.GaragePartComposeMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			getExp.text = string.Empty;
			consumptionGold.text = string.Empty;
			this.mCacheSelectModel.BasePart = SelectComoseModel.BasePart;
			this.mCacheSelectModel.selctPartsList = SelectComoseModel.selctPartsList;
			this.mSelectedParam.mainUniqueId = this.mCacheSelectModel.BasePart.uniqueId;
			this.mSelectedParam.selectedUniqueId.Clear();
			this.ResetCommonPartsList(true);
		}

		/// <summary>
		/// 部品リストのソート
		/// </summary>
		public void OnSortButtonClick()
		{
			dispatcher.Dispatch("PlaySE", "SE047");

			// The label and the sort type flip together: from Level the button gets the first
			// label and sorting becomes Rarity, otherwise it gets the second label and Level.
			this.sortButtonText.text = sortType == SortType.Level ? LabelUtils.GetLabel("Garage_00000034") : LabelUtils.GetLabel("Garage_00000035");
			this.sortType = sortType == SortType.Level ? SortType.Rarity : SortType.Level;
			// With one candidate or none the order cannot change, so the list is left alone; the
			// flipped label and type still apply.
			if (this.mCacheSelectModel.selctPartsList.Count > 1)
			{
				// Sorts in descending order by level or rarity according to the new sortType and
				// refills the existing buttons in that order without touching check marks.
				// ResetSelected then clears the selection and every mark.
				this.mCacheSelectModel.selctPartsList = (sortType == SortType.Level) ? this.mCacheSelectModel.selctPartsList.OrderByDescending(x => x.level).ToList<AllParts>() : this.mCacheSelectModel.selctPartsList.OrderByDescending(x => x.rarity).ToList<AllParts>();
				ResetCommonPartsList(false);
				ResetSelected();

			}
		}

		/// <summary>
		/// パーツリストの初期化
		/// </summary>
		private void CreateComposePartsList()
		{
			// Zeroes the slot counter and destroys the old buttons; Unity's Destroy takes effect
			// at the end of the frame, so the removals do not shift childCount during the loop.
			countup = 0;
			for (int i = 0; i < SelectPartData.childCount; i++)
			{
				Destroy(SelectPartData.GetChild(i).gameObject);
			}

			// ベースパーツ情報の表示、及びベースパーツ情報のリセット、そしてコストのリセット
			// ベースのパーツ一覧表示アイコン
			this.MainPartsItem.icon.sprite = RootManageSingleton.Instance().GetCarSprite((mCacheSelectModel.BasePart.partsId).ToString(), "sprite", mCacheSelectModel.BasePart.type);
			this.MainPartsLevel.GetComponent<Text>().text = this.mCacheSelectModel.BasePart.level.ToString();
			this.MainPartsName.GetComponent<Text>().text = this.mCacheSelectModel.BasePart.name;
			
			// ベースの星の数設定(□□□□□に一致する色　ターゲットのオブジェクトのベースから計算する)
			for (int i = 1; i <= 5; i++)
			{
				// Star i is shown when the base part's rarity is at least i; for example, rarity 3
				// shows Star1 to Star3 and hides Star4 and Star5.
				ComponentUtils.SetActiveTransform(MainPartsRare.FindChild("Star" + i), this.mCacheSelectModel.BasePart.rarity >= i);
			}

            #region 加工したスペシャルアイコン
            // The special icon starts hidden and is shown only when partSkillType is not empty;
            // its first character picks the sprite, and the full value is looked up in the master
            // skill list.
            ComponentUtils.SetActiveTransform(baseSpecialPartIcon, false);
			// スペシャルパーツが存在する場合
            if (!this.mCacheSelectModel.BasePart.partSkillType.Equals(string.Empty))
            {
                // スペシャルパーツのアイコンスプライトの取得
                string partSkillType = this.mCacheSelectModel.BasePart.partSkillType.ToString().Substring(0, 1);
                
				RootManageSingleton.Instance ().getSpecialPartsSprite(this.baseSpecialPartIcon, partSkillType);

                // スペシャルパーツのマスターリストよりスペシャルパーツのアイコン説明取得
                partSkillType = this.mCacheSelectModel.BasePart.partSkillType.ToString();
                // Needs the home model's masterModel.partSkillList to be loaded. If no entry
                // matches, the title and description keep whatever text they had.
                var specialPartSkillData = HomeManageSingleton.Instance().homeManageModel.masterModel.partSkillList.FirstOrDefault(x => x.partSkillType.Equals(partSkillType));
                if (specialPartSkillData != null)
                {
                    // スペシャルパーツのアイコン名前の設定
					this.baseSpecialPartIcon.FindChild ("SpecialInfo/Title").GetComponent<Text> ().text = specialPartSkillData.partSkillName;
                    // スペシャルパーツのアイコン効果の設定
					this.baseSpecialPartIcon.FindChild ("SpecialInfo/Description").GetComponent<Text> ().text = specialPartSkillData.partSkillDescription;
                }

				// 合成ベースアイコン部分見える
				ComponentUtils.SetActiveTransform(baseSpecialPartIcon, true);
            }
            #endregion

			// スクロールリストの中にパーツ詳細を一覧で作成
			var alllist = this.mCacheSelectModel.selctPartsList;
			// Clones one button from PartsBaseButton for each candidate, names it PartsButton plus
			// its index, and fills it through setCommonPartsList.
			for (int i = 0; i < alllist.Count; i++)
			{
				// スクロールリストに登録用
				Transform partsButton = (Transform)Instantiate(PartsBaseButton.transform, new Vector3(0, 0, 0), Quaternion.identity);
				// Passing false keeps the clone's local position and scale instead of preserving
				// its world placement.
				partsButton.SetParent(SelectPartData, false);
				partsButton.name = "PartsButton" + i;
				setCommonPartsList(partsButton, alllist[i], i, GarageDetailType.PartsComposeView);
			}

			// Gets the candidate count plus one; for example, 7 candidates pass 8.
			getPartsHoldNumber(alllist.Count + 1);
			// The no-parts notice is shown only when the candidate list is empty.
			ComponentUtils.SetActiveTransform(selectNoParts, this.mCacheSelectModel.selctPartsList.Count <= 0);
			NavigationDialogUtils.StopActiveIndicator();
		}

		/// <summary>
		/// 選択した情報を除く一覧リストを更新する
		/// </summary>
		protected void ResetCommonPartsList(bool resetCheckIcon)
		{
			var alllist = this.mCacheSelectModel.selctPartsList;
			int i = 0;

				// ベースのパーツ一覧表示アイコン
			this.MainPartsItem.icon.sprite = RootManageSingleton.Instance().GetCarSprite((this.mCacheSelectModel.BasePart.partsId).ToString(), "sprite", this.mCacheSelectModel.BasePart.type);
				this.MainPartsLevel.GetComponent<Text>().text = this.mCacheSelectModel.BasePart.level.ToString();
				this.MainPartsName.GetComponent<Text>().text = this.mCacheSelectModel.BasePart.name;

			// Walks the existing buttons in order. A button whose UniqueId is still in the list is
			// renamed and refilled with the candidate at the running index i, and one whose ID is
			// gone is destroyed. Buttons are filled by position rather than by their own ID, so
			// after a sort the k-th button shows the k-th sorted candidate.
			foreach (Transform child in this.SelectPartData)
			{
				var uniqueId = child.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
				// マネージャの配下に該当する部品があるかどうかチェックをする
				var item = alllist.FirstOrDefault(x => x.uniqueId == uniqueId);
				
				if (item != null)
				{
					// With resetCheckIcon set, visible check marks are turned off; the sort path
					// passes false and clears the marks through ResetSelected instead.
					if (resetCheckIcon)
					{
						// チェックアイコンを初期化する
						Transform checkedIconTrans = child.FindChild ("BackGround/PartsDetail/Checked");
						// 表示している場合のみ（チェックアイコンを表示していない場合はオフにしない）
						if (checkedIconTrans.gameObject.activeSelf == true) {
							ComponentUtils.SetActiveTransform(checkedIconTrans, false);
						}
					}
					
					child.name = "PartsButton" + i;
					setCommonPartsList(child, (this.mCacheSelectModel.selctPartsList)[i], i, GarageDetailType.PartsComposeView);
					i++;
				}
				else
				{
					Destroy(child.gameObject);
				}
			}

			// サイズをリセける
			RectTransform contentRect = this.SelectPartData.GetComponent<RectTransform>();
			// Content width is 238 per candidate, so 5 parts give 1190; the height delta stays 0.
			contentRect.sizeDelta = new Vector2(238 * alllist.Count, 0);
			ComponentUtils.SetActiveTransform(selectNoParts, this.mCacheSelectModel.selctPartsList.Count <= 0);

			getPartsHoldNumber(alllist.Count + 1);
			// The slot counter restarts at 0, matching the selection that both callers clear
			// around this call.
			countup = 0;
		}
	}
}
