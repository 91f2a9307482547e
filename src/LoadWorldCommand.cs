/*
 * Loads the selected world. It resets the skybox to the default panorama, shows the loading and
 * world UIs, then additively loads the scene named after SelectedWorld from the bundle named after
 * CurrentABWorld. After the load it hides the loading UI, opens help and fades from black.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using AssetBundles;
using UnityEngine.SceneManagement;

public class LoadWorldCommand : Command
{
	[Inject] public IRoutineRunner routineRunner { get; set; }
	[Inject] public IModel model { get; set; }
	[Inject] public FadeOutBlackSignal fadeOutBlack { get; set; }
    [Inject] public OpenUIDidYouKnowSignal openUIDidYouKnow { get; set; }
    [Inject] public CloseUIDidYouKnowSignal closeUIDidYouKnow { get; set; }
    [Inject] public OpenUILoadingSignal openUILoading { get; set; }
    [Inject] public CloseUILoadingSignal closeUILoading { get; set; }
    [Inject] public OpenUIWorldSignal openUIWorld { get; set; }
    [Inject] public OpenUIHelpSignal openUIHelp { get; set; }
    [Inject] public AddDebugLineSignal AddDebugLine { get; set; }
    
    private float delay = 1f;

    public override void Execute()
    {        
        routineRunner.StartCoroutine(LoadWorldTileRoutine());        
    }
    
    private IEnumerator LoadWorldTileRoutine()
    {        
	    RenderSettings.skybox = Resources.Load<Material>("Panoramas/Default");
        
        openUILoading.Dispatch();
        openUIWorld.Dispatch();
        
        string assetBundleScene = model.CurrentABWorld.ToString();
        string sceneName = model.SelectedWorld.ToString();
        bool isAdditive = true;
        // An additive load keeps the scenes already open, such as the UI scene loaded at startup,
        // alongside the world.
        AssetBundleLoadOperation request = AssetBundleManager.LoadLevelAsync(
	        assetBundleScene, 
	        sceneName,
	        isAdditive);
        
        // On a null request the routine ends here, so none of the later UI signals or the fade-out
        // are sent.
        if (request == null)
	        yield break;
        
        // Yielding on the nested coroutine waits until the bundle scene has finished loading.
        yield return routineRunner.StartCoroutine(request);
        
        closeUILoading.Dispatch();
        
        openUIHelp.Dispatch();

        fadeOutBlack.Dispatch();
    }
}
