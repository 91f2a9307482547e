/*
 * Returns from a pathway or AR view to the plain world view behind a black fade. After one second
 * it first clears any selected pathway, where PATHWAYS.NumberOfItems means none is selected. If AR
 * is active, it then unloads the AR scene and reloads the world scene additively from its asset
 * bundle under a loading screen. It waits 0.2 seconds and fades back in.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using AssetBundles;
using UnityEngine.SceneManagement;

public class BackToWorldCommand : Command
{
	[Inject] public IRoutineRunner routineRunner { get; set; }
    [Inject] public IModel model { get; set; }
    [Inject] public FadeInBlackSignal fadeInBlack { get; set; }
    [Inject] public FadeOutBlackSignal fadeOutBlack { get; set; }
    [Inject] public OpenUILoadingSignal openUILoading { get; set; }
    [Inject] public CloseUILoadingSignal closeUILoading { get; set; }
    [Inject] public UnloadARSignal unloadAR { get; set; }
    [Inject] public ExitPathwaySignal exitPathway { get; set; }
    [Inject] public ExitPanoramaSignal exitPanorama { get; set; }
    [Inject] public MoveCameraToTargetSignal moveCameraToTarget { get; set; }
    [Inject] public EnableCameraSignal enableCamera { get; set; }
    
    private const string DEFAULT_PANORAMA = "Panoramas/Default";
	
    private string localScene;
	private Material localPanoMaterial;
    
	public override void Execute()
	{
		routineRunner.StartCoroutine(BackToWorldRoutine());        
	}

	private IEnumerator BackToWorldRoutine()
	{
		fadeInBlack.Dispatch();
     
		yield return new WaitForSeconds(1f);

		if (model.SelectedPathway != PATHWAYS.NumberOfItems)
		{
			// Drone pathways disable the camera on entry instead of moving it, so the camera is
			// re-enabled here; other pathways send a null target to the camera mover.
			if (model.SelectedPathway == PATHWAYS.Drone)
			{
				enableCamera.Dispatch();
			}
			else
			{
				moveCameraToTarget.Dispatch(null);
			}
			model.SelectedPathway = PATHWAYS.NumberOfItems;
			exitPathway.Dispatch();
		}
		
		if (model.IsAREnabled)
		{
			openUILoading.Dispatch();
        
			unloadAR.Dispatch();
			model.IsAREnabled = false;
        
			localScene = model.SelectedWorld.ToString();
			// The AR scene name is AR plus the world name, the same name TapARCommand loads.
			yield return SceneManager.UnloadSceneAsync("AR" + localScene);
        
			yield return Resources.UnloadUnusedAssets();
			System.GC.Collect();
        
			string assetBundleScene = model.CurrentABWorld.ToString();
			string sceneName = model.SelectedWorld.ToString();
			bool isAdditive = true;
			AssetBundleLoadOperation request = AssetBundleManager.LoadLevelAsync(
				assetBundleScene,
				sceneName,
				isAdditive);

			// On a null request the routine ends here, so neither the loading UI close nor the
			// fade-out is sent.
			if (request == null)
				yield break;
        
			yield return routineRunner.StartCoroutine(request);
        
			closeUILoading.Dispatch();
		}
        
		yield return new WaitForSeconds(0.2f);

		fadeOutBlack.Dispatch();

	}
}
