/*
 * Builds the main context's bindings: the model, a coroutine runner, the signals that commands
 * only dispatch, and the signals that run commands. Every binding is marked CrossContext, so the
 * UI context resolves the same model, runner and signal instances instead of making its own. The
 * UI context's signal lookups and Host's recording listeners depend on this sharing. Launch then
 * dispatches StartUpSignal, which runs StartUpCommand and begins the program.
 */
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// The main context, made by WorldRoot; every binding is cross-context so that the UI context
/// shares the same model, runner and signals.
/// </summary>
public class WorldContext : MVCSContext
{
    public WorldContext(MonoBehaviour contextView) : base(contextView)
    {
    }

    protected override void mapBindings()
    {
        base.mapBindings();

        // As a singleton, one Model holds the selected world, pathway and AR state for every
        // command in both contexts.
        injectionBinder.Bind<IModel>().To<Model>().ToSingleton().CrossContext();
        // The runner is added to the context view's GameObject, so the engine drops its coroutines
        // once that GameObject is destroyed.
        injectionBinder.Bind<IRoutineRunner>().ToValue(contextView.AddComponent<RoutineRunner>()).CrossContext();

        // Signals that commands dispatch and no command handles.
        injectionBinder.Bind<FadeInBlackSignal>().ToSingleton().CrossContext();
        // Singletons so the instance a command dispatches is the one Host's listener is attached
        // to; with a fresh instance per request, Host would record nothing.
        injectionBinder.Bind<FadeOutBlackSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<OpenUISplashSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<CloseUISplashSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<OpenUILoadingSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<CloseUILoadingSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<AddDebugLineSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<OpenUIDidYouKnowSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<CloseUIDidYouKnowSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<OpenUIWorldSelectionSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<CloseUIWorldSelectionSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<OpenUIWorldSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<CloseUIWorldSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<ResetUIWorldSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<OpenUIHelpSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<OpenWarningSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<CloseWarningSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<OpenUIInfoSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<UpdateUIInfoPathwaySignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<UpdateUIInfoFactSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<LoadARSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<UnloadARSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<EnterPathwaySignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<ExitPathwaySignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<EnterPanoramaSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<ExitPanoramaSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<EnableCameraSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<DisableCameraSignal>().ToSingleton().CrossContext();
        injectionBinder.Bind<MoveCameraToTargetSignal>().ToSingleton().CrossContext();

        // Dispatching a bound signal runs its command; StartUpSignal is dispatched only by Launch.
        commandBinder.Bind<StartUpSignal>().To<StartUpCommand>().CrossContext();
        // Program and TapWorldMediator fetch these signals from the UI context, which finds these
        // bindings only because they are cross-context.
        commandBinder.Bind<WarningTapSignal>().To<WarningTapCommand>().CrossContext();
        commandBinder.Bind<TapWorldSignal>().To<TapWorldCommand>().CrossContext();
        commandBinder.Bind<LoadWorldSignal>().To<LoadWorldCommand>().CrossContext();
        commandBinder.Bind<BackToWorldSelectionSignal>().To<BackToWorldSelectionCommand>().CrossContext();
        commandBinder.Bind<TapARSignal>().To<TapARCommand>().CrossContext();
        commandBinder.Bind<TapPathwaySignal>().To<TapPathwayCommand>().CrossContext();
        commandBinder.Bind<BackToWorldSignal>().To<BackToWorldCommand>().CrossContext();
        commandBinder.Bind<TapPanoramaSignal>().To<TapPanoramaCommand>().CrossContext();
        commandBinder.Bind<BackToPathwaySignal>().To<BackToPathwayCommand>().CrossContext();
        commandBinder.Bind<TapFunFactSignal>().To<TapFunFactCommand>().CrossContext();
        commandBinder.Bind<BackToInteractionModeSignal>().To<BackToInteractionModeCommand>().CrossContext();
    }

    /// <summary>
    /// Runs after the bindings: start-up begins.
    /// </summary>
    public override void Launch()
    {
        // Runs after every binding above exists, so StartUpCommand can resolve the model, runner
        // and signals.
        injectionBinder.GetInstance<StartUpSignal>().Dispatch();
    }
}
