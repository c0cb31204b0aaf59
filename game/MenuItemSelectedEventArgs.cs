/*
 * Carries the main-menu item the player picked to MenuItemSelected handlers.
 */
using System;

public class MenuItemSelectedEventArgs : EventArgs {

    MainMenuItem _selectedMenuItem;

    public MainMenuItem SelectedMenuItem {
        get { return _selectedMenuItem; }
        set { _selectedMenuItem = value; }
    }
}
