/*
 * Shows a read-only text popup; pressing OK logs the whole seconds it was open and then raises the
 * base class's send event.
 */
using UnityEngine;

public class PromptAcknowledgePopupController : PromptBasePopupController
{
	[SerializeField] UILabel _responseText;
	[SerializeField] UIScrollView _scrollView;

	public void FillResponseText(string text)
	{
		_responseText.text = text;
	}

	public void SetScrollValue(int value)
	{
		if (_scrollView != null)
		{
			_scrollView.ResetPosition();
		}
	}

	public void OnOkButtonPressed()
	{
        AnalyticsController.instance.LogPromptAcknowledge(GetSecondsSpent());
		OnSendEvent();
	}
}
