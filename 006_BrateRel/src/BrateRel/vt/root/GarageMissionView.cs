/*
 * Builds the garage mission list one page at a time from a GarageMissionModel. It sorts the
 * missions, replaces the row objects under dataObjectParent, sizes the content area to fit, and
 * sets the paging buttons and the page label. Paging and reward claims do not change the view
 * directly. They dispatch requests, and the new page arrives later through InitMissionView.
 * Sprites are loaded into fields once and reused for every row.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Text;

namespace BrateRel.vt.root {
    /// <summary>
    /// <para>ミッションビューのクラスです</para>
    /// </summary>
    public class GarageMissionView : GarageMissionBaseView {

        public void InitMissionView(GarageMissionModel temp) {

            missionModelList = temp.garageMissionList;
            if (missionModelList != null) {
                // Sorts by status from the highest enum value down, then by type from the lowest
                // up; LINQ ordering is stable, so ties keep the server's order.
                missionModelList = missionModelList.OrderByDescending(x => (int)x.missionStatus).ThenBy(x => (int)x.missionType).ToList();
            }


            pageIndex = temp.pageIndex;
            pageNum = temp.pageNum;

            // Shows current page over page count, for example "2/5".
            PageText.text = new StringBuilder(pageIndex.ToString()).Append("/").Append(pageNum.ToString()).ToString();

            // Destroy is deferred to the end of the frame, so childCount stays the same during the
            // loop and every old row gets removed. The empty text is hidden only when there were
            // no rows; otherwise it keeps its earlier state until the branch below sets it.
            if (dataObjectParent.childCount != 0){
                for (int i = 0; i < dataObjectParent.childCount; ++i){
                    Destroy(dataObjectParent.GetChild(i).gameObject);
                }
            }else{
                ComponentUtils.SetActiveTransform(this.nothingListText, false);
            }

            if (missionModelList != null && missionModelList.Count != 0) {

                //プレファブをロードする
                GameObject missionDataObj = Resources.Load("Prefabs/Mission/MissionListData") as GameObject;

                //リソースのロード
                MissionResourcesLoad();

                //オブジェクトを生成します。
                for (int i = 0; i < missionModelList.Count; ++i) {
                    this.CreatDataObject(i, missionModelList[i], missionDataObj);
                }

                // Each row adds 142.03 to the height, plus 15.03 once. Example: 3 missions give
                // 441.12. The y position is reset to 0 so the list opens scrolled to the top.
                float x = dataObjectParent.GetComponent<RectTransform>().sizeDelta.x;
                float y = 142.03f * missionModelList.Count + 15.03f;
                dataObjectParent.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y);

                float xPos = dataObjectParent.GetComponent<RectTransform>().anchoredPosition.x;
                float yPos = 0f;
                dataObjectParent.GetComponent<RectTransform>().anchoredPosition = new Vector2(xPos, yPos);

            } else {

                // Collapses the content area and shows the empty-list message.
                dataObjectParent.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
                ComponentUtils.SetActiveTransform(this.nothingListText, true);
            }

            this.PageingButtonSettting();
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageMissionCanvas, true);
        }

        public void OnCloseMissionView() {

            ComponentUtils.SetActiveTransform(this.nothingListText, false);
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageMissionCanvas, false);
            // Turns raycasts back on for the main garage canvas so its buttons respond again after
            // the mission panel closes.
            RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = true;
        }

        /// <summary>
        /// <para>ミッションページ移動処理</para>
        /// </summary>
        /// <param name="nextFlag">true:Next, false:Back</param>
        public void OnPageing(bool nextFlag) {

            // Pages are 1-based, so 0 means "no move". Example: pageIndex 3 of pageNum 3 with Next
            // leaves index 0, and nothing is dispatched.
            int index = 0;
            //Next
            if (nextFlag && pageIndex + 1 <= pageNum) {
                index = pageIndex + 1;
            }

            //Back
            if (nextFlag == false && pageIndex - 1 >= 1) {
                index = pageIndex - 1;
            }

            if (index != 0) {
                dispatcher.Dispatch(GarageViewMediaEvent.GarageMissionChangeView, index);
            }
        }

        public void OnGetBounsItem(string missionID) {

            //ミッションリストからデータを取り出す
            MissionModel model = missionModelList.FirstOrDefault(x => x.missionId.Equals(missionID));

            //パラメータを設定する。
            MissionUpdateModel send = new MissionUpdateModel();
            // Sends the current page with the claim, so the reply can redraw the same page.
            send.pageIndex = pageIndex;
            send.missionActivedType = model.missionActivedType;
            send.missionType = (int)model.missionType;
            send.difficulty = model.difficulty;

            dispatcher.Dispatch(GarageViewMediaEvent.GarageMissionUpdateView, send);
        }

        /// <summary>
        /// <para>ページングのボタン設定</para>
        /// </summary>
        private void PageingButtonSettting() {

            //BackButton
            if (pageIndex > 1) {
                ComponentUtils.SetActiveTransform(this.BackButton, true);
            } else {
                ComponentUtils.SetActiveTransform(this.BackButton, false);
            }

            //NextButton
            if (pageIndex < pageNum) {
                ComponentUtils.SetActiveTransform(this.NextButton, true);
            } else {
                ComponentUtils.SetActiveTransform(this.NextButton, false);
            }
        }

        /// <summary>
        /// <para>オブジェクトを生成する処理です</para>
        /// <para>生成して親子関係づけています</para>
        /// </summary>
        /// <param name="index">生成するIndex</param>
        /// <param name="argObj">生成する</param>
        /// <param name="tempObj">インスタンス元となるプレファブ</param>
        private void CreatDataObject(int index, MissionModel argObj, GameObject tempObj) {

            Sprite icon = null;
            StringBuilder sb = new StringBuilder();

            // Item bonuses show a name and currency bonuses show an amount. Star and FreeStar
            // share one icon. Any other bonus value leaves the icon null and the text empty.
            switch (argObj.missionBonusItem) {

                case MissionBounsItem.Parts:
                    icon = partsIcon;
                    sb.Append(argObj.itemName);
                    break;

                case MissionBounsItem.Machine:
                    icon = machineIcon;
                    sb.Append(argObj.itemName);
                    break;

                case MissionBounsItem.Gold:
                    icon = goldIcon;
                    sb.Append(argObj.itemNum);
                    break;

                case MissionBounsItem.Star:
                case MissionBounsItem.FreeStar:
                    icon = starIcon;
                    sb.Append(argObj.itemNum);
                    break;

                case MissionBounsItem.Flag:
                    icon = flagIcon;
                    sb.Append(argObj.itemNum);
                    break;
            }
            
            GameObject g = Instantiate(tempObj) as GameObject;
            g.transform.FindChild("Window/ConditionsTitle").GetComponent<Text>().text = argObj.missionMessageInfo.ToString();
            g.transform.FindChild("Window/RewardWindow/ItemIcon").GetComponent<Image>().sprite = icon;
            g.transform.FindChild("Window/RewardWindow/ItemIcon/Content").GetComponent<Text>().text = sb.ToString();

            // A remainingTime of 0 leaves the time text and icon as the prefab has them; any other
            // value switches them on with the formatted time.
            if (argObj.remainingTime != 0) {

                string text = DateTimeUtils.GetRemainingTime(argObj.remainingTime);
                ComponentUtils.SetActiveTransform(g.transform.FindChild("Window/Time/Text"), true);
                ComponentUtils.SetActiveTransform(g.transform.FindChild("Window/Time/Icon"), true);
                g.transform.FindChild("Window/Time/Text").GetComponent<Text>().text = text;
            }

            if (argObj.missionType == MissionType.Daily) {
                // bgImage has to be loaded already, which is why InitMissionView calls
                // MissionResourcesLoad before it creates any rows.
                g.transform.FindChild("Window").GetComponent<Image>().sprite = bgImage;
            }


            // A mission that is achieved but not yet received gets a check mark and a Receive
            // button. The button's listener captures this row's missionId and passes it to
            // OnGetBounsItem.
            if (argObj.missionStatus == MissionStatus.AchievedAndNotReceived) {

                ComponentUtils.SetActiveTransform(g.transform.FindChild("Window/CheckMark"), true);
                ComponentUtils.SetActiveTransform(g.transform.FindChild("Window/Buttons/ReceiveButton"), true);
                Button button = g.transform.FindChild("Window/Buttons/ReceiveButton").GetComponent<Button>();
                button.onClick.AddListener(() => {
                    OnGetBounsItem(argObj.missionId);
                });

            } else {
                
                StringBuilder currentValue = new StringBuilder();  //今現在の進捗度
                if (argObj.missionType == MissionType.Daily) {
                    ComponentUtils.SetActiveTransform(g.transform.FindChild("Window/DailyMark"), true);
                }

                ComponentUtils.SetActiveTransform(g.transform.FindChild("Window/Buttons/MissionState"), true);
                currentValue.Append(argObj.reachCurrentValue.ToString()).Append("/").Append(argObj.reachMaxValue.ToString());
                g.transform.FindChild("Window/Buttons/MissionState/Pram").GetComponent<Text>().text = currentValue.ToString();

                // The fill amount is current over max. Example: 3/10 fills 0.3.
                float gage = (float)argObj.reachCurrentValue / (float)argObj.reachMaxValue;
                g.transform.FindChild("Window/Buttons/MissionState/Gage").GetComponent<Image>().fillAmount = gage;
            }


            // Setting transform.parent keeps the world scale, so the local scale is set back to
            // one afterwards.
            g.transform.parent = dataObjectParent;
            g.GetComponent<RectTransform>().localScale = Vector3.one;
        }

        /// <summary>
        /// <para>リソースをロードする処理です</para>
        /// </summary>
        private void MissionResourcesLoad() {

            // Each sprite is loaded only while its field is null, so only the first populated page
            // loads from Resources.
            if (bgImage == null) {
                bgImage = Resources.Load<Sprite>("Sprite/Mission/bg_yellow");
            }

            if (partsIcon == null) {
                partsIcon = Resources.Load<Sprite>("Sprite/Mission/icon_mission_item");
            }

            if (machineIcon == null) {
                machineIcon = Resources.Load<Sprite>("Sprite/Mission/icon_mission_car");
            }

            if (goldIcon == null) {
                goldIcon = Resources.Load<Sprite>("Sprite/LoginBonus/Item_gold");
            }

            if (starIcon == null) {
                starIcon = Resources.Load<Sprite>("Sprite/LoginBonus/Item_star");
            }

            if (flagIcon == null) {
                flagIcon = Resources.Load<Sprite>("Sprite/LoginBonus/Item_vitality");
            }

        }
    }
}
