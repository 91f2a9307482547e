/*
 * Leaves a panorama view behind a black fade. After one second it sends the exit-panorama signal
 * and puts the default panorama material from Resources back as the scene skybox. It then waits
 * 0.2 seconds and fades back in, all as a coroutine on the routine runner.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class BackToPathwayCommand : Command
{
    [Inject] public IRoutineRunner routineRunner { get; set; }
    [Inject] public IModel model { get; set; }
    [Inject] public FadeInBlackSignal fadeInBlack { get; set; }
    [Inject] public FadeOutBlackSignal fadeOutBlack { get; set; }
    [Inject] public ExitPanoramaSignal exitPanorama { get; set; }
    
    /// <summary>
    /// Resources path of the skybox material that TapPanoramaCommand replaces with a pathway
    /// panorama.
    /// </summary>
    private const string DEFAULT_PANORAMA = "Panoramas/Default";
    
    private Material localPanoMaterial;
    
    public override void Execute()
    {
        routineRunner.StartCoroutine(BackToPathwayRoutine());        
    }

    private IEnumerator BackToPathwayRoutine()
    {
        fadeInBlack.Dispatch();
        
        yield return new WaitForSeconds(1f);

        exitPanorama.Dispatch();
        
        localPanoMaterial = Resources.Load<Material>(DEFAULT_PANORAMA);
        RenderSettings.skybox = localPanoMaterial;
        
        yield return new WaitForSeconds(0.2f);

        fadeOutBlack.Dispatch();

    }
}
