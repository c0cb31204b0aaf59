/*
 * Picks and shows a quiz prompt before and after each practice simulation, then handles the answer
 * and any feedback before play continues. On Start it loads prompt definitions from the stored
 * "Response" JSON or from the built-in set. If any entry fails validation, everything loaded is
 * discarded and the built-in set is parsed instead. OnSimulationStarted pauses the game and shows
 * a Pre or Both prompt, and the SimulationCompleted event shows a Post or Both one. ShowPrompt
 * fills the popup that matches the response type and subscribes OnSendEvent, which, depending on
 * the feedback style, either opens a feedback popup or waits and resumes the simulation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using LitJson;


public class PromptManager : MonoBehaviour
{

	/// <summary>
	/// Built-in prompt set, used when nothing is stored or when stored data fails to parse or
	/// validate. Its last array element is not a prompt; GetPromptItemsFromJson drops it by
	/// removing the final entry.
	/// </summary>
	const string _consistanceResponse = "[{\"Prompt Index\":1,\"Question Text\":\"What is the hitter about to do ?\",\"Response Type\":\"MC\",\"Response Text\":\"Hit, Roll, Tip, Push, \",\"Feedback Style\":\"Highlight Correct Answer\",\"Feedback is\":\"Pull from scenario number \",\"Delivery Phase\":\"Pre\",\"Positions\":\"All\"},{\"Prompt Index\":2,\"Question Text\":\"How many front row attackers ?\",\"Response Type\":\"MC\",\"Response Text\":\"1, 2, 3, 4,\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"This indicates the setter is from the back row\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":3,\"Question Text\":\"Was the set a first tempo (quick) ?\",\"Response Type\":\"MC\",\"Response Text\":\"Yes, No,\",\"Feedback Style\":\"Highlight Correct Answer\",\"Feedback is\":\"Pull from scenario number \",\"Delivery Phase\":\"Post\",\"Positions\":\"All\"},{\"Prompt Index\":4,\"Question Text\":\"When did the attacker start the approach ?\",\"Response Type\":\"MC\",\"Response Text\":\"Before the setter got the ball, As the setter got the ball, After the setter got the ball\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"Watching the movement of your hitters could give you advance warning of a first tempo hit (or a quick)\",\"Delivery Phase\":\"Post\",\"Positions\":\"All\"},{\"Prompt Index\":5,\"Question Text\":\"How many blockers went up with the opposing attacker ?\",\"Response Type\":\"MC\",\"Response Text\":\"1, 2, 3, 4,\",\"Feedback Style\":\"Highlight Correct Answer\",\"Feedback is\":\"Pull from scenario number\",\"Delivery Phase\":\"Post\",\"Positions\":\"LB, RB\"},{\"Prompt Index\":6,\"Question Text\":\"Did the blockers cover line or cross court ?\",\"Response Type\":\"MC\",\"Response Text\":\"Line, Cross Court\",\"Feedback Style\":\"Highlight Correct Answer\",\"Feedback is\":\"Pull from scenario number\",\"Delivery Phase\":\"Post\",\"Positions\":\"All\"},{\"Prompt Index\":7,\"Question Text\":\"Was the block closed ?\",\"Response Type\":\"MC\",\"Response Text\":\"Yes, No,\",\"Feedback Style\":\"Highlight Correct Answer\",\"Feedback is\":\"Pull from scenario number\",\"Delivery Phase\":\"Post\",\"Positions\":\"All\"},{\"Prompt Index\":8,\"Question Text\":\"If your blockers set up for a cross court hit, where should you position yourself?\",\"Response Type\":\"MC\",\"Response Text\":\"Between the outside blocker and the line, Between the blocker's seam, On the inside middle blocker?\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"Between the outside blocker and the line\",\"Delivery Phase\":\"Pre\",\"Positions\":\"All\"},{\"Prompt Index\":9,\"Question Text\":\"If you notice your middle blocker is late, where should you position yourself?\",\"Response Type\":\"MC\",\"Response Text\":\"Between the outside blocker and the line, Between the blocker's seam, On the inside middle blocker?\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"Between the blocker's seam\",\"Delivery Phase\":\"Pre\",\"Positions\":\"MB\"},{\"Prompt Index\":10,\"Question Text\":\"What type of offence can be ran if the setter is coming from the back row?\",\"Response Type\":\"MC\",\"Response Text\":\"6-2, 6-6, 6-3, 5-1,\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"All are correct. \",\"Delivery Phase\":\"Pre\",\"Positions\":\"All\"},{\"Prompt Index\":11,\"Question Text\":\"If your team is running a 6-2 Offensive systems, what does the 6 indicate?\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"6 indicates the number of hitters\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":12,\"Question Text\":\"If your team is running a 6-2 Offensive systems, what does the 2 indicate?\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"2 indicates the number of setters\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":13,\"Question Text\":\"If your team is running a 5-1 Offensive systems, what does the 5 indicate?\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"5 indicates the number of hitters\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":14,\"Question Text\":\"If your team is running a 5-1 Offensive systems, what does the 1 indicate?\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"1 indicate sthe number of setters\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":15,\"Question Text\":\"If your team is running a 6-6 Offensive systems, what does the second 6 indicate?\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"6 indicates the number of hitters\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":16,\"Question Text\":\"If your team is running a 6-6 Offensive systems, what does the first 6 indicate?\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"6 indicates the number of setters\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":17,\"Question Text\":\"How many touches does each side get to get the ball over the net?\",\"Response Type\":\"MC\",\"Response Text\":\"1, 2, 3, 4,\",\"Feedback Style\":\"Highlight Correct Answer\",\"Feedback is\":3,\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":18,\"Question Text\":\"In a free ball situation, who get the second touch?\",\"Response Type\":\"MC\",\"Response Text\":\"Right Front, Left Front, Middle Front, Setter\",\"Feedback Style\":\"Highlight Correct Answer\",\"Feedback is\":\"Setter\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":19,\"Question Text\":\"If a ball hits an antena, is it considered in or out?\",\"Response Type\":\"MC\",\"Response Text\":\"In, Out\",\"Feedback Style\":\"Highlight Correct Answer\",\"Feedback is\":\"Out\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":20,\"Question Text\":\"If a set is set outsidet he antena on the oppositing team's side, can you adjust your defence position? Why or Why not?\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"Depending on how far outside the antenna the set is, you can adjust your defence as long as you can still see the ball when its attacked. The options for the hitter is limited since they must avoid hitting the antenna or hitting outside of the antenna.\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":21,\"Question Text\":\"Define Cross-court as it relates to an outside hitter?\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"Cross-court - as an outside hitter, hitting the ball diagonally into the opponent's court.\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":22,\"Question Text\":\"Define a Free Ball\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"Free ball - when a team is not able to attack their third contact on the ball, but must just send it over the net in an easy manner.\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":23,\"Question Text\":\"Define a quick set?\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"Quick set - the sets that can be attacked the fastest by the hitters; such a 1's, 3's and slides. A first tempo attack.\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":24,\"Question Text\":\"Explain a set?\",\"Response Type\":\"Text\",\"Response Text\":\"Text box\",\"Feedback Style\":\"Additional Pop-up\",\"Feedback is\":\"Set - a skill that specifically sets up an attack, using both hands as a single unit on the ball. Generally the second contact of three on a side.\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":25,\"Question Text\":\"When determining the type of set, how many temp's are typically used?\",\"Response Type\":\"MC\",\"Response Text\":\"1, 2, 3, 4, \",\"Feedback Style\":\"Highlight Correct Answer\",\"Feedback is\":3,\"Delivery Phase\":\"Both\",\"Positions\":\"All\"},{\"Prompt Index\":26,\"Question Text\":\"What mistakes did you make during the last volley?\",\"Response Type\":\"Text\",\"Response Text\":\"N/A\",\"Feedback Style\":\"None\",\"Feedback is\":\"None\",\"Delivery Phase\":\"Post\",\"Positions\":\"All\"},{\"Prompt Index\":27,\"Question Text\":\"What could you do better next time\",\"Response Type\":\"Text\",\"Response Text\":\"N/A\",\"Feedback Style\":\"None\",\"Feedback is\":\"None\",\"Delivery Phase\":\"Post\",\"Positions\":\"All\"},{\"Prompt Index\":28,\"Question Text\":\"Have you considered what strategies have worked in the past against an offense like this?\",\"Response Type\":\"Acknowledge\",\"Response Text\":\"N/A\",\"Feedback Style\":\"None\",\"Feedback is\":\"None\",\"Delivery Phase\":\"Pre\",\"Positions\":\"All\"},{\"lastUpdateDate\":\"2015-12-07T15:54:41Z\"}]";

	/// <summary>
	/// Multiple-choice popups are chosen by the number of non-empty options, 2, 3 or 4.
	/// </summary>
	[SerializeField]
	PromptMCPopupController _popupWithTwoOptions;
	[SerializeField]
	PromptMCPopupController _popupWithThreeOptions;
	[SerializeField]
	PromptMCPopupController _popupWithFourOptions;
	[SerializeField]
	PromptTextPopupController _popupWithText;
	[SerializeField]
	PromptAcknowledgePopupController _popupAdditional;
	[SerializeField]
	PromptAcknowledgePopupController _popupAcknowledge;

	[SerializeField]
	GameController _gameController;

	[SerializeField]
	GameSceneController _gameSceneController;

	/// <summary>
	/// Set from the avatar gender on each ShowPrompt and reused by the feedback popup.
	/// </summary>
	private bool _isCurrentAvatarMen;

	/// <summary>
	/// Starts at -2 so the first pick is never rejected as a repeat; each pick then stores its
	/// index here.
	/// </summary>
	private int _lastQuestionIndex = -2;

	/// <summary>
	/// Decides whether closing a prompt logs the simulation feedback screen, which happens only
	/// after a post-simulation prompt.
	/// </summary>
	bool _isCurrentPopupBeforeGame = true;
	/// <summary>
	/// The popup currently on screen; OnSendEvent reads its prompt item and unsubscribes from it.
	/// </summary>
	private PromptBasePopupController _currentShownPrompt;

	/// <summary>
	/// The prompt picked by ShowPrompt; ShowFeedbackPopup reads its question and feedback text.
	/// </summary>
	private PromptItem _currentPromptItem;

	/// <summary>
	/// Acronym of the player's position, refreshed on every GetItemsForCurrentPosition call.
	/// </summary>
	private string _currentPosition;

	/// <summary>
	/// Filled only by GetPromptItemsFromJson, in the order entries appear in the JSON.
	/// </summary>
	private List<PromptItem> _promptItems = new List<PromptItem>();


	/// <summary>
	/// Acronyms matched against the Positions field, both when validating and when filtering
	/// prompts.
	/// </summary>
	readonly Dictionary<PlayerPosition, string> _playerPositionAcronymDictionary =
		new Dictionary<PlayerPosition, string>() {
			{PlayerPosition.LeftBack,"LB"},
			{PlayerPosition.LeftFront,"LF"},
			{PlayerPosition.MiddleBack,"MB"},
			{PlayerPosition.MiddleFront,"MF"},
			{PlayerPosition.RightBack,"RB"},
			{PlayerPosition.RightFront,"RF"},
		};

	/// <summary>
	/// Gives the option text that counts as correct for the current scenario's hit type; used by
	/// CheckForPromptOptions.
	/// </summary>
	readonly Dictionary<HitType, string> _hitTypeToAnswerMap = new Dictionary<HitType, string>
	{
		{HitType.Attack,"Hit"},
		{HitType.RollShot,"Roll"},
		{HitType.TwoHandedTip,"Push"},
		{HitType.OneHandedTip,"Tip"}
	};

	void Start()
	{
		// Prompts are on when nothing is stored yet; a stored choice is kept.
		if (!PlayerPrefs.HasKey("PromptsEnabled"))
		{
			PlayerPrefs.SetString("PromptsEnabled", "ON");
			PlayerPrefs.Save();
		}

		// A stored response replaces the built-in set only if it parses and every entry validates.
		var response = PlayerPrefs.HasKey("Response") ? PlayerPrefs.GetString("Response") : _consistanceResponse;

		ParseJsonData(response);

		// Post-simulation prompts are driven by this event; pre-simulation ones come from
		// OnSimulationStarted being called.
		_gameController.SimulationCompleted += OnSimulationEnded;
	}

	void OnSimulationEnded(object sender, SimulationCompletedEventArgs e)
	{
		// Prompts appear only when the stored switch reads exactly "ON" and the mode is practice.
		if (PlayerPrefs.GetString("PromptsEnabled") == "ON" &&
			AppController.GetSharedInstance().GameState.CurrentSimulationMode == SimulationMode.Practice)
		{
			ShowPrompt(false);
		}
	}

	PromptItem GetRandomPromptItemFromList(List<PromptItem> listPromtItems)
	{
		System.Random rnd = new System.Random();
		// Uniform pick from the list. With an empty list, Next(0, 0) returns 0 and indexing then
		// throws.
		return listPromtItems[rnd.Next(0, listPromtItems.Count)];
	}

	public void OnSimulationStarted()
	{
		if (PlayerPrefs.GetString("PromptsEnabled") == "ON" &&
			AppController.GetSharedInstance().GameState.CurrentSimulationMode == SimulationMode.Practice)
		{
			// The pause holds until CoWaitAndClosePopup or OnAdditionalPopupFinished resumes the
			// simulation.
			_gameController.PauseSimulation();

			ShowPrompt(true);
		}
	}

	private List<PromptItem> GetItemsPromptBeforeGame()
	{
		// The returned list is a fresh list, so filtering it leaves _promptItems unchanged.
		var result = GetItemsForCurrentPosition();
		// Phase names are matched in any case, as parsing accepts them.
		result = result.FindAll(x => string.Equals(x.deliveryPhase, "Both", StringComparison.OrdinalIgnoreCase) || string.Equals(x.deliveryPhase, "Pre", StringComparison.OrdinalIgnoreCase));

		return result;
	}

	private List<PromptItem> GetItemsPromptAfterGame()
	{
		var result = GetItemsForCurrentPosition();
		// Same as the pre-game filter, but keeps Post instead of Pre.
		result = result.FindAll(x => string.Equals(x.deliveryPhase, "Both", StringComparison.OrdinalIgnoreCase) || string.Equals(x.deliveryPhase, "Post", StringComparison.OrdinalIgnoreCase));

		return result;
	}

	private List<PromptItem> GetItemsForCurrentPosition()
	{
		_currentPosition =
			_playerPositionAcronymDictionary[AppController.GetSharedInstance().GameState.CurrentPlayerPosition];

		// Items marked "All" come first, followed by items whose Positions text contains the
		// acronym. For example, "LB, RB" matches a player at LB.
		var itemsForCurrentPosition = _promptItems.FindAll(x => x.position.ToLower() == "ALL".ToLower());
		itemsForCurrentPosition.AddRange(_promptItems.FindAll(x => x.position.Contains(_currentPosition)));

		return itemsForCurrentPosition;
	}

	void ShowPrompt(bool isCurrentStateBeforeGame)
	{
		Debug.Log("Started showing");
		// Kept so CheckForEndGameAndLogScreen knows which phase the prompt belongs to.
		_isCurrentPopupBeforeGame = isCurrentStateBeforeGame;

		// An index of -2 fails the loop test, so at least one random pick always happens.
		var promptItem = new PromptItem()
		{
			index = -2
		};

		// Rejects indices 2 to 7, negatives and the last prompt's index. If every candidate falls
		// in that set, or the list is empty, this loop never ends or throws.
		while ((promptItem.index > 1 && promptItem.index < 8) || promptItem.index < 0 ||
		       promptItem.index == _lastQuestionIndex)
		{
			// Each pass rebuilds the filtered list, which also refreshes _currentPosition.
			promptItem =
				GetRandomPromptItemFromList(isCurrentStateBeforeGame
					? GetItemsPromptBeforeGame()
					: GetItemsPromptAfterGame());
		}
		// Remembered so the next call will not pick the same prompt twice in a row.
		_lastQuestionIndex = promptItem.index;

		// For a hit/roll/tip/push question, this replaces the correct answer with the one for the
		// scenario being played.
		promptItem = CheckForPromptOptions(promptItem);

		_currentPromptItem = promptItem;

		_isCurrentAvatarMen = AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male;

		if (promptItem.responseType == "MC")
		{
			AnalyticsController.instance.LogScreen("prompt_MC_page");
			// Options are comma-separated and trimmed. For example, "Hit, Roll, Tip, Push, " gives
			// Hit, Roll, Tip, Push and an empty entry, which the next step removes, leaving 4.
			List<string> splittedAnswers = promptItem.responseText.Split(',').ToList();
			for (int i = 0; i < splittedAnswers.Count; i++)
			{
				splittedAnswers[i] = splittedAnswers[i].Trim();
			}

			// Iterates over a copy because removing from the list being enumerated would throw;
			// each Remove drops the first empty entry.
			List<string> answersCopy = new List<string>();
			answersCopy.AddRange(splittedAnswers);
			foreach (string item in answersCopy)
			{
				if (item == string.Empty)
				{
					splittedAnswers.Remove(item);
				}
			}

			// Only 2, 3 or 4 options have a popup; parsing lets no other count through.
			switch (splittedAnswers.Count)
			{
				case 2:
					_popupWithTwoOptions.FillQuestion(promptItem.questionText);
					_popupWithTwoOptions.FillOptions(splittedAnswers);
					// The correct option is the feedback text, such as "Setter", or the hit-type
					// answer set by CheckForPromptOptions.
					_popupWithTwoOptions.answer = promptItem.feedbackIs;

					_popupWithTwoOptions.ShowPopup(_isCurrentAvatarMen);
					_popupWithTwoOptions.CurrentPromptItem = promptItem;
					_currentShownPrompt = _popupWithTwoOptions;
					break;
				case 3:
					_popupWithThreeOptions.FillQuestion(promptItem.questionText);
					_popupWithThreeOptions.FillOptions(splittedAnswers);
					_popupWithThreeOptions.answer = promptItem.feedbackIs;

					_popupWithThreeOptions.ShowPopup(_isCurrentAvatarMen);
					_popupWithThreeOptions.CurrentPromptItem = promptItem;
					_currentShownPrompt = _popupWithThreeOptions;
					break;
				case 4:
					_popupWithFourOptions.FillQuestion(promptItem.questionText);
					_popupWithFourOptions.FillOptions(splittedAnswers);
					_popupWithFourOptions.answer = promptItem.feedbackIs;

					_popupWithFourOptions.ShowPopup(_isCurrentAvatarMen);
					_popupWithFourOptions.CurrentPromptItem = promptItem;
					_currentShownPrompt = _popupWithFourOptions;
					break;
			}
		}
		else if (promptItem.responseType == "Text")
		{
			AnalyticsController.instance.LogScreen("prompt_text_page");

			_popupWithText.FillQuestion(promptItem.questionText);
			_currentShownPrompt = _popupWithText;
			_popupWithText.CurrentPromptItem = promptItem;
			_popupWithText.ShowPopup(_isCurrentAvatarMen);
			_currentShownPrompt.CurrentPromptItem = promptItem;
		}
		else
		{
			// Validation allows only MC, Text and Acknowledge, so this branch handles Acknowledge
			// prompts.
			AnalyticsController.instance.LogScreen("prompt_acknowledge");

			_popupAcknowledge.FillQuestion(promptItem.questionText);

			_currentShownPrompt = _popupAcknowledge;
			_popupAcknowledge.SetScrollValue(0);
			_currentShownPrompt.CurrentPromptItem = promptItem;
			_popupAcknowledge.ShowPopup(_isCurrentAvatarMen);
		}

		// Scene interaction stays off while a popup is open; OnSendEvent and
		// OnAdditionalPopupFinished turn it back on.
		_gameSceneController.InteractionController.Disable();
		// One handler is added per showing and removed again in OnSendEvent, so repeated prompts
		// do not stack handlers.
		_currentShownPrompt.onSendEvent += OnSendEvent;
	}

	/// <summary>
	/// Handles the answer according to the prompt's feedback style. Additional Pop-up opens the
	/// feedback popup, and the simulation resumes when that popup is dismissed. Highlight Correct
	/// Answer leaves the popup as it is and resumes after one second. None hides the popup and
	/// resumes after one second.
	/// </summary>
	void OnSendEvent()
	{
		_gameSceneController.InteractionController.Enable();
		// Unsubscribed before the feedback popup is shown, so the later handler is attached only
		// to the feedback popup.
		_currentShownPrompt.onSendEvent -= OnSendEvent;

		if (string.Equals(_currentShownPrompt.CurrentPromptItem.feedbackStyle, "Additional Pop-up", StringComparison.OrdinalIgnoreCase))
		{
			ShowFeedbackPopup();
		}

		if (string.Equals(_currentShownPrompt.CurrentPromptItem.feedbackStyle, "Highlight Correct Answer", StringComparison.OrdinalIgnoreCase))
		{
			StartCoroutine(CoWaitAndClosePopup());
		}

		if (string.Equals(_currentShownPrompt.CurrentPromptItem.feedbackStyle, "None", StringComparison.OrdinalIgnoreCase))
		{
			_currentShownPrompt.HidePopup();
			StartCoroutine(CoWaitAndClosePopup());
		}
	}

	IEnumerator CoWaitAndClosePopup()
	{
		// A one-second delay before the simulation continues.
		yield return new WaitForSeconds(1f);
		CheckForEndGameAndLogScreen();
		_gameController.ResumeSimulation();
	}

	void ShowFeedbackPopup()
	{
		// Interaction is disabled again because OnSendEvent has just re-enabled it.
		_gameSceneController.InteractionController.Disable();
		AnalyticsController.instance.LogScreen("prompt_feedback_page");

		_popupAdditional.FillQuestion(_currentPromptItem.questionText);
		// The feedback text comes from the same prompt item that the answered popup showed.
		_popupAdditional.FillResponseText(_currentPromptItem.feedbackIs);

		// The answered popup is hidden before _currentShownPrompt is replaced, since afterwards
		// the reference to it is lost.
		_currentShownPrompt.HidePopup();
		_currentShownPrompt = _popupAdditional;
		_popupAdditional.ShowPopup(_isCurrentAvatarMen);
		_popupAdditional.SetScrollValue(0);
		// Removed again in OnAdditionalPopupFinished when the player confirms.
		_popupAdditional.onSendEvent += OnAdditionalPopupFinished;
	}

	void OnAdditionalPopupFinished()
	{
		_gameSceneController.InteractionController.Enable();
		_popupAdditional.HidePopup();
		_popupAdditional.onSendEvent -= OnAdditionalPopupFinished;

		// This is the only resume path for Additional Pop-up feedback.
		_gameController.ResumeSimulation();

		CheckForEndGameAndLogScreen();
	}

	void CheckForEndGameAndLogScreen()
	{
		// Only prompts shown after a simulation lead on to the simulation feedback screen.
		if (!_isCurrentPopupBeforeGame)
		{
			AnalyticsController.instance.LogScreen("simulation_feedback_page");
		}
	}


	/// <summary>
	/// Turns each JSON object into a PromptItem and checks every field, appending valid items to
	/// _promptItems. The first invalid entry stops the loop, and the built-in set is then parsed in
	/// place of all entries.
	/// </summary>
	void GetPromptItemsFromJson(List<JsonData> parsedJsonDataList)
	{
		// Drops the final element, which in the built-in set is not a prompt. An empty array makes
		// this throw.
		parsedJsonDataList.RemoveAt(parsedJsonDataList.Count - 1);
		// One flag serves every field check; once it is false it stays false for the rest of the
		// entry.
		bool isDataCorrect = true;


		foreach (var parsedJsonData in parsedJsonDataList)
		{
			var promptItem = new PromptItem();

			if (parsedJsonData.Keys.Contains("Question Text"))
			{
				promptItem.questionText = parsedJsonData["Question Text"].ToString().Trim();
				if (promptItem.questionText == string.Empty)
				{
					isDataCorrect = false;
				}
			}

			else
			{
				isDataCorrect = false;
			}

			if (parsedJsonData.Keys.Contains("Response Type"))
			{
				promptItem.responseType = parsedJsonData["Response Type"].ToString().Trim();
				// Only these three exact, case-sensitive types pass; ShowPrompt branches on the
				// same strings.
				switch (promptItem.responseType)
				{
					case "Acknowledge":
						break;
					case "MC":
						break;
					case "Text":
						break;
					default:
						isDataCorrect = false;
						break;
				}
			}

			else
			{
				isDataCorrect = false;
			}

			if (parsedJsonData.Keys.Contains("Response Text"))
			{
				promptItem.responseText = parsedJsonData["Response Text"].ToString().Trim();
				// Because the match is unanchored, any text with at least one comma passes.
				// Otherwise the text must be "Text Box" or "N/A" in any case.
				if (!Regex.IsMatch(promptItem.responseText, "(.*,){1,3}.*") &&
				    promptItem.responseText.ToLower() != "Text Box".ToLower() &&
				    promptItem.responseText.ToLower() != "N/A".ToLower())
					isDataCorrect = false;
				// Multiple choice has a popup for 2, 3 or 4 options only.
				int optionCount = promptItem.responseText.Split(',').Count(x => x.Trim() != string.Empty);
				// For example, "Yes, No," counts 2 options and passes, while "Yes," counts 1 and
				// fails.
				if (promptItem.responseType == "MC" && (optionCount < 2 || optionCount > 4))
					isDataCorrect = false;
			}

			else
			{
				isDataCorrect = false;
			}

			if (parsedJsonData.Keys.Contains("Feedback Style"))
			{
				promptItem.feedbackStyle = parsedJsonData["Feedback Style"].ToString().Trim();
				// Must be one of the three styles OnSendEvent handles, in any letter case.
				if (promptItem.feedbackStyle.ToLower() != "Additional Pop-up".ToLower() &&
				    promptItem.feedbackStyle.ToLower() != "None".ToLower() &&
				    promptItem.feedbackStyle.ToLower() != "Highlight Correct Answer".ToLower())
					isDataCorrect = false;
			}

			else
			{
				isDataCorrect = false;
			}

			if (parsedJsonData.Keys.Contains("Feedback is"))
			{
				promptItem.feedbackIs = parsedJsonData["Feedback is"].ToString().Trim();
				// Checked after trimming, so whitespace-only feedback is rejected.
				if (string.IsNullOrEmpty(promptItem.feedbackIs))
					isDataCorrect = false;
			}

			else
			{
				isDataCorrect = false;
			}

			if (parsedJsonData.Keys.Contains("Delivery Phase"))
			{
				promptItem.deliveryPhase = parsedJsonData["Delivery Phase"].ToString().Trim();
				// Must be one of the three phases used by the before-game and after-game filters.
				if (promptItem.deliveryPhase.ToLower() != "Both".ToLower() &&
				    promptItem.deliveryPhase.ToLower() != "Pre".ToLower() &&
				    promptItem.deliveryPhase.ToLower() != "Post".ToLower())
					isDataCorrect = false;
			}

			else
			{
				isDataCorrect = false;
			}

			if (parsedJsonData.Keys.Contains("Positions"))
			{
				promptItem.position = parsedJsonData["Positions"].ToString().Trim();
				// Unless the whole field is "All", each comma part must be contained in some
				// acronym. For example, "LB, RB" passes, but "XX" fails.
				List<string> splittedPositions = promptItem.position.Split(',').ToList();
				foreach (var pos in splittedPositions)
				{
					if (promptItem.position.ToLower() != "All".ToLower() &&
					    !_playerPositionAcronymDictionary.Values.Any(x =>
					        x.ToLower().Contains(pos.Trim().ToLower())))
					{
						isDataCorrect = false;
					}
				}
			}
			else
			{
				isDataCorrect = false;
			}

			if (parsedJsonData.Keys.Contains("Prompt Index"))
			{
				try
				{
					// A number that is no integer or out of range makes the data invalid.
					promptItem.index = Convert.ToInt32(parsedJsonData["Prompt Index"].ToString().Trim());
				}
				catch (Exception e)
				{
					Debug.Log(e);
					isDataCorrect = false;
				}
			}
			else
			{
				isDataCorrect = false;
			}

			// Items added before this entry are cleared by the fallback below.
			if (!isDataCorrect)
			{
				Debug.Log("Prompt Bug " + promptItem.index);
				break;
			}

			_promptItems.Add(promptItem);
		}

		// The built-in set goes through the same checks through this recursive call.
		if (!isDataCorrect)
		{
			_promptItems.Clear();
			var jsonData = JsonMapper.ToObject<JsonData[]>(_consistanceResponse);
			var jsonDataList = jsonData.ToList();

			Debug.LogWarning("Data loaded from local starage");
			GetPromptItemsFromJson(jsonDataList);
		}
	}

	void ParseJsonData(string response)
	{
		JsonData[] jsonData;
		try
		{
			// The top level must be a JSON array of objects; anything else lands in the catch.
			jsonData = JsonMapper.ToObject<JsonData[]>(response);
		}
		catch (JsonException)
		{
			// Stored data that is no JSON array is replaced by the built-in set, as invalid data is.
			jsonData = JsonMapper.ToObject<JsonData[]>(_consistanceResponse);
		}
		var jsonDataList = jsonData.ToList();

		GetPromptItemsFromJson(jsonDataList);
	}


	/// <summary>
	/// When the options mention hit, roll, tip and push, in any case, the correct answer becomes
	/// the map entry for the current scenario's hit type. For example, RollShot gives "Roll". Other
	/// prompts are returned with their answers as they were.
	/// </summary>
	PromptItem CheckForPromptOptions(PromptItem promptItem)
	{
		if (promptItem.responseText.ToLower().Contains("hit") &&
		    promptItem.responseText.ToLower().Contains("roll") &&
		    promptItem.responseText.ToLower().Contains("tip") &&
		    promptItem.responseText.ToLower().Contains("push"))
		{
			promptItem.feedbackIs = _hitTypeToAnswerMap[_gameController.currentScenario.HitType];
		}

		return promptItem;
	}
}
