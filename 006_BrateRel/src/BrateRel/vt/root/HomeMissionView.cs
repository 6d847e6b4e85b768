/*
 * Draws the mission list for one page. InitMissionView sorts the missions, rebuilds one row per
 * mission from a prefab under the scroll content, sizes that content, and updates the page label
 * and arrow buttons. The arrows and each row's receive button do not change the list themselves.
 * They dispatch GarageMissionChangeView with a target page, or GarageMissionUpdateView with a
 * MissionUpdateModel, and a redraw needs a later InitMissionView call.
 */
using UnityEngine; 
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BrateRel.vt.root{

    public class HomeMissionView : HomeMissionBaseView{

        /**
		 * ミッション画面を表示する.
		 * 
         * @param temp
		 */
		public void InitMissionView(HomeMissionModel temp){

            SetMissonActive(RootBaseModel.homeUiCanvas);
            missionModelList = temp.garageMissionList;
            if(missionModelList !=null){
                // A higher numeric missionStatus comes first, and within one status a lower
                // missionType comes first; e.g. (status, type) pairs (2,1), (1,0), (2,0) end up
                // ordered (2,0), (2,1), (1,0). A null list stays null and falls through to the
                // empty branch below.
                missionModelList = missionModelList.OrderByDescending(x => (int)x.missionStatus).ThenBy(x => (int)x.missionType).ToList();
            }
            pageIndex = temp.pageIndex;
            pageNum = temp.pageNum;
            // The label reads page over total; e.g. pageIndex 2 and pageNum 5 give 2/5.
            PageText.text = new StringBuilder(pageIndex.ToString()).Append("/").Append(pageNum.ToString()).ToString();

            // Destroy is deferred to the end of the frame, so childCount does not change while
            // this loop runs and every old row is reached. When there are no rows yet, the
            // empty-list text is hidden here instead, and the empty branch below shows it again.
            if(dataObjectParent.childCount!=0){
                for (int i = 0; i < dataObjectParent.childCount; i++) {
                    UnityEngine.Object.Destroy(dataObjectParent.GetChild(i).gameObject);
                }
            }else{
                ComponentUtils.SetActiveTransform(nothingListText,false);
            }

            if(missionModelList!=null && missionModelList.Count !=0 ){

                UnityEngine.GameObject dataObj= Resources.Load ("Prefabs/Mission/MissionListData") as UnityEngine.GameObject;
                MissionResourcesLoad();

                for (int i = 0; i < missionModelList.Count; i++) {
                    CreatDataObject(i,missionModelList[i],dataObj);
                }

                float sizeDataX=dataObjectParent.GetComponent<RectTransform>().sizeDelta.x;
                // Content height grows by 142.03 per mission plus 15.03, and the width is kept;
                // e.g. 3 missions give 441.12.
                float sizeDataY=142.03f*(missionModelList.Count)+ 15.03f;
                dataObjectParent.GetComponent<RectTransform>().sizeDelta = new Vector2(sizeDataX, sizeDataY);

                float PositionX=dataObjectParent.GetComponent<RectTransform>().anchoredPosition.x;
                float PositionY=0.0f;
                dataObjectParent.GetComponent<RectTransform>().anchoredPosition = new Vector2(PositionX, PositionY);

            }else{

                dataObjectParent.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
                ComponentUtils.SetActiveTransform(nothingListText,true);
            }

            PageingButtonSettting();
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageMissionCanvas,true);

            StartCoroutine(RectVerticalActive());
        }

        /// <summary>
        /// WaitForSeconds(0.001f) resumes on a later frame, after the content size and position set
        /// above. The ScrollRect is found by path on every run, so that path must exist on
        /// GarageMissionCanvas.
        /// </summary>
        private IEnumerator RectVerticalActive(){

            yield return new WaitForSeconds(0.001f);

            UnityEngine.UI.ScrollRect scrollRect = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/list/BackGround/Window").GetComponent<UnityEngine.UI.ScrollRect>();
            scrollRect.vertical = true;
        }
        /**
		 * ミッション画面を消す.
		 */
        public void OnCloseMissionView(){

            ComponentUtils.SetActiveTransform(nothingListText,false);
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageMissionCanvas,false);

            //タッチを復活
            RootBaseModel.homeUiCanvas.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
        }

        /**
		 * ページを切り替える.
		 *
		 * @param nextFlag
		 */
        public void OnPageing(bool nextFlag){

            // 0 means no move, because pages count from 1. For example, page 3 of 3 with nextFlag
            // true leaves 0, and so does page 1 going back, so nothing is dispatched. pageIndex
            // itself is not changed here.
            int temp = 0;

            if(nextFlag  && pageIndex+1 <= pageNum){
                temp =pageIndex+1;
            }
            if(!nextFlag && pageIndex-1>=1){
                temp =pageIndex-1;
            }
            if(temp!=0){
                dispatcher.Dispatch(GarageViewMediaEvent.GarageMissionChangeView,temp);
            }
        }

         /**
		 * ボーナスアイテムを取得する.
		 *
		 * @param missionID
		 */
        public void OnGetBounsItem(string missionID) {

            // Takes the first loaded mission whose missionId equals the id bound to the row's
            // button. pageIndex comes from the view's state, the other fields come from that
            // mission, and missionType is sent as its int value.
            MissionModel temp = missionModelList.FirstOrDefault(x => x.missionId.Equals(missionID));

            MissionUpdateModel updateModel =new MissionUpdateModel();
            updateModel.pageIndex = pageIndex;
            updateModel.missionActivedType = temp.missionActivedType;
            updateModel.missionType = (int) temp.missionType;
            updateModel.difficulty = temp.difficulty;

            dispatcher.Dispatch(GarageViewMediaEvent.GarageMissionUpdateView,updateModel);
        }

        /**
		 * ページングボタンを更新する
		 */
        private void PageingButtonSettting(){
            // Back shows only after page 1 and Next only before the last page; e.g. page 1 of 1
            // hides both, and page 2 of 3 shows both.
            if(pageIndex>1){
                ComponentUtils.SetActiveTransform(BackButton,true);
            }else{
                ComponentUtils.SetActiveTransform(BackButton,false);
            }

            if(pageIndex<pageNum){
                ComponentUtils.SetActiveTransform(NextButton,true);
            }else{
                ComponentUtils.SetActiveTransform(NextButton,false);
            }
        }

        /**
		 * ミッションデータを生成する
		 *
		 * @param index
		 * @param argObj
		 * @param tempObj
		 */
        private void CreatDataObject(int index,MissionModel argObj,UnityEngine.GameObject tempObj) {

            // Parts and Machine rewards show itemName, while Gold, Star, FreeStar and Flag show
            // itemNum. Star and FreeStar share one icon. Any other kind leaves the icon null and
            // the text empty.
            Sprite itemIcon = null;
            StringBuilder itemProduct = new StringBuilder();

            switch(argObj.missionBonusItem){
                case MissionBounsItem.Parts :
                    itemIcon = partsIcon;
                    itemProduct.Append(argObj.itemName);
                break;
                case MissionBounsItem.Machine :
                    itemIcon = machineIcon;
                    itemProduct.Append(argObj.itemName);
                break;
                case MissionBounsItem.Gold :
                    itemIcon = goldIcon;
                    itemProduct.Append(argObj.itemNum);
                break;
                case MissionBounsItem.Star :
                case MissionBounsItem.FreeStar:
                    itemIcon = starIcon;
                    itemProduct.Append(argObj.itemNum);
                break;
                case MissionBounsItem.Flag :
                    itemIcon = flagIcon;
                    itemProduct.Append(argObj.itemNum);
                break;
            }

            UnityEngine.GameObject obj= Instantiate(tempObj) as UnityEngine.GameObject;
            obj.transform.FindChild("Window/ConditionsTitle").GetComponent<UnityEngine.UI.Text>().text = argObj.missionMessageInfo.ToString();
            obj.transform.FindChild("Window/RewardWindow/ItemIcon").GetComponent<UnityEngine.UI.Image>().sprite = itemIcon;
            obj.transform.FindChild("Window/RewardWindow/ItemIcon/Content").GetComponent<UnityEngine.UI.Text>().text = itemProduct.ToString();

            // A remainingTime of 0 leaves the timer text and icon as the prefab sets them. Any
            // other value shows them with the formatted time.
            if(argObj.remainingTime != 0){
                string time=DateTimeUtils.GetRemainingTime(argObj.remainingTime);
                ComponentUtils.SetActiveTransform(obj.transform.FindChild("Window/Time/Text"),true);
                ComponentUtils.SetActiveTransform(obj.transform.FindChild("Window/Time/Icon"),true);
                obj.transform.FindChild("Window/Time/Text").GetComponent<UnityEngine.UI.Text>().text = time;
            }

            if(argObj.missionType == MissionType.Daily){
                obj.transform.FindChild("Window").GetComponent<UnityEngine.UI.Image>().sprite = bgImage;
            }

            // Missions that are achieved but not yet received get a check mark and a receive
            // button. The lambda captures this call's argObj, so each row's button sends its own
            // missionId. Every other status shows the progress counter and gauge instead.
            if(argObj.missionStatus == MissionStatus.AchievedAndNotReceived){

                ComponentUtils.SetActiveTransform(obj.transform.FindChild("Window/CheckMark"),true);
                ComponentUtils.SetActiveTransform(obj.transform.FindChild("Window/Buttons/ReceiveButton"),true);

                UnityEngine.UI.Button button = obj.transform.FindChild("Window/Buttons/ReceiveButton").GetComponent<UnityEngine.UI.Button>();
                button.onClick.AddListener(() => { OnGetBounsItem(argObj.missionId); });

            }else{

                StringBuilder textParam = new StringBuilder();

				if (argObj.missionType==MissionType.Daily) {
					ComponentUtils.SetActiveTransform(obj.transform.FindChild("Window/DailyMark"),true);
				}
                ComponentUtils.SetActiveTransform(obj.transform.FindChild("Window/Buttons/MissionState"),true);
               
              
                textParam.Append(argObj.reachCurrentValue.ToString()).Append("/").Append(argObj.reachMaxValue.ToString());
                obj.transform.FindChild("Window/Buttons/MissionState/Pram").GetComponent<UnityEngine.UI.Text>().text = textParam.ToString();

                // The fill is current over max, computed as floats; e.g. 3 of 10 gives 0.3.
                // Image.fillAmount clamps the value to the 0 to 1 range.
                float temp =(float)argObj.reachCurrentValue/(float)argObj.reachMaxValue;
                obj.transform.FindChild("Window/Buttons/MissionState/Gage").GetComponent<UnityEngine.UI.Image>().fillAmount =temp;
            }

            // Setting transform.parent keeps the row's world transform, which can change its local
            // scale, so localScale is reset to one right after.
            obj.transform.parent = dataObjectParent;
            obj.GetComponent<RectTransform>().localScale = Vector3.one;

        }

        /// <summary>
        /// Each sprite is loaded from Resources only while its field is null, so later redraws
        /// reuse the sprites already held.
        /// </summary>
        private void MissionResourcesLoad(){

            if(bgImage==null){
                bgImage =  Resources.Load<Sprite>("Sprite/Mission/bg_yellow") as Sprite; 
            }

            if(partsIcon==null){
                partsIcon =  Resources.Load<Sprite>("Sprite/Mission/icon_mission_item") as Sprite; 
            }

            if(machineIcon==null){
                machineIcon =  Resources.Load<Sprite>("Sprite/Mission/icon_mission_car") as Sprite; 
            }

            if(goldIcon==null){
                goldIcon =  Resources.Load<Sprite>("Sprite/LoginBonus/Item_gold") as Sprite; 
            }

            if(starIcon==null){
                starIcon =  Resources.Load<Sprite>("Sprite/LoginBonus/Item_star") as Sprite; 
            }

            if(flagIcon==null){
                flagIcon =  Resources.Load<Sprite>("Sprite/LoginBonus/Item_vitality") as Sprite; 
            }
        }



    }
}
