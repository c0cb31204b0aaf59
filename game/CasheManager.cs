/*
 * Keeps a cache of banner records and their images for the game's banner slots. On Start it reads
 * a saved JSON list from persistent storage, parses it into BannerInfo records and passes them to
 * UpdateCashedList. UpdateCashedList picks the new or changed records and hands them to a
 * coroutine that loads each uid's PNG from persistentDataPath. Loaded records go into
 * _cashedBannerInfoItems and their textures into loadedTexture, keyed by uid; the list is then
 * written back to disk and banner menus are told to refresh. Lookups by uid and location read
 * those two collections, with uid 0 meaning the default banner.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;
using LitJson;
using System.Collections;

public class CasheManager : MonoBehaviour {


    /// <summary>
    /// Records whose images have loaded. CoLoadBannes removes any entry with the same uid before
    /// adding, so that path keeps one entry per uid.
    /// </summary>
    [SerializeField]
    public List<BannerInfo> _cashedBannerInfoItems = new List<BannerInfo>();
    private static CasheManager _instance = null;
    [SerializeField]
    public Dictionary<int, Texture2D> loadedTexture = new Dictionary<int, Texture2D>();
    [SerializeField]
    private Texture2D defaultTexture;
    [SerializeField]
    private BannerManager BannerManagerScript;
    /// <summary>
    /// _instance is only set in Start, so this returns null until this component's Start has run.
    /// </summary>
    public static CasheManager Instance() {
        return _instance;
    }

    void Start() {
        _instance = this;
        string data = LoadCashedData();
        LogAgregator.Log("loadede data: " + data);
        List<BannerInfo> localItems = ConvertStringToBannerList(data);

        UpdateCashedList(localItems);
    }

    /// <summary>
    /// A banner is queued if its uid is not cached yet or its lastUpdateDate string differs from
    /// the cached one; unchanged banners are skipped. Example: cached uid 5 with date A, and
    /// incoming uid 5 with date B plus uid 7, gives a queue of 5 and 7.
    /// </summary>
    public void UpdateCashedList(List<BannerInfo> banners) {
        List<BannerInfo> itemsToDownload = new List<BannerInfo>();

        foreach (BannerInfo bannerItem in banners) {
            int index = _cashedBannerInfoItems.FindIndex(x => x.uid == bannerItem.uid);

            if (index > -1) {
                if (_cashedBannerInfoItems[index].lastUpdateDate != bannerItem.lastUpdateDate) {
                    itemsToDownload.Add(bannerItem);
                }
            } else {
                itemsToDownload.Add(bannerItem);
            }
        }

        LoadBannes(itemsToDownload);

    }

    public void LoadBannes(List<BannerInfo> itemsToDownload) {
        StartCoroutine(CoLoadBannes(itemsToDownload));
    }

    /// <summary>
    /// Loads the images one after another, waiting on each WWW before starting the next; a failed
    /// load only logs and leaves that record out of the cache.
    /// </summary>
    public IEnumerator CoLoadBannes(List<BannerInfo> itemsToDownload) {
        for (int it = 0; it < itemsToDownload.Count; it++) {
            BannerInfo currentItem = itemsToDownload[it];
            int currentItemUid = currentItem.uid;
            // Images are read from the local file persistentDataPath/<uid>.png, so uid 12 maps to
            // .../12.png.
            string _url = "file:///";
            _url += Application.persistentDataPath + "/" + currentItemUid + ".png";

            LogAgregator.Log("Path to image #" + it + " with url: " + _url);

            WWW loader = new WWW(_url);
            yield return loader;

            if (loader.error == null) {
                Texture2D adjustedTexture = loader.texture;
                LogAgregator.Log("Photo was opened: " + _url);

                // Removing the old record first and then appending replaces it with the newer data
                // and moves it to the end of the list.
                int itemIndex = _cashedBannerInfoItems.FindIndex(banner => banner.uid == itemsToDownload[it].uid);
                if (itemIndex > -1) {
                    _cashedBannerInfoItems.RemoveAt(itemIndex);
                }
                _cashedBannerInfoItems.Add(itemsToDownload[it]);
                loadedTexture[itemsToDownload[it].uid] = adjustedTexture;

                UnityEngine.Object.DestroyImmediate(loader.texture);
                loader.Dispose();
                loader = null;
            } else {
                LogAgregator.Log("Photo wasn't loaded!" + _url);
                loader.Dispose();
            }
        }

        // Runs once after every item is processed, so menus still showing the default texture can
        // switch to a newly loaded one.
        BannerMenuController[] bannerControllers = FindObjectsOfType<BannerMenuController>();

        foreach (BannerMenuController itBannerController in bannerControllers) {
            itBannerController.SetNextTextureIfCurrentDefault();
        }

        // Saving after the loop means the file holds only records already cached plus those whose
        // image loaded in this run.
        SaveCashedData();
    }

    public void SaveCashedData() {
        string res = JsonMapper.ToJson(_cashedBannerInfoItems);

        // OpenOrCreate does not truncate, so a shorter write can leave old bytes after it.
        // ReadString reads only the length-prefixed string that Write produced, so those bytes are
        // not read back.
        using(Stream file = File.Open(Application.persistentDataPath + "/filename.dat", FileMode.OpenOrCreate)) {
            BinaryWriter writer = new BinaryWriter(file);
            writer.Write(res);
            writer.Flush();
        }
    }

    public string LoadCashedData() {
        string loadedCache;

        // With no saved file the method returns an empty string instead of reading.
        if (File.Exists(Application.persistentDataPath + "/filename.dat")) {


            using(Stream file = File.Open(Application.persistentDataPath + "/filename.dat", FileMode.Open)) {
                BinaryReader reader = new BinaryReader(file);
                loadedCache = reader.ReadString();
            }

        } else {
            loadedCache = string.Empty;
        }

        return loadedCache;
    }

    /// <summary>
    /// Builds one BannerInfo per JSON array element, setting only the fields whose keys are
    /// present. uid goes through int.Parse, so a non-numeric value throws.
    /// </summary>
    public static List<BannerInfo> ConvertStringToBannerList(string response) {
        JsonData[] json = JsonMapper.ToObject<JsonData[]>(response);
        List<BannerInfo> localItems = new List<BannerInfo>();

        if (json != null) {
            for (int i = 0; i < json.Length; i++) {
                BannerInfo item = new BannerInfo(i);

                if (json[i].Keys.Contains("bannerName")) {
                    item.bannerName = json[i]["bannerName"].ToString();
                }

                if (json[i].Keys.Contains("siteUrl")) {
                    item.siteUrl = json[i]["siteUrl"].ToString();
                }

                if (json[i].Keys.Contains("uid")) {
                    item.uid = int.Parse(json[i]["uid"].ToString());
                }
                if (json[i].Keys.Contains("imageUrl")) {
                    item.imageUrl = json[i]["imageUrl"].ToString();
                }

                if (json[i].Keys.Contains("lastUpdateDate")) {
                    item.lastUpdateDate = json[i]["lastUpdateDate"].ToString();
                }

                if (json[i].Keys.Contains("arenaDisplay")) {
                    // Each display flag is true only when the value's text is exactly "True",
                    // which is how a JSON true prints; any other value sets it false.
                    item.arenaDisplay = json[i]["arenaDisplay"].ToString() == "True";
                }

                if (json[i].Keys.Contains("menuDisplay")) {
                    item.menuDisplay = json[i]["menuDisplay"].ToString() == "True";
                }



                if (json[i].Keys.Contains("scoreDisplay")) {
                    item.scoreDisplay = json[i]["scoreDisplay"].ToString() == "True";
                }

                if (json[i].Keys.Contains("usOnly")) {
                    item.usOnly = json[i]["usOnly"].ToString() == "True";
                }
                localItems.Add(item);
            }
        }

        return localItems;
    }

    /// <summary>
    /// Filters the cache to banners enabled for the given location. usOnly banners pass only on a
    /// USA build, and the others always pass.
    /// </summary>
    public int GetNextUID(int currentUid, BannerLocation currentLocation, int direction = 1) {
        int currentUidIndex = 0;
        int nextUID;
        int bannerListCount;
        List<BannerInfo> bannerList = new List<BannerInfo>();
        bool isUsaLocation = GeolocationObject.Instance().IsUsaBuild();

        switch (currentLocation) {
            case BannerLocation.DifficultyLevelPopup:
                bannerList = _cashedBannerInfoItems.Select(x => x).Where(x => x.menuDisplay && ((x.usOnly && isUsaLocation && x.usOnly) || !x.usOnly)).ToList();
                break;
            case BannerLocation.ResultPopup:
                bannerList = _cashedBannerInfoItems.Select(x => x).Where(x => x.scoreDisplay && ((x.usOnly && isUsaLocation && x.usOnly) || !x.usOnly)).ToList();
                break;
            case BannerLocation.Arena:
                bannerList = _cashedBannerInfoItems.Select(x => x).Where(x => x.arenaDisplay && ((x.usOnly && isUsaLocation && x.usOnly) || !x.usOnly)).ToList();
                break;
        }

        // uid 0 means nothing is shown yet, so a random banner is picked from the filtered list,
        // or 0 if that list is empty.
        if (currentUid == 0) {
            bannerListCount = bannerList.Count();
            if (bannerListCount > 0) {
                int currentItemRandomIndex = UnityEngine.Random.Range(0, bannerListCount);
                nextUID = bannerList[currentItemRandomIndex].uid;
            } else {
                nextUID = 0;
            }
        } else {
            currentUidIndex = bannerList.FindIndex(banner => banner.uid == currentUid);
            if (currentUidIndex > -1) {
                // Adding Count before the modulo lets the index wrap backwards without going
                // negative for direction down to -Count. Example: with 4 banners, index 0 and
                // direction -1 give (0+4-1)%4 = 3; index 3 and direction 1 give (3+4+1)%4 = 0.
                int nextItemIndex = (currentUidIndex + bannerList.Count() + direction) % bannerList.Count();
                nextUID = bannerList[nextItemIndex].uid;
            } else {
                nextUID = 0; //show default banner.
            }
        }

        return nextUID;
    }

    /// <summary>
    /// uid 0 returns defaultTexture. Any other uid must already be in loadedTexture, since the
    /// dictionary indexer throws on a missing key.
    /// </summary>
    public Texture2D GetTextureByUID(int currentUid) {
        Texture2D texture;
        if (currentUid == 0) {
            texture = defaultTexture;
        } else {
            int currentUidIndex = _cashedBannerInfoItems.FindIndex(banner => banner.uid == currentUid);
            texture = loadedTexture[currentUid];
        }

        return texture;
    }

    /// <summary>
    /// uid 0 yields a fresh BannerInfo(0). A non-zero uid must be cached, because FindIndex returns
    /// -1 otherwise and the list indexer throws.
    /// </summary>
    public BannerInfo GetBannerInfoByUID(int currentUid) {
        BannerInfo bannerInfo;

        if (currentUid == 0) {
            bannerInfo = (new BannerInfo(0));
        } else {
            int currentUidIndex = _cashedBannerInfoItems.FindIndex(banner => banner.uid == currentUid);
            bannerInfo = _cashedBannerInfoItems[currentUidIndex];
        }

        return bannerInfo;
    }

    public Texture2D GetTexture(int currentUid, BannerLocation currentLocation) {
        // For a missing uid, FirstOrDefault returns a default pair whose Value is null, so the
        // method falls back to defaultTexture.
        KeyValuePair<int, Texture2D> kvp = loadedTexture.FirstOrDefault(x => x.Key == currentUid);
        Texture2D currentTexture = kvp.Value;
        if (currentTexture == null) {
            currentTexture = defaultTexture;
        }
        return currentTexture;
    }
}
