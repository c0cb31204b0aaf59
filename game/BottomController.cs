/*
 * Turns each bottom-bar button press into one buttonClicked event. Its ButtonNameEventArgs carries
 * a key string from ButtonNameKey, so a single listener tells buttons apart by comparing that
 * string. Every handler first logs through LogAgregator, then raises the event.
 */
using UnityEngine;
using System;

public class ButtonNameKey
{
	public const string helpButtonName = "helpButton";
	public const string settingsButtonName = "settingsButton";
	public const string achievementUIButtonName = "achievementUIButton";
	public const string leaderboardUIButtonName = "leaderboardUIButton";
	public const string feedbackButtonName = "feedbackButton";
}

public class ButtonNameEventArgs: EventArgs
{
	/// <summary>
	/// This field is readonly and set only in the constructor, so the name cannot change after the
	/// args are created.
	/// </summary>
	private readonly string _buttonName;
	
	public ButtonNameEventArgs(string name)
	{
		_buttonName = name;
	}
	
	public string ButtonName
	{
		get { return _buttonName; }
	}	
}

    public class BottomController : MonoBehaviour {

	    /// <summary>
	    /// Subscribers receive this controller as the sender; with none attached, the handlers only
	    /// log.
	    /// </summary>
	    public event EventHandler<ButtonNameEventArgs> buttonClicked;

        public void OnHelpButtonClicked () {
		LogAgregator.Log ("OnHelpButtonClicked");
		//call to game controller
		if(buttonClicked != null)
		{
			// The null check is needed because invoking an event that has no subscribers throws a
			// NullReferenceException.
			buttonClicked(this, new ButtonNameEventArgs(ButtonNameKey.helpButtonName));
		}
	}

	public void OnSettingsButtonClicked () {
		LogAgregator.Log ("OnSettingsButtonClicked");
		if(buttonClicked != null)
		{
			buttonClicked(this, new ButtonNameEventArgs(ButtonNameKey.settingsButtonName));
		}
	}

    public void OnLeaderboardButtonClicked () {
		LogAgregator.Log ("OnLeaderboardButtonClicked");
		if(buttonClicked != null)
		{
			buttonClicked(this, new ButtonNameEventArgs(ButtonNameKey.leaderboardUIButtonName));
		}
	}
	

	public void OnAchievementsButtonClicked () {
		LogAgregator.Log ("OnAchievementsButtonClicked");
		if(buttonClicked != null)
		{
			buttonClicked(this, new ButtonNameEventArgs(ButtonNameKey.achievementUIButtonName));
		}
	}
	
	public void OnFeedbackButtonClicked()
	{
		LogAgregator.Log ("OnFeedbackButtonClicked");
		if(buttonClicked != null)
		{
			buttonClicked(this, new ButtonNameEventArgs(ButtonNameKey.feedbackButtonName));
		}
	}
}
