/*
 * Start-up sequence run as a coroutine. It initialises model data, points the asset bundle manager
 * at the remote bundle source and waits for its manifest, then additively loads the UI scene. A
 * saved flag then chooses between opening a warning and opening world selection. Finally the
 * splash screen shows for three seconds.
 */
using strange.extensions.command.impl;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using AssetBundles;

public class StartUpCommand : Command
{
    [Inject] public IRoutineRunner routineRunner { get; set; }
    [Inject] public IModel model { get; set; }
    [Inject] public OpenUISplashSignal openUISplashSignal { get; set; }
	[Inject] public CloseUISplashSignal closeUISplashSignal { get; set; }
	[Inject] public OpenWarningSignal OpenWarning { get; set; }
	[Inject] public OpenUIWorldSelectionSignal OpenUIWorldSelection { get; set; }

    private float delay = 3f;
    /// <summary>
    /// PlayerPrefs key, created as 0 on first run. Only 0 opens the warning; any other stored value
    /// opens world selection.
    /// </summary>
    private string DATA_DOWNLOADED = "DataDownloaded";
    
    public override void Execute()
    {
        routineRunner.StartCoroutine(MainStartSetup());        
    }
    
    private IEnumerator MainStartSetup()
    {
        model.InitData();
        
        yield return routineRunner.StartCoroutine(Initialize());

        yield return SceneManager.LoadSceneAsync("UI", LoadSceneMode.Additive);
        
        if (!PlayerPrefs.HasKey(DATA_DOWNLOADED))
        {
	        PlayerPrefs.SetInt(DATA_DOWNLOADED, 0);
	        PlayerPrefs.Save();
        }
        
        if (PlayerPrefs.GetInt(DATA_DOWNLOADED) == 0)
        {
	        OpenWarning.Dispatch();
        }
        else
        {
	        OpenUIWorldSelection.Dispatch();
        }

        // The splash opens after the warning or selection panel, and it closes after delay
        // seconds.
        openUISplashSignal.Dispatch();
        
        yield return new WaitForSeconds(delay);

        closeUISplashSignal.Dispatch();

        yield return null;
    }

    protected IEnumerator Initialize()
    {
		AssetBundleManager.SetSourceAssetBundleURL("https://assetbundles.example/bundles/");
		AssetBundleLoadManifestOperation request = AssetBundleManager.Initialize();
        // A null manifest request skips the wait, and the routine ends at once.
        if (request != null)
        {
	        yield return routineRunner.StartCoroutine(request);
        }
    }
}
