/*
 * EventArgs subclass that carries one settable flag, UserReceivedBall, stored in a private field.
 */
using UnityEngine;
using System;

public class SimulationCompletedEventArgs : System.EventArgs
{
    private bool _userReceivedBall;

    public bool UserReceivedBall
    {
        set { this._userReceivedBall = value; }
        get { return this._userReceivedBall; }
    }
}
