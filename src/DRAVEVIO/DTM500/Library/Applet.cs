/*
 * Acts as the applet front end behind IApplet. InitializeApplet builds an item manager, a record
 * manager and a sequence manager that all share one SVDParser-based DD manager, links them to each
 * other and to this applet, then runs their init stages in order. Many other members forward to
 * one of those managers and return E_UNEXPECTED or E_FAIL while it is still null, so
 * InitializeApplet has to run first. Database operations also need the instance data from
 * SetDBInstance or FbInstanceDataInstance, and return E_HANDLE without it. Starting an upload or
 * download sequence first sets the boolean item &&private&&UploadDownloadStarted to true, and
 * subNotifyProgress turns entry-type progress into eventProgress events.
 */
using System;
using System.Globalization;
using System.IO;

namespace DRAVEVIO.DTM500.Library
{
    public sealed class Applet : IApplet, IDisposable
    {
        /// <summary>
        /// Concrete type is AppletItemManager; many members cast to it, so it must be the instance
        /// created in InitializeApplet.
        /// </summary>
        IAppletItemManager objAppItemManagerInst;
        RecordManager objRecordManag;
        SequenceManager objSequenceManager;
        IFDTManagerCallback objClsTkDispatcher;
        FDTParser objFDTParser;
        bool blnInitialized = false;
        /// <summary>
        /// Cache for GetInstance; it holds a second Applet created on first access, not a reference
        /// to this object.
        /// </summary>
        Applet objAppletInstance = null;
        string strComponentName = "DTGSVApplet - Applet";
        /// <summary>
        /// Handle of the &amp;&amp;private&amp;&amp;UploadDownloadStarted item; -1 means it has not
        /// been looked up yet, so the lookup runs only on the first upload or download start and
        /// the handle is reused afterwards.
        /// </summary>
        int intUploadDownloadStartedHandle = -1;
        /// <summary>
        /// Starts as None from the constructor and is only stored and returned through
        /// IApplet.ActiveSingleDataAccess.
        /// </summary>
        internal SingleDataAccessType objActiveSingleDataAccess;

        /// <summary>
        /// Database instance for load and save calls; while it is null those calls return E_HANDLE,
        /// and Destroy sets it back to null.
        /// </summary>
        internal IFbInstanceData objFbInstanceData;
        /// <summary>
        /// Set by Dispose so that the managers are disposed only once.
        /// </summary>
        private bool blnDisposed;

        /// <summary>
        /// Raised by subNotifyProgress; it may have no subscribers.
        /// </summary>
        public event EventHandler<EventProgressEventArgs> eventProgress;
        /// <summary>
        /// Returns the cached second instance described at objAppletInstance, creating it on the
        /// first read.
        /// </summary>
        public IApplet GetInstance
        {
            get
            {
                if (objAppletInstance == null)
                {
                    objAppletInstance = new Applet();
                }
                return objAppletInstance;
            }
        }

        public Applet()
        {
            objActiveSingleDataAccess = SingleDataAccessType.None;
        }

        /// <summary>
        /// Shared by IApplet.LoadFromDatabase(); E_HANDLE comes before any item manager call, and
        /// the cast needs the item manager from InitializeApplet.
        /// </summary>
        GeneralCodes LoadFromDataBase()
        {
            if (objFbInstanceData == null)
            {
                return GeneralCodes.E_HANDLE;
            }
            return ((AppletItemManager)objAppItemManagerInst).LoadFromDataBase(objFbInstanceData);
        }

        internal SequenceManager SequenceManagerInstance
        {
            get
            {
                return this.objSequenceManager;
            }
        }

        internal RecordManager RecordManagerInstance
        {
            get
            {
                return objRecordManag;
            }
        }

        internal IAppletItemManager AppletItemManagerInstance
        {
            get
            {
                return objAppItemManagerInst;
            }
        }

        /// <summary>
        /// Maps the entry type to a progress type with a case-sensitive switch; for example
        /// "RECORD" gives EVENT_TYPE_RECORDS, and any unmatched name keeps the EVENT_TYPE_OBJECTS
        /// default. The percent value is passed on unchanged.
        /// </summary>
        internal void subNotifyProgress(string sEntryName, int intPercentOld)
        {
            AppletProgress ProgressType = AppletProgress.EVENT_TYPE_OBJECTS;
            switch (sEntryName)
            {
                case "OBJECT":
                    ProgressType = AppletProgress.EVENT_TYPE_OBJECTS;
                    break;
                case "RECORD":
                    ProgressType = AppletProgress.EVENT_TYPE_RECORDS;
                    break;
                case "SEQUENCE":
                    ProgressType = AppletProgress.EVENT_TYPE_SEQUENCES;
                    break;
            }
            if (eventProgress != null)
            {
                eventProgress.Invoke(this, new EventProgressEventArgs(ProgressType, intPercentOld));
            }
        }

        /// <summary>
        /// Starts a sequence with adjust and force both off; before initialization there is no
        /// sequence manager and the result is E_UNEXPECTED.
        /// </summary>
        internal GeneralCodes StartSequence(string sSequence)
        {
            if (objSequenceManager != null)
            {
                return objSequenceManager.StartSequence(sSequence, false, false);
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        /// <summary>
        /// Before initialization this returns E_FAIL, unlike the sequence calls which return
        /// E_UNEXPECTED.
        /// </summary>
        internal GeneralCodes StartView(string sView)
        {
            if (objAppItemManagerInst != null)
            {
                return objAppItemManagerInst.fncStartView(sView);
            }
            return GeneralCodes.E_FAIL;
        }

        #region IApplet Members

        #region Debug

        IFbInstanceData IApplet.FbInstanceDataInstance
        {
            set { objFbInstanceData = value; }
            get { return objFbInstanceData; }
        }

        IAppletItemManager IApplet.AppletItemManagerInstance
        {
            get
            {
                return objAppItemManagerInst;
            }
        }

        #endregion

        IFDTManagerCallback IApplet.ClsTkDispatcherAccess
        {
            get { return objClsTkDispatcher; }
            set { objClsTkDispatcher = value; }
        }

        /// <summary>
        /// Creates the parser lazily; InitializeApplet also creates it if missing, so both paths
        /// share one parser object.
        /// </summary>
        IFDTParser IApplet.FDTParserInstance
        {
            get
            {
                if (objFDTParser == null)
                {
                    objFDTParser = new FDTParser();
                }
                return objFDTParser;
            }
        }


        SingleDataAccessType IApplet.ActiveSingleDataAccess
        {
            get
            {
                return objActiveSingleDataAccess;
            }
            set
            {
                objActiveSingleDataAccess = value;
            }
        }

        /// <summary>
        /// A second call after success returns S_OK at once and ignores the new arguments. A failed
        /// call leaves blnInitialized false, so the next call rebuilds all three managers from
        /// scratch.
        /// </summary>
        GeneralCodes IApplet.InitializeApplet(string sSVDFileName, string sParameterFileName, int iCountryCode, string LoadOptions)
        {
            if (blnInitialized)
            {
                return GeneralCodes.S_OK;
            }
            // Read the SVD object directory. Only if that succeeded we will go on
            IDDManager objDDManager = new SVDParser();
            Int32 iHandle;
            bool blnFound = false;
            string sParameter = string.Empty;
            GeneralCodes iResult;
            bool blnLoadResourceFiles = false;

            // Create the item manager
            objAppItemManagerInst = new AppletItemManager();
            ((AppletItemManager)objAppItemManagerInst).DDInstance = objDDManager;
            // Create the recordmanager
            objRecordManag = new RecordManager();
            // The item, record and sequence managers all receive the same DD manager object, so
            // later reads by any of them see the same parsed SVD data.
            objRecordManag.DDInstance = objDDManager;
            // create the SequenceManager
            objSequenceManager = new SequenceManager();
            objSequenceManager.DDInstance = objDDManager;
            ((AppletItemManager)objAppItemManagerInst).AppletInstance = this;
            // The record and sequence managers both get the item manager before any init stage
            // runs.
            objRecordManag.AppItemManager = (AppletItemManager)objAppItemManagerInst;
            objRecordManag.AppletInstance = this;
            objSequenceManager.AppItemManager = (AppletItemManager)objAppItemManagerInst;
            // The SequenceManager AppletInstance setter registers the sequence manager as a view
            // with this applet's item manager, so objAppItemManagerInst must already be assigned
            // at this point.
            objSequenceManager.AppletInstance = this;
            ((AppletItemManager)objAppItemManagerInst).intCountryCode = iCountryCode;
            // A country code of 0 leaves the item manager's objCulture as it was; any other value
            // is used as a culture identifier, and an unknown one makes the CultureInfo
            // constructor throw CultureNotFoundException.
            if (iCountryCode != 0)
            {
                ((AppletItemManager)objAppItemManagerInst).objCulture = new CultureInfo(iCountryCode);
            }
            // parse the DD
            iResult = objDDManager.ReadSVDFile(ParseMethod.ParseMethod_LongApplet, sSVDFileName, out sParameter);
            // LoadOptions must not be null. It is split on ';' and each token is compared
            // case-insensitively without trimming. For example, "x;loadingforresourcefiles" sets
            // the flag, but " LoadingForResourceFiles" with a leading space does not.
            if (LoadOptions.Length > 0)
            {
                string[] sSplittedOptions;
                const string LoadForResource = "LoadingForResourceFiles"; // do not localize
                sSplittedOptions = LoadOptions.Split(';');
                foreach (string s in sSplittedOptions)
                {
                    if (0 == string.Compare(s, LoadForResource, StringComparison.InvariantCultureIgnoreCase))
                    {
                        blnLoadResourceFiles = true;
                        break;
                    }
                }
            }
            ((AppletItemManager)objAppItemManagerInst).DDManagInstance = objDDManager;

            Manager objManag;
            // The stages run items, records, sequences, record second init, then sequence second
            // init, and each runs only if every earlier one returned S_OK; the first failure code
            // is returned at the check below.
            if (iResult == GeneralCodes.S_OK)
            {
                // Load all items
                iResult = ((AppletItemManager)objAppItemManagerInst).fncInitFromDDM();
            }
            if (iResult == GeneralCodes.S_OK)
            {
                // load all records
                iResult = objRecordManag.InitFromDDM();
            }
            if (iResult == GeneralCodes.S_OK)
            {
                iResult = objSequenceManager.InitFromDDM();
            }
            // second init. Only if all is OK
            objManag = objRecordManag;
            if (iResult == GeneralCodes.S_OK)
            {
                iResult = objManag.SecondInit();
            }
            objManag = objSequenceManager;
            if (iResult == GeneralCodes.S_OK)
            {
                iResult = objManag.SecondInit();
            }
            if (iResult != GeneralCodes.S_OK)
            {
                return iResult;
            }
            // This runs only after a successful init and overwrites iResult. The returned code
            // therefore reflects these last steps.
            iResult = ((AppletItemManager)objAppItemManagerInst).FindItemByName("&&private_PM&&FileName", out iHandle, ref blnFound);
            // The private items are optional; each is written only when the lookup reports it
            // found.
            if (blnFound)
            {
                // sets the filename readonly
                iResult = ((AppletItemManager)objAppItemManagerInst).PutString(iHandle, sParameterFileName, false, true);
            }
            // save the SVD file path to support this support for download
            iResult = ((AppletItemManager)objAppItemManagerInst).FindItemByName("&&private_PM&&SVDPath", out iHandle, ref blnFound);
            if (blnFound)
            {
                // sets the filename readonly
                iResult = ((AppletItemManager)objAppItemManagerInst).PutString(iHandle, Path.GetFileName(sSVDFileName), false, true);
            }
            iResult = ((AppletItemManager)objAppItemManagerInst).FindItemByName("&&private&&CountryCode", out iHandle, ref blnFound);
            if (blnFound)
            {
                // sets the country code readonly
                iResult = ((AppletItemManager)objAppItemManagerInst).PutUInt(iHandle, iCountryCode, false, true, false);
                // The country code is stored both as a number and as a string formatted with the
                // item manager's culture.
                iResult = ((AppletItemManager)objAppItemManagerInst).PutAsString(iHandle, iCountryCode.ToString(((AppletItemManager)objAppItemManagerInst).objCulture), false, true);
            }
            // find an evaluate the parameter
            if (!blnLoadResourceFiles)
            {
                string strViewName = string.Empty;
                iResult = objDDManager.GetGeneralString("StartAlwaysView", out strViewName);
                if (iResult == GeneralCodes.S_OK)
                {
                    iResult = StartView(strViewName);
                }
            }
            if (objFDTParser == null)
            {
                objFDTParser = new FDTParser();
            }
            // The flag is set only when the parse and init stages succeeded.
            blnInitialized = true;
            return iResult;
        }

        /// <summary>
        /// The sDataBase argument is not used; the stored instance data is the source. E_HANDLE is
        /// checked before E_FAIL.
        /// </summary>
        GeneralCodes IApplet.LoadFromDatabase(string sDataBase)
        {
            if (objFbInstanceData == null)
            {
                return GeneralCodes.E_HANDLE;
            }
            if (objAppItemManagerInst != null)
            {
                return ((AppletItemManager)objAppItemManagerInst).LoadFromDataBase(objFbInstanceData);
            }
            return GeneralCodes.E_FAIL;
        }

        /// <summary>
        /// Hands the stored instance data to the item manager, which does the comparison; the guard
        /// order matches LoadFromDatabase.
        /// </summary>
        GeneralCodes IApplet.CompareDeviceAndInstanceDatasetStatus()
        {
            if (objFbInstanceData == null)
            {
                return GeneralCodes.E_HANDLE;
            }
            if (objAppItemManagerInst != null)
            {
                return ((AppletItemManager)objAppItemManagerInst).CompareDeviceAndInstanceDatasetStatus(objFbInstanceData);
            }
            return GeneralCodes.E_FAIL;
        }

        /// <summary>
        /// Connection handling belongs to the record manager; without initialization this returns
        /// E_UNEXPECTED.
        /// </summary>
        GeneralCodes IApplet.Connect()
        {
            if (objRecordManag != null)
            {
                return objRecordManag.Connect();
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        GeneralCodes IApplet.MenuSetSlaveAddr()
        {
            if (objRecordManag != null)
            {
                return objRecordManag.MenuSetBusAddress();
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        GeneralCodes IApplet.Disconnect()
        {
            if (objRecordManag != null)
            {
                return objRecordManag.Disconnect();
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        /// <summary>
        /// Marks the upload as started and then runs the "upload" sequence with adjust and force
        /// off. The flag is written before the sequence manager answers, so it is set even if the
        /// start returns SQM_E_BUSY.
        /// </summary>
        GeneralCodes IApplet.LoadFromDevice()
        {
            if (objRecordManag != null)
            {
                if(intUploadDownloadStartedHandle==-1)
                {
                    this.objAppItemManagerInst.GetItemHandle("&&private&&UploadDownloadStarted", out intUploadDownloadStartedHandle);
                }
                
                this.objAppItemManagerInst.fncPutBooleanValue(intUploadDownloadStartedHandle,true);

                return this.StartSequence("upload");
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        /// <summary>
        /// Same steps as LoadFromDevice, but for the "download" sequence.
        /// </summary>
        GeneralCodes IApplet.SaveToDevice()
        {
            if (objRecordManag != null)
            {
                if(intUploadDownloadStartedHandle==-1)
                {
                    this.objAppItemManagerInst.GetItemHandle("&&private&&UploadDownloadStarted", out intUploadDownloadStartedHandle);
                }
                
                this.objAppItemManagerInst.fncPutBooleanValue(intUploadDownloadStartedHandle,true);

                return this.StartSequence("download");
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        GeneralCodes IApplet.LoadFromDatabase()
        {
            return LoadFromDataBase();
        }

        /// <summary>
        /// sDataBase is not used. The item manager is cast without a null check, so
        /// InitializeApplet must have run before this call.
        /// </summary>
        GeneralCodes IApplet.SaveToDatabase(string sDataBase)
        {
            if (objFbInstanceData == null)
            {
                return GeneralCodes.E_HANDLE;
            }
            return ((AppletItemManager)objAppItemManagerInst).SaveToDataBase(objFbInstanceData);
        }

        /// <summary>
        /// Only the object handle reaches the item manager, but the call still requires the
        /// instance data to be set.
        /// </summary>
        GeneralCodes IApplet.SaveParameterToDatabase(Int32 iObjectHandle)
        {
            if (objFbInstanceData == null)
            {
                return GeneralCodes.E_HANDLE;
            }
            return ((AppletItemManager)objAppItemManagerInst).SaveParameterToDataBase(iObjectHandle);
        }

        /// <summary>
        /// Blanks the FileName item that InitializeApplet filled, then loads from the stored
        /// instance data and returns that load result.
        /// </summary>
        GeneralCodes IApplet.OpenFromDatabase()
        {
            if (objFbInstanceData == null || objAppItemManagerInst == null)
            {
                return GeneralCodes.E_HANDLE;
            }
            Int32 iHandle = 0;
            bool blnFound = false;
            // remove all filename references
            ((AppletItemManager)objAppItemManagerInst).FindItemByName("&&private_PM&&FileName", out iHandle, ref blnFound);
            ((AppletItemManager)objAppItemManagerInst).PutString(iHandle, "", false, true);
            // call load from database
            // here we will load the parameters not yet stored in the database
            return ((AppletItemManager)objAppItemManagerInst).LoadFromDataBase(objFbInstanceData);
        }

        /// <summary>
        /// Blanks the FileName item in the same way as OpenFromDatabase, then saves to the stored
        /// instance data.
        /// </summary>
        GeneralCodes IApplet.SaveAsToDatabase()
        {
            if (objFbInstanceData == null || objAppItemManagerInst == null)
            {
                return GeneralCodes.E_HANDLE;
            }
            Int32 iHandle = 0;
            bool blnFound = false;
            // remove all filename references
            ((AppletItemManager)objAppItemManagerInst).FindItemByName("&&private_PM&&FileName", out iHandle, ref blnFound);
            ((AppletItemManager)objAppItemManagerInst).PutString(iHandle, "", false, true);
            // call save as to database
            return ((AppletItemManager)objAppItemManagerInst).SaveToDataBase(objFbInstanceData);
        }

        GeneralCodes IApplet.StartView(string sView)
        {
            return StartView(sView);
        }

        /// <summary>
        /// Clears blnInitialized first so InitializeApplet can run again, then destroys the record,
        /// sequence and item managers in that order. The manager fields keep their objects.
        /// NullReferenceException and InvalidOperationException thrown during teardown are returned
        /// as E_UNEXPECTED.
        /// </summary>
        GeneralCodes IApplet.Destroy()
        {
            try
            {
                blnInitialized = false;
                if (objRecordManag != null)
                {
                    objRecordManag.Destroy();
                }
                if (objSequenceManager != null)
                {
                    objSequenceManager.Destroy();
                }
                if (objAppItemManagerInst != null)
                {
                    ((AppletItemManager)objAppItemManagerInst).Destroy();
                }
                this.objFbInstanceData = null;
                return GeneralCodes.S_OK;
            }
            catch (NullReferenceException)
            {
                return GeneralCodes.E_UNEXPECTED;
            }
            catch (InvalidOperationException)
            {
                return GeneralCodes.E_UNEXPECTED;
            }
        }

        GeneralCodes IApplet.SetCServer(ICServerRequest objCServer)
        {
            if (objRecordManag != null)
            {
                return objRecordManag.SetCServer(objCServer);
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        /// <summary>
        /// Accepts null, after which the database calls return E_HANDLE.
        /// </summary>
        GeneralCodes IApplet.SetDBInstance(IFbInstanceData objDBInstance)
        {
            objFbInstanceData = objDBInstance;
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// The "download" and "upload" names are matched ignoring case. The started flag is written
        /// before the sequence manager check, and the sequence is then started with force on.
        /// </summary>
        GeneralCodes IApplet.ForceSequence(string sSequence)
        {
            if (string.Compare(sSequence,"download",true) == 0 || string.Compare(sSequence,"upload",true) == 0)
            {
                if(intUploadDownloadStartedHandle==-1)
                {
                    this.objAppItemManagerInst.GetItemHandle("&&private&&UploadDownloadStarted", out this.intUploadDownloadStartedHandle);
                }
                
                this.AppletItemManagerInstance.fncPutBooleanValue(this.intUploadDownloadStartedHandle,true);
            }
            
            if (objSequenceManager != null)
            {
                return objSequenceManager.StartSequence(sSequence, false, true);
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        /// <summary>
        /// Sets the started flag for upload and download in the same way as ForceSequence, then
        /// starts the sequence without adjust or force.
        /// </summary>
        GeneralCodes IApplet.StartSequence(string sSequence)
        {
            if (string.Compare(sSequence, "download", true) == 0 || string.Compare(sSequence, "upload", true) == 0)
            {
                if (intUploadDownloadStartedHandle == -1)
                {
                    this.objAppItemManagerInst.GetItemHandle("&&private&&UploadDownloadStarted", out this.intUploadDownloadStartedHandle);
                }

                this.AppletItemManagerInstance.fncPutBooleanValue(this.intUploadDownloadStartedHandle, true);
            }
            return this.StartSequence(sSequence);
        }

        /// <summary>
        /// Adjust mode makes SequenceManager.StartSequence skip flushing the CServer queue.
        /// </summary>
        GeneralCodes IApplet.StartAdjust(string sSequence)
        {
            if (objSequenceManager != null)
            {
                return objSequenceManager.StartSequence(sSequence, true, false);
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        GeneralCodes IApplet.StartForm(string sViewClass)
        {
            if(objAppItemManagerInst != null)
            {
                return ((AppletItemManager)objAppItemManagerInst).StartForm(sViewClass);
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        GeneralCodes IApplet.CloseForm(string sViewClass)
        {
            if (objAppItemManagerInst != null)
            {
                return ((AppletItemManager)objAppItemManagerInst).CloseForm(sViewClass);
            }
            return GeneralCodes.E_UNEXPECTED;
        }

        /// <summary>
        /// The view object is passed by reference to the item manager, which may replace it;
        /// without initialization this returns E_FAIL.
        /// </summary>
        GeneralCodes IApplet.StartFormbyRef(ref IView objViewClass, string sViewname)
        {
            if (objAppItemManagerInst != null)
            {
                return objAppItemManagerInst.fncStartFormbyRef(ref objViewClass, sViewname);
            }
            return GeneralCodes.E_FAIL;
        }

        #endregion

        /// <summary>
        /// Disposes the record and item managers on the first call only. Both must exist, so
        /// InitializeApplet must have run first.
        /// </summary>
        public void Dispose()
        {
            if (!blnDisposed)
            {
                objRecordManag.Dispose();
                ((AppletItemManager)objAppItemManagerInst).Dispose();
                blnDisposed = true;
            }
        }
    }
}
