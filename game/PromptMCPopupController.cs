/*
 * Multiple-choice prompt popup with four option buttons, driven as a two-step submit. In the
 * Selecting state, a button press only marks its option yellow. The first submit calls
 * HighlightCorrectAnswer and moves to Prompting. A second submit logs to analytics, reports to
 * achievements and hides the popup. When feedbackStyle is not "Highlight Correct Answer", the
 * first submit also logs, reports and deactivates the popup straight away. MakePreload resets the
 * buttons, colliders, labels and state for the next prompt.
 */
using UnityEngine;
using System.Collections.Generic;

public class PromptMCPopupController : PromptBasePopupController {

	[SerializeField]
	private TMPro.TextMeshPro _submitLabel;
	[SerializeField]
	private TMPro.TextMeshPro _continueLabel;
	[SerializeField]
	private List<PromptButtonController> _buttons = new List<PromptButtonController>();
	[SerializeField]
	private List<UILabel> _options = new List<UILabel>();
	[SerializeField]
	private UIButton _submitButton;

	private int _highlightedAnswerNumber;

	private bool _isCorrect;

	private enum MCStatus{
		Selecting,
		Prompting

	}

	private MCStatus _status;

	void Start() {

		_isCorrect = false;

		// Every prompt begins in the selecting step. MakePreload sets the same state again for
		// later prompts.
		_status = MCStatus.Selecting;

		UnselectButtons ();
	
	}

	public void FillOptions( List<string> questionOptions ) {
		// The loop runs over the option labels, so questionOptions needs at least that many
		// entries. Any extra entries are ignored.
		for ( int i = 0; i < _options.Count; i++ ) {
			_options [ i ].text = questionOptions [ i ];
		}
	}
		
	private void MapButtonToAnswer( int optionIndex) {

		if ( CurrentPromptItem.feedbackStyle == "Highlight Correct Answer" ) {
			HighlightCorrectAnswer(_options[ optionIndex ].text);
			Debug.Log (_options [optionIndex].text);
		} else if ( CurrentPromptItem.feedbackStyle == "Additional Pop-up" ) {
		}

		OnSendEvent ();
	}

	public void OnAButtonPressed() {
		HighlightSelectedButton(0);
	}

	public void OnBButtonPressed() {
		HighlightSelectedButton(1);
	}

	public void OnCButtonPressed() {
		HighlightSelectedButton(2);
	}

	public void OnDButtonPressed() {
		HighlightSelectedButton(3);
	}


	/// <summary>
	/// All buttons are cleared first, so only one stays highlighted. The index is kept as the
	/// player's choice for grading.
	/// </summary>
	private void HighlightSelectedButton( int buttonNumber ) {

		UnselectButtons ();

		_buttons [ buttonNumber ].button.defaultColor = Color.yellow;

		_highlightedAnswerNumber = buttonNumber;

	}

	private void HighlightCorrectAnswer( string answer) {
	
		if ( _currentPromptItem.feedbackStyle == "Highlight Correct Answer" ) {
			
			// The correct index is found by matching the answer text against the option labels.
			// For example, an answer equal to option C's text gives 2, which is then compared with
			// the highlighted index.
			int correctAnswerIndex = _options.FindIndex (x => x.text == answer);

			foreach ( PromptButtonController button in _buttons) {
				// Colliders are turned off so the choice cannot change once feedback is shown.
				// MakePreload turns them back on.
				button.gameObject.GetComponent<BoxCollider> ().enabled = false;
			}

			_isCorrect = correctAnswerIndex == _highlightedAnswerNumber;

			// A wrong choice turns red and shows its off sprite. The correct option is always
			// shown green, whatever the player chose.
			if (!_isCorrect) {
				_buttons [_highlightedAnswerNumber].button.defaultColor = Color.red;
				_buttons [_highlightedAnswerNumber].OffSprite.gameObject.SetActive (true);
			}

			_buttons [correctAnswerIndex].button.defaultColor = Color.green;
			_buttons [correctAnswerIndex].OnSprite.gameObject.SetActive (true);

		} else {
			// Without highlighting, correctness is a trimmed text comparison between the chosen
			// label and feedbackIs.
			_isCorrect = _options[ _highlightedAnswerNumber ].text.Trim () == _currentPromptItem.feedbackIs.Trim ();
		}

		// This feedback text makes every choice correct, overriding either check above.
		if (_currentPromptItem.feedbackIs.Trim() == "All are correct.") {
			_isCorrect = true;
		}
		
		// The submit button's label changes to the continue label, matching the switch to
		// Prompting.
		_continueLabel.gameObject.SetActive (true);
		_submitLabel.gameObject.SetActive ( false );

	}


	private void UnselectButtons() {

		foreach (PromptButtonController button in _buttons) {
			button.button.defaultColor = Color.white;
			button.OffSprite.gameObject.SetActive (false);
			button.OnSprite.gameObject.SetActive (false);
		}
	
	}


	public void OnSubmitPressed() {

		if (_status == MCStatus.Prompting) {
			// Analytics receives the time spent and correctness. Achievements receive a character
			// count of 0, since no text is typed.
			AnalyticsController.instance.LogPromptMultiple( GetSecondsSpent (), _isCorrect );
			AchievementsController.instance.OnPromptAnswered( new PromptInfo( _isCorrect, 0 ) );

			HidePopup ();
			OnSendEvent ();
		}else if( _status == MCStatus.Selecting ) {
			if ( _currentPromptItem.feedbackStyle == "Highlight Correct Answer" ) {
				HighlightCorrectAnswer ( answer );
			} else {
				HighlightCorrectAnswer ( answer );

				AnalyticsController.instance.LogPromptMultiple( GetSecondsSpent (), _isCorrect );
				AchievementsController.instance.OnPromptAnswered( new PromptInfo( _isCorrect, 0 ) );

				gameObject.SetActive ( false );
				OnSendEvent ();
			}

			// Any first submit ends in Prompting, so the next submit takes the branch above.
			_status = MCStatus.Prompting;
		}

	}


	protected override void MakePreload() {
		base.MakePreload ();

		UnselectButtons ();

		foreach ( PromptButtonController button in _buttons) {
			button.gameObject.GetComponent<BoxCollider> ().enabled = true;
		}

		_status = MCStatus.Selecting;
		_continueLabel.gameObject.SetActive (false);
		_submitLabel.gameObject.SetActive ( true );
	
	}

}
