/*
 * Collects log lines into a static string and, when isShowLog is set, draws that string in an
 * on-screen scroll view. Log keeps nothing, not even the Debug.Log call, until some instance has
 * run Start, because it checks the stored instance first.
 */
using UnityEngine;

public class LogAgregator : MonoBehaviour {
    [SerializeField]
    bool isShowLog;

    static LogAgregator _instance;

    public static string logSummary = string.Empty;

    public Vector2 scrollPosition = Vector2.zero;
	void Start () {
        _instance = this;
        DontDestroyOnLoad(this);
	}

    void OnGUI()
    {
        if(isShowLog)
        {
            // The scroll content is fixed at 220 by 5000 units, so text past that height cannot be
            // scrolled to.
            scrollPosition = GUI.BeginScrollView(new Rect(10, 10, Screen.width/2 + 200, Screen.height - 20), scrollPosition, new Rect(0, 0, 220, 5000));
            GUI.Label(new Rect(5, 5, Screen.width/2 + 200 - 30, 5000), logSummary);
            GUI.EndScrollView();
        }
    }

    static LogAgregator GetInstance()
    {
        return _instance;
    }
    
    public static void Log(string logStr)
    {
        if(GetInstance() != null)
        {

            Debug.Log(logStr);

            logSummary = logSummary + logStr + "\n";
        }
    }
}
