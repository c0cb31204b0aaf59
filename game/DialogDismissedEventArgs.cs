using System;

/// <summary>
/// This class represents dismissal event arguments for a dialog ( which can be shared ).
/// Please use this as a standard to standardize all our dialogs.
/// </summary>	
public class DialogDismissedEventArgs : EventArgs
{
	
	/// <summary>
	/// Both properties keep their type's default until set, so a handler can receive an empty
	/// context.
	/// </summary>
	public DialogDismissedEventArgs() {}
	/// <summary>
	/// Optional context parameter that will be hooked into the DialogDismissedEventArgs
	/// Use to track names / uids or other relevant things. Or keyed by an int / enum.
	/// </summary>
	public MessageDialogContext Context
	{
		get {return _context;}
		set {_context = value;}
	}
	
	
	/// <summary>
	/// The result of the dialog that has been dismissed. For example is the user had pressed 'OK' or 'Cancel'.
	/// </summary>
	public DialogResult DialogResult
	{
		get {return _dialogResult; }
		set {_dialogResult = value; }
	
	}
	
	//Private members
	private DialogResult _dialogResult;
	/// <summary>
	/// Context and result are independent; setting one leaves the other unchanged.
	/// </summary>
	private MessageDialogContext _context;
}
