/*
 * Maps one DDM record onto telegram octets and applet items. InitFromDDM, reached through IItem,
 * builds the Fields list and the read and write request templates, and sets the record-level bits
 * in intBitMask. SecondInit then finds the response item and registers views at the record's state
 * and response-control items. ReadRequest and WriteRequest produce outgoing telegrams, and
 * ReadResponse and WriteResponse store the device reply in the response item, decode it into
 * applet items and write a RecordState through SetState, to which Notify later reacts. Adjust,
 * CalculateNewCyclicTime and IsRecordNeedToWrite copy shadow values, derive the update interval
 * and decide whether a write must go out. The AppletItemManager has to be assigned before
 * InitFromDDM, because that call and the later ones reach items through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DRAVEVIO.DTM500.Library;


namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// The Record class contains all specified data of an record in a DDM structure. It is used to control the records in communication.
    /// 
    /// The main interfaces of this class are:
    /// - The InitFromDDM method provides the transform of data from C-Code to C# structure.
    /// - The Notify method is called by the AppletItemManager, if the Note-Bit is set in the ItemState( iState ) and one of the
    ///    registered views notificationfunction is called. The notification from the DDM_State field is evaluated here if the
    ///    record is "written"(written by the applet to the device).
    /// - The ReadRequest method returns the telegram contained in the Read-Request field extended by data from the value fields
    ///    marked in the DDM_ObjField_Info-Field. This method supports the building of a corresponding applet telegram.
    /// - The WriteRequest method returns the telegram contained in the Write-Request field extended by data from the value fields
    ///    marked in the DDM_ObjField_Info-Field. This method supports the building of a corresponding applet telegram.
    /// - ReadResonse writes the received data into the related fields of this record.
    /// </summary>
    /// 
    public sealed class Record : IItem
    {


        #region Fields

        /// <summary>
        /// The masks e.g. <see cref="CONST_BIT_READ_RECORD"/> are used in the <see cref="intBitMask"/> to 
        /// indicate several conditions.
        /// </summary>
        const int CONST_BIT_READ_RECORD = (1 << 0);        //Read Telegram
        const int CONST_BIT_WRITE_RECORD = (1 << 1);       //Write Telegram

        /// <summary>
        /// Bits 0 to 5 are record-level flags kept in intBitMask and set only by InitFromDDM. The
        /// FIELDSIN flags make ReadRequest and WriteRequest insert field values into the template.
        /// The FIELDSOUT flags make the response side decode reply data into applet items.
        /// </summary>
        const int CONST_BIT_HAVE_READ_FIELDSIN = (1 << 2);                              //vDevice read data
        const int CONST_BIT_HAVE_READ_FIELDSOUT = (1 << 3);                             //vApplet read data

        const int CONST_BIT_HAVE_WRITE_FIELDSIN = (1 << 4);                      //vDevice write data
        const int CONST_BIT_HAVE_WRITE_FIELDSOUT = (1 << 5);                      //vApplet write data

        /// <summary>
        /// Fixed bit widths that InitFromDDM gives to float, double and HART date fields. Other
        /// data types take their width from the data length that the DDM reports.
        /// </summary>
        const int FLOAT_BIT_SIZE = 32;
        const int DOUBLE_BIT_SIZE = 64;
        const int HART_DATE_BIT_SIZE = 24;
        /// <summary>
        /// Bits 0 to 3 of this group are per-field flags kept in Fields.iBitMask. They share values
        /// with the record-level flags above: CONST_BIT_DIRECTION_RESPONSE is 2 and
        /// CONST_BIT_DIRECTION_REQUEST is 4, the same as CONST_BIT_HAVE_READ_FIELDSIN. InitFromDDM
        /// writes the plain numbers 2 and 4 into fields as directions.
        /// </summary>
        const int CONST_BIT_ENDIAN_LH = (1 << 0);          //ENDIAN_LSBFIRST
        const int CONST_BIT_DIRECTION_RESPONSE = (1 << 1); //(vDevice -> Applet)
        const int CONST_BIT_DIRECTION_REQUEST = (1 << 2);  //(Applet -> vDevice)

        /// <summary>
        /// Set on a field whose object identifier resolved to an applet item. Without it,
        /// iApItmOrConst holds a constant that BuildRequestWithFields writes into the telegram as
        /// it stands.
        /// </summary>
        const int CONST_BIT_IS_APPLET_Item = (1 << 3);

        /// <summary>
        /// General failure code (E_FAIL).
        /// </summary>
        const int CONST_E_FAIL = unchecked((int)0x80004005);


        /// <summary>
        /// Describes the bit mask.
        /// </summary>
        int intBitMask;
        /// <summary>
        /// Handles the response item of the record.
        /// </summary>
        int intResponseHandle;
        /// <summary>
        /// Handles the response control.
        /// </summary>
        int intResponseControlHandle;
        /// <summary>
        /// Describes the state handle.
        /// </summary>
        int intStateHandle;
        /// <summary>
        /// Describes the update interval of a message.
        /// </summary>
        int intUpdateInterval;
        /// <summary>
        /// Describes the priority of this item.
        /// </summary>
        int intPriority = 0;
        /// <summary>
        /// Handles the array of the reading request telegram.
        /// </summary>
        int[] intArrReadReqTelegram;
        /// <summary>
        /// Handles the array of the writing request telegram.
        /// </summary>
        int[] intArrWriteReqTelegram;
        /// <summary>
        /// Counts the start bit of the data.
        /// </summary>
        int intRequestTelegramStartDataBitIdx;
        /// <summary>
        /// Counts the length of the data bit.
        /// </summary>
        int intRequestTelegramDataBitLen;

        /// <summary>
        /// Describes the record name.
        /// </summary>
        string strRecordName = String.Empty;

        /// <summary>
        /// Describes the Component name of the DTGSvApplet.
        /// </summary>
        string strComponentName = "DTGSvApplet - Record";

        /// <summary>
        /// Generates a list of field definitions.
        /// </summary>
        List<Fields> lstFields;

        /// <summary>
        /// Position, width, data type and flags of one structure field. InitFromDDM creates these,
        /// and the request and response methods walk them to place values in telegrams or to take
        /// values out of replies.
        /// </summary>
        class Fields
        {
            /// <summary>
            /// Key for the objAppletItemManager indexer when CONST_BIT_IS_APPLET_Item is set.
            /// Otherwise it is the constant from the structure field, written into the request in
            /// iBitLen bits.
            /// </summary>
            internal int iApItmOrConst;
            /// <summary>
            /// Data type reported by the DDM. It is only filled for applet item fields and selects
            /// the encode or decode branch.
            /// </summary>
            internal DataTypeId enmDataTypeId;
            /// <summary>
            /// Field width in bits. Constant fields get 8 bits; applet item fields get a width
            /// derived from their data type in InitFromDDM.
            /// </summary>
            internal int iBitLen;
            /// <summary>
            /// Bit position counted from the start of the data area: byte offset times 8 plus bit
            /// offset. The request side adds intRequestTelegramStartDataBitIdx to it; the reply
            /// side uses it directly.
            /// </summary>
            internal int iBitOffsetFromDataStart;
            /// <summary>
            /// Holds the endian bit, the response and request direction bits and the applet item
            /// bit, combined by InitFromDDM.
            /// </summary>
            internal int iBitMask;
            public Fields()
            {
            }
        }

        /// <summary>
        /// <para>Conatins the manager for all applet items.</para>
        /// <para>The manager supports the communication between applet items:</para>
        /// <para>1. Register views at applet items.</para>
        /// <para>2. Read data for an applet item from the device.</para>
        /// <para>3. Write requests for applet items to the device.</para>
        /// </summary>
        AppletItemManager objAppletItemManager;

        #endregion

        /// <summary>
        /// <para>Initialise all variables.</para>
        /// <para>Creates a list of fields definitions.</para>
        /// </summary>
        public Record()
        {
            // Starts empty. InitFromDDM appends one entry per structure field, and each other
            // method that handles fields walks this list in order.
            this.lstFields = new List<Fields>();
   
            // Empty templates let ReadRequest, WriteRequest and the concatenation in InitFromDDM
            // work on arrays that are never null, even for a record with no telegram parts.
            this.intArrReadReqTelegram = new int[0];
            this.intArrWriteReqTelegram = new int[0];
      
        }

        #region Define the properties

        /// <summary>
        /// Sets the application item manager.
        /// </summary>
        internal AppletItemManager AppItemManager
        {
            set
            {
                // Must be assigned before InitFromDDM, which reaches the DDM manager and the items
                // through this reference.
                this.objAppletItemManager = value;
            }
        }
        /// <summary>
        /// Gets the current update intervals.
        /// </summary>
        internal int UpdateInterval
        {
            // Set by CalculateNewCyclicTime. It is zero when no view of the record's items asks
            // for a positive interval.
            get { return this.intUpdateInterval; }
        }
        /// <summary>
        /// Gets the priority code.
        /// </summary>
        internal int Priority
        {
            // Copied by CalculateNewCyclicTime from a view with a positive interval, and zero
            // until then.
            get { return this.intPriority; }
        }
        #endregion


        #region Define the methods

        /// <summary>
        /// Calculates the update time out.
        /// </summary>
        /// <param name="objApplet"> An Applet </param>
        /// <returns> An error code. (See import/export file)</returns>
        internal GeneralCodes CalculateNewCyclicTime(Applet objApplet)
        {
            int iFieldLoop;
            int iNewUpdateTimeOut = 0; //Default
            int iRecordHandle = 0;

            // Looks up this record's own handle by name so it can be compared with the reading
            // record of each item. The returned code is overwritten later.
            GeneralCodes iRet = objApplet.RecordManagerInstance.FindItem(this.strRecordName, out iRecordHandle);


            //Setting the update bit
            int setMask = CONST_BIT_IS_APPLET_Item | CONST_BIT_DIRECTION_RESPONSE;

            // Only response-direction applet item fields count, and only when
            // ReadRecordForAppletItem names this record's handle as the item's reading record. An
            // item that other records also read therefore counts only for the record registered as
            // its reader.
            foreach (Fields iter in this.lstFields)
            {
                if ((iter.iBitMask & (setMask)) == (setMask))
                {
                    IItem objItem = objAppletItemManager[iter.iApItmOrConst];
                    int iTemp = objApplet.RecordManagerInstance.ReadRecordForAppletItem(objItem.ItemName);

                    if (iRecordHandle == iTemp)
                    {
                        AppletItem objApItmRef = (AppletItem)objItem;

                        List<ViewEntryData> objViewList = null;
                        // The item fills the list with the views to notify. Its entries are taken
                        // out, changed and put back below, so the masked interval stays in the
                        // list.
                        iRet = objApItmRef.GetViewsToNotify(ref objViewList, true);

                        if (iRet == GeneralCodes.S_OK && objViewList.Count > 0)
                        {
                            // The loop walks from the last view to the first. Among views with a
                            // positive interval, the one at the lowest index therefore sets
                            // intPriority last.
                            for (iFieldLoop = objViewList.Count - 1; iFieldLoop >= 0; iFieldLoop--)
                            {
                                ViewEntryData objVED = objViewList[iFieldLoop];
                                // Keeps the low 15 bits of the interval. For example 0x81F4
                                // (33268) becomes 0x01F4 (500).
                                objVED.iUpdateInterval &= 0x7FFF;
                                objViewList[iFieldLoop] = objVED;

                                // Zero intervals are skipped and the smallest positive one is
                                // kept. For views with 1000, 0 and 500, the loop meets 500 first,
                                // skips 0, and keeps 500 over 1000.
                                if (objViewList[iFieldLoop].iUpdateInterval > 0)
                                {
                                    //Find the smallest update interval
                                    if (iNewUpdateTimeOut < 1)
                                    {
                                        iNewUpdateTimeOut = objViewList[iFieldLoop].iUpdateInterval;
                                    }
                                    else
                                    {
                                        if (objViewList[iFieldLoop].iUpdateInterval < iNewUpdateTimeOut)
                                        {
                                            iNewUpdateTimeOut = objViewList[iFieldLoop].iUpdateInterval;
                                        }
                                    }
                                    // The priority follows each positive-interval view the loop
                                    // reaches, not only the view with the smallest interval.
                                    intPriority = objViewList[iFieldLoop].intPriority;
                                }
                            }
                        }
                    }
                }
            }

            // When no view qualifies, the interval falls back to zero.
            if (iNewUpdateTimeOut != this.intUpdateInterval)
            {
                this.intUpdateInterval = iNewUpdateTimeOut;
            }

            // Always reports success. A failing FindItem or GetViewsToNotify only narrows which
            // views are counted.
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Determines if the record has to be send to the device for writing.
        /// </summary>
        /// <param name="bForce"> Forces the writing method.</param>
        /// <param name="bIsNeeded"> Determines if writing is needed.</param>
        /// <param name="sArrReRead"> Describes the re read array.</param>
        /// <param name="bIsWriteRecord"> Determines if the record is a write record.</param>
        /// <returns> An error code. (See import/export file)</returns>
        internal GeneralCodes IsRecordNeedToWrite(bool bForce, ref bool bIsNeeded, ref string[] sArrReRead, ref bool bIsWriteRecord)
        {

            // Becomes true once a request-direction applet item field is seen. Without such
            // fields, the unforced path below marks the write as needed.
            bool bIsVarInList = false;
            GeneralCodes iRet = GeneralCodes.S_OK; //Default

            // A forced call starts out as needed and skips the per-item scan.
            bIsNeeded = bForce;

            // Tells the caller whether InitFromDDM gave this record a write template.
            if ((this.intBitMask & CONST_BIT_WRITE_RECORD) > 0)
            {
                bIsWriteRecord = true;
            }
            else
            {
                bIsWriteRecord = false;
            }


            // Records without write request fields always need writing.
            if ((this.intBitMask & CONST_BIT_HAVE_WRITE_FIELDSIN) > 0)
            {
                int setMask = (CONST_BIT_IS_APPLET_Item | CONST_BIT_DIRECTION_REQUEST);

                if (!bIsNeeded)
                {
                    // Scans from the end. Setting iLoop to 0 lets the decrement end the loop right
                    // after the first item that needs writing.
                    for (int iLoop = lstFields.Count - 1; iLoop >= 0; iLoop--)
                    {
                        if ((lstFields[iLoop].iBitMask & setMask) == setMask)
                        {
                            bIsVarInList = true;
                            AppletItem objApItmRef = (AppletItem)objAppletItemManager[lstFields[iLoop].iApItmOrConst];

                            // An item needs writing unless both its Note and its RemoteChange
                            // state bits are set.
                            if ((objApItmRef.State & ((int)ItemStateBits.Note)) == 0 || ((objApItmRef.State & ((int)ItemStateBits.RemoteChange)) == 0))
                            {
                                bIsNeeded = true;
                                iLoop = 0;
                            }
                        }
                    }
                }

                // When a write is due, the DDM is asked for the remaining object data of each
                // request field's item. The re-read list returned for the last such field is what
                // the caller receives in sArrReRead.
                if ((bIsNeeded && bIsVarInList != false) || bForce)
                {
                    IDDManager objDDM = objAppletItemManager.DDManagInstance;
                    foreach (Fields iter in lstFields)
                    {
                        if ((iter.iBitMask & setMask) == setMask)
                        {
                            AppletItem objApItmRef = (AppletItem)objAppletItemManager[iter.iApItmOrConst];

                                Flags enmFlags = 0;

                                double dTmpMax;
                                double dTmpMin;
                                string sTmpUnit;

                                // Only sArrReRead and the result code are kept; the flags, limits
                                // and unit strings are discarded.
                                iRet = objDDM.GetObjectDataRest(objApItmRef.AppletItemHandle, out enmFlags, out dTmpMax, out dTmpMin, out sTmpUnit, out sArrReRead, out sTmpUnit);
                        }
                    }
                }
                else
                {
                    // No applet item field exists that could mark the record as up to date, so it
                    // is written.
                    if (!bIsVarInList)
                    {
                        bIsNeeded = true;
                    }
                }

            }
            else
            {
                bIsNeeded = true;
            }

            // The code of the last GetObjectDataRest call, or S_OK if none ran.
            return iRet;
        }
        /// <summary>
        /// Gets the applet items to read.
        /// </summary>
        /// <returns> The handles of the applet items to read.</returns>
        internal int[] GetAppletItemsToRead()
        {
            // Only records flagged with CONST_BIT_HAVE_READ_FIELDSOUT return handles. The fields
            // chosen are those that carry both the applet item bit and the request direction bit.
            if ((intBitMask & CONST_BIT_HAVE_READ_FIELDSOUT) > 0)
            {
                int setMask = (CONST_BIT_IS_APPLET_Item | CONST_BIT_DIRECTION_REQUEST);
                List<int> lstAppletItmToRead = new List<int>();
                for (int iLoop = 0; iLoop < lstFields.Count; iLoop++)
                {
                    if ((lstFields[iLoop].iBitMask & setMask) == setMask)
                    {
                        lstAppletItmToRead.Add(lstFields[iLoop].iApItmOrConst);
                    }
                }

                // Copies the matches into an array of their exact size. No match gives an empty
                // array, as does the else branch.
                int[] iArrAppItmHandles = new int[lstAppletItmToRead.Count];
                lstAppletItmToRead.CopyTo(iArrAppItmHandles, 0);

                return iArrAppItmHandles;
            }
            else
            {
                return new int[0];
            }
        }

        /// <summary>
        /// Takes over the shadow values of the response fields as their values.
        /// </summary>
        /// <returns> An error code. (See import/export file)</returns>
        internal GeneralCodes Adjust()
        {
            // Stays E_FAIL for a record with neither fields-out flag, so such a record reports
            // failure.
            GeneralCodes iRet = (GeneralCodes)CONST_E_FAIL;

            try
            {
                if ((intBitMask & (CONST_BIT_HAVE_READ_FIELDSOUT | CONST_BIT_HAVE_WRITE_FIELDSOUT)) > 0)
                {

                    int iTemp = 0;
                    double dTemp = 0;
                    float fTemp = 0;
                    string sTemp = string.Empty;
                    bool bTemp = false;
                    byte[] bytArrTemp = null;

                    // Only response-direction applet item fields have a shadow value to take over.
                    int setMask = (CONST_BIT_IS_APPLET_Item | CONST_BIT_DIRECTION_RESPONSE);
                    foreach (Fields iter in lstFields)
                    {
                        if ((iter.iBitMask & setMask) == setMask)
                        {

                            // Each case reads the item's shadow slot (AccessIdx.SHADOW_IDX) and
                            // stores it as the item's value. A data type without a case leaves
                            // iRet at its previous value, which then drives the state check below.
                            switch (iter.enmDataTypeId)
                            {
                                case DataTypeId.DataTypeID_Float:
                                    iRet = objAppletItemManager.GetFloatIntern(iter.iApItmOrConst, ref fTemp, AccessIdx.SHADOW_IDX, true);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutFloat(iter.iApItmOrConst, fTemp, false, true, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_Double:
                                    iRet = objAppletItemManager.GetDoubleIntern(iter.iApItmOrConst, ref dTemp, AccessIdx.SHADOW_IDX, true);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutDouble(iter.iApItmOrConst, dTemp, false, true, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_String:
                                    iRet = objAppletItemManager.GetStringIntern(iter.iApItmOrConst, ref sTemp, AccessIdx.SHADOW_IDX, true);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutString(iter.iApItmOrConst, sTemp, false, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_Int:
                                    iRet = objAppletItemManager.GetIntIntern(iter.iApItmOrConst, ref iTemp, AccessIdx.SHADOW_IDX, true);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        // The (short) cast keeps only the low 16 bits, so an int
                                        // beyond the short range changes value; 70000 becomes
                                        // 4464.
                                        iRet = objAppletItemManager.PutInt(iter.iApItmOrConst, (short)iTemp, false, true, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_UInt:
                                    iRet = objAppletItemManager.GetUIntIntern(iter.iApItmOrConst, ref iTemp, AccessIdx.SHADOW_IDX, true);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutUInt(iter.iApItmOrConst, iTemp, false, true, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_BCD:
                                    uint iBCDTmp = 0;
                                    iRet = objAppletItemManager.GetBCDIntern(iter.iApItmOrConst, ref iBCDTmp, AccessIdx.SHADOW_IDX, true);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutBCD(iter.iApItmOrConst, iBCDTmp, false, true, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_PCA:
                                    bytArrTemp = null;
                                    iRet = objAppletItemManager.GetPCAIntern(iter.iApItmOrConst, ref bytArrTemp, AccessIdx.SHADOW_IDX, true);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutPCA(iter.iApItmOrConst, bytArrTemp, false, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_HartDate:
                                    bytArrTemp = null;
                                    iRet = objAppletItemManager.GetHartDateIntern(iter.iApItmOrConst, ref bytArrTemp, AccessIdx.SHADOW_IDX, true);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutHartDate(iter.iApItmOrConst, bytArrTemp, false, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_Boolean:
                                    iRet = objAppletItemManager.GetBooleanIntern(iter.iApItmOrConst, ref bTemp, AccessIdx.SHADOW_IDX, true);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutBoolean(iter.iApItmOrConst, bTemp, false, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_Octets:
                                    bytArrTemp = null;
                                    iRet = objAppletItemManager.GetOctetsIntern(iter.iApItmOrConst, ref bytArrTemp, AccessIdx.SHADOW_IDX, true);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutOctets(iter.iApItmOrConst, bytArrTemp, false, true);
                                    }
                                    break;

                            }

                            // After a successful copy, an item carrying RemoteChange gets its Note
                            // bit set, with CONST_BIT_HAVE_WRITE_FIELDSIN passed as the state
                            // option.
                            if (iRet == GeneralCodes.S_OK)
                            {
                                AppletItem objApItmRef = (AppletItem)objAppletItemManager[iter.iApItmOrConst];
                                if ((objApItmRef.State & (int)ItemStateBits.RemoteChange) > 0)
                                {
                                    iRet = objAppletItemManager.SetItemStateIntern(iter.iApItmOrConst, (int)ItemStateBits.Note, 0, CONST_BIT_HAVE_WRITE_FIELDSIN, false);
                                }
                            }

                        }
                    }

                    // Per-item failures are not reported; once the loop ends the result is S_OK.
                    iRet = GeneralCodes.S_OK;
                }
            }
            catch (NullReferenceException)
            {
                // A null reference or an argument error inside the item calls ends the method with
                // E_FAIL.
                return (GeneralCodes)CONST_E_FAIL;
            }
            catch (ArgumentException)
            {
                return (GeneralCodes)CONST_E_FAIL;
            }
            return iRet;
        }
        /// <summary>
        /// Sets the state of the applet items.
        /// </summary>
        /// <param name="iSetState">Describes the set state.</param>
        /// <param name="iResetState">Describes the reset state.</param>
        /// <param name="iStateOpt">Describes the state option.</param>
        /// <returns> An error code. (See import/export file)</returns>
        internal GeneralCodes SetAppletItemsState(int iSetState, int iResetState, int iStateOpt)
        {
            GeneralCodes iRet = GeneralCodes.S_OK;
            // Acts only if the record has at least one field flag. The state change then reaches
            // every applet item field, whatever its direction.
            if ((this.intBitMask & (CONST_BIT_HAVE_READ_FIELDSIN | CONST_BIT_HAVE_READ_FIELDSOUT | CONST_BIT_HAVE_WRITE_FIELDSIN | CONST_BIT_HAVE_WRITE_FIELDSOUT)) > 0)
            {
                foreach (Fields iter in lstFields)
                {
                    if ((CONST_BIT_IS_APPLET_Item & iter.iBitMask) > 0)
                    {
                        // Both masks are narrowed to a byte, so only their low eight bits reach
                        // the item. The code of the last call is returned.
                        iRet = objAppletItemManager.SetItemStateIntern(iter.iApItmOrConst, (byte)iSetState, (byte)iResetState, iStateOpt, false);
                    }
                }
            }
            return iRet;
        }
        /// <summary>
        /// Reads the response.
        /// </summary>
        /// <param name="iResult"> An result code of the response.</param>
        /// <param name="iRespLen"> The length of the response.</param>
        /// <param name="iArrRespData"> The response data.</param>
        /// <param name="bytDataLen"> The resulting data length.</param>
        /// <param name="iArrData"> The resulting data array.</param>
        /// <returns> An error code. (See import/export file)</returns>
        internal GeneralCodes ReadResponse(int iResult, int iRespLen, ref int[] iArrRespData, byte bytDataLen, ref int[] iArrData)
        {
            GeneralCodes iRetCode = GeneralCodes.S_OK;

            bool bIsDataToShort = false;



            //First get the length
            int[] intOctets = new int[0];
            // The current content of the response item fixes the length of the rebuilt response,
            // so the device data never changes that length.
            iRetCode = ((IAppletItemManager)objAppletItemManager).fncGetOctets(intResponseHandle, ref intOctets, false);
            int intOctetCnt = intOctets.Length;

            //Get the old response data
            intOctets = new int[intOctetCnt];

            if (iRespLen > 0)
            {
                // Copies the smaller of the item length and iRespLen in octets. The last four
                // octets then receive bytDataLen as a 32-bit value, and the result is stored back.
                // With a 10-octet item and iRespLen 6, 48 bits are copied and octets 6 to 9 hold
                // the length.
                iRetCode = DTGHelper.BitsCopy(iArrRespData, 8 * (intOctetCnt > iRespLen ? iRespLen : intOctetCnt), ref intOctets, 0, 0);
            }

            //Set the new return code
            iRetCode = DTGHelper.LongToTel(bytDataLen, 32, true, ref intOctets, 8 * (intOctetCnt - 4));

            //Writes the octets back in the objApplet Item
            iRetCode = objAppletItemManager.PutOctets(intResponseHandle, DTGHelper.IntArrToByteArr(intOctets), false, true);

            // On success (iResult 0), request fields are refreshed first. The reply data is then
            // decoded into the response fields.
            if ((this.intBitMask & CONST_BIT_HAVE_READ_FIELDSIN) > 0)
            {
                iRetCode = (GeneralCodes)DecodeResponseForFieldsIn(iResult);
            }

            // bIsDataToShort comes back true when a response field reaches past 8 * bytDataLen
            // bits.
            iRetCode = DecodeResponseForFieldsOut(bytDataLen, iArrData, ref bIsDataToShort);

            // Success leads to READY, or to READ_DECODE_PROBLEM if data was short. A non-zero
            // iResult leaves the record in RESPONSE_RECEIVE_READ, and SetState writes iResult into
            // the last four response octets. Only this final code reaches the caller; the earlier
            // ones are overwritten.
            if (iResult == 0)
            {
                iRetCode = SetState(bIsDataToShort ? RecordState.RECORD_STATE_READ_DECODE_PROBLEM : RecordState.RECORD_STATE_READY, GeneralCodes.S_OK);
            }
            else
            {
                iRetCode = SetState(RecordState.RECORD_STATE_RESPONSE_RECEIVE_READ, (GeneralCodes)iResult);
            }
            return iRetCode;
        }
        /// <summary>
        /// Transforms the response for device into a hostsite applet response.
        /// </summary>
        /// <param name="iResult"> An result code of the response.</param>
        /// <param name="bytRespLen">The length of the response.</param>
        /// <param name="iArrRespData"> The response data.</param>
        /// <returns> An error code. (See import/export file)</returns>
        internal GeneralCodes WriteResponse(int iResult, byte bytRespLen, int[] iArrRespData)
        {
            int[] intOctets = new int[0];
            GeneralCodes iRetCode = GeneralCodes.S_OK;

            //First get the length
            iRetCode = ((IAppletItemManager)objAppletItemManager).fncGetOctets(intResponseHandle, ref intOctets, false);
            try
            {

                // The old length of the response item bounds the copy, as in ReadResponse.
                int intOldRecordResponseLength = intOctets.Length;

                if (bytRespLen > 0)
                {
                    iRetCode = DTGHelper.BitsCopy(iArrRespData, 8 * (intOldRecordResponseLength > bytRespLen ? bytRespLen : intOldRecordResponseLength), ref intOctets, 0, 0);
                }

                // Zero goes into the last four octets, where ReadResponse puts the data length.
                iRetCode = DTGHelper.LongToTel(0, 32, true, ref intOctets, 8 * (intOldRecordResponseLength - 4));
                iRetCode = objAppletItemManager.PutOctets(intResponseHandle, DTGHelper.IntArrToByteArr(intOctets), false, true);

                // Request field values are stored again and flagged. DecodeResponseForFieldsIn
                // does nothing unless iResult is 0.
                iRetCode = (GeneralCodes)DecodeResponseForFieldsIn(iResult);

                // S_OK is passed as the error code, so no code is written into the response octets
                // here. A non-zero iResult gives WRITE_DECODE_PROBLEM.
                iRetCode = SetState(iResult == 0 ? RecordState.RECORD_STATE_READY : RecordState.RECORD_STATE_WRITE_DECODE_PROBLEM, GeneralCodes.S_OK);
            }
            catch (Exception)
            {
            }
            // An exception inside the try leaves the code of the last completed step as the
            // result.
            return iRetCode;
        }

        /// <summary>
        /// The notify method check the "state" of a record when the Note-State of an item in this object was set.
        /// </summary>
        /// <param name="objAppletRef">An Applet.</param>
        /// <param name="iItemHandle">The applet item handle.</param>
        /// <param name="bShadowValue">Determines if it is a shadow value.</param>
        /// <param name="enmCurrentRecordState"> The state of the record.</param>
        /// <returns> An error code. (See import/export file)</returns>
        internal GeneralCodes Notify(Applet objAppletRef, int iItemHandle, bool bShadowValue, ref RecordState enmCurrentRecordState)
        {
            int iRecordState = 0, uiRespControl = 0;
            bool bIsInterested = false;

            // The applet's record manager and sequence manager fill this array for the
            // IsOtherInterested checks below.
            IView[] objViewArr = new IView[2];

            //get state of record
            GeneralCodes iRetCode = objAppletRef.AppletItemManagerInstance.GetUIntValue(intStateHandle, ref iRecordState);
            // READY is the default result; the cases below replace it when they act.
            enmCurrentRecordState = RecordState.RECORD_STATE_READY;

            switch ((RecordState)iRecordState)
            {
                case RecordState.RECORD_STATE_READY:
                    {
                        // On a ready record, a shadow value change on handle -1 or -2 is returned
                        // as RecordState 1 or 2.
                        if (bShadowValue && (-iItemHandle == 1 || -iItemHandle == 2))
                        {
                            enmCurrentRecordState = (RecordState)(-iItemHandle);
                        }
                        break;
                    }
                // Read-side states. A change of the response-control item picks an action from its
                // value. A change of the state item completes the read unless interest in the
                // response control is reported.
                case RecordState.RECORD_STATE_RESPONSE_RECEIVE_READ:
                case RecordState.RECORD_STATE_READ_REQUEST_FAIL:
                case RecordState.RECORD_STATE_READ_DECODE_PROBLEM:
                    {
                        if (iItemHandle == intResponseControlHandle)
                        {

                            iRetCode = objAppletRef.AppletItemManagerInstance.GetUIntValue(intResponseControlHandle, ref uiRespControl);

                            switch ((RecordState)uiRespControl)
                            {
                                // The repeat action is handed to the caller as the record state.
                                case RecordState.RECORD_ACTION_REPEAT_RESPONSE:
                                    {
                                        enmCurrentRecordState = RecordState.RECORD_ACTION_REPEAT_RESPONSE;
                                        break;
                                    }
                                // IGNORE accepts the response: request fields are stored again,
                                // response fields get RemoteChange, and the record returns to
                                // READY.
                                case RecordState.RECORD_ACTION_IGNORE:
                                    {
                                        if ((this.intBitMask & CONST_BIT_HAVE_READ_FIELDSIN) > 0)
                                        {
                                            enmCurrentRecordState = DecodeResponseForFieldsIn(0);
                                        }

                                        //Setting the state of all applet items to remote Change.
                                        if ((this.intBitMask & (CONST_BIT_HAVE_READ_FIELDSOUT)) > 0)
                                        {
                                            int iSetMask = (CONST_BIT_IS_APPLET_Item | CONST_BIT_DIRECTION_RESPONSE);
                                            for (int iLoop = 0; iLoop < lstFields.Count; iLoop++)
                                            {
                                                if (iSetMask == (iSetMask & lstFields[iLoop].iBitMask))
                                                {
                                                    iRetCode = objAppletItemManager.SetItemStateIntern(lstFields[iLoop].iApItmOrConst, (int)ItemStateBits.RemoteChange, 0, 0, false);
                                                }
                                            }
                                        }

                                        iRetCode = SetState(RecordState.RECORD_STATE_READY, GeneralCodes.S_OK);

                                        break;
                                    }
                                // ERROR_RESP clears RemoteChange and Note on every applet item
                                // field of the record and returns it to READY.
                                case RecordState.RECORD_ACTION_ERROR_RESP:
                                    {
                                        iRetCode = SetAppletItemsState(0, (int)ItemStateBits.RemoteChange | (int)ItemStateBits.Note, 0);

                                        iRetCode = SetState(RecordState.RECORD_STATE_READY, GeneralCodes.S_OK);

                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                        }

                        // When the state item changed, the record finishes on its own unless
                        // IsOtherInterested, given the record and sequence managers, reports
                        // interest in the response-control item. It then runs the same steps as
                        // IGNORE.
                        if (iItemHandle == intStateHandle)
                        {
                            objViewArr[0] = objAppletRef.RecordManagerInstance;
                            objViewArr[1] = objAppletRef.SequenceManagerInstance;

                            iRetCode = objAppletItemManager.IsOtherInterested(intResponseControlHandle, ref bIsInterested, objViewArr, false);
                            if (iRetCode == GeneralCodes.S_OK && !bIsInterested)
                            {
                                if ((this.intBitMask & CONST_BIT_HAVE_READ_FIELDSIN) > 0)
                                {
                                    enmCurrentRecordState = DecodeResponseForFieldsIn(0);
                                }

                                //Setting the state of all applet items to remote Change.
                                if ((this.intBitMask & CONST_BIT_HAVE_READ_FIELDSOUT) > 0)
                                {
                                    int iSetMask = (CONST_BIT_IS_APPLET_Item | CONST_BIT_DIRECTION_RESPONSE);
                                    for (int iLoop = 0; iLoop < lstFields.Count; iLoop++)
                                    {
                                        if (iSetMask == (iSetMask & lstFields[iLoop].iBitMask))
                                        {
                                            iRetCode = objAppletItemManager.SetItemStateIntern(lstFields[iLoop].iApItmOrConst, (int)ItemStateBits.RemoteChange, 0, 0, false);
                                        }
                                    }
                                }

                                iRetCode = SetState(RecordState.RECORD_STATE_READY, GeneralCodes.S_OK);
                            }

                        }
                        break;
                    }

                // Write-side states use the same two triggers. Here REPEAT maps to
                // RESPONSE_RECEIVE_READ, and IGNORE stores the request fields again without
                // checking flags first.
                case RecordState.RECORD_ACTION_REPEAT_RESPONSE: //pApItm->Notify RecordState = Response_Data_Changed_Notify
                case RecordState.RECORD_STATE_RESPONSE_RECEIVE_WRITE: //pApItm->Notify RecordState = Data_Ok
                case RecordState.RECORD_STATE_WRITE_DECODE_PROBLEM: //pApItm->Notify RecordState = Data_Error 
                    {
                        if (iItemHandle == intResponseControlHandle)
                        {
                            iRetCode = objAppletRef.AppletItemManagerInstance.GetUIntValue(intResponseControlHandle, ref uiRespControl);

                            switch ((RecordState)uiRespControl)
                            {
                                case RecordState.RECORD_ACTION_REPEAT_RESPONSE:
                                    {
                                        enmCurrentRecordState = RecordState.RECORD_STATE_RESPONSE_RECEIVE_READ;
                                        break;
                                    }
                                case RecordState.RECORD_ACTION_IGNORE: //Data_Ok only write record allow this response 
                                    {
                                        // DecodeResponseForFieldsIn itself acts only if the record
                                        // has read or write request fields, and always returns
                                        // READY.
                                        enmCurrentRecordState = DecodeResponseForFieldsIn(0);
                                        iRetCode = SetState(RecordState.RECORD_STATE_READY, GeneralCodes.S_OK);
                                        break;
                                    }
                                case RecordState.RECORD_ACTION_ERROR_RESP: //ReadRecord
                                    {
                                        iRetCode = SetAppletItemsState(0, (int)ItemStateBits.RemoteChange | (int)ItemStateBits.Note, 0);
                                        iRetCode = SetState(RecordState.RECORD_STATE_READY, GeneralCodes.S_OK);
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                        }
                        else if (iItemHandle == intStateHandle)
                        {
                            objViewArr[0] = objAppletRef.RecordManagerInstance;
                            objViewArr[1] = objAppletRef.SequenceManagerInstance;

                            iRetCode = objAppletItemManager.IsOtherInterested(intResponseControlHandle, ref bIsInterested, objViewArr, false);
                            if (iRetCode == GeneralCodes.S_OK && !bIsInterested)
                            {
                                // Same automatic completion as on the read side, without the
                                // RemoteChange marking of response fields.
                                enmCurrentRecordState = DecodeResponseForFieldsIn(0);
                                iRetCode = SetState(RecordState.RECORD_STATE_READY, GeneralCodes.S_OK);
                            }
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            // A failing code from the last step of the chosen path is traced as an error and still
            // returned.
            if (iRetCode != GeneralCodes.S_OK)
            {
                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Return value from the Method notify is: " + iRetCode);
            }

            return iRetCode;
        }
        /// <summary>
        /// Returns the telegram contained in the Read-Request field extended by data from the value fields marked in the DDM_ObjField_Info-Field.
        /// </summary>
        /// <param name="iArrTelegram">The in parameter returns the read telegram.</param>
        /// <returns> An error code. (See import/export file)</returns>
        internal GeneralCodes ReadRequest(ref int[] iArrTelegram)
        {
            GeneralCodes iRetCode = GeneralCodes.S_OK;

            try
            {
                // With request fields, a new telegram is built from the template and the current
                // item values. Otherwise the stored template is returned unchanged.
                if ((intBitMask & CONST_BIT_HAVE_READ_FIELDSIN) > 0)
                {
                    iRetCode = this.BuildRequestWithFields(intArrReadReqTelegram, ref iArrTelegram);
                }
                else
                {
                    iArrTelegram = this.intArrReadReqTelegram;
                }
                return iRetCode;
            }
            catch (NullReferenceException)
            {
                return (GeneralCodes)CONST_E_FAIL;
            }
        }
        /// <summary>
        /// Set the state of the record and write it back to the field DDM_F_STATE.
        /// </summary>
        /// <param name="enmRecordState">Describes the state of the record.</param>
        /// <param name="enmErrorCode">An error code. (See import/export file)</param>
        /// <returns> An error code. (See import/export file)</returns>
        internal GeneralCodes SetState(RecordState enmRecordState, GeneralCodes enmErrorCode)
        {
            try
            {
                // A non-Ok code is written into the last 4 octets of the response item before the
                // state is written.
                if (enmErrorCode != GeneralCodes.S_OK)
                {
                    //First get the length
                    int[] iOctets = new int[0];
                    // The length of the response item decides where the code goes, at bit 8 *
                    // (length - 4); in a 10-octet item that is octets 6 to 9.
                    GeneralCodes iRetCode = ((IAppletItemManager)objAppletItemManager).fncGetOctets(intResponseHandle, ref iOctets, false);
                    iRetCode = DTGHelper.LongToTel((int)enmErrorCode, 32, true, ref iOctets, 8 * (iOctets.Length - 4));

                    iRetCode = objAppletItemManager.PutOctets(intResponseHandle, DTGHelper.IntArrToByteArr(iOctets), false, true);
                    if (iRetCode != GeneralCodes.S_OK)
                    {
                        return iRetCode;
                    }
                }
                // The state is written whether or not an error code was. A failed error-code write
                // returns before it.
                return objAppletItemManager.PutUInt(this.intStateHandle, (int)enmRecordState, false, true, false);
            }
            catch (IndexOutOfRangeException)
            {
                return (GeneralCodes)CONST_E_FAIL;
            }
            catch (InvalidCastException)
            {
                return (GeneralCodes)CONST_E_FAIL;
            }
        }
        /// <summary>
        /// Transforms the telegram array of an applet into a record specific request telegram.
        /// </summary>
        /// <param name="iArrTelegram">The in parameter returns the write telegram.</param>
        /// <returns> An error code. (See import/export file)</returns>
        internal GeneralCodes WriteRequest(ref int[] iArrTelegram)
        {
            GeneralCodes iRet = GeneralCodes.S_OK;

            try
            {
                // Uses the write template and CONST_BIT_HAVE_WRITE_FIELDSIN the way ReadRequest
                // uses the read ones. Both share intRequestTelegramStartDataBitIdx and
                // intRequestTelegramDataBitLen.
                if ((this.intBitMask & CONST_BIT_HAVE_WRITE_FIELDSIN) > 0)
                {
                    iRet = this.BuildRequestWithFields(intArrWriteReqTelegram, ref iArrTelegram);
                }
                else
                {
                    iArrTelegram = this.intArrWriteReqTelegram;
                }
                return iRet;
            }
            catch (IndexOutOfRangeException)
            {
                return (GeneralCodes)CONST_E_FAIL;
            }
            catch (InvalidCastException)
            {
                return (GeneralCodes)CONST_E_FAIL;
            }
        }

        /// <summary>
        /// Decodes the response for the hostsite.
        /// </summary>
        /// <param name="bytDataLen">Describes the data length.</param>
        /// <param name="iArrData">Describes the array of the data.</param>
        /// <param name="bDataToShort">Determines if there are any fails with the data.</param>
        /// <returns> An error code. (See import/export file)</returns>
        private GeneralCodes DecodeResponseForFieldsOut(byte bytDataLen, int[] iArrData, ref bool bDataToShort)
        {
            // E_FAIL is returned when no field is decoded, for example for a record with no
            // fields-out flag.
            GeneralCodes iRet = (GeneralCodes)CONST_E_FAIL;

            float fTemp = 0;
            double dTemp = 0;
            long lTemp = 0;
            string sTemp = string.Empty;

            int[] intTmpArr = new int[0];
            // Reset so that only this call's fields decide the flag.
            bDataToShort = false;

            //decode the response
            if ((this.intBitMask & (CONST_BIT_HAVE_READ_FIELDSOUT | CONST_BIT_HAVE_WRITE_FIELDSOUT)) > 0)
            {
                //APPLET_ITEM & RESPONSE & HOSTSIDE_APPLIESTE
                int setMask = (CONST_BIT_IS_APPLET_Item | CONST_BIT_DIRECTION_RESPONSE);

                foreach (Fields iter in lstFields)
                {

                    // Only response-direction applet item fields receive reply data; request-only
                    // fields and constants are skipped.
                    if ((iter.iBitMask & setMask) == setMask)
                    {
                        switch (iter.enmDataTypeId)
                        {
                            case DataTypeId.DataTypeId_UInt:
                                // A field fits only if its last bit lies within the reply. Offset
                                // 16 with length 16 needs 32 bits, so with bytDataLen 3 (24 bits)
                                // the field is skipped and the short flag is set.
                                if (iter.iBitLen + iter.iBitOffsetFromDataStart > 8 * bytDataLen)
                                {
                                    bDataToShort = true;
                                }
                                else
                                {
                                    // The endian flag, set from the structure field in
                                    // InitFromDDM, chooses the byte order for LongFromTel.
                                    iRet = DTGHelper.LongFromTel(ref lTemp, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrData, iter.iBitOffsetFromDataStart);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutUInt(iter.iApItmOrConst, (int)lTemp, true, true, false);
                                    }
                                }
                                break;

                            case DataTypeId.DataTypeId_Int:
                                if (iter.iBitLen + iter.iBitOffsetFromDataStart > 8 * bytDataLen)
                                {
                                    bDataToShort = true;
                                }
                                else
                                {
                                    iRet = DTGHelper.LongFromTel(ref lTemp, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrData, iter.iBitOffsetFromDataStart);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        // Narrowed to short, as in Adjust.
                                        iRet = objAppletItemManager.PutInt(iter.iApItmOrConst, (short)lTemp, true, true, false);
                                    }
                                }
                                break;

                            case DataTypeId.DataTypeID_Float:
                                if (iter.iBitLen + iter.iBitOffsetFromDataStart > 8 * bytDataLen)
                                {
                                    bDataToShort = true;
                                }
                                else
                                {
                                    // FloatFromTel takes no length. The 32 bits set in InitFromDDM
                                    // only serve the fit check.
                                    iRet = DTGHelper.FloatFromTel(ref fTemp, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrData, iter.iBitOffsetFromDataStart);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutFloat(iter.iApItmOrConst, fTemp, true, true, false);
                                    }
                                }
                                break;

                            case DataTypeId.DataTypeId_Double:
                                if (iter.iBitLen + iter.iBitOffsetFromDataStart > 8 * bytDataLen)
                                {
                                    bDataToShort = true;
                                }
                                else
                                {
                                    iRet = DTGHelper.DoubleFromTel(ref dTemp, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrData, iter.iBitOffsetFromDataStart);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutDouble(iter.iApItmOrConst, dTemp, true, true, false);
                                    }
                                }
                                break;

                            case DataTypeId.DataTypeId_Octets:
                                // Octets may be decoded in part. The buffer is sized for the whole
                                // field, rounded up to whole octets, and filled with as many bits
                                // as the reply holds.
                                intTmpArr = new int[(iter.iBitLen + 7) / 8];
                                // Bits left after the field start. bytDataLen 3 with offset 8
                                // leaves 16, so a 32-bit field gets 16 bits copied, is stored, and
                                // is still flagged short below.
                                lTemp = 8 * bytDataLen - iter.iBitOffsetFromDataStart;
                                if (lTemp > 0) //check if we have already read data and shorter the len if not enogh respn data exists
                                {
                                    lTemp = (iter.iBitLen > lTemp) ? lTemp : iter.iBitLen;
                                    iRet = DTGHelper.BitsCopy(iArrData, (int)lTemp, ref intTmpArr, iter.iBitOffsetFromDataStart, 0);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutOctets(iter.iApItmOrConst, DTGHelper.IntArrToByteArr(intTmpArr), true, true);

                                    }
                                }
                                if (iter.iBitLen + iter.iBitOffsetFromDataStart > 8 * bytDataLen)
                                {
                                    bDataToShort = true;
                                }
                                break;

                            case DataTypeId.DataTypeId_String:
                                // Strings follow the same partial rule as octets and pass the
                                // shortened bit count to StringFromTel.
                                lTemp = 8 * bytDataLen - iter.iBitOffsetFromDataStart;
                                if (lTemp > 0) //check if we have already read data and shorter the len if not enogh respn data exists
                                {
                                    lTemp = (iter.iBitLen > lTemp) ? lTemp : iter.iBitLen;
                                    iRet = DTGHelper.StringFromTel(ref sTemp, (int)lTemp, ref iArrData, iter.iBitOffsetFromDataStart);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutString(iter.iApItmOrConst, sTemp, true, true);

                                    }
                                }
                                if (iter.iBitLen + iter.iBitOffsetFromDataStart > 8 * bytDataLen)
                                {
                                    bDataToShort = true;
                                }
                                break;

                            case DataTypeId.DataTypeId_BCD:
                                // BCD data is read as a plain number of iBitLen bits and passed to
                                // PutBCD without conversion.
                                if (iter.iBitLen + iter.iBitOffsetFromDataStart > 8 * bytDataLen)
                                {
                                    bDataToShort = true;
                                    break;
                                }
                                else
                                {
                                    iRet = DTGHelper.LongFromTel(ref lTemp, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrData, iter.iBitOffsetFromDataStart);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutBCD(iter.iApItmOrConst, (uint)lTemp, true, true, false);
                                    }
                                    break;

                                }


                            case DataTypeId.DataTypeId_PCA:
                                // PCA data uses the partial copy of the octets case.
                                intTmpArr = new int[(iter.iBitLen + 7) / 8];
                                lTemp = 8 * bytDataLen - iter.iBitOffsetFromDataStart;
                                if (lTemp > 0) //check if we have already read data and shorter the len if not enogh respn data exists
                                {
                                    lTemp = (iter.iBitLen > lTemp) ? lTemp : iter.iBitLen;
                                    iRet = DTGHelper.BitsCopy(iArrData, (int)lTemp, ref intTmpArr, iter.iBitOffsetFromDataStart, 0);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutPCA(iter.iApItmOrConst, DTGHelper.IntArrToByteArr(intTmpArr), true, true);
                                    }
                                }
                                if (iter.iBitLen + iter.iBitOffsetFromDataStart > 8 * bytDataLen)
                                {
                                    bDataToShort = true;

                                }
                                break;

                            case DataTypeId.DataTypeId_HartDate:
                                if (iter.iBitLen + iter.iBitOffsetFromDataStart > 8 * bytDataLen)
                                {
                                    bDataToShort = true;
                                }
                                else
                                {
                                    // A date occupies three ints, matching the 24 bits of
                                    // HART_DATE_BIT_SIZE.
                                    intTmpArr = new int[3];
                                }
                                iRet = DTGHelper.BitsCopy(iArrData, iter.iBitLen, ref intTmpArr, iter.iBitOffsetFromDataStart, 0);
                                // The octet order is reversed before storing.
                                // BuildRequestWithFields reverses it again when encoding.
                                Array.Reverse(intTmpArr);
                                if (iRet == GeneralCodes.S_OK)
                                {
                                    iRet = objAppletItemManager.PutHartDate(iter.iApItmOrConst, DTGHelper.IntArrToByteArr(intTmpArr), true, true);
                                }
                                break;

                            case DataTypeId.DataTypeId_Boolean:
                                if (iter.iBitLen + iter.iBitOffsetFromDataStart > 8 * bytDataLen)
                                {
                                    bDataToShort = true;
                                }
                                else
                                {
                                    iRet = DTGHelper.LongFromTel(ref lTemp, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrData, iter.iBitOffsetFromDataStart);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        // Any non-zero value decodes as true.
                                        iRet = objAppletItemManager.PutBoolean(iter.iApItmOrConst, ((lTemp == 0) ? false : true), true, true);
                                    }
                                }
                                break;



                        }
                    }

                }
            }
            // The result of the last decoded field.
            return iRet;
        }

        /// <summary>
        /// Decodes the response for the device.
        /// </summary>
        /// <param name="iResult">Describes the resulting code.</param>
        /// <returns> The state of the record.</returns>
        private RecordState DecodeResponseForFieldsIn(int iResult)
        {
            try
            {
                GeneralCodes iRet = (GeneralCodes)CONST_E_FAIL;
                float fTemp = 0;
                double dTemp = 0;
                string sTemp = string.Empty;
                bool bTemp = false;
                int[] intTmpArr = null;


                int iIntTmp = 0;
                // Runs only on success and only for records with read or write request fields.
                if ((iResult == 0) && (this.intBitMask & (CONST_BIT_HAVE_READ_FIELDSIN | CONST_BIT_HAVE_WRITE_FIELDSIN)) > 0)
                {
                    //ONLY APPLETITEM & RESPONSE & ONLYDEVICEISSIDE
                    //IS ON THE RESPONSE
                    int setMask = (CONST_BIT_IS_APPLET_Item | CONST_BIT_DIRECTION_REQUEST);

                    // Takes request-direction applet item fields, which are the values that went
                    // out in the request.
                    foreach (Fields iter in lstFields)
                    {
                        if ((iter.iBitMask & setMask) == setMask)
                        {
                            // Each case reads the item's current value through IAppletItemManager
                            // and stores it again, with the same first flag that the response
                            // decoding uses.
                            switch (iter.enmDataTypeId)
                            {
                                case DataTypeId.DataTypeId_UInt:
                                    iRet = ((IAppletItemManager)objAppletItemManager).GetUIntValue(iter.iApItmOrConst, ref iIntTmp);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutUInt(iter.iApItmOrConst, iIntTmp, true, true, false);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_Int:
                                    iRet = ((IAppletItemManager)objAppletItemManager).fncGetIntValue(iter.iApItmOrConst, ref iIntTmp);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutInt(iter.iApItmOrConst, (short)iIntTmp, true, true, false);
                                    }
                                    break;

                                case DataTypeId.DataTypeID_Float:
                                    iRet = ((IAppletItemManager)objAppletItemManager).fncGetFloatValue(iter.iApItmOrConst, ref fTemp);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutFloat(iter.iApItmOrConst, fTemp, true, true, false);
                                    }
                                    break;


                                case DataTypeId.DataTypeId_Double:
                                    iRet = ((IAppletItemManager)objAppletItemManager).GetDoubleValue(iter.iApItmOrConst, ref dTemp);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutDouble(iter.iApItmOrConst, dTemp, true, true, false);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_Octets:
                                    iRet = ((IAppletItemManager)objAppletItemManager).fncGetOctetsValue(iter.iApItmOrConst, ref intTmpArr);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        //Convert int into binary
                                        iRet = objAppletItemManager.PutOctets(iter.iApItmOrConst, DTGHelper.IntArrToByteArr(intTmpArr), true, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_String:
                                    iRet = ((IAppletItemManager)objAppletItemManager).fncGetStringValue(iter.iApItmOrConst, ref sTemp);

                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutString(iter.iApItmOrConst, sTemp, true, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_BCD:
                                    iRet = ((IAppletItemManager)objAppletItemManager).fncGetBCDValue(iter.iApItmOrConst, ref iIntTmp);

                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutUInt(iter.iApItmOrConst, iIntTmp, true, true, false);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_PCA:
                                    iRet = ((IAppletItemManager)objAppletItemManager).fncGetPCAValue(iter.iApItmOrConst, ref intTmpArr);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutPCA(iter.iApItmOrConst, DTGHelper.IntArrToByteArr(intTmpArr), true, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_HartDate:
                                    iRet = ((IAppletItemManager)objAppletItemManager).fncGetHartDateValue(iter.iApItmOrConst, ref intTmpArr);
                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutHartDate(iter.iApItmOrConst, DTGHelper.IntArrToByteArr(intTmpArr), true, true);
                                    }
                                    break;

                                case DataTypeId.DataTypeId_Boolean:
                                    iRet = ((IAppletItemManager)objAppletItemManager).fncGetBooleanValue(iter.iApItmOrConst, ref bTemp);


                                    if (iRet == GeneralCodes.S_OK)
                                    {
                                        iRet = objAppletItemManager.PutBoolean(iter.iApItmOrConst, bTemp, true, true);
                                    }
                                    break;
                            }

                            // A successful store marks the item with RemoteChange and Note. A data
                            // type without a case leaves iRet at its earlier value.
                            if (iRet == GeneralCodes.S_OK)
                            {
                                iRet = objAppletItemManager.SetItemStateIntern(iter.iApItmOrConst, (int)ItemStateBits.RemoteChange | (int)ItemStateBits.Note, 0, 0, false);
                            }

                        }
                    }
                }

                // Always READY, even when a store fails or an exception is raised, so the return
                // value carries no failure.
                return RecordState.RECORD_STATE_READY;
            }
            catch (Exception)
            {
                return RecordState.RECORD_STATE_READY;
            }

        }

        /// <summary>
        /// Builds the request with the given fields.
        /// </summary>
        /// <param name="iArrInReqTelegram">Describes the request telegram.</param>
        /// <param name="iArrBuildReqTelegram">Describes the build request telegram.</param>
        /// <returns> An error code. (See import/export file)</returns>
        private GeneralCodes BuildRequestWithFields(int[] iArrInReqTelegram, ref int[] iArrBuildReqTelegram)
        {
            float fTemp = 0;
            double dTemp = 0;
            byte[] bytArrTemp = null;
            string sTemp = string.Empty;
            bool bTemp = false;
            GeneralCodes iRet = (GeneralCodes)CONST_E_FAIL;
            try
            {

                int intInReqTelLen = iArrInReqTelegram.Length;
                // Output length in octets is the template plus the data area, rounded up; each int
                // holds one octet, as the 8 * Length counts show. A 5-octet template with
                // intRequestTelegramDataBitLen 16 gives (40 + 16 + 7) / 8 = 7 octets.
                int intOutReqTelLen = (intInReqTelLen * 8 + intRequestTelegramDataBitLen + 7) / 8;
                iArrBuildReqTelegram = new int[intOutReqTelLen];

                // Copies the template bits before the data area to the start of the new telegram.
                // The data area itself starts out zero.
                iRet = DTGHelper.BitsCopy(iArrInReqTelegram, intRequestTelegramStartDataBitIdx, ref iArrBuildReqTelegram, 0, 0);
                if (iRet != GeneralCodes.S_OK)
                {
                    AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to do the BitCopy in BuildRequestWithFields method");
                    return (GeneralCodes)CONST_E_FAIL;
                }

                foreach (Fields iter in lstFields)
                {
                    // CONST_BIT_HAVE_READ_FIELDSIN has value 4, the request direction bit of the
                    // field masks, so only request-direction fields are inserted.
                    if ((iter.iBitMask & CONST_BIT_HAVE_READ_FIELDSIN) > 0)
                    {
                        if ((iter.iBitMask & CONST_BIT_IS_APPLET_Item) > 0)
                        {
                            int iTemp = 0;
                            switch (iter.enmDataTypeId)
                            {
                                case DataTypeId.DataTypeID_Float:
                                    iRet = objAppletItemManager.GetFloatIntern(iter.iApItmOrConst, ref fTemp, AccessIdx.VALUE_IDX, true);
                                    // The float's bit pattern is encoded, not its numeric value;
                                    // 1.0f becomes 0x3F800000.
                                    iTemp = System.BitConverter.ToInt32(System.BitConverter.GetBytes(fTemp),0);
                                    // A failed read skips the field, leaving its bits zero unless
                                    // another field wrote them.
                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        continue;
                                    }
                                    iRet = DTGHelper.LongToTel(iTemp, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrBuildReqTelegram, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                                    break;

                                case DataTypeId.DataTypeId_Double:
                                    iRet = objAppletItemManager.GetDoubleIntern(iter.iApItmOrConst, ref dTemp, AccessIdx.VALUE_IDX, true);
                                    // Same reinterpretation for doubles; 1.0 becomes
                                    // 0x3FF0000000000000.
                                    Int64 iTmp = System.BitConverter.ToInt64(System.BitConverter.GetBytes(dTemp), 0);
                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        continue;
                                    }
                                    iRet = DTGHelper.DoubleToTel(iTmp, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrBuildReqTelegram, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                                    break;

                                case DataTypeId.DataTypeId_String:
                                    iRet = objAppletItemManager.GetStringIntern(iter.iApItmOrConst, ref sTemp, AccessIdx.VALUE_IDX, true);
                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        continue;
                                    }
                                    // StringToTel gets no bit length, so the string's own length
                                    // decides how much is written.
                                    iRet = DTGHelper.StringToTel(sTemp, ref iArrBuildReqTelegram, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                                    break;
                                case DataTypeId.DataTypeId_Int:
                                    iRet = objAppletItemManager.GetIntIntern(iter.iApItmOrConst, ref iTemp, AccessIdx.VALUE_IDX, true);
                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        continue;
                                    }
                                    iRet = DTGHelper.LongToTel(iTemp, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrBuildReqTelegram, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                                    break;


                                case DataTypeId.DataTypeId_UInt:
                                    iRet = objAppletItemManager.GetUIntIntern(iter.iApItmOrConst, ref iTemp, AccessIdx.VALUE_IDX, true);
                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        continue;
                                    }
                                    iRet = DTGHelper.LongToTel(iTemp, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrBuildReqTelegram, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                                    break;
                                case DataTypeId.DataTypeId_BCD:
                                    uint uiBCDTmp = 0;
                                    iRet = objAppletItemManager.GetBCDIntern(iter.iApItmOrConst, ref uiBCDTmp, AccessIdx.VALUE_IDX, true);
                                    // Reinterprets the uint as an int with the same bits;
                                    // 0x80000000 becomes int.MinValue.
                                    iTemp = System.BitConverter.ToInt32(System.BitConverter.GetBytes(uiBCDTmp), 0);
                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        continue;
                                    }
                                    iRet = DTGHelper.LongToTel(iTemp, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrBuildReqTelegram, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                                    break;


                                case DataTypeId.DataTypeId_PCA:
                                    bytArrTemp = null;
                                    iRet = objAppletItemManager.GetPCAIntern(iter.iApItmOrConst, ref bytArrTemp, AccessIdx.VALUE_IDX, true);
                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        continue;
                                    }

                                    // Turns the byte array into the one-octet-per-int form of
                                    // telegrams before the bit copy.
                                    int[] intArrTemp = DTGHelper.ByteArrToIntArr(bytArrTemp);

                                    iRet = DTGHelper.BitsCopy(intArrTemp, iter.iBitLen, ref iArrBuildReqTelegram, 0, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                                    break;
                                case DataTypeId.DataTypeId_HartDate:
                                    bytArrTemp = null;
                                    iRet = objAppletItemManager.GetHartDateIntern(iter.iApItmOrConst, ref bytArrTemp, AccessIdx.VALUE_IDX, true);
                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        continue;
                                    }
                                    intArrTemp = DTGHelper.ByteArrToIntArr(bytArrTemp);
                                    // Undoes the reversal done on decoding, so the octets go out
                                    // in telegram order.
                                    Array.Reverse(intArrTemp);
                                    iRet = DTGHelper.BitsCopy(intArrTemp, iter.iBitLen, ref iArrBuildReqTelegram, 0, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                                    break;
                                case DataTypeId.DataTypeId_Boolean:
                                    iRet = objAppletItemManager.GetBooleanIntern(iter.iApItmOrConst, ref bTemp, AccessIdx.VALUE_IDX, true);
                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        continue;
                                    }
                                    // -1 has every bit set, so true fills the field with ones, for
                                    // example 0xFF in an 8-bit field; false gives zeros.
                                    iTemp = bTemp ? -1 : 0;
                                    iRet = DTGHelper.LongToTel(iTemp, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrBuildReqTelegram, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                                    break;
                                case DataTypeId.DataTypeId_Octets:
                                    bytArrTemp = null;
                                    iRet = objAppletItemManager.GetOctetsIntern(iter.iApItmOrConst, ref bytArrTemp, AccessIdx.VALUE_IDX, true);
                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        continue;
                                    }
                                    intArrTemp = DTGHelper.ByteArrToIntArr(bytArrTemp);
                                    iRet = DTGHelper.BitsCopy(intArrTemp, iter.iBitLen, ref iArrBuildReqTelegram, 0, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                                    break;
                            }
                        }
                        else
                        {
                            //No AppletItem ==> insert any other value (NoElement)
                            iRet = DTGHelper.LongToTel(iter.iApItmOrConst, iter.iBitLen, (0 < (iter.iBitMask & CONST_BIT_ENDIAN_LH)), ref iArrBuildReqTelegram, intRequestTelegramStartDataBitIdx + iter.iBitOffsetFromDataStart);
                        }

                    }
                }

                //Copy the rest of the telegram if exists.
                intInReqTelLen = iArrInReqTelegram.Length;
                // Template bits after the data start are appended behind the data area. With a
                // 5-octet template, start bit 24 and data length 16, template bits 24 to 39 go to
                // bits 40 to 55 of the 7-octet result.
                if (intRequestTelegramStartDataBitIdx < intInReqTelLen * 8)
                {
                    iRet = DTGHelper.BitsCopy(iArrInReqTelegram, intInReqTelLen * 8 - intRequestTelegramStartDataBitIdx, ref iArrBuildReqTelegram, intRequestTelegramStartDataBitIdx, intRequestTelegramStartDataBitIdx + intRequestTelegramDataBitLen);
                }
            }
            catch (NullReferenceException E)
            {
                // Each caught exception is traced as a warning with its stack trace and turned
                // into E_FAIL; other exception types pass to the caller.
                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, E.Message + "\n" + E.StackTrace);

                return (GeneralCodes)CONST_E_FAIL;
            }
            catch (IndexOutOfRangeException E)
            {
                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, E.Message + "\n" + E.StackTrace);

                return (GeneralCodes)CONST_E_FAIL;
            }
            catch (FormatException E)
            {
                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, E.Message + "\n" + E.StackTrace);

                return (GeneralCodes)CONST_E_FAIL;
            }
            catch (OverflowException E)
            {
                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, E.Message + "\n" + E.StackTrace);

                return (GeneralCodes)CONST_E_FAIL;
            }
            // The code of the last step, which is the tail copy when one ran.
            return iRet;

        }

        #endregion

        #region IItem Members

        /// <summary>
        /// Gets the item name.
        /// </summary>
        string IItem.ItemName
        {
            get
            {
                // Filled by InitFromDDM through GetRecordData and empty before that. SecondInit
                // builds the state, response and response-control item names from it.
                return this.strRecordName;
            }
        }

        /// <summary>
        /// <para>Initialises the C# telegram structure.</para>
        /// <para>Thereby the DDM pointer delivers the structure information.</para>
        /// </summary>
        /// <param name="iDdmHandle">A handle of the DDM</param>
        /// <returns>An int16 value of the operation result</returns>
        GeneralCodes IItem.InitFromDDM(int iDdmHandle)
        {
            string sTmpStr = string.Empty;
            int intLength = 0;
            GeneralCodes iRet = (GeneralCodes)CONST_E_FAIL;

            int iFldCnt = 0;
            int[] intArrReqTel0x22 = new int[0];
            int[] intArrReqTel0x23 = new int[0];

            int[] intArrRespTel0x22 = new int[0];
            int[] intArrRespTel0x23 = new int[0];

            int[] intArrAdjTel0x23 = new int[0];
            int[] intArrAdjTel0x24 = new int[0];

            int i = 0;

            bool bReqFlds = false;
            bool bRespFlds = false;
            bool bHaveReadFields = false;

            List<RecordStructureField> lstRecordReadStructField = new List<RecordStructureField>();
            List<RecordStructureField> lstRecordWritStructField = new List<RecordStructureField>();
            List<RecordStructureField> lstTmpField = new List<RecordStructureField>();

            bool bIsMsg = false;
            int iDataLengt = 0;
            int iFldDirection = 0;


            RecordTypeId enumRecordType = 0;

            // One call delivers the record type, its name (stored straight into strRecordName),
            // the request and response telegram parts and three structure field lists.
            iRet = objAppletItemManager.DDManagInstance.GetRecordData(iDdmHandle, out enumRecordType, out strRecordName, out intLength, out intArrAdjTel0x24, out intArrReqTel0x22,
                                        out intArrReqTel0x23, out intArrAdjTel0x23, out intArrRespTel0x22, out intArrRespTel0x23, out lstTmpField, out lstRecordReadStructField, out lstRecordWritStructField);


            // Dynamic read and write records carry request fields. bReqFlds changes both the field
            // directions and the flags set at the end.
            switch (enumRecordType)
            {
                case RecordTypeId.RecordTypeId_DynaRead:
                case RecordTypeId.RecordTypeId_DynaWrite:
                    bReqFlds = true;
                    break;
            }


            // A non-empty lstTmpField replaces the read field list.
            if (lstTmpField.Count != 0)
            {
                lstRecordReadStructField = new List<RecordStructureField>(lstTmpField);
                lstTmpField.Clear();
            }

            // A non-empty intArrAdjTel0x24 replaces intArrReqTel0x22, the first part of the read
            // template.
            if (intArrAdjTel0x24.Length != 0)
            {
                intArrReqTel0x22 = new int[intArrAdjTel0x24.Length];
                intArrAdjTel0x24.CopyTo(intArrReqTel0x22, 0);
                intArrAdjTel0x24 = new int[0];
            }

            // Likewise, a non-empty intArrAdjTel0x23 replaces intArrRespTel0x22, the first part of
            // the write template.
            if (intArrAdjTel0x23.Length != 0)
            {
                intArrRespTel0x22 = new int[intArrAdjTel0x23.Length];
                intArrAdjTel0x23.CopyTo(intArrRespTel0x22, 0);
                intArrAdjTel0x23 = new int[0];
            }

            intLength = lstRecordReadStructField.Count - 1;

            // Read fields get direction 4, the request bit of the field masks, and count toward
            // iFldCnt.
            if (lstRecordReadStructField.Count != 0)
            {
                iFldCnt = intLength + 1;
                bHaveReadFields = true;
                iFldDirection = 4;
            }
            else
            {
                iFldCnt = 0;
            }

            // For dynamic records, the write list supplies the response fields and is counted as
            // well.
            if (bReqFlds)
            {

                intLength = lstRecordWritStructField.Count - 1;

                // With no read fields, the write list moves into the read list, when intLength
                // (its count minus one) is non-zero, and is handled in the first pass with
                // direction 2, the response bit.
                if (lstRecordReadStructField.Count == 0 && intLength != 0)
                {
                    //else take normal readfields
                    lstRecordReadStructField = new List<RecordStructureField>(lstRecordWritStructField);

                    iFldDirection = 2;

                    lstRecordWritStructField.Clear();
                }

                // Counts the write list as it was before any move. In the moved case the loop
                // therefore stops after one pass; with a single write field it runs an empty first
                // pass and handles that field in the second.
                iFldCnt += intLength + 1;
                bRespFlds = true;
            }
            else
            {
                // Non-dynamic records give their read fields both directions (4 | 2 = 6), so the
                // same fields are inserted into requests and decoded from replies.
                iFldDirection |= 2;
            }


            if (iFldCnt > 0)
            {
                int iItm = 0;

                do
                {
                    // Only a pass with the request bit resets and recomputes the data area length.
                    if ((iFldDirection & CONST_BIT_HAVE_READ_FIELDSIN) > 0)
                    {
                        intRequestTelegramDataBitLen = 0;
                    }


                    for (i = 0; i < lstRecordReadStructField.Count; i++)
                    {
                        Fields objFlds = new Fields();

                        // A non-zero endian value marks the field with CONST_BIT_ENDIAN_LH.
                        objFlds.iBitMask = ((lstRecordReadStructField[i].enmEndian > 0) ? CONST_BIT_ENDIAN_LH : 0);

                        // Byte offset 2 and bit offset 3 place the field at bit 19 of the data
                        // area.
                        objFlds.iBitOffsetFromDataStart = (lstRecordReadStructField[i].intByteOffset * 8) + (lstRecordReadStructField[i].intBitOffset);

                        if (lstRecordReadStructField[i].strObjectIdentifier != null && lstRecordReadStructField[i].strObjectIdentifier.Length > 0)
                        {

                            //search Item
                            iRet = objAppletItemManager.FindItemByName(lstRecordReadStructField[i].strObjectIdentifier, out iDdmHandle, ref bIsMsg);

                            if (iRet != GeneralCodes.S_OK)
                            {
                                return (GeneralCodes)CONST_E_FAIL;
                            }

                            if (iDdmHandle != -1) //DTM AppletItem found
                            {
                                objFlds.iApItmOrConst = iDdmHandle;

                                AppletItem objItem = (AppletItem)objAppletItemManager[iDdmHandle];
                                // The data type query takes the applet item's own DDM handle, not
                                // the manager key.
                                iDdmHandle = objItem.AppletItemHandle;

                                if (iRet == GeneralCodes.S_OK)
                                {
                                    FormatId enmStrFormatTmp = (FormatId)intLength;
                                    // Delivers the data type and its length, from which the bit
                                    // width below is derived.
                                    iRet = objAppletItemManager.DDManagInstance.GetObjectDataTypeInfo(iDdmHandle, out sTmpStr, out objFlds.enmDataTypeId, out iDataLengt, out enmStrFormatTmp, out sTmpStr);

                                    if (iRet != GeneralCodes.S_OK)
                                    {
                                        return (GeneralCodes)CONST_E_FAIL;
                                    }

                                    // Int, UInt and BCD lengths are used directly as bit counts,
                                    // string and octet lengths as octet counts, and PCA lengths as
                                    // counts of 6-bit units. An 8-octet string field takes 64
                                    // bits; a PCA length of 8 takes 48.
                                    switch (objFlds.enmDataTypeId)
                                    {
                                        case DataTypeId.DataTypeID_Float:
                                            objFlds.iBitLen = FLOAT_BIT_SIZE;
                                            break;
                                        case DataTypeId.DataTypeId_Double:
                                            objFlds.iBitLen = DOUBLE_BIT_SIZE;
                                            break;
                                        case DataTypeId.DataTypeId_String:
                                            objFlds.iBitLen = (iDataLengt * 8);
                                            break;
                                        case DataTypeId.DataTypeId_Int:
                                        case DataTypeId.DataTypeId_UInt:
                                        case DataTypeId.DataTypeId_BCD:
                                            objFlds.iBitLen = iDataLengt;
                                            break;
                                        case DataTypeId.DataTypeId_PCA:
                                            objFlds.iBitLen = (iDataLengt * 6);
                                            break;

                                        case DataTypeId.DataTypeId_HartDate:
                                            objFlds.iBitLen = HART_DATE_BIT_SIZE;
                                            break;
                                        case DataTypeId.DataTypeId_Boolean:
                                            objFlds.iBitLen = 8;
                                            break;
                                        case DataTypeId.DataTypeId_Octets:
                                            objFlds.iBitLen = (iDataLengt * 8);
                                            break;
                                    }

                                    objFlds.iBitMask |= CONST_BIT_IS_APPLET_Item;
                                }
                            }
                            else  //No DTM AppltItem, so it is a Label or any constant value
                            {
                                // A name that matches no applet item is treated like a missing
                                // name: an 8-bit constant field.
                                objFlds.iBitLen = 8;
                                objFlds.iApItmOrConst = lstRecordReadStructField[i].intObjectConst;
                            }
                        }
                        else //No ObjIdentifier is defined we want any Constant-Data Field
                        {
                            objFlds.iBitLen = 8;
                            objFlds.iApItmOrConst = lstRecordReadStructField[i].intObjectConst;
                        }



                        // The data area ends at the last bit of the furthest request field. Fields
                        // at bit 0 with 16 bits and at bit 16 with 32 bits give 48.
                        if ((iFldDirection & CONST_BIT_HAVE_READ_FIELDSIN) > 0)
                        {
                            intLength = objFlds.iBitOffsetFromDataStart + objFlds.iBitLen;

                            if (intLength > intRequestTelegramDataBitLen)
                            {
                                intRequestTelegramDataBitLen = intLength;
                            }
                        }


                        // The pass direction is merged into the field's mask before the field is
                        // stored.
                        objFlds.iBitMask |= iFldDirection;
                        this.lstFields.Add(objFlds);
                    }

                    iItm += lstRecordReadStructField.Count;

                    // The second pass processes the write list with the response direction only.
                    // The loop ends once iItm reaches the counted fields, iFldCnt. If the read list
                    // was filled from the write list, that count is reached after the first pass.
                    lstRecordReadStructField = new List<RecordStructureField>(lstRecordWritStructField);
                    // Direction 2, the response bit, for the second pass.
                    iFldDirection = 2;

                } while (iItm < iFldCnt);
            }

            // The read template is the first part followed by intArrReqTel0x23. iDataLengt keeps
            // the first part's length to mark where the field data starts.
            if (intArrReqTel0x22.Length != 0)
            {
                iDataLengt = intArrReqTel0x22.Length;

                this.intBitMask |= CONST_BIT_READ_RECORD;

                intArrReadReqTelegram = new int[intArrReqTel0x22.Length];
                intArrReqTel0x22.CopyTo(this.intArrReadReqTelegram, 0);
            }

            if (intArrReqTel0x23.Length != 0)
            {
                this.intBitMask |= CONST_BIT_READ_RECORD;
                int[] intArrTemp = new int[intArrReadReqTelegram.Length];
                intArrReadReqTelegram.CopyTo(intArrTemp,0);
                intArrReadReqTelegram = new int[intArrReadReqTelegram.Length + intArrReqTel0x23.Length];
                intArrTemp.CopyTo(intArrReadReqTelegram, 0);
                intArrReqTel0x23.CopyTo(intArrReadReqTelegram, intArrTemp.Length);
            }


            // Dynamic records get a data area after the first template part, plus both read flags
            // as their fields allow. Other records only decode replies, through
            // CONST_BIT_HAVE_READ_FIELDSOUT.
            if ((intBitMask & CONST_BIT_READ_RECORD) > 0)
            {
                if (bReqFlds)
                {
                    if (bHaveReadFields)
                    {
                        // A 3-octet first part starts the data area at bit 24.
                        intRequestTelegramStartDataBitIdx = iDataLengt * 8;
                        intBitMask |= CONST_BIT_HAVE_READ_FIELDSIN;
                    }

                    if (bRespFlds)
                    {
                        intBitMask |= CONST_BIT_HAVE_READ_FIELDSOUT;
                    }
                }
                else
                {
                    if (bHaveReadFields)
                    {
                        intBitMask |= CONST_BIT_HAVE_READ_FIELDSOUT;
                    }
                }
            }
            
            
            
            // A write template is built only for non-dynamic records or when no read template
            // exists, so a dynamic record with a read template is never a write record.
            if (!bReqFlds || (intBitMask & CONST_BIT_READ_RECORD ) == 0 )
            {
                if (intArrRespTel0x22.Length != 0)
                {
                    // The write template is put together from the response parts in the same way
                    // as the read template.
                    iDataLengt = intArrRespTel0x22.Length;
                    this.intBitMask |= CONST_BIT_WRITE_RECORD;
                    intArrWriteReqTelegram = new int[intArrRespTel0x22.Length];
                    intArrRespTel0x22.CopyTo(intArrWriteReqTelegram, 0);
                }

                if (intArrRespTel0x23.Length != 0)
                {
                    this.intBitMask |= CONST_BIT_WRITE_RECORD;
                    int[] intArrTemp = new int[intArrWriteReqTelegram.Length];
                    intArrWriteReqTelegram.CopyTo(intArrTemp,0);
                    intArrWriteReqTelegram = new int[intArrWriteReqTelegram.Length + intArrRespTel0x23.Length];
                    intArrTemp.CopyTo(intArrWriteReqTelegram, 0);
                    intArrRespTel0x23.CopyTo(intArrWriteReqTelegram,intArrTemp.Length);
                }

                if ((intBitMask & CONST_BIT_WRITE_RECORD) > 0)
                {
                    // The data area starts after the first template part, as for reads, using the
                    // same field.
                    intRequestTelegramStartDataBitIdx = iDataLengt * 8;
                    
                    // Read fields become write request fields. bRespFlds is only set for dynamic
                    // records, so CONST_BIT_HAVE_WRITE_FIELDSOUT comes only with a dynamic record
                    // that has no read template.
                    if (bHaveReadFields)
                    {
                        intBitMask |= CONST_BIT_HAVE_WRITE_FIELDSIN;
                    }
                    if (bRespFlds)
                    {
                        intBitMask |= CONST_BIT_HAVE_WRITE_FIELDSOUT;
                    }
                }
            }


            // Reaching the end always reports success.
            return GeneralCodes.S_OK;

        }

        /// <summary>
        /// <para>Initiates all Items to this Record to prepare them for their notifications</para>
        /// <para>AND</para>
        /// <para>Registering the record-Specific AppletItems to their view.</para>
        /// </summary>
        /// <param name="iIndex">Index</param>
        /// <param name="iViewHandle">ViewHandle</param>
        /// <param name="objApplet">The runnign Applet</param>
        /// <returns>An int16 value of the operation result</returns>
        GeneralCodes IItem.SecondInit(int iIndex, int iViewHandle, Applet objApplet)
        {

            bool bIsMsg = false;
            GeneralCodes iRet = GeneralCodes.S_OK;

            /* Adds the applet item names to the record for the usage of applet item manager*/
            if ((intBitMask & CONST_BIT_HAVE_READ_FIELDSOUT) > 0)
            {
                // Registers this record, under iIndex, as a read record of each response-direction
                // applet item. CalculateNewCyclicTime later checks items through
                // ReadRecordForAppletItem.
                foreach (Fields iter in this.lstFields)
                {
                    if ((iter.iBitMask & CONST_BIT_IS_APPLET_Item) != 0 && (iter.iBitMask & CONST_BIT_DIRECTION_RESPONSE) != 0)
                    {
                       IItem Item = this.objAppletItemManager[iter.iApItmOrConst];
                       iRet =  objApplet.RecordManagerInstance.AddReadRecordToAppletItem(Item.ItemName, iIndex);
                    }

                }
            }

            try
            {
                // The response item's name is a fixed prefix plus the record name. The handle
                // found becomes intResponseHandle, which the response methods and SetState use.
                iRet = objAppletItemManager.FindItemByName("&&Record_Response&&" + strRecordName, out this.intResponseHandle, ref bIsMsg);
            }
            catch (NullReferenceException)
            {
                // Without a manager the method returns S_OK and registers nothing.
                if (objAppletItemManager == null)
                {
                    return GeneralCodes.S_OK;
                }
            }

            if (iRet == GeneralCodes.S_OK)
            {

                // Views are registered at the state and response-control items only when bIsMsg
                // came back true. The handles stored there are what Notify and SetState use.
                if (bIsMsg)
                {
                    if (bIsMsg && iRet == GeneralCodes.S_OK)
                    {
                        iRet = objApplet.AppletItemManagerInstance.fncRegisterViewAtAppletItem("&&Record_State&&" + strRecordName, false, iViewHandle, ref this.intStateHandle, iIndex, 0);
                        if (iRet == GeneralCodes.S_OK)
                        {
                            // The response-control registration follows only a successful state
                            // registration.
                            iRet = objApplet.AppletItemManagerInstance.fncRegisterViewAtAppletItem("&&Record_Response_Control&&" + strRecordName, false, iViewHandle, ref this.intResponseControlHandle, iIndex, 0);
                        }
                    }
                }
            }


            // The code of the last lookup or registration.
            return iRet;
        }

        #endregion

    }
}
