/*
 * Evaluation screen glue: SetMessage shows exactly one of two labels depending on whether the ball
 * was received, and each button handler forwards its press as an event that is raised only when it
 * has a subscriber.
 */
using UnityEngine;

public class GameEvaluationController : MonoBehaviour {

	public event System.EventHandler<System.EventArgs> PlayAgainSelected;
	public event System.EventHandler<System.EventArgs> QuitToMenuSelected;
	public event System.EventHandler<System.EventArgs> SaveAndQuitSelected;
    
    public UILabel EvaluationMessage;
    public UILabel EvaluationMessage2;
    
	public void SetMessage(bool isBallreceived) {
        // True shows only the first label, false only the second.
        EvaluationMessage.gameObject.SetActive(isBallreceived);
        EvaluationMessage2.gameObject.SetActive(!isBallreceived);
	}

	public void Hide () {

	}

	public void PlayAgainButtonSeleced() {
		OnPlayAgainSelected();
	}

	public void QuitToMenuButtonSeleced() {
		OnQuitToMenuSelected();
	}

	public void SaveAndQuitButtonSelected () {
		if (SaveAndQuitSelected != null) {
			SaveAndQuitSelected(this, System.EventArgs.Empty);
		}
	}

	void OnPlayAgainSelected () {
		if (PlayAgainSelected != null) {
			PlayAgainSelected(this, System.EventArgs.Empty);
		}
	}

	void OnQuitToMenuSelected () {
		if (QuitToMenuSelected != null) {
			QuitToMenuSelected(this, System.EventArgs.Empty);
		}
	}
}
