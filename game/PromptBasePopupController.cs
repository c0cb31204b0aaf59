/*
 * Base class for the prompt popups. It holds the question label, the prompt being shown and the
 * answer text, and it counts seconds while the popup's object is active. ShowPopup picks the
 * avatar, runs the MakePreload hook and then activates the object. Activating the object triggers
 * OnEnable, which resets the timer and the question scroll view. Subclasses call OnSendEvent to
 * notify whoever subscribed to onSendEvent.
 */
using UnityEngine;

public abstract class PromptBasePopupController : MonoBehaviour
{
	[SerializeField] 
	protected UILabel _question;
	[SerializeField] 
	private GameObject _avatarMan;
	[SerializeField] 
	private GameObject _avatarWoman;
	[SerializeField] 
	private GameObject _avatarLogo;
	[SerializeField] 
	private UIScrollView _questionScrollView;

    protected PromptItem _currentPromptItem;
	private bool _timerAllowed;
    protected float _secondsSpent;

	/// <summary>
	/// Starts with an empty handler, so OnSendEvent can invoke it safely when nobody has
	/// subscribed.
	/// </summary>
	public event System.Action onSendEvent = () => { };
	private string _answerText;

	public void UpdateScrollView()
	{
		if (_questionScrollView != null)
		{
			_questionScrollView.ResetPosition();
		}
	}

	public string answer
	{
		set { _answerText = value; }
		get { return _answerText; }
	}

	public void FillQuestion(string text)
	{
		_question.text = text;
	}

	public PromptItem CurrentPromptItem
	{
		set { _currentPromptItem = value; }
		get { return _currentPromptItem; }
	}

	public void HidePopup()
	{
		this.gameObject.SetActive(false);
	}

	public void ShowPopup(bool isCurrentAvatarMen)
	{
		SetupAvatar(isCurrentAvatarMen);
		MakePreload();
		this.gameObject.SetActive(true);
	}

	protected virtual void MakePreload()
	{
		
	}

	protected void OnSendEvent()
	{
		onSendEvent();
	}

	void OnEnable()
	{
		UpdateScrollView();
        // Each activation restarts the count from zero, so the seconds reported cover only the
        // current showing.
        _secondsSpent = 0;
		_timerAllowed = true;
	}

	void OnDisable()
	{
		_timerAllowed = false;
	}

	void Update()
	{
		if (_timerAllowed)
		{
			_secondsSpent += Time.deltaTime;
		}
	}

	void SetupAvatar(bool isCurrentAvatarMen)
	{
		// The man or woman figure shows only when the stored avatar choice is the coach. Any other
		// stored value, or none, shows the logo instead.
		if (PlayerPrefs.GetInt("Avatar Value") == (int) AvatarType.Coach)
		{
			_avatarMan.SetActive(isCurrentAvatarMen);
			_avatarWoman.SetActive(!isCurrentAvatarMen);
			_avatarLogo.SetActive(false);
		}
		else
		{
			_avatarMan.SetActive(false);
			_avatarWoman.SetActive(false);
			_avatarLogo.SetActive(true);
		}
	}


    protected int GetSecondsSpent()
    {
        // Truncates toward zero, so 2.9 seconds reports 2.
        return (int)_secondsSpent;
    }
}
