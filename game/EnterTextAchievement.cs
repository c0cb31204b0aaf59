/*
 * Adds each prompt answer's entered characters to the counter, reports progress and finishes at
 * conditionCount. With a conditionCount of 10, answers of 4 then 6 finish on the second.
 */
using UnityEngine;

public class EnterTextAchievement : Achievement
{
   
	protected override void DoInit()
	{
		_controller.onPromptAnswer += OnPromptAnswer;
	}

	protected override void DoFinish()
	{
		_controller.onPromptAnswer -= OnPromptAnswer;
	}

	void OnPromptAnswer(PromptInfo promptInfo)
	{
		// Answers with no characters neither count nor report progress.
		if (promptInfo.charactersEntered > 0) {
			currentConditionCount += promptInfo.charactersEntered;
			ReportProgress(null);
			if (currentConditionCount >= conditionCount)
			{
				Finish ();
			}
		}
	}

}
