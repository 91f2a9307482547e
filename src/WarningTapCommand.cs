using System.Collections;
using strange.extensions.command.impl;
using AssetBundles;
using UnityEngine;
using UnityEngine.SceneManagement;

// A command is fired from a signal. The command's Execute method is the start point of the logic.
//
// Commands have full access to everything and can safely cross-reference between different model
// objects. This should be your base for complex logic arbitration.
public class WarningTapCommand : Command
{
    /// <summary>
    /// Set from the constructor argument; true starts the downloads, false quits the application.
    /// </summary>
    private bool localValue;

    [Inject]
    public IRoutineRunner RoutineRunner { get; set; }

    [Inject]
    public IModel Model { get; set; }

    [Inject]
    public FadeInBlackSignal FadeInBlack { get; set; }

    [Inject]
    public FadeOutBlackSignal FadeOutBlack { get; set; }

    [Inject]
    public OpenUILoadingSignal OpenUILoading { get; set; }

    [Inject]
    public CloseUILoadingSignal CloseUILoading { get; set; }

    [Inject]
    public CloseWarningSignal CloseWarning { get; set; }

    [Inject]
    public OpenUIWorldSelectionSignal OpenUIWorldSelection { get; set; }

    [Inject]
    public AddDebugLineSignal AddDebugLine { get; set; }

    string DATA_DOWNLOADED = "DataDownloaded";

    bool downloadFailed;

    /// <summary>
    /// The value is the bool carried by the signal that fires this command.
    /// </summary>
    public WarningTapCommand(bool value)
    {
        Debug.LogFormat(">>> WarningTapCommand: Value {0}", value);
        this.localValue = value;
    }

    public override void Execute()
    {
        // Execute returns at once; the work runs as a coroutine on the injected runner so the
        // downloads can span frames.
        RoutineRunner.StartCoroutine(WarningTapCommandRoutine());
    }

    IEnumerator WarningTapCommandRoutine()
    {
        Debug.Log(">>> WarningTapCommand.WarningTapCommandRoutine");

        // Each download is awaited before the next starts, so the packages load one at a time in
        // this order.
        if (localValue)
        {
            CloseWarning.Dispatch();
            
            OpenUILoading.Dispatch();

            yield return RoutineRunner.StartCoroutine(DownloadABScene("ab_rural", "Rural", true));
            yield return RoutineRunner.StartCoroutine(DownloadABScene("ab_rural_ar", "ARRural", true));
            yield return RoutineRunner.StartCoroutine(DownloadABScene("ab_infrastructure", "Infrastructure", true));
            yield return RoutineRunner.StartCoroutine(DownloadABScene("ab_infrastructure_ar", "ARInfrastructure", true));
            yield return RoutineRunner.StartCoroutine(DownloadABScene("ab_property", "Property", true));
            yield return RoutineRunner.StartCoroutine(DownloadABScene("ab_property_ar", "ARProperty", true));
            
            // The flag is written only after all six downloads have been awaited, and only if each
            // package gave a load request, so an interrupted or failed run leaves it unset.
            if (!downloadFailed)
                PlayerPrefs.SetInt(DATA_DOWNLOADED, 1);
            
            PlayerPrefs.Save();

            OpenUIWorldSelection.Dispatch();

            CloseUILoading.Dispatch();
        }
        else 
        {
            Application.Quit();
        }

        // Reached on both branches.
        yield return null;
    }

    /// <summary>
    /// Loads the named scene from its package additively, then unloads it, so the package is
    /// fetched and cached without leaving the scene open.
    /// </summary>
    IEnumerator DownloadABScene(string abScene, string sceneName, bool isAdditive)
    {
        AssetBundles.AssetBundleLoadOperation request = AssetBundles.AssetBundleManager.LoadLevelAsync(abScene, sceneName, isAdditive);
        // A null request ends this step, marked as failed, and the caller moves on to the next package.
        if (request == null)
        {
            downloadFailed = true;
            yield break;
        }

        yield return RoutineRunner.StartCoroutine(request);

        // wait a sec before doing anything
        yield return new WaitForSeconds(0.5f);

        // The name must match the scene inside the package, or the unload has nothing to act on.
        yield return SceneManager.UnloadSceneAsync(sceneName);

        // Frees assets left over by the scene just unloaded before the next package loads.
        yield return Resources.UnloadUnusedAssets();
    }
}
