using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Downloads one banner's image to persistentDataPath as "&lt;uid&gt;.png", where CasheManager
/// loads it.
/// </summary>
public class ImageDownloader : MonoBehaviour
{
    public string imageUrl;
    public BannerInfo bannerInfo;
    public DownloadStatus currentStatus = DownloadStatus.NotStatred;

    public void DownloadImage()
    {
        currentStatus = DownloadStatus.OnProgrss;
        StartCoroutine(Download());
    }

    IEnumerator Download()
    {
        WWW www = new WWW(imageUrl);
        yield return www;
        // On error nothing is written and the status becomes Failed; there is no retry.
        if (www.error != null)
        {
            LogAgregator.Log("Image not downloaded: " + imageUrl + " " + www.error);
            currentStatus = DownloadStatus.Failed;
            yield break;
        }
        // The file name comes only from uid, so a later download for the same uid overwrites it.
        File.WriteAllBytes(Application.persistentDataPath + "/" + bannerInfo.uid + ".png", www.bytes);
        currentStatus = DownloadStatus.Finished;
    }
}
