using System;
using System.Collections.Generic;
using DRAVEVIO.DTM500.Library;


namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Class DTGMenuManager manages the movement of all <code>DTK Supplied Menus</code>
    /// e.g. attributes Enable / Disable menus / Visible / InVisible menus.
    /// This is achieved by exposing a object of class <code>DTGMenu</code> for each
    /// of the <code>DTK Supplied Menu</code>.
    /// <para>
    /// A <code> DTGMenu</code> object gives handles the identifier's state item
    /// that characterizes the menus.
    /// </para>
    /// <para>
    /// All the attribute changes are done by setting the value of the identifier's
    /// Menu_State sub item.
    /// </para>
    /// </summary>
    public class DTGMenu
    {
        /// <summary>
        /// the DTGSVItems object
        /// </summary>
        private DTGSVItems dtgItems;


        /// <summary>
        /// The environment unique name for the command.
        /// </summary>
        private string name;

        /// <summary>
        /// The command description.
        /// </summary>
        private string caption;
        /// <summary>
        /// The command help description.
        /// </summary>
        private string statusText;
        /// <summary>
        /// The DML Functionname property for the command.
        /// </summary>
        private string functionName;
        /// <summary>
        /// The DML Flags property for the command.
        /// </summary>
        private Flags flags;
        /// <summary>
        /// List of sections
        /// </summary>
        private string[] lstSections;
        /// <summary>
        /// Type of the menu to be created.
        /// </summary>
        private MenuType type;
        /// <summary>
        /// The FDT-ApplicationID property for the command.
        /// </summary>
        private String fdtAppID;

        /// <summary>
        /// Initialize the Application Debugger instance
        /// </summary>
        internal DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;

        /// <summary>
        /// Initializes a new instance of the DTGMenu class
        /// </summary>
        public DTGMenu(DTGSVItems svItems)
        {
            dtgItems = svItems;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }

        public string StatusText
        {
            get
            {
                return statusText;
            }
            set
            {
                statusText = value;
            }
        }

        public string FunctionName
        {
            get
            {
                return functionName;
            }
            set
            {
                functionName = value;
            }
        }


        public Flags Flags
        {
            get
            {
                return flags;
            }
            set
            {
                flags = value;
            }
        }
        
        /// <summary>
        /// sections
        /// </summary>
        public string[] Sections
        {
            get
            {
                return lstSections;
            }
            set
            {
                lstSections = value;
            }
        }

        public MenuType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public String FDTApplicationID
        {
            get
            {
                return fdtAppID;
            }
            set
            {
                fdtAppID = value;
            }
        }

        /// <summary>
        /// State item name is the command name behind a fixed prefix; RegisterState and
        /// SetMenuState must build it the same way to reach the same item.
        /// </summary>
        internal string ControlItem
        {
            get
            {
                return "&&Menu_State&&" + name;
            }
        }

        public GeneralCodes RegisterState()
        {
            // Registered as an unsigned 32-bit constant item; a null result is reported as
            // GenericError.
            DTGSVItem item = dtgItems.Register(DataTypeId.DataTypeId_UInt, ControlItem, false, DTGSVItemType.OBJECT);
            if (item != null)
            {
                return GeneralCodes.S_OK;
            }
            else
            {
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Toggles the menu state either from Disable to Enable OR
        /// Enable to Disable.
        /// </summary>
        public GeneralCodes SetMenuState(MenuState menuState)
        {
            // The state is a bit field made of MenuStatusMasks: Disable (1) is visible only, and
            // Enable (3) is visible plus active.
            double currentMenuState = 0.0;
            double calcState = 0.0;
            int tempmenustate;
            DTGSVItem item = dtgItems.GetItemByName(ControlItem);
            // A command missing from the SVD file is traced and treated as success, so the caller
            // goes on with the other menus.
            if (item == null)
            {
                objDebugger.DTGTraceMessage("DTGMenu", Severity.Informational, ControlItem + " Menu is not present in the SVD-file");
                return GeneralCodes.S_OK;
            }
            dtgItems.AppletItemManager.fncGetUIntValue(item.ItemHandle, ref currentMenuState);
            tempmenustate = (int)currentMenuState;
            // Exact match already in place, so nothing is written.
            if (tempmenustate == (int)menuState)
                return GeneralCodes.S_OK;

            else if (tempmenustate == 0)
            {
                // From 0, meaning invisible, the requested value is written whole. For example,
                // Enable gives 3, which sets the visible and active bits together.
                return dtgItems.AppletItemManager.fncPutUIntValue(item.ItemHandle, (int)menuState);
            }
            // Otherwise only the IsActive bit is toggled, so visible, checked and easy-setup bits
            // survive. For example, 7 disabled becomes 5, and 5 enabled becomes 7.
            bool bEnabled = ((tempmenustate & (int)MenuStatusMasks.IsActive) == 0) ? false : true;
            calcState = currentMenuState;
            // Only Enable and Disable change anything here; InVisible and Checked leave calcState
            // equal to the current value, so no write happens.
            switch (menuState)
            {
                case MenuState.Enable:
                    {
                        if (!bEnabled)
                        {
                            calcState = tempmenustate | (int)MenuStatusMasks.IsActive;
                        }
                        break;
                    }
                case MenuState.Disable:
                    {
                        if (bEnabled)
                        {
                            calcState = tempmenustate & ~(int)MenuStatusMasks.IsActive;
                        }
                        break;
                    }
            }
            // The read uses the applet's UInt reader, but the write goes by name through
            // PutItemValue instead of the handle write used on the 0 path.
            if (tempmenustate != calcState)
                return dtgItems.PutItemValue(ControlItem, calcState);
            return GeneralCodes.S_OK;
        }
    }

    /// <summary>
    /// Enum MenuState represents the state of the menu.
    /// </summary>
    public enum MenuState
    {
        /// <summary>
        /// Values are bit combinations of MenuStatusMasks rather than a sequence: 1 is visible, 3
        /// adds active, and 7 adds checked.
        /// </summary>
        InVisible = 0,
        Disable = 1,
        Enable = 3,
        Checked = 7
    }

    /// <summary>
    /// Enum ConnectState represents DTM connected status.
    /// </summary>
    public enum ConnectState
    {
        NotConnected = 0,
        Connecting = 1,
        Connected = 2,
        Disconnecting = 3
    }

    internal enum MenuStatusMasks
    {
        IsVisible = 1,
        IsActive = 2,
        IsChecked = 4,
        IsEnabledforEasySetup = 8
    }

    /// <summary>
    /// Represents type of the menu to be controlled by DTK.
    /// </summary>
    public enum MenuType
    {
        Online = 0,
        Offline = 1,
        Both = 2,
        None = 3
    }
}
