/*
 * Strange IoC MVCS context for the home scene. mapBindings binds the home model and five service
 * interfaces as singletons, pairs each home view type with its mediator, and maps home events to
 * the commands that handle them. ContextUnbind is called from HomeRoot.OnDestroy to remove the
 * interface bindings, the view-to-mediator pairs and the command mappings it lists. The context
 * therefore owns these bindings only for the life of the home scene's root object.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class HomeContext : MVCSContext
    {
        /// <summary>
        /// Passes the view to the base context using the default startup flags.
        /// </summary>
        public HomeContext (MonoBehaviour view)
            : base (view)
        {
        }

        /// <summary>
        /// Lets the caller pass ContextStartupFlags to control how the base context starts.
        /// </summary>
        public HomeContext (MonoBehaviour view, ContextStartupFlags flags)
            : base (view, flags)
        {
        }
        
        protected override void mapBindings ()
        {
            // The base call sets up the framework's default bindings before the home-specific ones
            // below are added.
            base.mapBindings ();

            // Each interface is unbound before it is bound, so the Bind calls below replace any
            // binding already present for the same key instead of colliding with it.
            injectionBinder.Unbind<IHomeModel> ();
            injectionBinder.Unbind<IHomeService> ();
            injectionBinder.Unbind<IHomeInboxService>();
            injectionBinder.Unbind<IHomeCampaignService>();
            injectionBinder.Unbind<IHomeFriendService>();
            injectionBinder.Unbind<IHomeRankingService>();
            // ToSingleton makes every command and mediator that injects the interface share one
            // instance for the life of this context.
            injectionBinder.Bind<IHomeModel> ().To<HomeModel> ().ToSingleton ();
            injectionBinder.Bind<IHomeService> ().To<HomeService> ().ToSingleton ();
            injectionBinder.Bind<IHomeInboxService>().To<HomeInboxService> ().ToSingleton ();
            injectionBinder.Bind<IHomeCampaignService>().To<HomeCampaignService>().ToSingleton();
            injectionBinder.Bind<IHomeFriendService>().To<HomeFriendService>().ToSingleton();
            injectionBinder.Bind<IHomeRankingService>().To<HomeRankingService>().ToSingleton();


            // When a view of the left-hand type registers with the context, an instance of the
            // paired mediator is created and attached to it.
            mediationBinder.Bind<HomeView> ().To<HomeMediator> ();
            mediationBinder.Bind<HomeOptionView> ().To<HomeOptionMediator> ();
            mediationBinder.Bind<HomeInboxView>().To<HomeInboxMediator>();
            mediationBinder.Bind<HomeMapAreaView> ().To<HomeMapAreaMediator> ();
            mediationBinder.Bind<HomeCampaignView>().To<HomeCampaignMediator>();
            mediationBinder.Bind<HomeFriendView>().To<HomeFriendMediator>();
            mediationBinder.Bind<HomeRankingView>().To<HomeRankingMediator>();
            mediationBinder.Bind<HomeMissionView>().To<HomeMissionMediator>();

            // Each event fires its command when dispatched. Several events share a command:
            // GetPresentInfo and PresentPagingMediaSend both run GetInboxCommand, and
            // GetFriendInfo and GetUserFriend both run FriendCommand.
            commandBinder.Bind (HomeSceneEvent.BackHomeScene).To<BackHomeCommand> ();
            commandBinder.Bind (HomeMediaCmdEvent.GetPresentInfo).To<GetInboxCommand>();
            commandBinder.Bind (HomeInboxEvent.PresentPagingMediaSend).To<GetInboxCommand>();
            commandBinder.Bind (HomeInboxEvent.PresentUpdateMediaSend).To<PresentUpdateCommand>();
            commandBinder.Bind (HomeMediaCmdEvent.GetFriendInfo).To<FriendCommand>();
            commandBinder.Bind (HomeMediaCmdEvent.GetUserFriend).To<FriendCommand>();
            commandBinder.Bind (HomeMediaCmdEvent.GetFriendApply).To<GetFriendCommand>();
            commandBinder.Bind (FriendMediaCmdEvent.FriendUpdateMediaSend).To<FriendUpdateCommand>();
            commandBinder.Bind (HomeMediaCmdEvent.UserInfoView).To<FriendUserViewCommand>();
            commandBinder.Bind (HomeFriendType.FriendUpdateAllRefuseMediaSend).To<FriendAllRefuseCommand>();
            commandBinder.Bind (OptionEvent.OptionScene).To<OptionCommand>();
            commandBinder.Bind (CampaignEvent.ResponseResults).To<CampaignCommand>();
            commandBinder.Bind (CampaignEvent.ResponseInvitationResults).To<InvitationCommand>();
            commandBinder.Bind (HomeMediaCmdEvent.GetRanking).To<GetRankingCommand>();
            commandBinder.Bind (HomeMediaCmdEvent.SetReview).To<SetReviewCommand>();
            commandBinder.Bind(HomeMissionEvent.HomeMissionView).To<HomeMissionCommand>();
            commandBinder.Bind(HomeMissionEvent.HomeMissionUpdateView).To<HomeMissionUpdateCommand>();
            commandBinder.Bind(HomeMissionEvent.HomeMissionChangeView).To<HomeMissionChangeCommand>();


            // Once removes this binding after its first firing, so HomeStartCommand runs a single
            // time when the context starts.
            commandBinder.Bind (ContextEvent.START).To<HomeStartCommand> ().Once ();
        }

        /// <summary>
        /// Called before OnRemove during teardown, so the model and service bindings are removed
        /// while the context is still registered.
        /// </summary>
        public void ContextUnbind ()
        {
            injectionBinder.Unbind<IHomeModel> (injectionBinder.GetBinding<HomeModel>());
            injectionBinder.Unbind<IHomeService> (injectionBinder.GetBinding<HomeService>());
            injectionBinder.Unbind<IHomeInboxService>(injectionBinder.GetBinding<HomeInboxService>());
            injectionBinder.Unbind<IHomeCampaignService> (injectionBinder.GetBinding<HomeCampaignService>());
            injectionBinder.Unbind<IHomeFriendService>(injectionBinder.GetBinding<HomeFriendService>());
            injectionBinder.Unbind<IHomeRankingService>(injectionBinder.GetBinding<HomeRankingService>());

            mediationBinder.Unbind<HomeMissionView>(mediationBinder.GetBinding<HomeMissionView>());
            mediationBinder.Unbind<HomeView>(mediationBinder.GetBinding<HomeView>());
            mediationBinder.Unbind<HomeOptionView>(mediationBinder.GetBinding<HomeOptionView>());
            mediationBinder.Unbind<HomeInboxView> (mediationBinder.GetBinding<HomeInboxView>());
            mediationBinder.Unbind<HomeMapAreaView>(mediationBinder.GetBinding<HomeMapAreaView>());
            mediationBinder.Unbind<HomeFriendView> (mediationBinder.GetBinding<HomeFriendView>());
            mediationBinder.Unbind<HomeCampaignView>(mediationBinder.GetBinding<HomeCampaignView>());
            mediationBinder.Unbind<HomeRankingView>(mediationBinder.GetBinding<HomeRankingView>());
            // START is unbound explicitly as well, which also clears it if the context never fired
            // it.
            commandBinder.Unbind (ContextEvent.START);
            commandBinder.Unbind (HomeSceneEvent.BackHomeScene);
            commandBinder.Unbind (HomeMediaCmdEvent.GetPresentInfo);
            commandBinder.Unbind (HomeMediaCmdEvent.GetFriendInfo);
            commandBinder.Unbind (HomeInboxEvent.PresentPagingMediaSend);
            commandBinder.Unbind (HomeInboxEvent.PresentUpdateMediaSend);
            commandBinder.Unbind (FriendMediaCmdEvent.FriendUpdateMediaSend);
            commandBinder.Unbind (HomeMediaCmdEvent.GetUserFriend);
            commandBinder.Unbind (HomeMediaCmdEvent.UserInfoView);
            commandBinder.Unbind (OptionEvent.OptionScene);
            commandBinder.Unbind(CampaignEvent.ResponseResults);
            commandBinder.Unbind(CampaignEvent.ResponseInvitationResults);
            commandBinder.Unbind(HomeMediaCmdEvent.GetRanking);
            commandBinder.Unbind(HomeMissionEvent.HomeMissionView);
            commandBinder.Unbind(HomeMissionEvent.HomeMissionUpdateView);
            commandBinder.Unbind(HomeMissionEvent.HomeMissionChangeView);

        }
        
    }
}
