/*
 * Fades the screen to black, waits 1.5 seconds, then fades back in. The sequence runs as a
 * coroutine on the injected routine runner, so Execute returns at once.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class BackToInteractionModeCommand : Command
{
    [Inject] public IRoutineRunner routineRunner { get; set; }
    [Inject] public IModel model { get; set; }
    [Inject] public FadeInBlackSignal fadeInBlack { get; set; }
    [Inject] public FadeOutBlackSignal fadeOutBlack { get; set; }
    [Inject] public OpenUILoadingSignal openUILoading { get; set; }
    [Inject] public CloseUILoadingSignal closeUILoading { get; set; }
    
    public override void Execute()
    {
        routineRunner.StartCoroutine(BackToInteractionModeRoutine());        
    }

    private IEnumerator BackToInteractionModeRoutine()
    {
        fadeInBlack.Dispatch();
     
        // The fade-out is sent only after this delay, so the black screen lasts at least 1.5
        // seconds.
        yield return new WaitForSeconds(1.5f);
        
        fadeOutBlack.Dispatch();

    }
}
