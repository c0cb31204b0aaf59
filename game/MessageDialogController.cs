/*
 * Closes a modal message dialog and reports which button closed it through DialogDismissed. Each
 * button handler fills one reused event-args object with its result and the current Context,
 * raises the event and starts the hide coroutine. That coroutine plays the animation backwards
 * and, after half a second, deactivates the dialog, its message groups and the fade background,
 * then unloads the message box assets.
 */
using System;
using UnityEngine;
using System.Collections;
using Behave.Runtime;
using System.Collections.Generic;

public class MessageDialogController : MonoBehaviour {

    Vector3 _okbuttonPosition = new Vector3 (0, -150, 0);    
    Vector3 _okButtonDefaultPosition = new Vector3 (-160, -150, 0);
    bool _isVisible;
    ScreenAssetManager _assetManager;
    /// <summary>
    /// One instance is reused for every dismissal, so handlers should copy what they need, because
    /// the next button press overwrites it.
    /// </summary>
    DialogDismissedEventArgs _dialogDismissedEventArgs;
    MessageDialogContext _context;

    public event EventHandler<DialogDismissedEventArgs> DialogDismissed;

    public UITweener AnimationComponent;
    public UILabel Title;
    public UILabel Message;
    public GameObject OkButtonGameObject;
    public GameObject CancelButtonGameObject;
    public GameObject YesButtonGameObject;
    public GameObject NoButtonGameObject;
    public GameObject DialogBoxGameObject;
    public GameObject FadeBgGameObject;
    public GameObject[] MessageGroups;

    public bool IsVisible { 
        get { return _isVisible;}
        set { _isVisible = value; }
    }

    public MessageDialogContext Context
    {
        get { return _context; }
        set { _context = value; }
    }

    void Start()
    {
        DialogBoxGameObject.SetActive (false);
        _dialogDismissedEventArgs = new DialogDismissedEventArgs();
        _assetManager = ScreenAssetManager.GetSharedInstance();             
    }
    
    public void Show(MessageDialogContext messageDialogContext, MessageDialogType messageType)
    {
    }
    
    public void Hide()
    {
        StartCoroutine (_Hide ());
    }
      
    IEnumerator _Hide()
    {      
        AnimationComponent.Play(false);

        // IsVisible turns false only after this wait, so it stays true during the closing
        // animation.
        yield return new WaitForSeconds (0.5f);
        _isVisible = false;
        DialogBoxGameObject.SetActive (false);
        
        for (int i = 0; i < MessageGroups.Length; i++) {
            MessageGroups [i].SetActive (false);
        }
        
        FadeBgGameObject.SetActive (false);
        _assetManager.UnLoadAssetsForScreen (UIScreen.MessageBox, false);        
    }


    void OkButtonSelected()
    {
        // Hide runs up to its first wait immediately, so the closing animation is already playing
        // when handlers see the result; Yes raises the event before hiding instead.
        Hide();       
        _dialogDismissedEventArgs.DialogResult = DialogResult.Ok; 
        _dialogDismissedEventArgs.Context = _context;
        OnDialogDismissed (_dialogDismissedEventArgs);
    }
    
    void CancelButtonSelected()
    {
        Hide();       
        _dialogDismissedEventArgs.DialogResult = DialogResult.Cancel; 
        _dialogDismissedEventArgs.Context = _context;
        OnDialogDismissed (_dialogDismissedEventArgs);
    }
        
    void YesButtonSelected()
    {
        _dialogDismissedEventArgs.DialogResult = DialogResult.Yes;
        _dialogDismissedEventArgs.Context = _context;
        OnDialogDismissed (_dialogDismissedEventArgs);
        Hide();
    }
    
    void NoButtonSelected()
    {
        Hide ();
        _dialogDismissedEventArgs.DialogResult = DialogResult.No;
        _dialogDismissedEventArgs.Context = _context;
        OnDialogDismissed (_dialogDismissedEventArgs);        
    }

    void OnDestroy()
    {   
    }
                         
    protected void OnDialogDismissed(DialogDismissedEventArgs eventArgs)
    {
        // No event is raised when nothing is subscribed.
        if (DialogDismissed != null) {
            DialogDismissed (this, eventArgs);
        }
    }

}
