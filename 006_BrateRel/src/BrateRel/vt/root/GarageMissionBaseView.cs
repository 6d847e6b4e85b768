/*
 * Base view for the garage mission list. It holds pagination counters, the mission models, icon
 * sprites and references to the list container, page text, page buttons and empty-list text. init
 * resolves those references under GarageMissionCanvas, and subclasses inherit all of these fields.
 */
using UnityEngine.UI;
using UnityEngine;
using strange.extensions.mediation.impl;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
    public class GarageMissionBaseView : GarageBaseView
    {
        //ページネーション可能の総ページ数
        protected int pageNum = 0;
        //ページネーション可能の現在ページ数
        protected int pageIndex = 0;
        //Mission状態検査 Mission種類によってプログレスモデルが異なりますので　MissionModelのリストとして格納
        protected List<MissionModel> missionModelList;
        //ページ表示Text
        protected Text PageText;
        //次ページボタン
        protected Transform NextButton;
        //前ページボタン
        protected Transform BackButton;
        [HideInInspector]
        protected Sprite bgImage;
        [HideInInspector]
        protected Sprite partsIcon;
        [HideInInspector]
        protected Sprite machineIcon;
        [HideInInspector]
        protected Sprite goldIcon;
        [HideInInspector]
        protected Sprite starIcon;
        [HideInInspector]
        protected Sprite flagIcon;
        //Mission情報を表示する親コンポネント
        protected Transform dataObjectParent;
        //ミッション情報がない場合に表示する「なし」テキスト
        protected Transform nothingListText;

        /// <summary>
        /// Each reference is looked up only while it is null, so repeated calls keep the first
        /// results, and the paths must match the canvas hierarchy. pageNum and pageIndex start at
        /// 0, and missionModelList stays null until something assigns it.
        /// </summary>
        internal void init()
        {
            if (dataObjectParent == null) dataObjectParent = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/list/BackGround/Window/ScrollRect");
            if (PageText == null) PageText = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/Page/Window/Text").GetComponent<Text>();
            if (NextButton == null) NextButton = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/Page/NextButton");
            if (BackButton == null) BackButton = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/Page/BackButton");
            if (nothingListText == null) nothingListText = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/list/BackGround/NothingListText");
        }
    }
}
