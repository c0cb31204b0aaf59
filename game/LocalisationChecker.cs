/*
 * Reads the system language once, at static initialisation, and returns that cached value
 * thereafter.
 */
using System;

using UnityEngine;
using UnityEngine.Advertisements;

using Object = UnityEngine.Object;

public class LocalisationChecker 
{
    static SystemLanguage _locale = Application.systemLanguage;

    public static SystemLanguage GetLanguage()
    {
        return _locale;
    }
}
