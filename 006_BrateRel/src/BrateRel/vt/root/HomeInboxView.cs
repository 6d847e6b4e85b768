namespace BrateRel.vt.root
{
    /// <summary>
    /// The inbox of the home screen (on HomeContextRoot/HomeView). Only what the inbox mediator
    /// and the gift rows call; the inbox itself is not yet drawn.
    /// </summary>
    public class HomeInboxView : HomeInboxViewBase
    {
        protected InboxPresentInfo presentInfo;

        public void init()
        {
        }

        public void unInit()
        {
        }

        /// <summary>
        /// Keeps the present page the server sent.
        /// </summary>
        public void InitPresentInboxViewData(InboxPresentInfo info)
        {
            presentInfo = info;
            presentCurPageId = info == null ? 0 : info.pageId;
        }

        /// <summary>
        /// Keeps the present page of a receive reply.
        /// </summary>
        public void PresentUpdateViewData(PresentUpdateModel info)
        {
            if (info != null && info.presentInfo != null)
            {
                InitPresentInboxViewData(info.presentInfo);
            }
        }

        /// <summary>
        /// A gift row's receive button: the gift is asked for on the current page.
        /// </summary>
        public void OnGetOnePresentButtonClick(string uuid)
        {
            if (DbRequestIng)
            {
                return;
            }
            dispatcher.Dispatch(HomeInboxEvent.PresentUpdateViewSend, uuid);
        }
    }
}
