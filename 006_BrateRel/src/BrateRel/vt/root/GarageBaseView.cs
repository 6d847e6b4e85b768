/*
 * Drives horizontal arrow-button scrolling for several garage list panels, hides and re-enables
 * input on garage canvases when returning to the garage, and maps machine type numbers to labels.
 * TransformScrollInit binds the shared static viewport, content and arrow transforms for the
 * chosen list type, measures the viewport width and sets arrow visibility. Pressing an arrow
 * records a direction. While held, TransformScrollPointDown moves the content continuously once
 * 0.5 s has passed, and on release TransformScrollPointUp steps it by 238 units if the press was
 * shorter. Content x runs from 0 at the start down to -(content width - viewport width), and moves
 * are clamped into that range before ArrowButtonDisplay shows only the arrows that can still move.
 * All scroll state is static, so every instance shares one active list.
 */
using UnityEngine;
using BrateRel.vt;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using System.Collections.Generic;
using UnityEngine.UI;
using BrateRel.vt.root;

namespace BrateRel.vt.root
{
    public class GarageBaseView : View
    {

        [Inject] public IEventDispatcher dispatcher { get; set; }

        public SortType sortType;

        public static Dictionary<int, int> partsMaxLevelDic = new Dictionary<int, int>();
        public static Dictionary<int, int> machineMaxLevelDic = new Dictionary<int, int>();

        //通用：左右矢量的初始属性，滚动条的组件，Button部分，矢量的Transform变量
        public static Transform ParentTransform;
        /// <summary>
        /// ChildTransform is the content RectTransform whose anchoredPosition.x is moved, and
        /// ParentTransform is the viewport it scrolls inside. Both are static, so binding a new
        /// list through TransformScrollInit replaces the target for every instance.
        /// </summary>
        public static Transform ChildTransform;
        /// <summary>
        /// Seconds the current arrow press has lasted, summed from Time.deltaTime in
        /// TransformScrollPointDown. Below 0.5 a release counts as a tap, and above 0.5 continuous
        /// movement starts.
        /// </summary>
        public static float ClickTime;
        /// <summary>
        /// Viewport width from ParametersCount. Subtracted from the content width, it gives how far
        /// the content may slide left.
        /// </summary>
        public static float InternalWidth;
        /// <summary>
        /// 1 is set by the left button and raises x, toward the start. -1 is set by the right
        /// button and lowers x. 0 means no press.
        /// </summary>
        public static int ScrollDirection;
        public static bool IsLeftSwiping = false;
        public static bool IsRightSwiping = false;
        public static Transform LeftButton = null;
        public static Transform RightButton = null;

        public GarageResetFromShop GarageViewResetFlag;

        /// <summary>
        /// GarageListScrollの初期化処理
        /// アクティブにする時
        /// </summary>
        public void TransformScrollInit(GarageListType garageListType)
        {
            // Clearing first means a None or unmatched list type leaves ChildTransform null, so
            // the measurement and arrow update below are skipped.
            ParametersReset();

            switch (garageListType)
            {
                case GarageListType.None:
                    break;

                case GarageListType.CommonMainSelect:
                    ParentTransform = RootBaseModel.GarageCommontScrollView;
                    ChildTransform = RootBaseModel.GarageCommontScrollData;
                    LeftButton = RootBaseModel.GarageCommontLeftButton;
                    RightButton = RootBaseModel.GarageCommontRightButton;
                    break;

                case GarageListType.PartsComposeMatSelect:
                    ParentTransform = RootBaseModel.PartsComposeScrollView;
                    ChildTransform = RootBaseModel.PartsComposeScrollData;
                    LeftButton = RootBaseModel.PartsComposeLeftButton;
                    RightButton = RootBaseModel.PartsComposeRightButton;
                    break;

                case GarageListType.CarSelect:
                    ParentTransform = RootBaseModel.GarageMachineScrollView;
                    ChildTransform = RootBaseModel.GarageMachineScrollData;
                    LeftButton = RootBaseModel.GarageMachineLeftButton;
                    RightButton = RootBaseModel.GarageMachineRightButton;
                    break;

                // Both list types share the same sale scroll view and arrow buttons.
                case GarageListType.CarSaleSelect:
                case GarageListType.CarMainComposeSelect:
                    ParentTransform = RootBaseModel.GarageMachineSaleView;
                    ChildTransform = RootBaseModel.GarageMachineSaleData;
                    LeftButton = RootBaseModel.GarageMachineSaleLeftButton;
                    RightButton = RootBaseModel.GarageMachineSaleRightButton;
                    break;

                case GarageListType.CarMatComposeSelect:
                    ParentTransform = RootBaseModel.CarComposeMatScrollView;
                    ChildTransform = RootBaseModel.CarComposeMatScrollData;
                    LeftButton = RootBaseModel.CarComposeMatLeftButton;
                    RightButton = RootBaseModel.CarComposeMatRightButton;
                    break;
            }

            if (ChildTransform != null && ParentTransform != null)
            { 
                // The viewport width must be measured before ArrowButtonDisplay, which compares it
                // with the content width.
                ParametersCount();
            
                ArrowButtonDisplay();
            }

        }

        public void OnLeftButtonDonw()
        {
            // Re-measures the viewport on each press so later clamping uses its current width.
            ParametersCount();
            ScrollDirection = 1;
            IsLeftSwiping = true;

        }

        public void OnLeftButtonUp()
        {
            //マウスを放した時に点をクリックする。
            TransformScrollPointUp();

            // Cleared after the tap step, because TransformScrollPointUp reads ScrollDirection and
            // ClickTime to decide the step.
            ScrollDirection = 0;
            ClickTime = 0;
            IsLeftSwiping = false;

        }

        public void OnRightButtonDonw()
        {
            ParametersCount();
            ScrollDirection = -1;
            IsRightSwiping = true;
        }

        public void OnRightButtonUp()
        {
            //マウスを放した時に点をクリックする。
            TransformScrollPointUp();

            ScrollDirection = 0;
            IsRightSwiping = false;
            ClickTime = 0;

        }


        /// <summary>
        /// 矢量を点することで。オブジェクトを横に移動させる必要がある。
        /// </summary>
        public void TransformScrollPointUp()
        {
            // Only a short press steps the list. A longer hold has already moved it continuously
            // through TransformScrollPointDown.
            if (ClickTime < 0.5f)
            {
                RectTransform getTransformInfo = ChildTransform.GetComponent<RectTransform>();
                //画面からはみ出さないスクロール枠の大きさ
                float wholeWidth = ChildTransform.GetComponent<RectTransform>().sizeDelta.x;
                //スクロール枠の移動範囲の最大の幅
                float GarageSlideWidth = wholeWidth - InternalWidth;
                float a;
                if (ScrollDirection == 1)
                {
                    // Steps toward the start. For example, x = -500 gives a = -262 and moves
                    // there, while x = -100 gives a = 138 and snaps to 0. If x is already 0, a is
                    // 238 and nothing changes.
                    a = getTransformInfo.anchoredPosition.x + 238;
                    if (a <= 0)
                    {
                        getTransformInfo.anchoredPosition = new Vector2(a, getTransformInfo.anchoredPosition.y);
                    }
                    else if (0 < a && a < 238)
                    {
                        getTransformInfo.anchoredPosition = new Vector2(0, getTransformInfo.anchoredPosition.y);
                    }
                }
                else
                {

                    // Steps toward the end. With content width 1000 and viewport 600, the slide
                    // width is 400. x = -100 gives a = -338 and moves there. x = -300 gives a =
                    // -538, which lies between -638 and -400, so x snaps to -400.
                    a = getTransformInfo.anchoredPosition.x - 238;
                    if (a > (-GarageSlideWidth))
                    {
                        getTransformInfo.anchoredPosition = new Vector2(a, getTransformInfo.anchoredPosition.y);
                    }
                    else if (a > ((-GarageSlideWidth) - 238))
                    {
                        getTransformInfo.anchoredPosition = new Vector2(-GarageSlideWidth, getTransformInfo.anchoredPosition.y);
                    }
                }
            }

            // Arrow visibility is refreshed after every release, whether or not a step happened.
            ArrowButtonDisplay();
        }




        //矢印の長押しで、GarageListScrollを移動させるフローは下記となります。

        public void TransformScrollPointDown()
        {

            // Time is accumulated before the null check, so ClickTime still grows when no list is
            // bound.
            ClickTime = ClickTime + Time.deltaTime;
            if (ChildTransform == null)
            {
                return;
            }

            RectTransform getTransformInfo = ChildTransform.GetComponent<RectTransform>();
            //画面からはみ出さないスクロール枠の大きさ
            float wholeWidth = ChildTransform.GetComponent<RectTransform>().sizeDelta.x;
            //スクロール枠の移動範囲の最大の幅
            float GarageSlideWidth = wholeWidth - InternalWidth;
            // Moves 500 units per second in the pressed direction, scaled by this frame's time.
            float a = getTransformInfo.anchoredPosition.x + ScrollDirection * 500 * Time.deltaTime;
            if (a > (-GarageSlideWidth) && a < 0)
            {
                // Inside the range, movement waits until the press has lasted over 0.5 s, leaving
                // shorter presses to the tap step on release.
                if (ClickTime > 0.5f)
                {
                    getTransformInfo.anchoredPosition = new Vector2(a, getTransformInfo.anchoredPosition.y);
                }

            }
            else if (a > 0)
            {
                // Past the start, x is clamped to 0 at once, without waiting for the hold
                // threshold.
                getTransformInfo.anchoredPosition = new Vector2(0, getTransformInfo.anchoredPosition.y);
            }
            else if (a <= (-GarageSlideWidth))
            {
                // Past the end, x is clamped to the slide limit. If the content is narrower than
                // the viewport, the limit is positive and this branch pins x there.
                getTransformInfo.anchoredPosition = new Vector2(-GarageSlideWidth, getTransformInfo.anchoredPosition.y);
            }

            ArrowButtonDisplay();
        }

        /// <summary>
        /// 矢量を表示させるかどうか
        /// </summary>
        public void ArrowButtonDisplay()
        {
            // Both arrows are hidden first, so each stays hidden unless a test below shows it.
            ComponentUtils.SetActiveTransform(LeftButton,false);
            ComponentUtils.SetActiveTransform(RightButton, false);

            RectTransform FigureTransform = ChildTransform.GetComponent<RectTransform>();
            //画面からはみ出さないスクロール枠の大きさ
            float wholeWidth = FigureTransform.sizeDelta.x;
            //スクロール枠の移動範囲の最大の幅
            float GarageSlideWidth = wholeWidth - InternalWidth;
      
            //もし、スクロールの大きさが間の大きさより大きいなら、矢量を表示させる
            if (wholeWidth > InternalWidth)
            {
                // The 1-unit tolerance keeps the left arrow hidden when x rests at or near 0.
                if (FigureTransform.anchoredPosition.x < -1)
                {
                    ComponentUtils.SetActiveTransform(LeftButton, true);
                }
                // With a slide width of 400, the right arrow shows while x > -399, so it hides
                // once x reaches the end.
                if (FigureTransform.anchoredPosition.x > (-(GarageSlideWidth - 1)))
                {
                    ComponentUtils.SetActiveTransform(RightButton, true);
                }
            }
        }

        /// <summary>
        /// スクロール枠よりはみ出さないサイズを求める
        /// </summary>
        public void ParametersCount()

        {
            Vector3[] corners = new Vector3[4];
            // GetLocalCorners fills bottom-left, top-left, top-right and bottom-right in that
            // order, so indexes 0 and 3 are the bottom edge's two ends.
            ParentTransform.GetComponent<RectTransform>().GetLocalCorners(corners);
            //長方形の左下端のX座標
            float down = corners[0].x;
            //長方形の右下端のX座標
            float up = corners[3].x;

            // Local-space width of the viewport rectangle. For corners at x = -300 and 300, this
            // is 600.
            InternalWidth = up - down;
        }


        /// <summary>
        /// 右側のスクロールに値を初期化する
        /// </summary>
        public void ParametersReset()
        {
            // Arrow buttons and the swiping flags are not cleared here, only the bound transforms
            // and measurements.
            ParentTransform = null;
            ChildTransform = null;
            InternalWidth = 0;
            ClickTime = 0;
            ScrollDirection = 0;
        }


        /// <summary>
        /// ガレージ画面に戻る用の処理
        /// </summary>
        public void GarageViewResetFromShop()
        {
            //再取抽メインのキャンバス下にある再取抽画像ScrollView
            Transform backScrollView1 = RootBaseModel.GarageCarMainSelectCanvas.FindChild("Offset/BackGround/Center/ScrollMachineWindow/BackGround/MachineScrollView/SelectMachineData");
            //再取抽素材のキャンバス下にある再取抽画像ScrollView
            Transform backScrollView2 = RootBaseModel.GarageCarSaleComposeListCanvas.FindChild("Offset/BackGround/Center/ScrollMachineWindow/BackGround/MachineScrollView/SelectMachineData");
            // The flag selects which set of canvases to hide. Both scroll containers are looked up
            // before the switch, whichever case runs.
            switch (GarageViewResetFlag)
            {
                case GarageResetFromShop.None:
                    break;

                case GarageResetFromShop.FromPartsComposeConfirm:

                    ComponentUtils.SetActiveTransform(RootBaseModel.GaragePartComposeConfirmCanvas, false);
                    ComponentUtils.SetActiveTransform(RootBaseModel.GaragePartComposeMatSelectCanvas, false);
                    ComponentUtils.SetActiveTransform(RootBaseModel.GarageCommonSelectCanvas, false);
                    ComponentUtils.SetActiveTransform(RootBaseModel.GarageCanvas, false);

                    // Raycasters are turned back on so these canvases accept clicks again when
                    // they are next shown.
                    RootBaseModel.GaragePartComposeConfirmCanvas.GetComponent<GraphicRaycaster>().enabled = true;
                    RootBaseModel.GaragePartComposeMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
                    RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
                    RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = true;

                    break;

                case GarageResetFromShop.FromMachineComposeConfirm:
                    ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarComposeConfirmCanvas, false);
                    ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarComposMatSelectCanvas, false);
                    ComponentUtils.SetActiveTransform(RootBaseModel.GarageCanvas, false);

                    RootBaseModel.GarageCarComposeConfirmCanvas.GetComponent<GraphicRaycaster>().enabled = true;
                    RootBaseModel.GarageCarComposMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
                    RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = true;

                    //もし，マシンの情報がアップデートされたら，子要素を全部に削除して，再度取り出す。
                    //再取抽メイン
                    for (int i = 0; i < backScrollView1.childCount; i++)
                    {
                        // Destroy is deferred to the end of the frame, so childCount stays fixed
                        // during this loop and every child is removed. The emptied containers are
                        // then left for their lists to be refilled.
                        Destroy(backScrollView1.GetChild(i).gameObject);
                    }
                    //再取抽素材
                    for (int i = 0; i < backScrollView2.childCount; i++)
                    {
                        Destroy(backScrollView2.GetChild(i).gameObject);
                    }
                    break;

                case GarageResetFromShop.FromMachineLimitConfirm:

                    ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarLimitCanvas, false);
                    ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarLimitConfirmCanvas, false);
                    ComponentUtils.SetActiveTransform(RootBaseModel.GarageCanvas, false);

                    RootBaseModel.GarageCarLimitCanvas.GetComponent<GraphicRaycaster>().enabled = true;
                    RootBaseModel.GarageCarLimitConfirmCanvas.GetComponent<GraphicRaycaster>().enabled = true;
                    RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = true;

                    // ベースボタンの制御初期化

                    Transform baseButtonObj = RootBaseModel.GarageCarLimitCanvas.FindChild("Offset/BackGround/Contents/Buttons/Base/Button/MachineInfo");
                    Transform baseButtonDefaultTextObj = RootBaseModel.GarageCarLimitCanvas.FindChild("Offset/BackGround/Contents/Buttons/Base/Button/DefaultText");

                    Transform materialButtonObj = RootBaseModel.GarageCarLimitCanvas.FindChild("Offset/BackGround/Contents/Buttons/Material/Button/MachineInfo");
                    Transform materialButtonDefaultTextObj = RootBaseModel.GarageCarLimitCanvas.FindChild("Offset/BackGround/Contents/Buttons/Material/Button/DefaultText");

                    // The base and material slots go back to showing their default text instead of
                    // machine info.
                    ComponentUtils.SetActiveTransform(baseButtonObj, false);
                    ComponentUtils.SetActiveTransform(baseButtonDefaultTextObj, true);

                    ComponentUtils.SetActiveTransform(materialButtonObj, false);
                    ComponentUtils.SetActiveTransform(materialButtonDefaultTextObj, true);

                    //もし，マシンの情報がアップデートされたら，子要素を全部に削除して，再度取り出す。
                    //再取抽メイン
                    for (int i = 0; i < backScrollView1.childCount; i++)
                    {
                        Destroy(backScrollView1.GetChild(i).gameObject);
                    }
                    //再取抽素材
                    for (int i = 0; i < backScrollView2.childCount; i++)
                    {
                        Destroy(backScrollView2.GetChild(i).gameObject);
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Maps machine types 1 to 7 to their label keys through LabelUtils.GetLabel.
        /// </summary>
        public static string MachineTypeLanguage(int machineType)
        {
            string retCode = null;

            switch (machineType)
            {
                case 1:
                    retCode = LabelUtils.GetLabel("MachineType_00000001");
                    break;

                case 2:
                    retCode = LabelUtils.GetLabel("MachineType_00000002");
                    break;

                case 3:
                    retCode = LabelUtils.GetLabel("MachineType_00000003");
                    break;

                case 4:
                    retCode = LabelUtils.GetLabel("MachineType_00000004");
                    break;

                case 5:
                    retCode = LabelUtils.GetLabel("MachineType_00000005");
                    break;

                case 6:
                    retCode = LabelUtils.GetLabel("MachineType_00000006");
                    break;

                case 7:
                    retCode = LabelUtils.GetLabel("MachineType_00000007");
                    break;

                default:
                    // Any other number, including 0 or a negative value, gives an empty string,
                    // not null.
                    retCode = string.Empty;
                    break;
            }

            return retCode;

        }

    }

}
