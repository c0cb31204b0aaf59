using System;
using System.Collections;
using LitJson;
using UnityEngine;

/// <summary>
/// Fetches the banner sheet's rows and the prompt sheet's rows (JSON arrays) from their URLs and
/// hands them on: banners to BannerManager, prompts to PromptManager (through PlayerPrefs
/// "Response") and to LocalizationDownloader.
/// </summary>
public class UnityDataConnector : MonoBehaviour
{
    public string bannerSheetUrl;
    public string promptSheetUrl;
    public GameObject dataDestinationObject;
    public string lastUpdate;

    public event Action<string> BannerInformationRecieved = delegate { };
    public event Action<string> LocalizationRecieved = delegate { };

    void Start()
    {
        StartCoroutine(GetBannerRows());
        StartCoroutine(GetPromptRows());
    }

    IEnumerator GetBannerRows()
    {
        WWW www = new WWW(bannerSheetUrl);
        yield return www;
        if (www.error != null)
        {
            LogAgregator.Log("Banner rows not loaded: " + www.error);
            yield break;
        }
        BannerInformationRecieved(www.text);
    }

    IEnumerator GetPromptRows()
    {
        WWW www = new WWW(promptSheetUrl);
        yield return www;
        if (www.error != null)
        {
            LogAgregator.Log("Prompt rows not loaded: " + www.error);
            yield break;
        }
        PlayerPrefs.SetString("Response", www.text);
        LocalizationRecieved(www.text);
        dataDestinationObject.SendMessage("DoSomethingWithTheData", JsonMapper.ToObject<JsonData[]>(www.text));
    }
}
