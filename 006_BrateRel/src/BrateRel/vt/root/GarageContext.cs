/*
 * Builds the garage's StrangeIoC bindings. The context calls mapBindings during startup. It first
 * calls RootBaseModel.GarageCommonCanvas, then registers one shared garage service, pairs each
 * view type with its mediator, and ties each GarageMediaCmdEvent to the command it runs. At
 * runtime a mediator takes its view's input and dispatches one of these events, and the bound
 * command does the work with the garage service injected. unbind takes the service binding and the
 * command bindings back out.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The garage's context (GarageRoot): each garage view with its mediator, and each event the
    /// mediators send with the command that answers it. The garage is entered from home or the
    /// gacha by the bridged GarageMediaCmdEvent.GarageView.
    /// </summary>
    public class GarageContext : MVCSContext
    {
        /// <summary>
        /// The view is the MonoBehaviour the context is attached to. This overload passes no flags,
        /// so the base context starts with its default startup flags.
        /// </summary>
        public GarageContext(MonoBehaviour view) : base(view)
        {
        }

        /// <summary>
        /// Lets the caller pick the startup flags, which control when the base context maps its
        /// bindings and launches.
        /// </summary>
        public GarageContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void mapBindings()
        {
            RootBaseModel.GarageCommonCanvas();

            // Any IGarageMainService binding already in the injector is removed first. The Bind
            // below then starts from an empty key and never meets an existing binding for the same
            // interface.
            injectionBinder.Unbind<IGarageMainService>();
            // ToSingleton makes the injector create one GarageMainService on the first request. It
            // hands that same instance to every command and mediator of this context that injects
            // IGarageMainService.
            injectionBinder.Bind<IGarageMainService>().To<GarageMainService>().ToSingleton();

            // When a view of the bound type registers with the context, a mediator of the paired
            // type is created for it. Pairs hold exactly as written, for example
            // GarageMachineMainSelectView with GarageMachineSelectMediator and
            // GarageLimitReusltView with GarageLimitResultMediator.
            mediationBinder.Bind<GarageView>().To<GarageMediator>();
            mediationBinder.Bind<GarageMachineMainSelectView>().To<GarageMachineSelectMediator>();
            mediationBinder.Bind<GaragePartsListView>().To<GaragePartsListMediator>();
            mediationBinder.Bind<GarageMachineDetailView>().To<GarageMachineDetailMediator>();
            mediationBinder.Bind<GaragePartDetailView>().To<GaragePartDetailMediator>();
            mediationBinder.Bind<PartsComposeSelectView>().To<PartsComposeSelectMediator>();
            mediationBinder.Bind<PartsComposeConfirmView>().To<PartsComposeConfirmMediator>();
            mediationBinder.Bind<ComposeSelectView>().To<ComposeSelectMediator>();
            mediationBinder.Bind<ComposeConfirmView>().To<ComposeConfirmMediator>();
            mediationBinder.Bind<ComposeResultView>().To<ComposeResultMediator>();
            mediationBinder.Bind<MachineComposeMatSelectView>().To<MachineComposeMatSelectMediator>();
            mediationBinder.Bind<MachineComposeConfirmView>().To<MachineComposeConfirmMediator>();
            mediationBinder.Bind<GarageLimitBreakView>().To<GarageLimitBreakMediator>();
            mediationBinder.Bind<GarageLimitSelectView>().To<GarageLimitSelectMediator>();
            mediationBinder.Bind<GarageLimitConfirmView>().To<GarageLimitConfirmMediator>();
            mediationBinder.Bind<GarageLimitReusltView>().To<GarageLimitResultMediator>();
            mediationBinder.Bind<GarageSelectErrorView>().To<GarageSelectErrorMediator>();
            mediationBinder.Bind<GarageSaleView>().To<GarageSaleMediator>();
            mediationBinder.Bind<GarageLibraryView>().To<GarageLibraryMediator>();
            mediationBinder.Bind<GarageMissionView>().To<GarageMissionMediator>();

            // Each dispatch of a bound event on the context's dispatcher creates and runs its
            // command, and the command can read the dispatch's payload. Some events here, such as
            // GarageDeckChange and the ones ending in Update, open no view of their own but are
            // bound the same way.
            commandBinder.Bind(GarageMediaCmdEvent.GarageView).To<GarageStartCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMachineSelectView).To<GarageMachineSelectCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GaragePartsSelectView).To<GaragePartsSelectCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageDeckChange).To<GarageSelectChangeCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GaragePartsListView).To<GaragePartsListCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMachineDetailView).To<GarageMachineDetailCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GaragePartDetailView).To<GaragePartDetailCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GaragePartComposeView).To<GaragePartComposeCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageComposeConfirmView).To<GarageComposeConfirmCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GaragePartComposeUpdate).To<GarageComposeUpdateCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMachineComposeView).To<GarageMachineComposeCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMachineComposeConfirmView).To<GarageMachineComposeConfirmCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMachineComposeUpdate).To<GarageMachineComposeUpdateCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMachineLimitSelect).To<GarageLimitMachineCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMachineLimitConfirm).To<GarageLimitConfirmCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMachineLimitUpdate).To<GarageLimitUpdateCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageSaleView).To<GarageSaleCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageSaleUpdate).To<GarageSaleUpdateCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageLibraryView).To<GarageLibraryCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMissionView).To<GarageMissionCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMissionChangeView).To<GarageMissionChangeCommand>();
            commandBinder.Bind(GarageMediaCmdEvent.GarageMissionUpdateView).To<GarageMissionUpdateCommand>();
        }

        /// <summary>
        /// Undoes mapBindings, so the next garage starts without this one's bindings.
        /// </summary>
        public void unbind()
        {
            injectionBinder.Unbind<IGarageMainService>();
            // Enum.GetValues returns every GarageMediaCmdEvent value boxed, and each one equals
            // the boxed key that Bind stored. As a result, every command binding made in
            // mapBindings is removed, along with any other binding keyed on a value of that enum.
            foreach (object key in System.Enum.GetValues(typeof(GarageMediaCmdEvent)))
            {
                commandBinder.Unbind(key);
            }
        }
    }
}
