/*
 * Leaves the current world for world selection behind a black fade and a loading screen. It
 * unloads the scene named after the selected world, frees unused assets and collects garbage, then
 * clears the selection. Only after that does it switch the UI panels and fade back in.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using AssetBundles;
using UnityEngine.SceneManagement;

public class BackToWorldSelectionCommand : Command
{
	[Inject] public IRoutineRunner routineRunner { get; set; }
    [Inject] public IModel model { get; set; }
    [Inject] public FadeInBlackSignal fadeInBlack { get; set; }
    [Inject] public FadeOutBlackSignal fadeOutBlack { get; set; }
    [Inject] public OpenUILoadingSignal openUILoading { get; set; }
    [Inject] public CloseUILoadingSignal closeUILoading { get; set; }
    [Inject] public ResetUIWorldSignal resetUIWorld { get; set; }
    [Inject] public CloseUIWorldSignal closeUIWorld { get; set; }
    [Inject] public OpenUIWorldSelectionSignal openUIWorldSelection { get; set; }
    
	public override void Execute()
	{
		routineRunner.StartCoroutine(BackToWorldSelectionRoutine());        
	}

	private IEnumerator BackToWorldSelectionRoutine()
	{
		fadeInBlack.Dispatch();
     
		yield return new WaitForSeconds(1f);
		
		openUILoading.Dispatch();
        
		yield return SceneManager.UnloadSceneAsync(model.SelectedWorld.ToString());
        
		// Frees assets the unloaded scene held before the world selection UI comes back.
		yield return Resources.UnloadUnusedAssets();
		System.GC.Collect();

		// NumberOfItems marks that no world is selected. The selection is cleared only after its
		// name was used for the unload above.
		model.SelectedWorld = WORLDS.NumberOfItems;

		openUIWorldSelection.Dispatch();
		resetUIWorld.Dispatch();
		closeUIWorld.Dispatch();
		closeUILoading.Dispatch();

		yield return new WaitForSeconds(0.2f);

		fadeOutBlack.Dispatch();

	}
}
