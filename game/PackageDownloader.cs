/*
 * Start logs a message and loads SplashScene at once. When LoadLevelAfterDownload runs as a
 * coroutine, it instead polls until GooglePlayDownloader reports a main OBB path, and then loads
 * the same scene.
 */
using UnityEngine;
using System.Collections;

public class PackageDownloader : MonoBehaviour
{
    void Start ()
    {
        Debug.Log("PackageDownloader start");

        Application.LoadLevel("SplashScene");
    }
	
    IEnumerator LoadLevelAfterDownload()
    {
        LogAgregator.Log("Started LoadLevelAfterDownload");
        var expPath = GooglePlayDownloader.GetExpansionFilePath();
        string mainPath = null;

        // The wait comes before the first check, so at least one second passes even if the path is
        // already available.
        do
        {
            yield return new WaitForSeconds(1);
            mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
        }
        while(mainPath == null);

        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel("SplashScene");
    }
}
