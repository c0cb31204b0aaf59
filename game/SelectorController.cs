/*
 * A localised option selector for settings screens, plus string constants for selector names and
 * translation keys. Start fills OptionNames with German or English labels according to
 * selectorName, clamps the selected index and shows the current option. Other selectors cycle
 * through OptionNames with the next and previous buttons. The prompts selector instead toggles
 * between two labels with NextPrompt and stores the choice in PlayerPrefs under PromptsEnabled as
 * ON or OFF, whatever the display language.
 */
using UnityEngine;

public class SelectorTranslationsKey {

    public const string once = "st_once";

    public const string always = "st_always";

    public const string never = "st_never";

    public const string on = "st_on";

    public const string off = "st_off";

    public const string male = "st_male";

    public const string female = "st_female";

}

public class SelectorNameKey {

    public const string uiHints = "ui_hints";

    public const string gender = "gender";

    public const string prompts = "prompts";

}


public class SelectorController : MonoBehaviour {
	
	public string[] OptionNames;
	
	
	
	private int _noOfOptions;
	/// <summary>
	/// Start keeps this index when it is in range, so a value set through SelectedOptionIndex
	/// before Start survives.
	/// </summary>
	private int _selectedOptionIndex;
	
	
	public string selectorName;
    public UILabel SelectedOptionLabel;

    readonly string[] _enPromptsEnabledOptions = new string[] { "ON", "OFF" };
    readonly string[] _dePromptsEnabledOptions = new string[] { "AN", "AUS" };

    private string[] _currentPromptsOptions;

	public int SelectedOptionIndex {
		get {
			return this._selectedOptionIndex;
		}
		set {
			this._selectedOptionIndex = value;
		}
	}
	
	
	void Start () {
        // Translation runs before the count is taken, so the labels shown at start are already
        // localised.
        SetCurrentlLanguagesFOrPrompts();
        SetTranslation();
		this._noOfOptions = OptionNames.Length;
		if (_selectedOptionIndex < 0 || _selectedOptionIndex >= _noOfOptions) {
            _selectedOptionIndex = 0;
        }

        Debug.Log(_selectedOptionIndex);

        foreach ( string optionName in OptionNames) { 
            Debug.Log ( optionName );
        }

        // A selector named "prompts", or one with no options, shows the stored prompts setting
        // instead.
        if (OptionNames.Length > 0 && selectorName != "prompts") {
            SelectedOptionLabel.text = OptionNames[_selectedOptionIndex];
        }
        else {
            UpdatePromptsSelection();
        }
	}

    public void NextButtonSelected() {

        this._selectedOptionIndex++;



        // The index wraps around: with 3 options, index 2 goes to 0, and PreviousButtonSelected
        // wraps 0 to 2. The count comes from Start, so Start must have run first.
        if (this._selectedOptionIndex >= this._noOfOptions) {
            this._selectedOptionIndex = 0;
        }

        SelectedOptionLabel.text = OptionNames[_selectedOptionIndex];
    }

    public void PreviousButtonSelected() {

        this._selectedOptionIndex--;

        if (this._selectedOptionIndex < 0) {
            this._selectedOptionIndex = this._noOfOptions - 1;
        }

        SelectedOptionLabel.text = OptionNames[_selectedOptionIndex];
    }

    /// <summary>
    /// An out-of-range index shows the first option instead of throwing. The stored index itself is
    /// left unchanged.
    /// </summary>
    public void UpdateSelection() {

        try {
            SelectedOptionLabel.text = OptionNames[_selectedOptionIndex];
        } catch {
            SelectedOptionLabel.text = OptionNames[0];
        }
    }

    public void NextPrompt() {

        // The label is compared with the first localised option, ignoring case. Showing ON (or AN)
        // switches the label to OFF (AUS) and stores OFF. Any other label switches to ON and
        // stores ON. The stored value is always the English word, and Save writes it to disk
        // straight away.
        if (SelectedOptionLabel.text.ToLower() == _currentPromptsOptions[0].ToLower()) {
            SelectedOptionLabel.text = _currentPromptsOptions[1];
            
            PlayerPrefs.SetString("PromptsEnabled", "OFF");
        }
        else {
            SelectedOptionLabel.text = _currentPromptsOptions[0];

            PlayerPrefs.SetString("PromptsEnabled", "ON");
        }
        PlayerPrefs.Save();
    }

    public void UpdatePromptsSelection() {

        int option = 0;

        if ( PlayerPrefs.HasKey( "PromptsEnabled" ) ) {
            // Any stored value other than "ON" counts as off. A missing key counts as on.
            option = PlayerPrefs.GetString("PromptsEnabled") == "ON" ? 0 : 1;
        }
        else {
            option = 0;
        }

        // The getter also refreshes _currentPromptsOptions, so NextPrompt compares against the
        // same language that is displayed. The label is upper-cased for display.
        SelectedOptionLabel.text = GetCurrentlLanguagesFOrPrompts()[option].ToUpper();
    }

    /// <summary>
    /// Each check is independent. A selectorName that matches none of them leaves OptionNames as
    /// assigned.
    /// </summary>
    private void SetTranslation() {

        if ( selectorName == SelectorNameKey.uiHints ) {
            FillTranslationsHints ();
        }

        if (selectorName == SelectorNameKey.prompts) {
            FillTranslationsPrompts();
        }

        if (selectorName == SelectorNameKey.gender) {
            FillTranslationsGender();
        }
    
    }

    /// <summary>
    /// This writes indices 0 to 2, so a hints selector needs at least three entries. The gender and
    /// prompts fills below need two.
    /// </summary>
    private void FillTranslationsHints() {

        if (LocalisationChecker.GetLanguage() == SystemLanguage.German) {
            OptionNames[0] = "EINST";
            OptionNames[1] = "IMMER";
            OptionNames[2] = "NIE";
        }
        else {
            OptionNames[0] = "ONCE";
            OptionNames[1] = "ALWAYS";
            OptionNames[2] = "NEVER";
        }

    }

    private void FillTranslationsGender() {
        if (LocalisationChecker.GetLanguage() == SystemLanguage.German) {
            OptionNames[0] = "MANN";
            OptionNames[1] = "FRAU";
		}
        else {
            OptionNames[0] = "MALE";
            OptionNames[1] = "FEMALE";
		}
    }

    private void FillTranslationsPrompts() {
        if (LocalisationChecker.GetLanguage() == SystemLanguage.German) {
            OptionNames[0] = "AN";
            OptionNames[1] = "AUS";
		}
        else {
            OptionNames[0] = "ON";
            OptionNames[1] = "OFF";
		}
    }

    private void SetCurrentlLanguagesFOrPrompts() {
        // A German system language picks AN/AUS. Every other language uses ON/OFF.
        _currentPromptsOptions = LocalisationChecker.GetLanguage() == SystemLanguage.German
            ? _dePromptsEnabledOptions
            : _enPromptsEnabledOptions;
    }

    private string[] GetCurrentlLanguagesFOrPrompts() {
        return _currentPromptsOptions = LocalisationChecker.GetLanguage() == SystemLanguage.German
            ? _dePromptsEnabledOptions
            : _enPromptsEnabledOptions;
    }
	
	
}
