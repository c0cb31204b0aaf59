/*
 * Parses a JSON array of banner records sent by the data connector and compares each record with
 * the cached list by uid and last update date. For each new or changed banner it creates a child
 * object with an ImageDownloader. Update then runs those downloaders as a throttled queue. Once
 * every downloader has finished or failed, Update hands the successful banners to the cache
 * manager and destroys the downloader objects. The isDownloadStarted flag links the response
 * handler to this per-frame loop.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one banner's parsed fields. The constructor sets index and clears every other field to
/// false, 0 or empty, so any key missing from the JSON keeps that default.
/// </summary>
public struct BannerInfo
{
	public int index;
	public int uid;
    public string bannerName;
    public bool arenaDisplay;
    public bool menuDisplay;
    public bool scoreDisplay;
    public string siteUrl;
    public string imageUrl;
    public bool usOnly;
    public string lastUpdateDate;
	
	public BannerInfo(int curIndex)
	{
		index = curIndex;
        arenaDisplay = menuDisplay = scoreDisplay = usOnly = false;
        uid = 0;
        siteUrl = imageUrl = lastUpdateDate = bannerName = String.Empty;
	}
}

public class BannerManager : MonoBehaviour
{
    /// <summary>
    /// Limits how many downloaders may be in OnProgrss status when Update starts new ones: it
    /// counts the running ones first and starts NotStatred ones only while that count is below this
    /// value.
    /// </summary>
    public const int MAX_NUMBER_OF_SIMULTENEOUS_DOWNLOADS = 3;

	/// <summary>
	/// Filled by UpdateBannerInfo and emptied by Update only after every entry is Finished or
	/// Failed.
	/// </summary>
	List<ImageDownloader> goDownloaders = new List<ImageDownloader>();

    public UnityDataConnector unityDataConnector;

    /// <summary>
    /// Set by UpdateBannerInfo when at least one banner needs downloading and cleared by Update
    /// after the results reach the cache; while it is false, Update does nothing.
    /// </summary>
    public bool isDownloadStarted = false;

    /// <summary>
    /// UpdateBannerInfo reads the cached list through this serialized reference, while Update
    /// writes results through CasheManager.Instance().
    /// </summary>
    [SerializeField]
    CasheManager CasheManagerScript = null;

    string log = String.Empty;    
	void Start () 
	{
        // Paired with the unsubscribe in OnDestroy so the connector stops calling back into a
        // destroyed component.
        unityDataConnector.BannerInformationRecieved += ResponceRecived;       
	}
	
	void Update () 
	{
		
        if (isDownloadStarted)
		{
            LogAgregator.Log("Send Banners to Cash!");

            var isDownloadCompliete = true;

            var numberOfSimultenousDownloads = 0;

			// Counts downloads still running from earlier frames before any new ones start.
			for(int i = 0; i < goDownloaders.Count; i++)
            {
                if (goDownloaders[i].currentStatus == DownloadStatus.OnProgrss)
                {
                    numberOfSimultenousDownloads++;
                }               
            }

            // Example: with one download running and four not started, this loop starts two, the
            // count reaches 3 and the loop stops; the other two wait for later frames.
            for (int i = 0; i < goDownloaders.Count && numberOfSimultenousDownloads < MAX_NUMBER_OF_SIMULTENEOUS_DOWNLOADS; i++)
            {
                if (goDownloaders[i].currentStatus == DownloadStatus.NotStatred)
                {
                    log += "Donload banner name: " + goDownloaders[i].bannerInfo.uid + "\n";

                    goDownloaders[i].DownloadImage();

                    numberOfSimultenousDownloads++;
                }
            }

			// Any downloader that is still NotStatred or OnProgrss keeps the batch open for
			// another frame.
			for(int i = 0; i < goDownloaders.Count; i++)
			{
                if (goDownloaders[i].currentStatus != DownloadStatus.Finished && goDownloaders[i].currentStatus != DownloadStatus.Failed)
				{
                    isDownloadCompliete = false;
				}
			}

            // An empty downloader list also counts as complete here.
            if (isDownloadCompliete)
			{
                List<BannerInfo> downloadedBannerInfoItems = new List<BannerInfo>();

				// Failed downloads are dropped, so only banners whose image finished are passed to
				// the cache.
				for(int i = 0; i < goDownloaders.Count; i++)
				{
                    if (goDownloaders[i].currentStatus == DownloadStatus.Finished)
					{
                        downloadedBannerInfoItems.Add(goDownloaders[i].bannerInfo);
					}
				}

				for(int i = goDownloaders.Count - 1; i > -1; i--)
				{
					UnityEngine.Object.Destroy(goDownloaders[i].gameObject);
				}
				goDownloaders.Clear();

                CasheManager.Instance().UpdateCashedList(downloadedBannerInfoItems);

				isDownloadStarted = false;

                LogAgregator.Log("Download is finished!!");
			}

        }

	}

    private void OnDestroy()
    {
        unityDataConnector.BannerInformationRecieved -= ResponceRecived;
    }
	
    private void ResponceRecived(string response)
    {
        LogAgregator.Log("BannerManager: responce Length: " + response.Length + "responce: " + response);


        // Expects the whole response to be a top-level JSON array whose elements are objects.
        JsonData[] bannerObjects = JsonMapper.ToObject<JsonData[]>(response);

        List<BannerInfo> bannerInfoItems = new List<BannerInfo>();


        for (int i = 0; i < bannerObjects.Length; i ++)
        {
            // index records the banner's position in the server array.
            BannerInfo bannerInfoItem = new BannerInfo(i);
                        
            if (bannerObjects[i].Keys.Contains("Banner Name"))
            {
                bannerInfoItem.bannerName = bannerObjects[i]["Banner Name"].ToString();
            }

            if (bannerObjects[i].Keys.Contains("URL"))
            {
                bannerInfoItem.siteUrl = bannerObjects[i]["URL"].ToString();
            }

            if (bannerObjects[i].Keys.Contains("UID"))
            {
                // A UID that is not a valid integer makes Int32.Parse throw, which ends handling
                // of the whole response before UpdateBannerInfo runs.
                bannerInfoItem.uid = Int32.Parse(bannerObjects[i]["UID"].ToString());
            }

            if (bannerObjects[i].Keys.Contains("Image URL"))
            {
                bannerInfoItem.imageUrl = bannerObjects[i]["Image URL"].ToString();
            }

            // Two keys fill lastUpdateDate; "Last Update Date" is read later, so when both are
            // present its value wins.
            if (bannerObjects[i].Keys.Contains("Last Updarte Date"))
            {
                bannerInfoItem.lastUpdateDate = bannerObjects[i]["Last Updarte Date"].ToString();
            }
            
            if (bannerObjects[i].Keys.Contains("Arena Display"))
            {
                // Only the exact string "Y" gives true; "y", "Yes" or any other value gives false.
                bannerInfoItem.arenaDisplay = bannerObjects[i]["Arena Display"].ToString() == "Y" ? true : false; 
            }

            if (bannerObjects[i].Keys.Contains("Menu Display"))
            {
                bannerInfoItem.menuDisplay = bannerObjects[i]["Menu Display"].ToString() == "Y" ? true : false; 
            }
            if (bannerObjects[i].Keys.Contains("Score Display"))
            {
                bannerInfoItem.scoreDisplay = bannerObjects[i]["Score Display"].ToString() == "Y" ? true : false; 
            }            
            if (bannerObjects[i].Keys.Contains("US only"))
            {
                bannerInfoItem.usOnly = bannerObjects[i]["US only"].ToString() == "Y" ? true : false; 
            }

            if (bannerObjects[i].Keys.Contains("Last Update Date"))
            {
                bannerInfoItem.lastUpdateDate = bannerObjects[i]["Last Update Date"].ToString();
            }

            bannerInfoItems.Add(bannerInfoItem);
        } 

        LogAgregator.Log("ssObjects.length: " + bannerObjects.Length);

        UpdateBannerInfo(bannerInfoItems);        
    }
	
    private void UpdateBannerInfo(List<BannerInfo> _bannerInfoItems)
	{
        for (int i = 0; i < _bannerInfoItems.Count; i++)
        {
            bool isItemNeedToBeCashed = false;

            //this code checks if items in the server-list are changed compered to items in local cash
            //item uid (from server) is unic
            var itemIndexInCasheIfItPresent = CasheManagerScript._cashedBannerInfoItems.FindIndex(x => (x.uid == _bannerInfoItems[i].uid));

            // The uid is matched against the cache; -1 means this banner has not been cached yet.
            if (itemIndexInCasheIfItPresent > -1)
            {
                LogAgregator.Log("Item " + _bannerInfoItems[i].bannerName + " is cashed. Need check if it is updated.");
                LogAgregator.Log("Length1: " + CasheManagerScript._cashedBannerInfoItems[itemIndexInCasheIfItPresent].lastUpdateDate.Length +
                    " Length2: " + _bannerInfoItems[i].lastUpdateDate.Length);


                // Both dates are trimmed and compared as plain strings, not parsed, so a
                // whitespace-only difference does not trigger a new download but any other textual
                // change does.
                var cachedDate = CasheManagerScript._cashedBannerInfoItems[itemIndexInCasheIfItPresent].lastUpdateDate.Trim();
                var serverDate = _bannerInfoItems[i].lastUpdateDate.Trim();

                if (!cachedDate.Equals(serverDate))
                {
                    LogAgregator.Log("!!!! str1.Equals(str2) == false Str1: " + cachedDate + " Str2: " + serverDate);

                    isItemNeedToBeCashed = true;
                }
                else
                {
                    LogAgregator.Log("!!!! str1.Equals(str2) != false Str1: " + cachedDate + " Str2: " + serverDate);
                }
            }
            else
            {
                // A banner that is not in the cache is always downloaded.
                isItemNeedToBeCashed = true;
            }

            if (isItemNeedToBeCashed)
            {
                // Setting the flag makes Update start this batch on the next frame.
                isDownloadStarted = true;

                LogAgregator.Log("__Download and add Item " + _bannerInfoItems[i].bannerName + " to cash.");

				var downloadGO = new GameObject("Download item: " + _bannerInfoItems[i].uid);
				// Parenting the object under this manager keeps the downloader objects grouped
				// until Update destroys them.
				downloadGO.transform.parent = transform;
				var downloader = downloadGO.AddComponent<ImageDownloader>();
				
				// The download is not started here; Update calls DownloadImage when a slot under
				// the limit is free.
				downloader.imageUrl = _bannerInfoItems[i].imageUrl;
                downloader.bannerInfo = _bannerInfoItems[i];
				
				goDownloaders.Add(downloader);


            }
        }

        LogAgregator.Log("Cash is updated! - Continue work...");
    }

}
