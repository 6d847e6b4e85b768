/*
 * Holds the shared state of the mission list screen: the current page and page count, the loaded
 * missions, references to the page label, arrow buttons, scroll content and empty-list text, and
 * the reward sprites that the derived view loads on first use.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BrateRel.vt.root{
public  class HomeMissionBaseView : HomeBaseView{

    protected int pageNum;
    protected int pageIndex;
    protected List<MissionModel> missionModelList;
    protected UnityEngine.UI.Text PageText;
    protected Transform NextButton;
    protected Transform BackButton;
    protected Transform dataObjectParent;
    protected Transform nothingListText;
    [HideInInspector]protected Sprite bgImage;
    [HideInInspector]protected Sprite partsIcon;
    [HideInInspector]protected Sprite machineIcon;
    [HideInInspector]protected Sprite goldIcon;
    [HideInInspector]protected Sprite starIcon;
    [HideInInspector]protected Sprite flagIcon;
    /// <summary>
    /// Each UI reference is looked up under GarageMissionCanvas only while it is still null, so
    /// only the first call does any work. The PageText path must exist, because GetComponent is
    /// called on the lookup result.
    /// </summary>
    internal void init(){

        if(dataObjectParent == null)
			dataObjectParent =  RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/list/BackGround/Window/ScrollRect");

        if(PageText == null)
			PageText =  RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/Page/Window/Text").GetComponent<UnityEngine.UI.Text>();

        if(NextButton == null)
            NextButton = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/Page/NextButton");

        if(BackButton == null)
            BackButton = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/Page/BackButton");

        if(nothingListText == null)
            nothingListText = RootBaseModel.GarageMissionCanvas.FindChild("Offset/BackGround/Contents/list/BackGround/NothingListText");

    }

}
}
