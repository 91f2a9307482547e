// Stand-in for the asset-bundle manager and its bundle server (AssetBundles): nothing is
// downloaded; a bundle's level is loaded as a scene through SceneManager. It is not the manager's
// code.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
    /// <summary>
    /// Run through StartCoroutine; it ends once the operation is done.
    /// </summary>
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        public object Current => null;

        public bool MoveNext() => !IsDone();

        public void Reset()
        {
        }

        public abstract bool IsDone();
    }

    public class AssetBundleLoadManifestOperation : AssetBundleLoadOperation
    {
        public override bool IsDone() => true;
    }

    public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
    {
        readonly AsyncOperation operation;

        public AssetBundleLoadLevelOperation(string levelName, bool isAdditive)
        {
            operation = SceneManager.LoadSceneAsync(levelName, isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
        }

        public override bool IsDone() => operation.isDone;
    }

    public static class AssetBundleManager
    {
        public static string BaseDownloadingURL { get; private set; }

        public static void SetSourceAssetBundleURL(string url) => BaseDownloadingURL = url;

        public static AssetBundleLoadManifestOperation Initialize() => new AssetBundleLoadManifestOperation();

        public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
        {
            return new AssetBundleLoadLevelOperation(levelName, isAdditive);
        }
    }
}
