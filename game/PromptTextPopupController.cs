/*
 * Free-text prompt popup. Pressing OK logs the time spent and the length of the typed answer to
 * analytics and achievements, then raises the send event. Correctness is always reported as false.
 * The input and its label are cleared on Start and on every preload.
 */
using UnityEngine;
using System.Linq;

public class PromptTextPopupController : PromptBasePopupController {

	
	[SerializeField]
	private UIInput _answer;
	[SerializeField]
	private UILabel _answerLabel;


	public void SetQuestion( string value ) {
		_question.text = value;
	}


	public string GetInputText() {
		return _answer.value;
	}
		

	public void OkButtonPressed() {	
		// Count() gives the number of characters in the answer string, so "abc" gives 3.
		AnalyticsController.instance.LogPromptFreeResponse( GetSecondsSpent(), _answer.value.Count() );
		AchievementsController.instance.OnPromptAnswered(new PromptInfo(false, _answer.value.Count()));
		OnSendEvent ();
	}


	void Start() {
		_answer.value = string.Empty;
		_answerLabel.text = string.Empty;
	}

	protected override void MakePreload() {
		base.MakePreload ();
		_answer.value = string.Empty;
		_answerLabel.text = string.Empty;
	}

}
