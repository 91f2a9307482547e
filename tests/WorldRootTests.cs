using System;
using System.IO;
using System.Linq;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts WorldRoot afresh and taps through the contexts as the program joins them.
/// </summary>
public class WorldRootTests
{
    public WorldRootTests()
    {
        // Deletes the prefs file so no key from an earlier test carries over; File.Delete does
        // nothing when the file is absent.
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "world-root-tests-PlayerPrefs.txt");
        File.Delete(PlayerPrefs.file);
    }

    /// <summary>
    /// Starts the program and runs it past the splash; downloaded is what an earlier start saved.
    /// </summary>
    static IModel Start(bool downloaded)
    {
        if (downloaded)
        {
            // Writes the key a first start saves, so the program goes to world selection instead
            // of the warning.
            File.WriteAllText(PlayerPrefs.file, "DataDownloaded=1");
        }
        var root = Host.Start();
        // Five seconds clears the splash, which the first test shows closing between one and four
        // seconds in.
        Engine.Run(5);
        return ((MVCSContext)root.context).injectionBinder.GetInstance<IModel>();
    }

    static IModel InWorld(WORLDS world)
    {
        var model = Start(true);
        After(() => Host.ClickWorld(world));
        return model;
    }

    /// <summary>
    /// What the UI received and the scenes did during the tap and the seconds after it.
    /// </summary>
    static string After(Action tap, float seconds = 5)
    {
        // Cleared first so the result holds only what this tap and the following seconds produced.
        Host.received.Clear();
        tap();
        Engine.Run(seconds);
        return string.Join(", ", Host.received);
    }

    [Fact]
    public void FirstStartReadsTheDataLoadsTheUIAndWarnsBehindTheSplash()
    {
        var model = (Model)((MVCSContext)Host.Start().context).injectionBinder.GetInstance<IModel>();

        Assert.Equal("scene loaded: UI, OpenWarningSignal, OpenUISplashSignal", After(() => { }, 1));
        Assert.Equal("CloseUISplashSignal", After(() => { }, 3));
        Assert.Equal((3, 2), (model.Worlds.Worlds.Count, model.Pathways.Pathways.Count));
        Assert.True(PlayerPrefs.HasKey("DataDownloaded"));
    }

    [Fact]
    public void WarningYesLoadsEachBundleSceneInTurnAndTheNextStartGoesToWorldSelection()
    {
        Start(false);
        // Each scene is loaded then unloaded before the next, in this order, between the loading
        // screen opening and closing.
        var scenes = new[] { "Rural", "ARRural", "Infrastructure", "ARInfrastructure", "Property", "ARProperty" };

        Assert.Equal("CloseWarningSignal, OpenUILoadingSignal, "
            + string.Concat(scenes.Select(scene => $"scene loaded: {scene}, scene unloaded: {scene}, "))
            + "OpenUIWorldSelectionSignal, CloseUILoadingSignal",
            After(() => Host.Signal<WarningTapSignal>().Dispatch(true)));
        // Same prefs file, so this start opens world selection where the first start showed the
        // warning.
        Host.Start();
        Assert.Equal("scene loaded: UI, OpenUIWorldSelectionSignal, OpenUISplashSignal", After(() => { }, 1));
    }

    [Fact]
    public void WarningNoQuits()
    {
        Start(false);

        Assert.Equal("", After(() => Host.Signal<WarningTapSignal>().Dispatch(false)));
        // No signal reaches the UI; the answer only sets the engine's quit flag.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TappingAWorldTileLoadsThatWorldFromItsBundle()
    {
        var model = Start(true);

        Assert.Equal("FadeInBlackSignal, CloseUIWorldSelectionSignal, OpenUILoadingSignal, OpenUIWorldSignal, LoadWorldSignal, "
            + "scene loaded: Property, CloseUILoadingSignal, OpenUIHelpSignal, FadeOutBlackSignal",
            After(() => Host.ClickWorld(WORLDS.Property)));
        Assert.Equal((WORLDS.Property, AB_WORLDS.ab_property), (model.SelectedWorld, model.CurrentABWorld));
        Assert.Equal("Default", RenderSettings.skybox.name);
    }

    [Fact]
    public void BackToWorldSelectionUnloadsTheWorld()
    {
        var model = InWorld(WORLDS.Rural);

        Assert.Equal("FadeInBlackSignal, OpenUILoadingSignal, scene unloaded: Rural, OpenUIWorldSelectionSignal, "
            + "ResetUIWorldSignal, CloseUIWorldSignal, CloseUILoadingSignal, FadeOutBlackSignal",
            After(() => Host.Signal<BackToWorldSelectionSignal>().Dispatch()));
        // The NumberOfItems member is what the model holds once no world is selected; pathways do
        // the same below.
        Assert.Equal(WORLDS.NumberOfItems, model.SelectedWorld);
    }

    [Fact]
    public void ARSwapsTheWorldSceneForItsTwin()
    {
        var model = InWorld(WORLDS.Infrastructure);

        Assert.Equal("FadeInBlackSignal, OpenUILoadingSignal, scene unloaded: Infrastructure, scene loaded: ARInfrastructure, "
            + "LoadARSignal, CloseUILoadingSignal, FadeOutBlackSignal",
            After(() => Host.Signal<TapARSignal>().Dispatch()));
        Assert.True(model.IsAREnabled);
    }

    [Fact]
    public void TappingAPathwayMovesTheCameraToItsTargetAndShowsItsInfo()
    {
        var model = InWorld(WORLDS.Rural);

        // The target's name is logged after MoveCameraToTargetSignal, so Train confirms the camera
        // was sent to the transform passed with the tap.
        Assert.Equal("FadeInBlackSignal, EnterPathwaySignal, MoveCameraToTargetSignal Train, UpdateUIInfoPathwaySignal Environmental, "
            + "OpenUIInfoSignal, FadeOutBlackSignal",
            After(() => Host.Signal<TapPathwaySignal>().Dispatch(PATHWAYS.Environmental, Host.Train.transform)));
        Assert.Equal(PATHWAYS.Environmental, model.SelectedPathway);
    }

    [Fact]
    public void BackToWorldLeavesThePathway()
    {
        var model = InWorld(WORLDS.Rural);
        After(() => Host.Signal<TapPathwaySignal>().Dispatch(PATHWAYS.Environmental, Host.Train.transform));

        // With the pathway left the camera gets no target, logged as none.
        Assert.Equal("FadeInBlackSignal, MoveCameraToTargetSignal none, ExitPathwaySignal, FadeOutBlackSignal",
            After(() => Host.Signal<BackToWorldSignal>().Dispatch()));
        Assert.Equal(PATHWAYS.NumberOfItems, model.SelectedPathway);
    }

    [Fact]
    public void BackToWorldFromADronePathwayOrARAndWithNothingSelected()
    {
        var model = InWorld(WORLDS.Rural);
        var back = Host.Signal<BackToWorldSignal>();

        // A drone pathway tapped with no target disables the camera instead of moving it, so going
        // back enables it rather than moving it.
        Assert.Contains("DisableCameraSignal", After(() => Host.Signal<TapPathwaySignal>().Dispatch(PATHWAYS.Drone, null)));
        Assert.Equal("FadeInBlackSignal, EnableCameraSignal, ExitPathwaySignal, FadeOutBlackSignal", After(back.Dispatch));
        // A second back with nothing selected only fades in and out.
        Assert.Equal("FadeInBlackSignal, FadeOutBlackSignal", After(back.Dispatch));
        After(() => Host.Signal<TapARSignal>().Dispatch());
        // Back from AR leaves AR first, swapping the twin scene for the world scene, and keeps the
        // loading screen up while it does.
        Assert.Equal("FadeInBlackSignal, OpenUILoadingSignal, UnloadARSignal, scene unloaded: ARRural, scene loaded: Rural, "
            + "CloseUILoadingSignal, FadeOutBlackSignal", After(back.Dispatch));
        Assert.False(model.IsAREnabled);
    }

    [Fact]
    public void PanoramaShowsThePathwaysSkybox()
    {
        InWorld(WORLDS.Rural);
        After(() => Host.Signal<TapPathwaySignal>().Dispatch(PATHWAYS.Environmental, Host.Train.transform));

        Assert.Equal("FadeInBlackSignal, EnterPanoramaSignal, FadeOutBlackSignal", After(() => Host.Signal<TapPanoramaSignal>().Dispatch()));
        Assert.Equal("Wetland", RenderSettings.skybox.name);
    }

    [Fact]
    public void BackToPathwayRestoresTheDefaultSkybox()
    {
        InWorld(WORLDS.Rural);
        After(() => Host.Signal<TapPathwaySignal>().Dispatch(PATHWAYS.Drone, null));
        After(() => Host.Signal<TapPanoramaSignal>().Dispatch());

        Assert.Equal("FadeInBlackSignal, ExitPanoramaSignal, FadeOutBlackSignal", After(() => Host.Signal<BackToPathwaySignal>().Dispatch()));
        Assert.Equal("Default", RenderSettings.skybox.name);
    }

    [Fact]
    public void FunFactShowsTheSelectedPathwaysFact()
    {
        InWorld(WORLDS.Property);
        After(() => Host.Signal<TapPathwaySignal>().Dispatch(PATHWAYS.Drone, null));

        // Index 1 picks the second of the Drone pathway's two facts, the same pair the model test
        // reads from the shipped data.
        Assert.Equal("UpdateUIInfoFactSignal Aerial maps show how the roads join up., OpenUIInfoSignal",
            After(() => Host.Signal<TapFunFactSignal>().Dispatch(1)));
    }

    [Fact]
    public void BackToInteractionModeFadesOutOneAndAHalfSecondsLater()
    {
        InWorld(WORLDS.Rural);

        // Only the fade in shows within 1.4 seconds; the fade out lands in the next 0.2, so
        // between 1.4 and 1.6 seconds after the tap.
        Assert.Equal("FadeInBlackSignal", After(() => Host.Signal<BackToInteractionModeSignal>().Dispatch(), 1.4f));
        Assert.Equal("FadeOutBlackSignal", After(() => { }, 0.2f));
    }
}
