/*
 * Listens for localization responses from a UnityDataConnector and turns JSON rows into prompt
 * items and saved settings. Start subscribes, OnDestroy unsubscribes, and the handler only logs
 * the response. DoSomethingWithTheData walks the rows. A row with lastUpdateDate updates the
 * connector and PlayerPrefs and is then skipped. Other rows fill a PromptItem from named columns,
 * and the first row carrying Prompts Enabled sets the prompt switches in PlayerPrefs.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class LocalizationDownloader : MonoBehaviour {

    public UnityDataConnector unityDataConnector;
    private bool _showPromptsFlagChecked = false;
    void Start() {
        unityDataConnector.LocalizationRecieved += ResponceRecived;
    }

    void OnDestroy() {
        // Unsubscribing here stops the connector from keeping a reference to a destroyed component
        // and calling into it.
        unityDataConnector.LocalizationRecieved -= ResponceRecived;
    }

    private void ResponceRecived(string response)
    {
        Debug.Log("responce Length: " + response.Length + "responce: " + response);

    }

    public void DoSomethingWithTheData(JsonData[] ssObjects)
    {
        Debug.Log("size: " + ssObjects.Length);
        List<PromptItem> items = new List<PromptItem>();
            for (int i = 0; i < ssObjects.Length; i++)
            {
            PromptItem item = new PromptItem();


            if (ssObjects[i].Keys.Contains("lastUpdateDate")) {
                unityDataConnector.lastUpdate = ssObjects[i]["lastUpdateDate"].ToString();
                PlayerPrefs.SetString("lastUpdateDate", unityDataConnector.lastUpdate);
                Debug.Log("Last update date updated:" + unityDataConnector.lastUpdate);
                // A lastUpdateDate row holds metadata, so continue keeps it out of the prompt
                // items.
                continue;
            }

                if (ssObjects[i].Keys.Contains("Question Text"))
                    item.questionText = ssObjects[i]["Question Text"].ToString();

                if (ssObjects[i].Keys.Contains("Response Type"))
                    item.responseType = ssObjects[i]["Response Type"].ToString();

                if (ssObjects[i].Keys.Contains("Response Text"))
                    item.responseText = ssObjects[i]["Response Text"].ToString();

                if (ssObjects[i].Keys.Contains("Feedback Style"))
                    item.feedbackStyle = ssObjects[i]["Feedback Style"].ToString();

                if (ssObjects[i].Keys.Contains("Feedback is"))
                    item.feedbackIs = ssObjects[i]["Feedback is"].ToString();

                if (ssObjects[i].Keys.Contains("Delivery Phase"))
                    item.deliveryPhase = ssObjects[i]["Delivery Phase"].ToString();

                if (ssObjects[i].Keys.Contains("Positions"))
                    item.position = ssObjects[i]["Positions"].ToString();

                // _showPromptsFlagChecked is an instance field, so only the first such row across
                // every call on this component is applied.
                if (ssObjects[i].Keys.Contains("Prompts Enabled") && !_showPromptsFlagChecked) {
                _showPromptsFlagChecked = true;
                var promptsEnabledText = ssObjects[i]["Prompts Enabled"].ToString();
                // The comparison ignores case: "No" or "NO" turn prompts off, and any other text,
                // including an empty string, turns them on.
                if (promptsEnabledText.ToLower() == "no") {
                    
                    PlayerPrefs.SetString("PromptsEnabled", "OFF");
                    PlayerPrefs.SetString("PromptsEnabledInSettings", "OFF");
                } else {
                    Debug.Log("Prompts enabled from json");
                    PlayerPrefs.SetString("PromptsEnabled", "ON");
                    PlayerPrefs.SetString("PromptsEnabledInSettings", "ON");
                }
                
            }

            items.Add(item);
            }
        Debug.LogWarning("Data recived and needs to be poceded!");
    }
}
