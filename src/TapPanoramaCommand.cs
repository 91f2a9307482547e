/*
 * Enters the selected pathway's panorama. It fades to black, waits a second and signals entry,
 * then sets the skybox to the panorama material from Resources and fades back after 0.2 seconds.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TapPanoramaCommand : Command
{
    [Inject] public IRoutineRunner routineRunner { get; set; }
    [Inject] public IModel model { get; set; }
    [Inject] public FadeInBlackSignal fadeInBlack { get; set; }
    [Inject] public FadeOutBlackSignal fadeOutBlack { get; set; }
    [Inject] public EnterPanoramaSignal enterPanorama { get; set; }
    private string localPanoPath;
    private Material localPanoMaterial;

    public override void Execute()
    {
    	// The path is built at tap time, so the pathway selected now picks the panorama. For
    	// example, a panorama name X gives Panoramas/X.
    	localPanoPath = "Panoramas/" + model.GetSelectedPathwayPanoramaName();
        routineRunner.StartCoroutine(TapPanoramaRoutine());        
    }

    private IEnumerator TapPanoramaRoutine()
    {
        fadeInBlack.Dispatch();
        
        yield return new WaitForSeconds(1f);
        
        enterPanorama.Dispatch();
        
        localPanoMaterial = Resources.Load<Material>(localPanoPath);
        RenderSettings.skybox = localPanoMaterial;
        
        yield return new WaitForSeconds(0.2f);

        fadeOutBlack.Dispatch();

    }
}
