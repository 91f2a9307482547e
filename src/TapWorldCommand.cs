/*
 * Selects a world tile. It stores the world and its bundle id in the model, fades to black and
 * waits a second, then closes world selection and sends the load-world signal.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TapWorldCommand : Command
{
	[Inject] public IRoutineRunner routineRunner { get; set; }
    [Inject] public IModel model { get; set; }
    [Inject] public LoadWorldSignal loadWorld { get; set; }
    [Inject] public FadeInBlackSignal fadeInBlack { get; set; }
    [Inject] public CloseUIWorldSelectionSignal closeUISelectWorld { get; set; }
    [Inject] public AddDebugLineSignal AddDebugLine { get; set; }

    private WORLDS localWorld = WORLDS.NumberOfItems;

    public TapWorldCommand(WORLDS worldTile)
    {
        localWorld = worldTile;
    }
    
    public override void Execute()
    {
        model.SelectedWorld = localWorld;

        // The cast keeps the numeric value, so AB_WORLDS members must sit in the same order as
        // WORLDS.
        model.CurrentABWorld = (AB_WORLDS)localWorld;

        routineRunner.StartCoroutine(TapWorldRoutine());        
    }
    
    private IEnumerator TapWorldRoutine()
    {
        fadeInBlack.Dispatch();
        
        yield return new WaitForSeconds(1f);
        
        closeUISelectWorld.Dispatch();
        
        loadWorld.Dispatch();
    }
}
