/*
 * Keeps a list of menus and sets their enabled state from the DTM's connect state. AddMenu builds
 * each DTGMenu, registers its state item and fills caption, status text, function name, flags and
 * sections from the IDDManager reached through the shared DTGSVItems. EnableDisableMenus then
 * walks the list and, by each menu's type and the given connect state, asks the menu to enable or
 * disable itself through SetMenuState. A menu is only switched by EnableDisableMenus once AddMenu
 * has put it in the list.
 */
using System;
using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    public class DTGMenuManager
    {
        private DTGSVItems dtgItems;
        private List<DTGMenu> colMenu;
        private IDDManager objDDm;

        /// <summary>
        /// Initializes a new instance of the DTGMenuManager class.
        /// </summary>
        public DTGMenuManager(DTGSVItems svItems)
        {
            dtgItems = svItems;
            colMenu = new List<DTGMenu>();
            // The IDDManager is read once here, so svItems and its AppletItemManager must be set
            // before construction or a NullReferenceException is thrown.
            objDDm = dtgItems.AppletItemManager.DDManagInst;
        }

        /// <summary>
        /// Returns a specified <code>DTGMenu</code> object. 
        /// </summary>
        public DTGMenu GetMenu(string identifier)
        {
            // Linear search in insertion order; with duplicate names only the first added menu is
            // returned, and null means no match.
            foreach (DTGMenu item in colMenu)
            {
                // String equality is ordinal and case-sensitive, so "Menu1" does not find "menu1".
                if (item.Name == identifier)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Utility function to create and add a menu object into the collection.
        /// This function also prepares the <code>Command identifier</code> item's
        /// attributes (online, offline, both supported, visible, readonly ).
        /// </summary>
        public void AddMenu(string menuName, MenuType type)
        {
            DTGMenu menu = new DTGMenu(dtgItems);
            menu.Name = menuName;
            menu.Type = type;
            // The menu is listed whatever RegisterState returns; if no state item exists,
            // SetMenuState later only writes a trace message and returns S_OK.
            menu.RegisterState();
            colMenu.Add(menu);
            // Sections are filled after the menu is listed, so if the lookup fails the menu stays
            // in the list with null caption, function name and sections and zero flags.
            SetMenuSections(menu);
        }

        private void SetMenuSections(DTGMenu menu)
        {
            string caption = string.Empty; ;
            string toolTip = string.Empty;
            string statusText = string.Empty;
            string functionName = string.Empty;
            string sections = string.Empty;
            Flags flags = 0x00;
            GeneralCodes genCode = objDDm.GetMenuItemData(menu.Name, out toolTip, out caption, out statusText,
                out functionName, out flags, out sections);
            if (genCode != GeneralCodes.S_OK)
            {
                return;
            }
            menu.Flags = flags;
            menu.FunctionName = functionName;
            menu.Caption = caption;
            menu.StatusText = statusText;
            // Caption, status text, function name and flags are already stored, so a menu without
            // sections keeps them and Sections stays null.
            if ((sections == null) || (sections.Length == 0))
            {
                return;
            }
            // A single section without a comma gives one entry. "A,B" gives two
            // entries and "A," gives "A" plus an empty string.
            if (sections.IndexOf(',') == -1)
            {
                menu.Sections = new String[] { sections };
                return;
            }
            // Split keeps empty entries and does not trim, so "A, B" gives "A" and " B".
            string[] arrSections = sections.Split(',');
            menu.Sections = new String[arrSections.Length];
            arrSections.CopyTo(menu.Sections, 0);
        }

        /// <summary>
        /// Return codes from SetMenuState are not collected. From a stored state of 0 the MenuState
        /// value is written as is, so Enable writes 3; from 1, Enable sets the IsActive bit and
        /// writes 3; from 7, Disable clears it and writes 5.
        /// </summary>
        public void EnableDisableMenus(ConnectState connectState)
        {
            foreach (DTGMenu menu in colMenu)
            {
                if (menu == null)
                {
                    continue;
                }
                switch (menu.Type)
                {
                    case MenuType.None:
                        {
                            // no thing to control
                            break;
                        }
                    case MenuType.Online:
                        {
                            // control the state of Online command by considering DTM's connect state
                            SetOnlineMenuState(menu, connectState);
                            break;
                        }
                    case MenuType.Offline:
                        {
                            // control the state of Offline command by considering DTM's connect state
                            SetOfflineMenuState(menu, connectState);
                            break;
                        }
                    case MenuType.Both:
                        {
                            // always enable the menu
                            menu.SetMenuState(MenuState.Enable);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Online menus are enabled only when Connected; every other connect state disables them.
        /// </summary>
        private static void SetOnlineMenuState(DTGMenu menu, ConnectState connectState)
        {
            switch (connectState)
            {
                case ConnectState.Connected:
                    {
                        menu.SetMenuState(MenuState.Enable);
                        break;
                    }
                case ConnectState.Connecting:
                    {
                        menu.SetMenuState(MenuState.Disable);
                        break;
                    }
                case ConnectState.Disconnecting:
                    {
                        menu.SetMenuState(MenuState.Disable);
                        break;
                    }
                case ConnectState.NotConnected:
                    {
                        menu.SetMenuState(MenuState.Disable);
                        break;
                    }
            }
        }

        /// <summary>
        /// Offline menus are enabled only when NotConnected, so during Connecting and Disconnecting
        /// both Online and Offline menus are disabled and only Both menus stay enabled.
        /// </summary>
        private static void SetOfflineMenuState(DTGMenu menu, ConnectState connectState)
        {
            switch (connectState)
            {
                case ConnectState.Connected:
                    {
                        menu.SetMenuState(MenuState.Disable);
                        break;
                    }
                case ConnectState.Connecting:
                    {
                        menu.SetMenuState(MenuState.Disable);
                        break;
                    }
                case ConnectState.Disconnecting:
                    {
                        menu.SetMenuState(MenuState.Disable);
                        break;
                    }
                case ConnectState.NotConnected:
                    {
                        menu.SetMenuState(MenuState.Enable);
                        break;
                    }
            }
        }
    }
}
