/*
 * Holds HUD text in German and English, keyed by the constants in LocalizationHudKeys. The
 * language table is chosen from Application.systemLanguage on every lookup, so a change of system
 * language takes effect at the next call. The lazily created static instance builds both
 * dictionaries once.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Every constant here has an entry in both tables, so a lookup by any of them succeeds in either
/// language.
/// </summary>
public class LocalizationHudKeys
{
    public const string congratulations="congratulations";
	public const string successfulPassesAgainst="passes_against";
	public const string attempts="attempts";
	public const string yourScoreOnDoubleOrNothing="score_on_double";
	public const string yourScoreOnTimedChallengeIs="score_on_time";
	public const string yourScoreOnBestOfTenIs="score_on_ten";
	public const string congratsForHighscore="congrats_for_score";
	public const string tryNewLevel="try_new_diff_level";	
	public const string successfulPasses="successful_passes";
	public const string difficulty="difficulty";
	public const string position="position";
	public const string score="score";
	
}

public class LocalizationHud  {
	
	Dictionary<string,string> en;
	Dictionary<string,string> de;

	private static LocalizationHud _instance;
	
	/// <summary>
	/// Dictionary.Add throws on a repeated key, so each key can be added only once per table.
	/// Leading and trailing spaces in the values are kept, so callers can join them directly with
	/// numbers and names.
	/// </summary>
	public LocalizationHud() {
		en= new Dictionary<string, string>();
		de= new Dictionary<string, string>();
	
		de.Add(LocalizationHudKeys.congratulations,"Glückwunsch!!");
		de.Add(LocalizationHudKeys.yourScoreOnBestOfTenIs,"Ihre Gäste zum Best von 10 ist");
		de.Add(LocalizationHudKeys.successfulPasses," erfolgreiche Pässe");
		de.Add(LocalizationHudKeys.yourScoreOnDoubleOrNothing,"Ihre Gäste auf Double or Nothing ist ");
		de.Add(LocalizationHudKeys.successfulPassesAgainst," erfolgreiche Pässe gegen ");
		de.Add(LocalizationHudKeys.attempts," Versuche");
		de.Add(LocalizationHudKeys.yourScoreOnTimedChallengeIs,"Ihre Gäste auf Zeit-Challenge ist ");
		de.Add(LocalizationHudKeys.congratsForHighscore,"Congrats für Ihre High-Score!");
		de.Add(LocalizationHudKeys.tryNewLevel," Versuchen Sie die nächste Schwierigkeitsstufe!");		
		de.Add(LocalizationHudKeys.score,"ERGEBNIS : ");		
		de.Add(LocalizationHudKeys.difficulty,"Schwierigkeit: ");		
		de.Add(LocalizationHudKeys.position,"Position: ");				
		
		en.Add(LocalizationHudKeys.congratulations,"Congratulations!!");
		en.Add(LocalizationHudKeys.yourScoreOnBestOfTenIs,"Your score on Best out of 10 is");
		en.Add(LocalizationHudKeys.successfulPasses," successful passes"	);
		en.Add(LocalizationHudKeys.yourScoreOnDoubleOrNothing,"Your score on Double or Nothing is ");
		en.Add(LocalizationHudKeys.successfulPassesAgainst," successful passes  against ");
		en.Add(LocalizationHudKeys.attempts," attempts");
		en.Add(LocalizationHudKeys.yourScoreOnTimedChallengeIs,"Your score on Timed Challenge is ");
		en.Add(LocalizationHudKeys.congratsForHighscore,"Congrats for your high score!");
		en.Add(LocalizationHudKeys.tryNewLevel," Try the next difficulty level!");	
		en.Add(LocalizationHudKeys.score,"SCORE : ");		
		en.Add(LocalizationHudKeys.difficulty,"Difficulty: ");		
		en.Add(LocalizationHudKeys.position,"Position: ");				
		
	}	
	
	/// <summary>
	/// Any system language other than German falls back to English.
	/// </summary>
	private Dictionary<string, string> GetDictionaryForLocale()
	{
		
		if(Application.systemLanguage ==SystemLanguage.German)
			return de;
		
		return en;
		
		
	}
	
	public string GetHudString(string key)
	{
		// The indexer throws KeyNotFoundException for a key missing from the chosen table; no
		// default text is returned.
		return GetDictionaryForLocale()[key];
	}
	
	public static LocalizationHud instance {
		get {
			// Created on first access and reused by every later call.
			return _instance ?? (_instance = new LocalizationHud());
		}
	}
}
