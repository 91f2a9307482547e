/*
 * Enters the pathway given at construction, together with its camera target. Execute stores the
 * pathway in the model at once. A coroutine then fades to black and signals entry, then either
 * moves the camera to the target or, for the drone pathway, disables it. It sends the model's
 * pathway data to the info UI, opens it and fades back.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TapPathwayCommand : Command
{
    [Inject] public IRoutineRunner routineRunner { get; set; }
    [Inject] public IModel model { get; set; }
    [Inject] public FadeInBlackSignal fadeInBlack { get; set; }
    [Inject] public FadeOutBlackSignal fadeOutBlack { get; set; }
    [Inject] public EnterPathwaySignal enterPathway { get; set; }
    [Inject] public MoveCameraToTargetSignal moveCameraToTarget { get; set; }
    [Inject] public OpenUIInfoSignal openUIInfo { get; set; }
    [Inject] public UpdateUIInfoPathwaySignal updateUIInfoPathway { get; set; }
    [Inject] public DisableCameraSignal disableCamera { get; set; }

    private PATHWAYS localPathway;
    private Transform localTarget;

    public TapPathwayCommand(PATHWAYS pathway, Transform target)
    {
        localPathway = pathway;
        localTarget = target;
    }
    
    public override void Execute()
    {
        // Set before the routine starts, so GetSelectedPathwayData below reads this pathway.
        model.SelectedPathway = localPathway;
        routineRunner.StartCoroutine(TapPathwayRoutine());        
    }

    private IEnumerator TapPathwayRoutine()
    {
        fadeInBlack.Dispatch();
        
        yield return new WaitForSeconds(1f);
        
        enterPathway.Dispatch();
        
        // The drone branch disables the camera instead of moving it. BackToWorldCommand re-enables
        // the camera for this same case, so both must stay in step.
        if (localPathway == PATHWAYS.Drone)
        {
        	disableCamera.Dispatch();
        }
        else
        {
	        moveCameraToTarget.Dispatch(localTarget);
        }
        
        updateUIInfoPathway.Dispatch(model.GetSelectedPathwayData());
        
        openUIInfo.Dispatch();
        
        yield return new WaitForSeconds(0.2f);

        fadeOutBlack.Dispatch();

    }
}
