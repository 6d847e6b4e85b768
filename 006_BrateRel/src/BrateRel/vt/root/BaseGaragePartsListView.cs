/*
 * Fills a parts card from a parts record: data texts, rarity stars, an optional special-skill
 * badge, and buttons whose visibility and click handlers depend on the GarageDetailType mode.
 * Pressing and releasing the badge call description handlers. Click handlers live on a
 * GarageButtonHandle attached to the card; it receives the part's ids, type and skill type so it
 * knows which part was pressed. A reused card keeps its handle, and its old listeners and badge
 * entries are cleared before new ones are wired. In the change and compose modes each card also
 * widens the SelectPartData content, and in the change mode selectedPartUUID marks the installed
 * part.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace BrateRel.vt.root
{ 
    public class BaseGaragePartsListView : GarageBaseView
    {
        public Text holdNumber;
        public Text sortButtonText;

        public Transform SelectPartData;
        /// <summary>
        /// 選択しているパーツのuuid
        /// </summary>
        public string selectedPartUUID = string.Empty;

        protected void setCommonPartsList(Transform btnTranf, AllParts selectPart, int ListIndex, GarageDetailType selectType)
        {
            /*　カードパラメーター設定　*/
            btnTranf.FindChild("BackGround/Mask/Icon").GetComponent<Image>().sprite = RootManageSingleton.Instance().GetCarSprite(selectPart.partsId, "sprite", selectPart.type);
            btnTranf.FindChild("BackGround/Mask/Level/Value").GetComponent<Text>().text = selectPart.level.ToString();
            btnTranf.FindChild("BackGround/Mask/Name/Text").GetComponent<Text>().text = selectPart.name.ToString();
            btnTranf.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text = selectPart.uniqueId.ToString();
            btnTranf.FindChild("BackGround/Hiden/PartId").GetComponent<Text>().text = selectPart.partsId.ToString();
            // The hidden texts store the part's ids and type in the card itself.
            btnTranf.FindChild("BackGround/Hiden/Type").GetComponent<Text>().text = selectPart.type.ToString();


            Transform partsOutTf = btnTranf.FindChild("BackGround/PartsOut");
            Transform partsSelectTf = btnTranf.FindChild("BackGround/PartsSelect");
            Transform partsDetailTf = btnTranf.FindChild("BackGround/PartsDetail");
            Transform partsComposeTf = btnTranf.FindChild("BackGround/PartsCompose");
            Transform partsSelectLargeTf = btnTranf.FindChild("BackGround/PartsSelectLarge");
            Transform specialPartsTf = btnTranf.FindChild("BackGround/SpecialParts");

            // Detail and large select start visible; the compose-select mode can hide the large
            // one again.
            ComponentUtils.SetActiveTransform(partsDetailTf, true);
            ComponentUtils.SetActiveTransform(partsSelectLargeTf, true);

            // The first setup of a card adds the handle; a reused card keeps it and has its old
            // wiring removed.
            GarageButtonHandle gbh = ((GameObject)btnTranf.gameObject).GetComponent<GarageButtonHandle>();
            if (null == gbh)
            {
                gbh = ((GameObject)btnTranf.gameObject).AddComponent<GarageButtonHandle>();
            }
            else
            {
                // A reused card drops its badge pointer entries here. For a part with a skill they
                // are rebuilt below; for a part without one they stay empty.
                specialPartsTf.GetComponent<EventTrigger>().delegates.Clear();
                // Removal depends on this call's mode. PartsChangeView and PartsComposeView each
                // remove their own listeners, and every other mode shares one list that covers the
                // list, sell and compose-select listeners.
                if (selectType == GarageDetailType.PartsChangeView)
                {
                    partsDetailTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickPartsDetailButton);
                    partsSelectTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickPartsSelectButton);
                    partsOutTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickPartsSelectButton);
                    partsSelectLargeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickPartsSelectButton);
                    partsSelectLargeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickPartsSellSelectButton);
                }
                else if (selectType == GarageDetailType.PartsComposeView)
                {
                    partsDetailTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickComposePartDetailButton);
                    partsSelectTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickComposePartsSelectButton);
                    partsSelectLargeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickComposePartsSelectButton);
                    partsSelectTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickPartsSellSelectButton);
                }
                else
                {
                    partsDetailTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickPartsListDetailButton);
                    partsComposeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickPartsListComposeButton);
                    partsSelectLargeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickPartsListComposeButton);
                    partsSelectLargeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickPartsSellSelectButton);
                }
            }
            // The badge is hidden first and shown again only for a part whose skill type is not
            // empty.
            ComponentUtils.SetActiveTransform(specialPartsTf, false);
            if (selectPart.partSkillType != string.Empty)
            {
                // The first character of the skill type picks the badge sprite, so a skill type of
                // "21" passes "2".
                string typeNum = selectPart.partSkillType.ToString().Substring(0, 1);
                RootManageSingleton.Instance().getSpecialPartsSprite(specialPartsTf, typeNum);

                ComponentUtils.SetActiveTransform(specialPartsTf, true);

                string tempPartSkillType = selectPart.partSkillType;
                // The skill name and description come from the master entry with an equal skill
                // type. If no entry matches, the badge stays visible but keeps its earlier texts.
                partSkillInfo tempPartSkillInfo = HomeManageSingleton.Instance().homeManageModel.masterModel.partSkillList.FirstOrDefault(x => x.partSkillType.Equals(tempPartSkillType));

                if (tempPartSkillInfo != null)
                {
                    string title = tempPartSkillInfo.partSkillName;
                    string description = tempPartSkillInfo.partSkillDescription;
                    btnTranf.transform.FindChild("BackGround/SpecialParts/SpecialInfo/Title").GetComponent<Text>().text = title;
                    btnTranf.transform.FindChild("BackGround/SpecialParts/SpecialInfo/Description").GetComponent<Text>().text = description;
                }
                else
                {
                    Debug.Log("Master Error!");
                }

                /* 特殊パーツボタン動作追加 */
                EventTrigger eventTrigger = specialPartsTf.GetComponent<EventTrigger>();
                // A new list replaces the old entries, so each setup leaves exactly one press
                // entry and one release entry.
                eventTrigger.delegates = new List<EventTrigger.Entry>();

                // Pressing the badge calls OnDescriptionDown on the card's handle, and releasing
                // it calls OnDescriptionUp.
                EventTrigger.Entry specialDescriptionDown = new EventTrigger.Entry();
                specialDescriptionDown.eventID = EventTriggerType.PointerDown;
                specialDescriptionDown.callback = new EventTrigger.TriggerEvent();

                specialDescriptionDown.callback.AddListener(gbh.OnDescriptionDown);

                EventTrigger.Entry specialDescriptionUp = new EventTrigger.Entry();
                specialDescriptionUp.eventID = EventTriggerType.PointerUp;
                specialDescriptionUp.callback = new EventTrigger.TriggerEvent();

                specialDescriptionUp.callback.AddListener(gbh.OnDescriptionUp);

                eventTrigger.delegates.Add(specialDescriptionDown);
                eventTrigger.delegates.Add(specialDescriptionUp);
            }

            // PartsListView wires only the detail button; the large select area is shown but gets
            // no listener.
            if (selectType == GarageDetailType.PartsListView)
            {
                ComponentUtils.SetActiveTransform(partsSelectLargeTf, true);
                ComponentUtils.SetActiveTransform(partsComposeTf, false);
                /* ボタンにイベント追加 */
                partsDetailTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickPartsListDetailButton);
            }
            else if (selectType == GarageDetailType.PartsSellListView)
            {
                ComponentUtils.SetActiveTransform(partsSelectLargeTf, true);
                ComponentUtils.SetActiveTransform(partsComposeTf, false);
                /* ボタンにイベント追加 */
                partsDetailTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickPartsListDetailButton);
                partsSelectLargeTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickPartsSellSelectButton);
            }
            else if (selectType == GarageDetailType.PartsComposeSelectView)
            {
                // A part below its rarity's level cap with masterType 0 can be a compose base.
                // With a cap of 30, a level-29 part gets its compose and large buttons wired,
                // while a level-30 part has them hidden. The detail button is wired in both cases.
                if (selectPart.level < GarageBaseView.partsMaxLevelDic[selectPart.rarity] && selectPart.masterType == 0)
                {
                    ComponentUtils.SetActiveTransform(partsComposeTf, true);
                    ComponentUtils.SetActiveTransform(partsSelectLargeTf, true);
                    /* ボタンにイベント追加 */
                    partsComposeTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickPartsListComposeButton);
                    partsSelectLargeTf.GetComponent<Button>().onClick.AddListener (gbh.OnClickPartsListComposeButton);
                }
                else
                {
                    ComponentUtils.SetActiveTransform(partsComposeTf, false);
                    ComponentUtils.SetActiveTransform(partsSelectLargeTf, false);
                }
                partsDetailTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickPartsListDetailButton);
            }
            else if (selectType == GarageDetailType.PartsChangeView)
            {
                /* ボタンにイベント追加 */
                partsDetailTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickPartsDetailButton);
                partsSelectTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickPartsSelectButton);
                // The remove button calls the same handler as the set button.
                partsOutTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickPartsSelectButton);
                partsSelectLargeTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickPartsSelectButton);

                /* uuidが一致しているかどうか */
                if (selectedPartUUID != string.Empty && selectPart.uniqueId == selectedPartUUID)
                {
                    /* セットボタンを閉じて外すボタンを開く */
                    ComponentUtils.SetActiveTransform(partsSelectTf, false);
                    ComponentUtils.SetActiveTransform(partsOutTf, true);
                    ComponentUtils.SetActiveTransform(btnTranf.FindChild("BackGround/Installing"), true);
                }
                else
                {
                    /* セットボタンを表示して外すボタンを閉じる */
                    ComponentUtils.SetActiveTransform(partsSelectTf, true);
                    ComponentUtils.SetActiveTransform(partsOutTf, false);
                    ComponentUtils.SetActiveTransform(btnTranf.FindChild("BackGround/Installing"), false);
                }
            }
            else if (selectType == GarageDetailType.PartsComposeView)
            {
                /* セットボタンを表示して外すボタンを閉じる */
                ComponentUtils.SetActiveTransform(partsSelectTf, true);
                partsDetailTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickComposePartDetailButton);
                partsSelectTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickComposePartsSelectButton);
                partsSelectLargeTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickComposePartsSelectButton);
            }

            // The width is 238 per card counted from index 0, so index 0 gives 238 and index 4
            // gives 1190. Each call overwrites it, so the last card set up decides the final
            // width.
            if (selectType == GarageDetailType.PartsChangeView ||
                selectType == GarageDetailType.PartsComposeView)
            {
                RectTransform objectRectTf = SelectPartData.GetComponent<RectTransform>();
                objectRectTf.sizeDelta = new Vector2(238 * (ListIndex + 1), 0);
            }

            // The handle reads these values when a button or the badge is pressed, so they are
            // refreshed on every setup, reused cards included.
            gbh.uniqueId = selectPart.uniqueId.ToString();
            gbh.masterId = selectPart.partsId.ToString();
            gbh.type = selectPart.type.ToString();
            gbh.specialType = selectPart.partSkillType;
            btnTranf.localScale = new Vector3(1, 1, 1);

            for (int i = 1; i <= 5; i++)
            {
                /* レア度 */
                ComponentUtils.SetActiveTransform(btnTranf.FindChild("BackGround/Mask/Rare/Starts/Star" + i), selectPart.rarity >= i);
            }
        }
        /// <summary>
        /// Writes the owned parts count over the master cap into the holdNumber label; 45 parts
        /// with a cap of 200 shows "45/200".
        /// </summary>
        protected void getPartsHoldNumber(int count)
        {
            holdNumber.text = count + "/" + HomeManageSingleton.Instance().homeManageModel.masterModel.masterConstData.partsMaxNumber;
        }
    }
}
