/*
 * Cycles the active I2 Localization language forwards or backwards through the list of all
 * languages, wrapping at both ends, and shows the chosen language's name in the label.
 */
using UnityEngine;
using System;
using I2.Loc;
using System.Collections.Generic;

public class LocalizationController : MonoBehaviour {
    
    public UILabel languageLabel;

    public void NextLanguage()
    {
        string curLanguage = LocalizationManager.CurrentLanguage;
        List<string> languages = LocalizationManager.GetAllLanguages();
        int index = languages.FindIndex(x => x == curLanguage);
        // From the last language the modulo wraps to the first; for example, index 2 of 3 gives 0.
        // If the current language is not listed, FindIndex gives -1 and the result is 0.
        int nextIndex = (index + 1) % languages.Count;
        LocalizationManager.CurrentLanguage = languages[nextIndex];
        languageLabel.text = LocalizationManager.CurrentLanguage;
    }

    public void PreviousLanguage()
    {
        string curLanguage = LocalizationManager.CurrentLanguage;
        List<string> languages = LocalizationManager.GetAllLanguages();
        int index = languages.FindIndex(x => x == curLanguage);
        // From the first language this wraps to the last; for example, index 0 of 3 gives 2.
        int previousIndex = (index == 0) ? (index - 1 + languages.Count) : (index - 1);
        LocalizationManager.CurrentLanguage = languages[previousIndex];
        languageLabel.text = LocalizationManager.CurrentLanguage;
    }

    public void Start()
    {
        languageLabel.text = LocalizationManager.CurrentLanguage;
    }
}
