// Stand-ins for the game's plug-ins: TextMesh Pro (TMPro.TextMeshPro), I2 Localization's
// LocalizationManager (the languages it is given, and the current one), the expansion-file
// downloader (GooglePlayDownloader), Google Tag Manager (TagManagerSettings, GTM_Singleton,
// TagManagerObject), and the empty namespaces SA_JsonParserTool and TemplateEngines.Runtime.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }
}

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static readonly List<string> _languages = new List<string>();
        static string _current;

        /// <summary>Adds a language, as a language source in the scene would hold it.</summary>
        public static void AddLanguage(string language) { if (!_languages.Contains(language)) _languages.Add(language); }
        public static List<string> GetAllLanguages() { return new List<string>(_languages); }
        public static string CurrentLanguage
        {
            get { return _current ?? (_languages.Count > 0 ? _languages[0] : ""); }
            set { if (_languages.Contains(value)) _current = value; }
        }
    }
}

namespace SA_JsonParserTool { static class Namespace { } }
namespace TemplateEngines.Runtime { static class Namespace { } }

/// <summary>The expansion (OBB) file lookup; its files sit under persistentDataPath here.</summary>
public static class GooglePlayDownloader
{
    public static string GetExpansionFilePath() { return Application.persistentDataPath; }
    public static string GetMainOBBPath(string expansionFilePath)
    {
        string[] files = Directory.Exists(expansionFilePath) ? Directory.GetFiles(expansionFilePath, "main.*.obb") : new string[0];
        return files.Length > 0 ? files[0] : null;
    }
}

public class TagManagerSettings
{
    public static TagManagerSettings Instance { get; } = new TagManagerSettings();
    /// <summary>The Tag Manager container's id, a setting.</summary>
    public string ContainerId { get; set; } = "";
}

public abstract class GTM_Singleton<T> : MonoBehaviour where T : GTM_Singleton<T>
{
    static T _instance;
    public static T Instance { get { return _instance ?? (_instance = new GameObject(typeof(T).Name).AddComponent<T>()); } }
    public abstract long GetLong(string key);
}

/// <summary>There is no Tag Manager service here: the container holds no value, and each lookup fails.</summary>
public class TagManagerObject : GTM_Singleton<TagManagerObject>
{
    public override long GetLong(string key) { throw new KeyNotFoundException(key); }
}
