/*
 * Switches the selected world to its AR version behind a black fade and a loading screen. It
 * unloads the world scene, collects garbage, then additively loads the AR scene from the AR asset
 * bundle. IsAREnabled is set and the AR signal sent only after that load finishes, and then the UI
 * closes and the screen fades back in.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using AssetBundles;
using UnityEngine.SceneManagement;

public class TapARCommand : Command
{
    [Inject] public IRoutineRunner routineRunner { get; set; }
    [Inject] public IModel model { get; set; }
    [Inject] public FadeInBlackSignal fadeInBlack { get; set; }
    [Inject] public FadeOutBlackSignal fadeOutBlack { get; set; }
    [Inject] public OpenUILoadingSignal openUILoading { get; set; }
    [Inject] public CloseUILoadingSignal closeUILoading { get; set; }
    [Inject] public LoadARSignal loadAR { get; set; }
    [Inject] public AddDebugLineSignal AddDebugLine { get; set; }
    
    private string localScene = string.Empty;
    
    public override void Execute()
    {
        routineRunner.StartCoroutine(TapARRoutine());        
    }

    private IEnumerator TapARRoutine()
    {
        fadeInBlack.Dispatch();
     
        yield return new WaitForSeconds(1f);
        
        openUILoading.Dispatch();
        
        localScene = model.SelectedWorld.ToString();
        yield return SceneManager.UnloadSceneAsync(localScene);
        
        System.GC.Collect();
        
        // Names follow a fixed pattern: the bundle is the world bundle name plus _ar, and the
        // scene is AR plus the world name. BackToWorldCommand unloads that same AR scene name.
        string assetBundleScene = model.CurrentABWorld.ToString() + "_ar";
        string sceneName = "AR" + model.SelectedWorld.ToString();
        bool isAdditive = true;
        AssetBundleLoadOperation request = AssetBundleManager.LoadLevelAsync(
            assetBundleScene,
            sceneName,
            isAdditive);

        // On a null request the routine stops with AR still marked off and the loading UI open.
        if (request == null)
            yield break;
        
        yield return routineRunner.StartCoroutine(request);
        
        model.IsAREnabled = true;
        
        loadAR.Dispatch();

        closeUILoading.Dispatch();
        
        fadeOutBlack.Dispatch();

    }
}
