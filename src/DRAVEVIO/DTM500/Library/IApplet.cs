namespace DRAVEVIO.DTM500.Library
{
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Describes the interface provided by an Applet
    /// </summary>
    [ComVisible(false)]
    public interface IApplet
    {
        #region Events and Delegates

        /// <summary>
        /// Represents the method that will handle the progress event of a Applet.
        /// </summary>
        event EventHandler<EventProgressEventArgs> eventProgress ;

        #endregion

        #region Properties

        /// <summary>
        /// Gets an interface to the Parser object.
        /// </summary>
        IFDTParser FDTParserInstance { get; }

        /// <summary>
        /// Gets/sets a a variable used to set the current Parser object that is active for single data access.
        /// </summary>
        IFbInstanceData FbInstanceDataInstance { get; set; }

        /// <summary>
        /// Gets an interface to the AppletItemManager object.
        /// </summary>
        IAppletItemManager AppletItemManagerInstance { get; }

        /// <summary>
        /// Gets/Set a interface to the CServer object.
        /// </summary>
        IFDTManagerCallback ClsTkDispatcherAccess { get; set; }

        /// <summary>
        /// Gets/Sets a enum used to set the current Parser that is active for single data access.
        /// </summary>
        SingleDataAccessType ActiveSingleDataAccess { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Destroys any resources used by there Applet created for the Device.
        /// </summary>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes Destroy() ;

        /// <summary>
        /// Initializes the Applet
        /// </summary>
        /// <param name="sSVDFileName">
        /// Device.
        /// </param>
        /// <param name="sParameterFileName">
        ///  The device file containing the included defaults.
        /// </param>
        /// <param name="iCountryCode">The countryCode to be used.</param>
        /// <param name="LoadOptions">
        /// Valid values for this parameter are :
        /// NONE, ONLINE and DBOPEN or DEVDESC.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes InitializeApplet(string sSVDFileName, string sParameterFileName, int iCountryCode, string LoadOptions) ;

        /// <summary>
        /// Loads the device, from a Database sDataBase.
        /// </summary>
        /// <param name="sDataBase">
        /// DataBase from where parameter values will be loaded.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes LoadFromDatabase(string sDataBase) ;

        /// <summary>
        /// Verifies the state of the "unchanged" or "default" flag in the data against the "unchanged" flag in the device
        /// </summary>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes CompareDeviceAndInstanceDatasetStatus();

        /// <summary>
        /// Connects to the device.
        /// </summary>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes Connect() ;

        /// <summary>
        /// Will show/popup a dialog for the user to change the slave address (In case of PB, this is 
        /// just a NOP function)
        /// </summary>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes MenuSetSlaveAddr() ;

        /// <summary>
        /// Disconnects from the device.
        /// </summary>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes Disconnect() ;

        /// <summary>
        /// Loads the device parameter values from a device.
        /// </summary>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes LoadFromDevice() ;

        /// <summary>
        /// Saves the device parameter values to a device.
        /// </summary>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes SaveToDevice() ;

        /// <summary>
        /// Loads the device, from a Database.
        /// </summary>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes LoadFromDatabase() ;

        /// <summary>
        /// Saves the device parameter values to a Database.
        /// </summary>
        /// <param name="sDataBase">
        /// DataBase to where parameter value will be saved.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes SaveToDatabase(string sDataBase) ;

        /// <summary>
        /// Saves a single object parameter value to database.
        /// </summary>
        /// <param name="iObjectHandle">
        /// User Datatype Object Handle Id.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes SaveParameterToDatabase(int iObjectHandle) ;

        /// <summary>
        /// Opens from the database.
        /// </summary>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes OpenFromDatabase() ;

        /// <summary>
        /// Saves as to the database.
        /// </summary>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes SaveAsToDatabase() ;

        /// <summary>
        /// Starts the view.
        /// </summary>
        /// <param name="sView">
        /// Device View Name.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes StartView(string sView);

        /// <summary>
        /// Sets the C server.
        /// </summary>
        /// <param name="objCServer">
        ///  Instance of the Frame server object.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes SetCServer(ICServerRequest objCServer) ;

        /// <summary>
        /// Sets the database instance.
        /// </summary>
        /// <param name="objDBInstance">
        /// Instance of the database object.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes SetDBInstance(IFbInstanceData objDBInstance) ;

        /// <summary>
        /// Forces the execution of a sequence.
        /// </summary>
        /// <param name="sSequence">
        /// Sequence Name.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes ForceSequence(string sSequence) ;

        /// <summary>
        /// Starts a sequence.
        /// </summary>
        /// <param name="sSequence">
        /// Sequence name
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes StartSequence(string sSequence) ;

        /// <summary>
        /// Starts an adjust.
        /// </summary>
        /// <param name="sSequence">
        /// Sequence name
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes StartAdjust(string sSequence) ;

        /// <summary>
        /// Starts a form.
        /// </summary>
        /// <param name="sViewClass">
        /// View class name.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes StartForm(string sViewClass);

        /// <summary>
        /// Closes a form.
        /// </summary>
        /// <param name="sViewClass">
        /// View class name.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes CloseForm(string sViewClass);

        /// <summary>
        /// Starts a form by reference.
        /// </summary>
        /// <param name="objViewClass">
        /// View Class object.
        /// </param>
        /// <param name="sViewname">
        /// View name.
        /// </param>
        /// <returns>
        /// General codes that indicate the result of this operation.
        /// </returns>
        GeneralCodes StartFormbyRef(ref IView objViewClass, string sViewname) ;

        #endregion
    }
}
