#region Using directives

using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;

#endregion //Using directives

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// An item of an applet which holds the cached values of a parameter.
    /// </summary>
    /// <remarks>
    /// The values are stored for the shadow side, the operational side, the last and the committed value
    /// as well as the limits and the allowed set values.
    /// </remarks>
    /// <IFDoc>
    /// <IFSource isSource="True" typeAssociation="class" typeName="CDTM500_IItem"/>
    /// </IFDoc>
    internal sealed class AppletItem : IItem
    {
        private const int LO_LIMIT_IDX = 4; //< Index of the lower limit in the value arrays of integer types.
        private const int HI_LIMIT_IDX = 5; //< Index of the upper limit in the value arrays of integer types.
        private const int LONG_STEP_VAL_IDX = 6; //< Index of the step value in the value arrays of integer types.
        private const int FLOAT_STEP_VAL_IDX = 4; //< Index of the step value in the value arrays of float types.
        private const int FIRST_LONG_SET_VAL_IDX = 6; //< Index of the first set value in the value arrays of integer types.
        private const int FIRST_FLOAT_SET_VAL_IDX = 4; //< Index of the first set value in the value arrays of float types.
        private const int INDICATE_SET_VAL_IDX = 7; //< An upper index of at least this value indicates set values.

        private string strComponentName = "DTGSVApplet - AppletItem"; //< Component name needed for debugging.
        private string strPrpName = string.Empty; //< Property name.

        //{{_simVSC_
        private HelpInfoForAppletItem objHelpInfoForAppletItem; //< Used to store miscellaneous information of a property.
        internal DataTypeId enmDataTypeId; //< The data type of the property.
        private int intDataLength; //< The length of the property in octets.
        private FormatId enmFormatId; //< The format, respectively the representation, of the property.
        internal int intCountCallStack; //< Counter for the nested calls used to assured that the value commit is performed completely.
        private int intItemHandle; //< The DDM handle of the item.
        private int intProtectCounter; //< Counter for the nested protection calls.
        private int intFlags; //< The flags bitfield of the item.
        private int intStates; //< This state bitfield is sparsely used. It is needed to assure that all bits which are normally deleted with a commit action are deleted.

        //some meanings of the used state bits:
        //bit 0x01:     shadow and operative are equal (except with HartDate in and Boolean types where the spare octet may differ).
        //bit 0x02:     shadow value been committed to the operative side (except with HartDate, Boolean types and the spare octet of a PCA).
        //bit 0x04:     a shadow value which has never been committed to the operative side yet
        //bit 0x08:     an operative value which has never been transmitted to the slave yet
        //bit 0x10:     modified
        //bit 0x20:     unmodified

        private byte[,] objbytArrValues;
        private int[] intArrValues; //< The actual values in case of an Integer, Unsigned or BCD data type.
        private short[] shortArrValues; //< The actual values in case of an Integer data type with the type modifier 'short'.
        private double[] dblArrValues; //< The actual values in case of a Double data type.
        private double[] fltArrValues;
        private string[] strArrValues; //< The actual values in case of an ASCII data type.
        private bool[] blnArrValues; //< The actual values in case of a Boolean data type.
        private uint[] uintArrValues; //< The actual values in case of a BCDASCII data type.
        private List<ViewEntryData> lstViewsForValue; //< Array with the views to be notified in case of a new value.
        //}}_simVSC_
        #region FSharedIniE
        //{{FSharedIniB
        bool blnShadowReqd; //< Used to store the wish to use a shadow.
        #endregion

        /// <summary>
        /// Reference to the 'parent' hierarchy object.
        /// </summary>
        private AppletItemManager objAppletItemManager;

        /// <summary>
        /// Instance of the language independent culture (e. g. for parsing floating point exponents).
        /// </summary>
        private CultureInfo objUsCulture;

        #region Methods

        //{{_simVSC_
        /// <summary>
        /// Initialize with default values.
        /// </summary>
        /// <seealso cref="IItem"/>
        public AppletItem()
        {
            // The operational view list exists from the start. The shadow list is created only
            // when the first shadow view registers.
            lstViewsForValue = new List<ViewEntryData>();
            // Culture 1033 is US English. It is used for database number text and for the date
            // checks, independent of the user's culture.
            objUsCulture = new CultureInfo(1033);
        }

        /// <summary>
        /// The parameter name of this item.
        /// </summary>
        /// <value>The name of the parameter</value>
        /// <IFDoc>
        /// <IFImplementsInterface name="IItem"/>
        /// </IFDoc>
        string IItem.ItemName
        {
            get { return strPrpName; }
        }

        /// <summary>
        /// Initialize from DDM.
        /// </summary>
        /// <param name="intHandle">The DDM handle of the item.</param>
        /// <seealso cref="IItem"/>
        /// <IFDoc>
        /// <IFImplementsInterface name="IItem" methodName="InitFromDDM">
        /// <Param label="intHandle" dir="In" />
        /// <Returns></Returns>
        /// </IFImplementsInterface>
        /// </IFDoc>
        GeneralCodes IItem.InitFromDDM(int intHandle)
        {
            #region local variables and default initialisation
            // Initializes all out values so the method can go on with defined values even when a
            // DDM call fails.
            Flags objDdmObjectFlags = 0;
            double dblDdmMinVal = 0, dblDdmMaxVal = 0;
            string strDdmDisplayFormat = string.Empty, strDdmLimitName = string.Empty;
            string[] arrDdmValObjEnums = new string[0];
            string strBasicType = string.Empty;
            string strConsistentDb = string.Empty;
            bool blnPIsCServer = false;
            int intAdditionalInfo = 0, intCurrentInfo = 0;
            Limit enmCurrentLimits = 0;
            double dblVarOperational = 0, dblVarDefault = 0, dblAdjustConstant = 0;
            double[] arrVarIndices = new double[0];
            int intVarDispCl = 0, intVarDispCh = 0, intVarDispLl = 0;
            int[] arrVarEnums = new int[0];
            bool blnVarOperational = false;
            int intVarDefault = 0;
            string strVarDefault = string.Empty;
            double dblReal = 0;
            byte[] bytArrValue = new byte[0];
            bool blnBoolean = false;
            byte[] bytArrValueHart = new byte[0];
            int intLastArrayIdx = 0;

            GeneralCodes result = GeneralCodes.S_OK;
            #endregion

            #region store identification.
            intItemHandle = intHandle;
            #endregion

            #region read informations necessary for validity check and type safety.
            // The result of this call is overwritten by the next call, so only the type info call
            // decides whether the handle is rejected.
            result = objAppletItemManager.DDManagInstance.GetObjectDataRest(intHandle, out objDdmObjectFlags, out dblDdmMinVal, out dblDdmMaxVal, out strDdmDisplayFormat, out arrDdmValObjEnums, out strDdmLimitName);
            // The DDM flags are kept as a plain int so the PAR_OUT_OF_RANGE bit can be added
            // below.
            intFlags = (int)objDdmObjectFlags;

            result = objAppletItemManager.DDManagInstance.GetObjectDataTypeInfo(intHandle, out strBasicType, out enmDataTypeId, out intDataLength, out enmFormatId, out strConsistentDb);
            if (result != GeneralCodes.S_OK)
            {
                return GeneralCodes.E_HANDLE;
            }

            // Check if the item is outside the assigned range of a complex variable. If this is the case it becomes read-only.
            if ((strBasicType.Length > 2) && (string.Compare("&&", strBasicType.Substring(0, 2)) == 0))
            {
                //It is a complex variable.
                intFlags |= (int)Flags.Flags_ParOutOfRange;
            }

            // shadow storage is only reasonable for variables with possibly write access.
            if ((intFlags & (int)Flags.Flags_ParOutOfRange) > 0 || ((intFlags & (int)Flags.Flags_Read) == 0))
            {
                intAdditionalInfo = 1; //variable is not readable or 'out of range'
            }
            else
            {
                // A shadow is wanted only when the peer is not a C server.
                result = objAppletItemManager.DDManagInstance.IsCServer(out blnPIsCServer);
                intAdditionalInfo = blnPIsCServer ? 1 : 0;
                blnShadowReqd = !blnPIsCServer;
            }
            #endregion

            #region number representation: additional limit info is evaluated if needed
            // Limit info is read only when the earlier calls succeeded. Otherwise
            // objHelpInfoForAppletItem stays null, and SecondInit returns OK early for that case.
            if (result == GeneralCodes.S_OK)
            {
                //get general limit info
                result = objAppletItemManager.DDManagInstance.GetObjectDataLimits(intHandle, out enmCurrentLimits, out dblVarOperational, out dblVarDefault, out dblAdjustConstant, out intVarDispCh, out intVarDispCl, out intVarDispLl, out arrVarEnums, out arrVarIndices, out blnVarOperational);

                //evaluate additional limit info
                HelpInfoForAppletItem objHelpInfoForAppletItem = new HelpInfoForAppletItem();

                // Until SecondInit runs, intCurrentMinIdx holds the limit kind as an int.
                // SecondInit then replaces it with the index of the current-limit item when the
                // kind is CURRENT_LIMITED.
                if ((intAdditionalInfo == 0) || (strDdmDisplayFormat.Length > 0) || (enmCurrentLimits != Limit.Limit_None))
                {
                    objHelpInfoForAppletItem.intCurrentMinIdx = (int)enmCurrentLimits;
                }

                // Enumerations keep a DDM handle to the enumeration data. Other formats keep the
                // display format string for user-formatted output.
                if (enmFormatId == FormatId.FormatID_Enum)
                {
                    result = objAppletItemManager.DDManagInstance.GetEntryHandleByName("ENUMERATION", strConsistentDb, out objHelpInfoForAppletItem.intEnumDdmHandle);
                }
                else
                {
                    objHelpInfoForAppletItem.strFormatData = strDdmDisplayFormat;
                }
                this.objHelpInfoForAppletItem = objHelpInfoForAppletItem;

                // The basic type name also serves as the item name, and it is used to build the
                // names of the related limit items.
                strPrpName = strBasicType;
            }
            #endregion

            if (result == GeneralCodes.S_OK)
            {
                result = objAppletItemManager.DDManagInstance.GetObjectDataDefault(intHandle, out intVarDefault, out strVarDefault, out dblReal, out bytArrValue, out blnBoolean, out bytArrValueHart);
                if (result == GeneralCodes.S_OK)
                {
                    // Each data type allocates only its own value array, so the arrays of the
                    // other types stay null for this item.
                    switch (enmDataTypeId)
                    {
                        case DataTypeId.DataTypeId_Double:
                            {
                                switch (enmCurrentLimits)
                                {
                                    case Limit.Limit_Set:
                                        intLastArrayIdx = arrVarIndices.Length;
                                        // Sizes the float array for the set values. With n set
                                        // values the last one sits at n - 1 + 4. For n = 2 that is
                                        // 5, which is below 7, so an array of 8 is used instead.
                                        // This keeps the upper bound at 7 or more, and PutFloat
                                        // and PutDouble read an upper bound of
                                        // INDICATE_SET_VAL_IDX or more as "set values present".
                                        intCurrentInfo = intLastArrayIdx - 1 + FIRST_FLOAT_SET_VAL_IDX;
                                        // The slots are first filled with the first set value so
                                        // that padding slots never hold a value outside the set.
                                        // The loop below then overwrites the real entries.
                                        if (intCurrentInfo < 7)
                                        {
                                            dblArrValues = new double[8];
                                            intCurrentInfo = FIRST_FLOAT_SET_VAL_IDX;
                                            while (intCurrentInfo <= 7)
                                            {
                                                dblArrValues[intCurrentInfo] = arrVarIndices[0];
                                                ++intCurrentInfo;
                                            }
                                        }
                                        else
                                        {
                                            dblArrValues = new double[intCurrentInfo + 1];
                                        }

                                        // Copies set value k to index FIRST_FLOAT_SET_VAL_IDX + k,
                                        // going from the last one down to the first.
                                        --intLastArrayIdx;
                                        while (intLastArrayIdx >= 0)
                                        {
                                            dblArrValues[intLastArrayIdx + FIRST_FLOAT_SET_VAL_IDX] = arrVarIndices[intLastArrayIdx];
                                            --intLastArrayIdx;
                                        }
                                        break;
                                    case Limit.Limit_MinMax:
                                        // With a current limit the array ends at the step slot, so
                                        // its upper bound equals FLOAT_STEP_VAL_IDX. PutFloat and
                                        // PutDouble use this to tell the step case apart.
                                        dblArrValues = new double[FLOAT_STEP_VAL_IDX + 1];
                                        dblArrValues[FLOAT_STEP_VAL_IDX] = dblAdjustConstant;
                                        break;
                                    default:
                                        // Without limits the array holds only the four value
                                        // slots: shadow, previous, operational and committed.
                                        dblArrValues = new double[FLOAT_STEP_VAL_IDX];
                                        break;
                                }
                                // intAdditionalInfo is 1 when the item is not readable, out of
                                // range, or the peer is a C server, and 0 otherwise. So slot 0
                                // (the shadow) only gets the default when a shadow is used. Slots
                                // 1 to 3 always get it.
                                for (; intAdditionalInfo <= 3; ++intAdditionalInfo)
                                {
                                    dblArrValues[intAdditionalInfo] = dblReal;
                                }
                            }
                            break;
                        case DataTypeId.DataTypeID_Float:
                            {
                                switch (enmCurrentLimits)
                                {
                                    case Limit.Limit_Set:
                                        intLastArrayIdx = arrVarIndices.Length;
                                        // Same sizing rule as the double case: fewer than four set
                                        // values still give an array of 8, padded with the first
                                        // set value.
                                        intCurrentInfo = intLastArrayIdx - 1 + FIRST_FLOAT_SET_VAL_IDX;
                                        if (intCurrentInfo < 7)
                                        {
                                            fltArrValues = new double[8];
                                            intCurrentInfo = FIRST_FLOAT_SET_VAL_IDX;
                                            while (intCurrentInfo <= 7)
                                            {
                                                // The cast to float rounds the set values to single
                                                // precision even though they are stored in a double
                                                // array. PutFloat then compares against these
                                                // rounded values.
                                                fltArrValues[intCurrentInfo] = (float)arrVarIndices[0];
                                                ++intCurrentInfo;
                                            }
                                        }
                                        else
                                        {
                                            fltArrValues = new double[intCurrentInfo + 1];
                                        }
                                        --intLastArrayIdx;
                                        while (intLastArrayIdx >= 0)
                                        {
                                            fltArrValues[intLastArrayIdx + FIRST_FLOAT_SET_VAL_IDX] = (float)arrVarIndices[intLastArrayIdx];
                                            --intLastArrayIdx;
                                        }
                                        break;
                                    case Limit.Limit_MinMax:
                                        fltArrValues = new double[FLOAT_STEP_VAL_IDX + 1];
                                        // The step is also rounded to single precision before it
                                        // is stored.
                                        fltArrValues[FLOAT_STEP_VAL_IDX] = (float)dblAdjustConstant;
                                        break;
                                    default:
                                        fltArrValues = new double[FLOAT_STEP_VAL_IDX];
                                        break;
                                }
                                for (; intAdditionalInfo <= 3; ++intAdditionalInfo)
                                {
                                    // Same rule as for doubles: slot 0 is skipped when
                                    // intAdditionalInfo starts at 1.
                                    fltArrValues[intAdditionalInfo] = (float)dblReal;
                                }
                            }
                            break;
                        case DataTypeId.DataTypeId_String:
                            strArrValues = new string[4];
                            // The first two non-shadow writes fill the previous and operational
                            // slots with the default, because each write moves slot 2 into slot 1
                            // first. The shadow write then fills slot 0, and slot 3, the committed
                            // value, is copied from slot 2.
                            PutString(strVarDefault, false, true);
                            PutString(strVarDefault, false, true);
                            PutString(strVarDefault, true, true);
                            strArrValues[3] = strArrValues[2];
                            //No CURRENT_LIMITED_MIN_IDX!!!
                            break;
                        case DataTypeId.DataTypeId_Int:
                            {
                                Int16 shtDisplayMax = 0, shtDisplayMin = 0, shtCtr = 0;
                                switch (enmCurrentLimits)
                                {
                                    case Limit.Limit_Set:
                                        intLastArrayIdx = arrVarEnums.Length;
                                        // For integer types the set values start at index 6, after
                                        // the limits at 4 and 5. Fewer than two set values give an
                                        // array of 8 whose slots 4 to 7 hold the first set value
                                        // until the limits and the set values overwrite them.
                                        intCurrentInfo = intLastArrayIdx - 1 + FIRST_LONG_SET_VAL_IDX;
                                        if (intCurrentInfo < 7)
                                        {
                                            shortArrValues = new short[8];
                                            intCurrentInfo = LO_LIMIT_IDX;
                                            while (intCurrentInfo <= 7)
                                            {
                                                shortArrValues[intCurrentInfo] = (short)arrVarEnums[0];
                                                ++intCurrentInfo;
                                            }
                                        }
                                        else
                                        {
                                            shortArrValues = new short[intCurrentInfo + 1];
                                        }
                                        // Seeds the display minimum and maximum with the upper
                                        // bound of the enum array, not with a set value. The loop
                                        // below then widens them toward the set values.
                                        shtDisplayMin = shtDisplayMax = (short)(arrVarEnums.GetUpperBound(0));
                                        --intLastArrayIdx;
                                        shtCtr = 0;
                                        while (intLastArrayIdx >= 0)
                                        {
                                            shtCtr = (short)arrVarEnums[intLastArrayIdx];
                                            // Keeps track of the smallest and largest set value.
                                            // These become the lower and upper limit at
                                            // LO_LIMIT_IDX and HI_LIMIT_IDX.
                                            if (shtDisplayMin > shtCtr)
                                            {
                                                shtDisplayMin = shtCtr;
                                            }
                                            else if (shtDisplayMax < shtCtr)
                                            {
                                                shtDisplayMax = shtCtr;
                                            }
                                            shortArrValues[intLastArrayIdx + FIRST_LONG_SET_VAL_IDX] = shtCtr;
                                            --intLastArrayIdx;
                                        }
                                        break;
                                    case Limit.Limit_MinMax:
                                        shortArrValues = new short[LONG_STEP_VAL_IDX + 1];
                                        shortArrValues[LONG_STEP_VAL_IDX] = (short)intVarDispLl;
                                        // Lengths above 16 bits are clamped to the full short
                                        // range.
                                        if (intDataLength > 16)
                                        {
                                            shtDisplayMin = Int16.MinValue;
                                            shtDisplayMax = Int16.MaxValue;
                                        }
                                        else
                                        {
                                            // Signed range of the data length. For 8 bits this
                                            // gives -128 to 127.
                                            shtDisplayMin = (short)-(Math.Pow(2, intDataLength - 1));
                                            shtDisplayMax = (short)(Math.Pow(2, intDataLength - 1) - 1);
                                        }
                                        break;
                                    default:
                                        shortArrValues = new short[LONG_STEP_VAL_IDX];
                                        if (intDataLength > 16)
                                        {
                                            shtDisplayMin = Int16.MinValue;
                                            shtDisplayMax = Int16.MaxValue;
                                        }
                                        else
                                        {
                                            shtDisplayMin = (short)-(Math.Pow(2, intDataLength - 1));
                                            shtDisplayMax = (short)(Math.Pow(2, intDataLength - 1) - 1);
                                        }
                                        break;
                                }

                                // The lower and upper limit are written after the switch, so they
                                // overwrite the padding that the enumerated branch put into slots
                                // 4 and 5.
                                shortArrValues[LO_LIMIT_IDX] = shtDisplayMin; shortArrValues[HI_LIMIT_IDX] = shtDisplayMax;

                                for (; intAdditionalInfo <= 3; ++intAdditionalInfo)
                                {
                                    shortArrValues[intAdditionalInfo] = (short)intVarDefault;
                                }
                            }
                            break;
                        case DataTypeId.DataTypeId_UInt:
                            {
                                // Starts the display maximum from intVarDispCl and the minimum
                                // from intVarDispCh, as passed from GetObjectDataLimits. The
                                // branches below may replace them.
                                int intDisplayMax = intVarDispCl, intDisplayMin = intVarDispCh, intCtr = 0;
                                switch (enmCurrentLimits)
                                {
                                    case Limit.Limit_Set:
                                        intLastArrayIdx = arrVarEnums.Length;
                                        intCurrentInfo = intLastArrayIdx - 1 + FIRST_LONG_SET_VAL_IDX;
                                        if (intCurrentInfo < 7)
                                        {
                                            intArrValues = new int[8];
                                            // With a single set value the array of 8 is filled
                                            // from LO_LIMIT_IDX, so the limits and the set value
                                            // slots all start equal to it.
                                            intCurrentInfo = LO_LIMIT_IDX;
                                            while (intCurrentInfo <= 7)
                                            {
                                                intArrValues[intCurrentInfo] = arrVarEnums[0];
                                                ++intCurrentInfo;
                                            }
                                        }
                                        else
                                        {
                                            intArrValues = new int[intCurrentInfo + 1];
                                        }
                                        // Starts both extremes at the first set value. The loop
                                        // then widens them to the smallest and largest set value.
                                        intDisplayMax = arrVarEnums[0];
                                        intDisplayMin = intDisplayMax;
                                        --intLastArrayIdx;
                                        intCtr = 0;
                                        while (intLastArrayIdx >= 0)
                                        {
                                            intCtr = arrVarEnums[intLastArrayIdx];
                                            if (intDisplayMin > intCtr)
                                            {
                                                intDisplayMin = intCtr;
                                            }
                                            else if (intDisplayMax < intCtr)
                                            {
                                                intDisplayMax = intCtr;
                                            }
                                            intArrValues[intLastArrayIdx + FIRST_LONG_SET_VAL_IDX] = intCtr;
                                            --intLastArrayIdx;
                                        }
                                        break;
                                    case Limit.Limit_MinMax:
                                        intArrValues = new int[LONG_STEP_VAL_IDX + 1];
                                        intArrValues[LONG_STEP_VAL_IDX] = intVarDispLl;
                                        intDisplayMin = 0;
                                        // Data lengths of 32 bits and more are clamped to
                                        // Int32.MaxValue, because 2^32 - 1 would not fit an int.
                                        if (intDataLength > 31)
                                        {
                                            intDisplayMax = Int32.MaxValue;
                                        }
                                        else
                                        {
                                            // Unsigned range of the data length. For 8 bits this
                                            // gives 255.
                                            intDisplayMax = Convert.ToInt32(Math.Pow(2, intDataLength) - 1);
                                        }
                                        break;
                                    default:
                                        intArrValues = new int[LONG_STEP_VAL_IDX];
                                        if (intDataLength > 31)
                                        {
                                            intDisplayMax = Int32.MaxValue;
                                        }
                                        else
                                        {
                                            intDisplayMax = Convert.ToInt32(Math.Pow(2, intDataLength)) - 1;
                                        }
                                        break;
                                }

                                intArrValues[LO_LIMIT_IDX] = intDisplayMin; intArrValues[HI_LIMIT_IDX] = intDisplayMax;
                                for (; intAdditionalInfo <= 3; ++intAdditionalInfo)
                                {
                                    intArrValues[intAdditionalInfo] = intVarDefault;
                                }
                            }
                            break;
                        case DataTypeId.DataTypeId_BCD:
                            {
                                uint uintDisplayMin = 0, uintDisplayMax = 0;
                                switch (enmCurrentLimits)
                                {
                                    case Limit.Limit_Set:
                                        intLastArrayIdx = arrVarEnums.Length;
                                        intCurrentInfo = intLastArrayIdx - 1 + FIRST_LONG_SET_VAL_IDX;
                                        if (intCurrentInfo < 7)
                                        {
                                            uintArrValues = new uint[8];
                                            intCurrentInfo = LO_LIMIT_IDX;
                                            while (intCurrentInfo <= 7)
                                            {
                                                uintArrValues[intCurrentInfo] = (uint)arrVarEnums[0];
                                                ++intCurrentInfo;
                                            }
                                        }
                                        else
                                        {
                                            uintArrValues = new uint[intCurrentInfo + 1];
                                        }

                                        // The set values stay in BCD form in the array. Only for
                                        // finding the minimum and maximum are they converted to
                                        // plain numbers, because BCD codes cannot be compared
                                        // numerically in general. The extremes are converted back
                                        // to BCD before they are stored as limits.
                                        uint uintData = 0;
                                        uint uintData2 = 0;
                                        uint uintBcdMax = 0;

                                        DTGHelper.ConvertBcdToUInt((uint)(arrVarEnums[0]), out uintData);
                                        uintBcdMax = uintData2 = uintData;

                                        int intValue = 0;
                                        --intLastArrayIdx;
                                        while (intLastArrayIdx >= 0)
                                        {
                                            intValue = arrVarEnums[intLastArrayIdx];

                                            DTGHelper.ConvertBcdToUInt((uint)intValue, out uintData);

                                            if (uintData2 > uintData)
                                            {
                                                uintData2 = uintData;
                                            }
                                            else if (uintBcdMax < uintData)
                                            {
                                                uintBcdMax = uintData;
                                            }
                                            uintArrValues[intLastArrayIdx + FIRST_LONG_SET_VAL_IDX] = (uint)intValue;
                                            --intLastArrayIdx;
                                        }
                                        DTGHelper.ConvertUIntToBcd(uintData2, out uintDisplayMin);
                                        DTGHelper.ConvertUIntToBcd(uintBcdMax, out uintDisplayMax);
                                        break;
                                    case Limit.Limit_MinMax:
                                        uintArrValues = new uint[LONG_STEP_VAL_IDX + 1];
                                        uintArrValues[LONG_STEP_VAL_IDX] = (uint)intVarDispLl;
                                        uintDisplayMin = 0;
                                        // Builds the largest decimal number with intDataLength / 4
                                        // digits. For 16 bits this is 10^4 - 1 = 9999, which is
                                        // then encoded as the BCD code 0x9999.
                                        DTGHelper.ConvertUIntToBcd((uint)Math.Pow(10, intDataLength / 4) - 1u, out uintDisplayMax);
                                        break;
                                    default:
                                        uintArrValues = new uint[LONG_STEP_VAL_IDX];
                                        uintDisplayMin = 0;
                                        DTGHelper.ConvertUIntToBcd((uint)Math.Pow(10, intDataLength / 4) - 1u, out uintDisplayMax);
                                        break;
                                }
                                uintArrValues[LO_LIMIT_IDX] = uintDisplayMin;
                                uintArrValues[HI_LIMIT_IDX] = uintDisplayMax;
                                for (; intAdditionalInfo <= 3; ++intAdditionalInfo)
                                {
                                    uintArrValues[intAdditionalInfo] = (uint)intVarDefault;
                                }
                            }
                            break;
                        case DataTypeId.DataTypeId_PCA:
                            // Fixed ASCII packs six bits per character. For a data length of 8
                            // this gives (48 + 7) / 8 = 6 octets per row.
                            intLastArrayIdx = (intDataLength * 6 + 7) / 8;
                            objbytArrValues = new byte[4, intLastArrayIdx];
                            // Two non-shadow writes fill the previous and operational rows. The
                            // second one passes bCommit, so the committed row 3 also gets the
                            // default. The last write fills the shadow row.
                            PutPCA(bytArrValue, false, true, false);
                            PutPCA(bytArrValue, false, true, true);
                            //write default value to all fields of the cache
                            PutPCA(bytArrValue, true, true, false);
                            break;
                        case DataTypeId.DataTypeId_HartDate:
                            // A Hart date is three octets per row: the year offset from 1900, the
                            // month and the day.
                            objbytArrValues = new byte[4, 3];
                            PutHartDate(bytArrValueHart, false, true, false);
                            PutHartDate(bytArrValueHart, false, true, true);
                            PutHartDate(bytArrValueHart, true, true, false);
                            break;
                        case DataTypeId.DataTypeId_Boolean:
                            blnArrValues = new bool[4];
                            PutBoolean(blnBoolean, false, true);
                            PutBoolean(blnBoolean, false, true);
                            PutBoolean(blnBoolean, true, true);
                            blnArrValues[3] = blnArrValues[2];
                            //No CURRENT_LIMITED_MIN_IDX!!!
                            break;
                        case DataTypeId.DataTypeId_Octets:
                            //array of unsigned integer
                            objbytArrValues = new byte[4, intDataLength];
                            // Same order as for fixed ASCII: the second operational write commits
                            // into row 3, and the shadow write comes last.
                            PutOctets(bytArrValue, false, true, false);
                            PutOctets(bytArrValue, false, true, true);
                            PutOctets(bytArrValue, true, true, false);
                            break;
                        default:
                            break;
                    }
                }
            }

            // 0x01 means shadow and operational are equal; 0x04 means the shadow has not been
            // committed yet.
            intStates = 0x05; // Shadow and operative are equal, the shadow has never been committed.

            return result;
        }

        /// <summary>
        /// Initialize the parameter with references to other parameters, if it's GE.
        /// </summary>
        /// <param name="iIndex">Index of the parameter in the assembler list.</param>
        /// <param name="iHandle">Handle used to identify the parameter instance in SVC.</param>
        /// <param name="objApplet">The Applet containing the parameter.</param>
        /// <seealso cref="IItem"/>
        /// <IFDoc>
        /// <IFImplementsInterface name="IItem" methodName="SecondInit">
        /// <Param label="iIndex" dir="In" />
        /// <Param label="iHandle" dir="In" />
        /// <Param label="objApps" dir="In" />
        /// <Returns></Returns>
        /// </IFImplementsInterface>
        /// </IFDoc>
        GeneralCodes IItem.SecondInit(int iIndex, int iHandle, Applet objApplet)
        {
            // Filled in by FindItemByName. Its value is not checked here.
            bool blnItemFound = false; //< Item found in the assembler list.

            GeneralCodes result = GeneralCodes.E_HANDLE;

            if (objApplet.AppletItemManagerInstance != null)
            {
                try
                {
                    // Items that got no help info during InitFromDDM have no limits to resolve.
                    if(objHelpInfoForAppletItem == null)
                    {
                        return GeneralCodes.S_OK;
                    }
                    //min- and max limits of the current variable are stored within additional objects
                    if ((objHelpInfoForAppletItem.intCurrentMinIdx == (int)Limit.Limit_MinMax))
                    {
                        // Overwrites the limit kind stored in intCurrentMinIdx with the index of
                        // the min item. From here on it is an item index.
                        result = objAppletItemManager.FindItemByName("&&CurrentLimitMin&&" + strPrpName, out objHelpInfoForAppletItem.intCurrentMinIdx, ref blnItemFound);
                        result = objAppletItemManager.FindItemByName("&&CurrentLimitMax&&" + strPrpName, out objHelpInfoForAppletItem.intCurrentMaxIdx, ref blnItemFound);
                    }
                }
                catch (InvalidCastException)
                {
                    return GeneralCodes.E_HANDLE;
                }
                catch (NullReferenceException)
                {
                    return GeneralCodes.E_HANDLE;
                }
                // Returns OK even when the lookups above failed. Their results are not evaluated.
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_HANDLE;
        }

        internal AppletItemManager AppItemManager
        {
            set { objAppletItemManager = value; }
        }

        #region public interface

        /// <summary>
        /// Access to the DDM handle of an item.
        /// </summary>
        /// <value>The DDM handle of the item</value>
        internal int AppletItemHandle
        {
            get { return intItemHandle; }
        }

        /// <summary>
        /// The state bitfield. While the item is protected, bit 0x80 is added to the returned value
        /// but is never stored in intStates.
        /// </summary>
        internal int State
        {
            get
            {
                if (intProtectCounter > 0)
                {
                    return (intStates | 0x80);
                }
                else
                {
                    return intStates;
                }
            }
            set
            {
                intStates = value;
            }
        }

        /// <summary>
        /// The nesting counter for protection. Writes to the operational side are only accepted
        /// while it is 0; see IsWriteable.
        /// </summary>
        internal int Protect
        {
            get { return intProtectCounter; }
            set
            {
                // A new value is taken only while the counter is negative. In every other case the
                // counter is reset to 0.
                if (intProtectCounter < 0)
                {
                    intProtectCounter = value;
                }
                else
                {
                    intProtectCounter = 0;
                }
            }
        }

        /// <summary>
        /// The flags of the parameter instance.
        /// </summary>
        /// <value>The bitfield with the flags</value>
        internal int AppletItemFlags
        {
            get { return intFlags; }
        }

        /// <summary>
        /// Register a view to be notified in case of a new value.
        /// </summary>
        /// <param name="objViewEntryData">The view entry data structure containing the information of the ini view instance.</param>
        /// <param name="bShadow">Flag whether the register regards to the shadow or to the operational side.</param>
        /// <returns>ID of the command: ID_Op_RegisterViewForValue.</returns>
        /// <seealso cref="ViewEntryData"/>
        internal GeneralCodes RegisterView(ViewEntryData objViewEntryData, bool bShadow)
        {
            // A view can be registered when the item is readable, or when the request is for the
            // operational side, or when the shadow is writeable. Otherwise the result is
            // UNDEFINED_ERROR.
            GeneralCodes result = GeneralCodes.E_HANDLE;

            // Make sure, the item is readable, writebel (the item could be a dummy entry without value) and the task is consistent.
            if ((IsReadable(enmDataTypeId, bShadow, false) == GeneralCodes.S_OK) || !bShadow || (IsWriteable(enmDataTypeId, bShadow, false) == GeneralCodes.S_OK))
            {
                if (bShadow)
                {
                    // The shadow list lives in the help info. It is passed by ref so that the
                    // helper can create it when it is null, and it is then stored back.
                    List<ViewEntryData> objViewDataForShadow = objHelpInfoForAppletItem.lstViewsForShadow;
                    result = RegestrationViewHelper(objViewEntryData, ref objViewDataForShadow);
                    objHelpInfoForAppletItem.lstViewsForShadow = objViewDataForShadow;
                }
                else
                {
                    // The operational list is created in the constructor, so it is not null here.
                    result = RegestrationViewHelper(objViewEntryData, ref lstViewsForValue);
                }
            }
            else
            {
                result = GeneralCodes.E_FAIL;
            }
            return result;
        }

        /// <summary>
        /// Unregister a view to be notified in case of a new value.
        /// </summary>
        /// <param name="iView">The view's handle.</param>
        /// <param name="bShadow">Determines whether the unregister request regards
        ///  to the shadow or to the operational side.</param>
        /// <returns>ID of the command: ID_Op_UnRegisterViewForValue.</returns>
        internal GeneralCodes UnRegisterView(int iView, bool bShadow)
        {
            GeneralCodes result = GeneralCodes.E_HANDLE;
            if (bShadow)
            {
                // The list is taken out and stored back so that the ref helper can work on the
                // field of the help info.
                List<ViewEntryData> objViewDataForShadow = objHelpInfoForAppletItem.lstViewsForShadow;
                result = UnregestrationViewHelper(iView, ref objViewDataForShadow);
                objHelpInfoForAppletItem.lstViewsForShadow = objViewDataForShadow;
            }
            else
            {
                result = UnregestrationViewHelper(iView, ref lstViewsForValue);
            }
            return result;
        }

        /// <summary>
        /// Deliver a copy of the array with the views to be notified in case of a new value.
        /// </summary>
        /// <param name="lstViewEntryData">The array of view entry data structures containing the information of the ini view instances.</param>
        /// <param name="bShadow">Flag whether it concerns the shadow or operational side.</param>
        /// <returns>Function result: Actual error or success code.</returns>
        internal GeneralCodes GetViewsToNotify(ref List<ViewEntryData> lstViewEntryData, bool bShadow)
        {
            GeneralCodes result = GeneralCodes.S_OK;
            if (bShadow)
            {
                // Hands out the list that is stored in the item, not a copy, so changes by the
                // caller affect the registered views. The shadow list may be null if no shadow
                // view was ever registered.
                lstViewEntryData = objHelpInfoForAppletItem.lstViewsForShadow;
            }
            else
            {
                lstViewEntryData = lstViewsForValue;
            }
            return result;
        }

        //****************************************************************
        //** Float
        /// <summary>
        /// Writes a Float parameter's value to the lower layer (SVC).
        /// </summary>
        /// <param name="dblValue">Value to be written.</param>
        /// <param name="bShadow">Indicates whether it shall be written to the 
        ///  shadow side (write command) or to the protocol stack (value command).</param>
        /// <param name="bOverride">Normally the access writable is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <param name="bIgnoreLimits">If nonzero, ignore any domain check instead 
        /// of clipping the value if an overrange or underrange happens.</param>
        /// <returns>
        ///     OK                    if value could be written. 
        ///     ILLEGAL_ARGUMENT      if type does not match, 
        ///     VALUE_LIMITED         if value to write was out of range. 
        ///                           Write access returned with error.
        /// </returns>
        internal GeneralCodes PutFloat(double dblValue, bool bShadow, bool bOverride, bool bIgnoreLimits)
        {
            // Values of this type are kept in double slots. The checks below compare them in
            // single precision through IsSngNearby.
            try
            {
                GeneralCodes result = IsWriteable(DataTypeId.DataTypeID_Float, bShadow, bOverride);
                if (result == GeneralCodes.S_OK)
                {
                    if (bShadow)
                    {
                        // A shadow write only stores slot 0. It runs no limit check; limits are
                        // checked only on the operational side.
                        intStates = (intStates | 0x02) & ~0x01; // Mark as not yet committed and define that the states are mutually different.
                        fltArrValues[0] = dblValue; //store the value
                    }
                    else
                    {
                        // Starts with VALUE_LIMITED. Only a match with a set value, a value inside
                        // the limits, or bIgnoreLimits turns it into OK.
                        result = GeneralCodes.AIT_E_OUT_OF_RANGE;
                        int intLastArrayIdx = fltArrValues.GetUpperBound(0);
                        // An upper bound of INDICATE_SET_VAL_IDX or more means the array holds set
                        // values. The value is then replaced by the set value it is close to.
                        if (intLastArrayIdx >= INDICATE_SET_VAL_IDX)
                        {
                            while (intLastArrayIdx >= FIRST_FLOAT_SET_VAL_IDX)
                            {
                                if (IsSngNearby(Convert.ToSingle(dblValue), fltArrValues[intLastArrayIdx]))
                                {
                                    dblValue = fltArrValues[intLastArrayIdx];
                                    result = GeneralCodes.S_OK;
                                    // Setting the index to 2 ends the loop after the decrement,
                                    // because the loop runs only while the index is at least
                                    // FIRST_FLOAT_SET_VAL_IDX.
                                    intLastArrayIdx = 2;
                                }
                                --intLastArrayIdx;
                            }
                        }
                        else if (intLastArrayIdx == FLOAT_STEP_VAL_IDX)
                        {
                            float fltLowLimit = 0, fltHighLimit = 0;
                            GeneralCodes result2 = GeneralCodes.E_HANDLE;
                            result2 = objAppletItemManager.GetFloatIntern(objHelpInfoForAppletItem.intCurrentMinIdx, ref fltLowLimit, AccessIdx.VALUE_IDX, false);
                            // If a limit item cannot be read, that side is treated as unbounded by
                            // using the float extreme.
                            if (result2 != GeneralCodes.S_OK)
                            {
                                fltLowLimit = float.MinValue;
                            }
                            result2 = objAppletItemManager.GetFloatIntern(objHelpInfoForAppletItem.intCurrentMaxIdx, ref fltHighLimit, AccessIdx.VALUE_IDX, false);
                            if (result2 != GeneralCodes.S_OK)
                            {
                                fltHighLimit = float.MaxValue;
                            }

                            float fltValue = Convert.ToSingle(dblValue);
                            // Both comparisons are strict, so a value equal to a limit goes to the
                            // else branch and is accepted there through IsSngNearby.
                            if ((dblValue > fltLowLimit) && (dblValue < fltHighLimit))
                            {
                                // A step of 0 means there is no step grid, so any value inside the
                                // limits is accepted.
                                if (fltArrValues[FLOAT_STEP_VAL_IDX] == 0)
                                {
                                    result = GeneralCodes.S_OK;
                                }
                                else
                                {
                                    //calculate nearby increment
                                    double dblStep = (dblValue - fltLowLimit) / fltArrValues[FLOAT_STEP_VAL_IDX];
                                    fltValue = Convert.ToSingle(dblStep);

                                    if (IsSngNearby(fltValue, Math.Round(dblStep)))
                                    {
                                        dblValue = (Math.Round(dblStep) * fltArrValues[FLOAT_STEP_VAL_IDX]) + fltLowLimit;
                                    }
                                    result = GeneralCodes.S_OK;
                                }
                            }
                            else
                            {
                                // Outside the limits, only values within IsSngNearby tolerance of
                                // a limit are accepted, and then they are set exactly to that
                                // limit. Anything else stays VALUE_LIMITED.
                                if (IsSngNearby(fltValue, fltLowLimit))
                                {
                                    dblValue = fltLowLimit;
                                    result = GeneralCodes.S_OK;
                                }
                                else if (IsSngNearby(fltValue, fltHighLimit))
                                {
                                    dblValue = fltHighLimit;
                                    result = GeneralCodes.S_OK;
                                }
                            }
                        }
                        else
                        {
                            // Without set values and without a current limit there is nothing to
                            // check.
                            result = GeneralCodes.S_OK;
                        }

                        // bIgnoreLimits accepts the value, but any snapping to a set value, step
                        // or limit done above still applies.
                        if (bIgnoreLimits)
                        {
                            result = GeneralCodes.S_OK;
                        }

                        if (result == GeneralCodes.S_OK) // Check for newly received value which is different from the last one.
                        {
                            // The previous slot is updated on every accepted write, even when the
                            // value is unchanged.
                            fltArrValues[1] = fltArrValues[2]; // Store the old operational value
                            if (fltArrValues[2] != dblValue)
                            {
                                // Clears 0x04, 0x08 and 0x10 only when the operational value
                                // really changes.
                                intStates &= ~0x1C; // Mark as differing from the shadow and as written to op side.
                                fltArrValues[2] = dblValue; // Store the new operational value
                            }
                        }
                    }
                }
                return result;
            }
            catch (NullReferenceException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        /// <summary>
        /// Writes a Double parameter's value to the lower layer (SVC).
        /// </summary>
        /// <param name="dblValue">Value to be written.</param>
        /// <param name="bShadow">Indicates whether it shall be written to the 
        ///  shadow side (write command) or to the protocol stack (value command).</param>
        /// <param name="bOverride">Normally the access writable is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <param name="bIgnoreLimits">If nonzero, ignore any domain check instead 
        /// of clipping the value if an overrange or underrange happens.</param>
        /// <returns>
        ///     OK                    if value could be written. 
        ///     ILLEGAL_ARGUMENT      if type does not match, 
        ///     VALUE_LIMITED         if value to write was out of range. 
        ///                           Write access returned with error.
        /// </returns>
        internal GeneralCodes PutDouble(double dblValue, bool bShadow, bool bOverride, bool bIgnoreLimits)
        {
            try
            {
                GeneralCodes result = IsWriteable(DataTypeId.DataTypeId_Double, bShadow, bOverride);
                if (result == GeneralCodes.S_OK)
                {
                    if (bShadow)
                    {
                        intStates = (intStates | 0x02) & ~0x01; // Mark as not yet committed and define that the states are mutually different.
                        dblArrValues[0] = dblValue; //store the value
                    }
                    else
                    {
                        result = GeneralCodes.AIT_E_OUT_OF_RANGE;
                        int intLastArrayIdx = dblArrValues.GetUpperBound(0);
                        // Same set-value, step and limit rules as PutFloat, applied to the double
                        // array. The closeness tests still compare in single precision.
                        if (intLastArrayIdx >= INDICATE_SET_VAL_IDX)
                        {
                            while (intLastArrayIdx >= FIRST_FLOAT_SET_VAL_IDX)
                            {
                                if (IsSngNearby(Convert.ToSingle(dblValue), dblArrValues[intLastArrayIdx]))
                                {
                                    dblValue = dblArrValues[intLastArrayIdx];
                                    result = GeneralCodes.S_OK;
                                    // Ends the loop after the decrement, as in PutFloat.
                                    intLastArrayIdx = 2;
                                }
                                --intLastArrayIdx;
                            }
                        }
                        else if (intLastArrayIdx == FLOAT_STEP_VAL_IDX)
                        {
                            double dblLowLimit = 0, dblHighLimit = 0;
                            GeneralCodes result2 = GeneralCodes.E_HANDLE;
                            result2 = objAppletItemManager.GetDoubleIntern(objHelpInfoForAppletItem.intCurrentMinIdx, ref dblLowLimit, AccessIdx.VALUE_IDX, false);
                            if (result2 != GeneralCodes.S_OK)
                            {
                                // Missing limit items make that side unbounded, using the double
                                // extreme.
                                dblLowLimit = double.MinValue;
                            }
                            result2 = objAppletItemManager.GetDoubleIntern(objHelpInfoForAppletItem.intCurrentMaxIdx, ref dblHighLimit, AccessIdx.VALUE_IDX, false);
                            if (result2 != GeneralCodes.S_OK)
                            {
                                dblHighLimit = double.MaxValue;
                            }

                            if ((dblValue > dblLowLimit) && (dblValue < dblHighLimit))
                            {
                                if (dblArrValues[FLOAT_STEP_VAL_IDX] == 0)
                                {
                                    result = GeneralCodes.S_OK;
                                }
                                else
                                {
                                    //calculate nearby increment
                                    double dblStep = (dblValue - dblLowLimit) / dblArrValues[FLOAT_STEP_VAL_IDX];
                                    // Snaps to the step grid only when the quotient is within
                                    // single-precision tolerance of a whole number. Example: low
                                    // limit 10, step 2, value 13.9999999 gives dblStep 1.99999995,
                                    // which snaps to 14.
                                    if (IsSngNearby(Convert.ToSingle(dblStep), Math.Round(dblStep)))
                                    {
                                        dblValue = (Math.Round(dblStep) * dblArrValues[FLOAT_STEP_VAL_IDX]) + dblLowLimit;
                                    }
                                    result = GeneralCodes.S_OK;
                                }
                            }
                            else
                            {
                                // Out-of-range values within tolerance of a limit are set to that
                                // limit. Otherwise the write stays VALUE_LIMITED.
                                if (IsSngNearby(Convert.ToSingle(dblValue), dblLowLimit))
                                {
                                    dblValue = dblLowLimit;
                                    result = GeneralCodes.S_OK;
                                }
                                else if (IsSngNearby(Convert.ToSingle(dblValue), dblHighLimit))
                                {
                                    dblValue = dblHighLimit;
                                    result = GeneralCodes.S_OK;
                                }
                            }
                        }
                        else
                        {
                            result = GeneralCodes.S_OK;
                        }

                        if (bIgnoreLimits)
                        {
                            result = GeneralCodes.S_OK;
                        }

                        if (result == GeneralCodes.S_OK) // Check for newly received value which is different from the last one.
                        {
                            dblArrValues[1] = dblArrValues[2]; // Store the old operational value
                            if (dblArrValues[2] != dblValue)
                            {
                                intStates &= ~0x1C; // Mark as differing from the shadow and as written to op side.
                                dblArrValues[2] = dblValue; // Store the new operational value
                            }
                        }
                    }
                }
                return result;
            }
            catch (NullReferenceException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        //****************************************************************
        //** String
        /// <summary>
        /// Writes a string to the lower layer (SVC).
        /// </summary>
        /// <param name="sValue">Characters to be written.</param>
        /// <param name="bShadow">Indicates whether it shall be written to the 
        ///  shadow side (write command) or to the protocol stack (value command).</param>
        /// <param name="bOverride">Normally the access writable is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     VALUE_OUT_OF_RANGE    if the string is longer than the data length.
        ///     ILLEGAL_ARGUMENT      if type does not match or the value is null.
        /// </returns>
        internal GeneralCodes PutString(string sValue, bool bShadow, bool bOverride)
        {
            try
            {
                // The writeable result is checked only after the null and NUL handling below. A
                // null value therefore returns ILLEGAL_ARGUMENT even when the item is not
                // writeable.
                GeneralCodes result = IsWriteable(DataTypeId.DataTypeId_String, bShadow, bOverride);
                // A case-insensitive compare with null returns 0 only for a null string. This
                // rejects a null value before IndexOf would throw.
                if (0 == string.Compare(sValue, null, true, objAppletItemManager.objCulture))
                {
                    return GeneralCodes.E_INVALIDARG;
                }
                // Cuts the text at the first NUL character. A NUL at position 0 gives index 0 and
                // is not cut here.
                int intCounter = sValue.IndexOf('\x00');
                if (intCounter > 0)
                {
                    sValue = sValue.Substring(0, intCounter);
                }

                if (result == GeneralCodes.S_OK)
                {
                    // Convert the string to a fixed ascii string with padding.
                    intCounter = sValue.Length;
                    // Text longer than the data length is rejected with VALUE_OUT_OF_RANGE. It is
                    // not truncated.
                    if (intCounter <= intDataLength)
                    {
                        if (intCounter != intDataLength) // value must have exact the needed length
                        {
                            // Stored values are always exactly intDataLength characters, padded
                            // with NUL. The inequality test below therefore compares padded
                            // strings.
                            sValue = sValue.PadRight(intDataLength, '\x00');
                        }
                        if (bShadow)
                        {
                            intStates = (intStates | 0x02) & ~0x01; // Mark as not yet committed and define that the states are mutually different.
                            strArrValues[0] = sValue; //store the value
                        }
                        else
                        {
                            // The previous slot is updated on every accepted operational write,
                            // changed or not.
                            strArrValues[1] = strArrValues[2]; // Store the old operational value
                            if (sValue != strArrValues[2]) // Check for newly received value to be written to the lower layer.
                            {
                                intStates &= ~0x1C; // Mark as differing from the shadow and as written to op side.
                                strArrValues[2] = sValue; // Store the new operational value
                            }
                        }
                    }
                    else
                    {
                        result = GeneralCodes.AIT_E_INVALID_DATA_SIZE;
                    }
                }

                return result;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        //*****************************************************************
        //** Octets
        /// <summary>
        /// Writes Octets to the lower layer (SVC).
        /// </summary>
        /// <param name="bytAr">Octets to be written.</param>
        /// <param name="bShadow">Indicates whether it shall be written to the 
        ///  shadow side (write command) or to the protocol stack (value command).</param>
        /// <param name="bOverride">Normally the access writable is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <param name="bCommit">Indicates whether the GERAM value shall be synchronized with the DRAM one.</param>
        /// <returns>
        ///     OK                    if value could be written. 
        ///     ILLEGAL_ARGUMENT      if type does not match.
        ///     VALUE_OUT_OF_RANGE    if octets length exceeds data length
        /// </returns>
        internal GeneralCodes PutOctets(byte[] bytAr, bool bShadow, bool bOverride, bool bCommit)
        {
            int intCounter;
            bool diff = false;
            GeneralCodes result = IsWriteable(DataTypeId.DataTypeId_Octets, bShadow, bOverride);
            try
            {
                if (result == GeneralCodes.S_OK)
                {
                    // A null array throws a NullReferenceException here, which none of the catches
                    // below handles.
                    int intLength = bytAr.Length;

                    // Input may be shorter than the data length. The rest of the row is then
                    // filled with zeros, so the stored row is always intDataLength octets.
                    if (intDataLength >= intLength)
                    {
                        if (bShadow)
                        {
                            intCounter = 0;
                            while (intCounter < intLength)
                            {
                                objbytArrValues[0, intCounter] = bytAr[intCounter];
                                ++intCounter;
                            }
                            intCounter = intLength;
                            while (intCounter < intDataLength)
                            {
                                objbytArrValues[0, intCounter] = 0x00;
                                ++intCounter;
                            }
                        }
                        else
                        {
                            // diff records whether any octet of the operational row changes,
                            // including octets that the zero padding clears.
                            diff = false;
                            intCounter = 0;
                            while (intCounter < intLength)
                            {
                                // Each octet moves from the operational row 2 to the previous row
                                // 1 before it is replaced.
                                objbytArrValues[1, intCounter] = objbytArrValues[2, intCounter];
                                diff = diff || (objbytArrValues[2, intCounter] != bytAr[intCounter]);
                                objbytArrValues[2, intCounter] = bytAr[intCounter];
                                ++intCounter;
                            }
                            intCounter = intLength;
                            while (intCounter < intDataLength)
                            {
                                objbytArrValues[1, intCounter] = objbytArrValues[2, intCounter];
                                diff = diff || (objbytArrValues[2, intCounter] != 0);
                                objbytArrValues[2, intCounter] = 0;
                                ++intCounter;
                            }
                        }

                        //Update the states.
                        if (bShadow)
                        {
                            if (result == GeneralCodes.S_OK)
                            {
                                intStates = (intStates | 0x02) & ~0x01; // Mark as not yet committed and define that the states are mutually different.
                            }
                        }
                        else
                        {
                            // Only committing writes copy the whole operational row into row 3,
                            // the committed value.
                            if (bCommit) // Is the access from an acyclic action, where we want to commit the values ?
                            {
                                intLength = objbytArrValues.GetUpperBound(1);
                                intCounter = 0;
                                while (intCounter <= intLength)
                                {
                                    objbytArrValues[3, intCounter] = objbytArrValues[2, intCounter];
                                    ++intCounter;
                                }
                            }
                            // The state bits change only when at least one octet differed.
                            if (diff)
                            {
                                intStates &= ~0x1C; // Mark as differing from the shadow and as written to op side.
                            }
                        }
                    }
                    else
                    {
                        result = GeneralCodes.AIT_E_INVALID_DATA_SIZE;
                    }
                }
            }

            catch (IndexOutOfRangeException)
            {
                result = GeneralCodes.E_FAIL;
            }
            catch (InvalidCastException)
            {
                result = GeneralCodes.E_FAIL;
            }

            return result;
        }

        //*****************************************************************
        //** Boolean
        /// <summary>
        /// Writes a Boolean parameter's value to the lower layer (SVC).
        /// </summary>
        /// <param name="bValue">Value to be written.</param>
        /// <param name="bShadow">Indicates whether it shall be written to the 
        /// shadow side (write command) or to the protocol stack (value command).</param>
        /// <param name="bOverride">Normally the access writable is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be written.
        ///     ILLEGAL_ARGUMENT      if type does not match.
        /// </returns>
        internal GeneralCodes PutBoolean(bool bValue, bool bShadow, bool bOverride)
        {
            GeneralCodes result = IsWriteable(DataTypeId.DataTypeId_Boolean, bShadow, bOverride);
            if (result == GeneralCodes.S_OK)
            {
                if (bShadow)
                {
                    intStates = (intStates | 0x02) & ~0x01; // Mark as not yet committed anh that they are different by definition.
                    blnArrValues[0] = bValue; //store the value
                }
                else
                {
                    blnArrValues[1] = blnArrValues[2]; // Store the old operational value
                    if (blnArrValues[2] != bValue) // Check for newly received value to be written to the lower layer (SVC).
                    {
                        intStates &= ~0x1C; // Mark as differing from the shadow and as written to op side.
                        blnArrValues[2] = bValue;
                    }
                }
            }

            return result;
        }

        //*****************************************************************
        //** Fixed ASCII
        /// <summary>
        /// Writes Fixed Ascii to the lower layer (SVC).
        /// </summary>
        /// <param name="bytAr">String to be written.</param>
        /// <param name="bShadow">Indicates whether it shall be written to the 
        ///  shadow side (write command) or to the protocol stack (value command).</param>
        /// <param name="bOverride">Normally the access writable is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <param name="bCommit">Indicates whether the GERAM value shall be synchronized with the DRAM one.</param>
        /// <returns>OK                    if value could be written. </returns>
        internal GeneralCodes PutPCA(byte[] bytAr, bool bShadow, bool bOverride, bool bCommit)
        {
            int intCounter;
            int intLengthSrc;
            int intUpperArrayIdx = 0;
            bool diff = false;
            GeneralCodes result = IsWriteable(DataTypeId.DataTypeId_PCA, bShadow, bOverride);
            try
            {
                if (result == GeneralCodes.S_OK)
                {
                    // Compares upper bounds, not lengths. Equal bounds mean the packed input has
                    // exactly the stored size.
                    intLengthSrc = bytAr.GetUpperBound(0);
                    intUpperArrayIdx = objbytArrValues.GetUpperBound(1);
                    diff = false;
                    // Inputs of the same size are copied octet by octet. Shorter inputs are
                    // unpacked to text, padded with spaces to intDataLength characters and packed
                    // again, so the stored row always has full length.
                    if (intUpperArrayIdx == intLengthSrc) // numbers of bytes to write and destination are equal
                    {
                        intCounter = 0;
                        while (intCounter <= intUpperArrayIdx)
                        {
                            if (bShadow)
                            {
                                objbytArrValues[0, intCounter] = bytAr[intCounter];
                            }
                            else
                            {
                                objbytArrValues[1, intCounter] = objbytArrValues[2, intCounter];
                                diff = diff || (objbytArrValues[2, intCounter] != bytAr[intCounter]);
                                objbytArrValues[2, intCounter] = bytAr[intCounter];
                            }
                            ++intCounter;
                        }
                    }
                    else if (intUpperArrayIdx >= intLengthSrc)
                    {
                        string sValue = "";
                        byte[] bytDest = null;
                        sValue = DTGHelper.ConvertPCAToString(bytAr);
                        sValue = sValue.PadRight(intDataLength, ' ');
                        bytDest = DTGHelper.ConvertStringToPCA(sValue);

                        intCounter = 0;
                        while (intCounter <= intUpperArrayIdx)
                        {
                            if (bShadow)
                            {
                                objbytArrValues[0, intCounter] = bytDest[intCounter];
                            }
                            else
                            {
                                objbytArrValues[1, intCounter] = objbytArrValues[2, intCounter];
                                diff = diff || (objbytArrValues[2, intCounter] != bytDest[intCounter]);
                                objbytArrValues[2, intCounter] = bytDest[intCounter];
                            }
                            ++intCounter;
                        }
                    }
                    else
                    {
                        // Inputs longer than the stored row are rejected.
                        result = GeneralCodes.AIT_E_INVALID_DATA_SIZE;
                    }

                    if (bShadow)
                    {
                        // A shadow write here sets 0x02 but leaves 0x01 as it is.
                        if (result == GeneralCodes.S_OK)
                        {
                            intStates = intStates | 0x02;
                        }
                    }
                    else
                    {
                        // Committing writes also copy the whole operational row into row 3.
                        if (bCommit) // Is the access from an acyclic action, where we want to commit the values ?
                        {
                            intCounter = 0;
                            while (intCounter <= intUpperArrayIdx)
                            {
                                objbytArrValues[3, intCounter] = objbytArrValues[2, intCounter];
                                ++intCounter;
                            }
                        }
                        if (diff)
                        {
                            intStates &= ~0x1C; // Mark as differing from the shadow and as written to op side.
                        }
                    }
                }
            }
            catch (InvalidCastException)
            {
                result = GeneralCodes.E_HANDLE;
            }
            catch (IndexOutOfRangeException)
            {
                result = GeneralCodes.E_HANDLE;
            }

            return result;
        }

        //*****************************************************************
        //** Hart Date
        /// <summary>
        /// Writes Hart Date to the lower layer (SVC).
        /// </summary>
        /// <param name="bytArr">Hart date to be written.</param>
        /// <param name="bShadow">Indicates whether it shall be written to the 
        ///  shadow side (write command) or to the protocol stack (value command).</param>
        /// <param name="bOverride">Normally the access writable is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <param name="bCommit">Indicates whether the GERAM value shall be synchronized with the DRAM one.</param>
        /// <returns>
        ///     OK                    if value could be written. 
        ///     NONE_SPECIFIED        if the hart date has not the needed size.
        ///     ILLEGAL_ARGUMENT      if type does not match or the hart date is invalid.
        /// </returns>
        internal GeneralCodes PutHartDate(byte[] bytArr, bool bShadow, bool bOverride, bool bCommit)
        {
            GeneralCodes result = IsWriteable(DataTypeId.DataTypeId_HartDate, bShadow, bOverride);
            try
            {
                if (result == GeneralCodes.S_OK)
                {
                    // Only a three-octet date is accepted. Other sizes give NONE_SPECIFIED.
                    if (3 == bytArr.Length)
                    {
                        if (bShadow)
                        {
                            // Shadow dates are stored without the calendar check done for the
                            // operational side.
                            intStates = (intStates | 0x02) & ~0x01; // Mark as not yet committed and define that the states are mutually different.
                            objbytArrValues[0, 0] = bytArr[0];
                            objbytArrValues[0, 1] = bytArr[1];
                            objbytArrValues[0, 2] = bytArr[2];
                        }
                        else
                        {
                            // Builds month/day/year from the octets, with the year as an offset
                            // from 1900, and parses it with the US culture. Only a real calendar
                            // date is accepted; the 30th of month 2, for example, fails.
                            string strParseDate = bytArr[1] + "/" + bytArr[2] + "/" + (bytArr[0] + 1900);
                            DateTime objDateTime;
                            if (DateTime.TryParse(strParseDate, objUsCulture, DateTimeStyles.None, out objDateTime))
                            {
                                objbytArrValues[1, 0] = objbytArrValues[2, 0];
                                objbytArrValues[1, 1] = objbytArrValues[2, 1];
                                objbytArrValues[1, 2] = objbytArrValues[2, 2];

                                bool bDiffer = false;
                                // Compares each octet before it is overwritten, and stops
                                // comparing once one octet differs.
                                bDiffer = (objbytArrValues[2, 0] != bytArr[0]);
                                objbytArrValues[2, 0] = bytArr[0];
                                if (!bDiffer) bDiffer = (objbytArrValues[2, 1] != bytArr[1]);
                                objbytArrValues[2, 1] = bytArr[1];
                                if (!bDiffer) bDiffer = (objbytArrValues[2, 2] != bytArr[2]);
                                objbytArrValues[2, 2] = bytArr[2];
                                if (bCommit) // Is the access from an acyclic action, where we want to commit the values ?
                                {
                                    objbytArrValues[3, 0] = objbytArrValues[2, 0];
                                    objbytArrValues[3, 1] = objbytArrValues[2, 1];
                                    objbytArrValues[3, 2] = objbytArrValues[2, 2];
                                }
                                if (bDiffer)
                                {
                                    intStates &= ~0x1C; // Mark as differing from the shadow and as written to op side.
                                }
                                result = GeneralCodes.S_OK;
                            }
                            else
                            {
                                result = GeneralCodes.E_INVALIDARG;
                            }
                        }
                    }
                    else
                    {
                        result = GeneralCodes.AIT_E_INVALID_DATA_SIZE;
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                result = GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                result = GeneralCodes.E_HANDLE;
            }

            return result;
        }

        //*****************************************************************
        //** UINT
        /// <summary>
        /// Writes an Unsigned parameter's value to the lower layer (SVC).
        /// </summary>
        /// <param name="iValue">Value to be written.</param>
        /// <param name="bShadow">Indicates whether it shall be written to the 
        /// shadow side (write command) or to the protocol stack (value command).</param>
        /// <param name="bOverride">Normally the access writable is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <param name="bIgnoreLimits">If nonzero, ignore any domain check instead 
        /// of clipping the value if an overrange or underrange happens.</param>
        /// <returns>
        ///     OK                    if value could be written. 
        ///     ILLEGAL_ARGUMENT      if type does not match, 
        ///     VALUE_LIMITED         value to write was out of range. 
        ///                           Write access returned with error.
        /// </returns>
        internal GeneralCodes PutUInt(int iValue, bool bShadow, bool bOverride, bool bIgnoreLimits)
        {
            try
            {
                // This type is checked against DATA_INTEGER_2. The value arrays for it are the int
                // arrays.
                GeneralCodes result = IsWriteable(DataTypeId.DataTypeId_UInt, bShadow, bOverride);
                if (result == GeneralCodes.S_OK)
                {
                    if (bShadow)
                    {
                        intStates = (intStates | 0x02) & ~0x01; // Mark as not yet committed and define that the states are mutually different.
                        intArrValues[0] = iValue; //store the value
                    }
                    else
                    {
                        // Limits, set values and steps are checked only for operational writes
                        // that do not ignore limits.
                        if (!bIgnoreLimits)
                        {
                            result = CheckLimitsForInt(iValue);
                        }

                        if (result == GeneralCodes.S_OK) // Check for newly received value which is different from the last one.
                        {
                            // As with the other types, the previous slot is updated on every
                            // accepted write.
                            intArrValues[1] = intArrValues[2]; // Store the old operational value
                            if (intArrValues[2] != iValue)
                            {
                                intStates &= ~0x1C; // Mark as differing from the shadow and as written to op side.
                                intArrValues[2] = iValue; // Store the new operational value
                            }
                        }
                    }
                }
                return result;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        //*****************************************************************
        //** INT
        /// <summary>
        /// Writes an Integer parameter's value to the lower layer (SVC).
        /// </summary>
        /// <param name="iValue">Value to be written.</param>
        /// <param name="bShadow">Indicates whether it shall be written to the 
        ///  shadow side (write command) or to the protocol stack (value command).</param>
        /// <param name="bOverride">Normally the access writable is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <param name="bIgnoreLimits">If nonzero, ignore any domain check instead 
        /// of clipping the value if an overrange or underrange happens.</param>
        /// <returns>
        ///     OK                    if value could be written. 
        ///     ILLEGAL_ARGUMENT      if type does not match, 
        ///     VALUE_LIMITED         value to write was out of range. 
        ///                           Write access returned with error.
        /// </returns>
        internal GeneralCodes PutInt(short iValue, bool bShadow, bool bOverride, bool bIgnoreLimits)
        {
            try
            {
                GeneralCodes result = IsWriteable(DataTypeId.DataTypeId_Int, bShadow, bOverride);
                if (result == GeneralCodes.S_OK)
                {
                    if (bShadow)
                    {
                        intStates = (intStates | 0x02) & ~0x01; // Mark as not yet committed and define that the states are mutually different.
                        shortArrValues[0] = iValue; //store the value
                    }
                    else
                    {
                        if (!bIgnoreLimits)
                        {
                            // Short values are checked against shortArrValues with the same rules
                            // as the int case, but without the enumeration check.
                            result = CheckLimitsForShort(iValue);
                        }

                        if (result == GeneralCodes.S_OK) // Check for newly received value which is different from the last one.
                        {
                            shortArrValues[1] = shortArrValues[2]; // Store the old operational value
                            if (shortArrValues[2] != iValue)
                            {
                                intStates &= ~0x1C; // Mark as differing from the shadow and as written to op side.
                                shortArrValues[2] = iValue; // Store the new operational value
                            }
                        }
                    }
                }

                return result;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        /// <summary>
        /// Writes a BCD-coded value of type DATA_INTEGER_4. The value must be valid BCD, meaning
        /// ConvertBcdToUInt accepts it. It is stored as BCD and not as the converted number.
        /// </summary>
        internal GeneralCodes PutBCD(uint iValue, bool bShadow, bool bOverride, bool bIgnoreLimits)
        {
            try
            {
                uint uintData;
                GeneralCodes result = IsWriteable(DataTypeId.DataTypeId_BCD, bShadow, bOverride);
                if (result == GeneralCodes.S_OK)
                {
                    result = DTGHelper.ConvertBcdToUInt(iValue, out uintData);
                    if (result == GeneralCodes.S_OK)
                    {
                        if (bShadow)
                        {
                            intStates = (intStates | 0x02) & ~0x01; // Mark as not yet committed and define that the states are mutually different.
                            // Stores the BCD code itself, not the decoded number.
                            uintArrValues[0] = iValue; //store the value
                        }
                        else
                        {
                            if (!bIgnoreLimits)
                            {
                                // The limit check receives the BCD code and decodes it itself.
                                result = CheckLimitsForUInt(iValue);
                            }

                            if (result == GeneralCodes.S_OK) // Check for newly received value which is different from the last one.
                            {
                                uintArrValues[1] = uintArrValues[2]; // Store the old operational value
                                if (uintArrValues[2] != iValue)
                                {
                                    intStates &= ~0x1C; // Mark as differing from the shadow and as written to op side.
                                    uintArrValues[2] = iValue; // Store the new operational value
                                }
                            }
                        }
                    }
                }

                return result;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        /// <summary> Writes the value according to its type to the Applet.</summary>
        /// <remarks>
        /// Only string and octets really need the is DataBase indicator. Float is
        /// typically expected to be passed in native language format (UK) where
        /// groups are divided by komma and the decimal point is dot. BCD is not 
        /// dependent since it has no fraction part.
        /// </remarks>
        /// <param name="sValue">value to be convertted</param>
        /// <param name="bShadow">true - write to shadow side, false - to op side</param>
        /// <param name="bDataBase">true - if point value comes from database</param>
        /// <param name="bIntern">without any checks</param>
        /// <param name="bIgnoreLimits">true - limits are ignored</param>
        /// <returns>DDM_INVALID_HANDLE if any error occurs</returns>
        internal GeneralCodes PutValAsString(string sValue, bool bShadow, bool bDataBase, bool bIntern, bool bIgnoreLimits)
        {
            // Parses text into the item's type and hands it to the matching Put method. bIntern is
            // passed as the override flag of those methods, so shadow writes only succeed when
            // bIntern is true.
            int intData = 0;
            string sData = "";
            int intCounter;
            byte[] bytArr = new byte[0];
            GeneralCodes result = GeneralCodes.E_HANDLE;
            double dblReal, dblData;
            uint uintBCDData, uintAsciiData;

            try
            {
                switch (enmDataTypeId)
                {
                    case DataTypeId.DataTypeID_Float:
                        // Database text is always in US format. Text for display uses the
                        // manager's culture and any number style.
                        if (bDataBase)
                        {
                            // Double.Parse throws on bad database text; the FormatException is
                            // caught below and returns DDM_INVALID_HANDLE.
                            dblReal = Double.Parse(sValue, objUsCulture);
                            result = PutFloat(dblReal, bShadow, bIntern, bIgnoreLimits);
                        }
                        else
                        {
                            if (Double.TryParse(sValue, NumberStyles.Any, objAppletItemManager.objCulture.NumberFormat, out dblData))
                            {
                                result = PutFloat(dblData, bShadow, bIntern, bIgnoreLimits);
                            }
                            else
                            {
                                // Text that cannot be parsed in the display culture returns
                                // WRONG_DATATYPE rather than an exception code.
                                result = GeneralCodes.AIT_E_INVALID_TYPE;
                            }
                        }
                        break;
                    case DataTypeId.DataTypeId_Double:
                        if (bDataBase)
                        {
                            dblReal = Double.Parse(sValue, objUsCulture);
                            result = PutDouble(dblReal, bShadow, bIntern, bIgnoreLimits);
                        }
                        else
                        {
                            if (Double.TryParse(sValue, NumberStyles.Any, objAppletItemManager.objCulture.NumberFormat, out dblData))
                            {
                                result = PutDouble(dblData, bShadow, bIntern, bIgnoreLimits);
                            }
                            else
                            {
                                result = GeneralCodes.AIT_E_INVALID_TYPE;
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_String:
                        if (bDataBase)
                        {
                            // Database text for strings is first converted by
                            // ConvertAsciiToStringIntern. Display text is written as it is.
                            result = DTGHelper.ConvertAsciiToStringIntern(sValue, ref sData);
                            if (result == GeneralCodes.S_OK)
                            {
                                result = PutString(sData, bShadow, bIntern);
                            }
                        }
                        else
                        {
                            result = PutString(sValue, bShadow, bIntern);
                        }
                        break;

                    case DataTypeId.DataTypeId_Int:
                        result = DTGHelper.ConvertStringToLong(sValue, objAppletItemManager.objCulture, ref intData);
                        if (result == GeneralCodes.S_OK)
                        {
                            result = PutInt((short)intData, bShadow, bIntern, bIgnoreLimits);
                        }
                        break;

                    case DataTypeId.DataTypeId_UInt:
                        // Hex-formatted items parse the text as base 16. For example "ff" gives
                        // 255.
                        if (enmFormatId == FormatId.FormatID_Hex)
                        {
                            intData = Convert.ToInt32(sValue, 16);
                            result = PutUInt(intData, bShadow, bIntern, bIgnoreLimits);
                        }
                        else
                        {
                            // The plain parse is tried first. ConvertStringToLong is only a
                            // fallback for text that Int32.TryParse rejects.
                            if (Int32.TryParse(sValue, NumberStyles.Any, objAppletItemManager.objCulture.NumberFormat, out intData))
                            {
                                result = PutUInt(intData, bShadow, bIntern, bIgnoreLimits);
                            }
                            else
                            {
                                result = DTGHelper.ConvertStringToLong(sValue, objAppletItemManager.objCulture, ref intData);
                                if (result == GeneralCodes.S_OK)
                                {
                                    result = PutUInt(intData, bShadow, bIntern, bIgnoreLimits);
                                }
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_BCD:
                        uintBCDData = 0;
                        uintAsciiData = 0;
                        // The text is decimal. It is converted to BCD before being written, so
                        // "1234" is stored as the BCD code of 1234. Text that does not parse
                        // leaves the result at DDM_INVALID_HANDLE.
                        if (UInt32.TryParse(sValue, out uintBCDData))
                        {
                            result = DTGHelper.ConvertUIntToBcd(uintBCDData, out uintAsciiData);
                            if (result == GeneralCodes.S_OK)
                            {
                                result = PutBCD(uintAsciiData, bShadow, bIntern, bIgnoreLimits);
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_PCA:
                        // The whole text is packed. PutPCA rejects it if the packed result is
                        // longer than the stored row, and pads it if it is shorter.
                        bytArr = DTGHelper.ConvertStringToPCA(sValue);

                        result = PutPCA(bytArr, bShadow, bIntern, false);
                        break;

                    case DataTypeId.DataTypeId_HartDate:
                        bytArr = new byte[3];
                        if (bDataBase)
                        {
                            // Database dates are parsed in the manager's culture and then written
                            // as "yyyy MMM dd" in US format. This gives three fixed tokens: year,
                            // English month abbreviation and day.
                            sValue = sValue.Trim();
                            DateTime objDateTime = Convert.ToDateTime(sValue, objAppletItemManager.objCulture);
                            sValue = objDateTime.ToString("yyyy' 'MMM' 'dd", objUsCulture);
                            string[] arrSplittedText = sValue.Split(' ');

                            if (arrSplittedText.Length != 3)
                            {
                                return GeneralCodes.E_HANDLE;
                            }

                            try
                            {
                                bytArr[2] = Byte.Parse(arrSplittedText[2], objAppletItemManager.objCulture);

                                #region convert text month to Hart data
                                // Each month name occupies four characters in the list, so the
                                // position divided by 4 plus 1 is the month number. For example
                                // "Mar" at position 8 gives 3.
                                intData = ("Jan Feb Mar Apr May Jun Jul Aug Sep Oct Nov Dec".IndexOf(arrSplittedText[1]));
                                intData = intData / 4 + 1;
                                #endregion

                                bytArr[1] = Convert.ToByte(intData, objAppletItemManager.objCulture);
                                intData = Int32.Parse(arrSplittedText[0], objAppletItemManager.objCulture);

                                // The year is stored as an offset from 1900 in one octet, so only
                                // the years 1900 to 2155 fit. Other years leave the result at
                                // DDM_INVALID_HANDLE without writing.
                                if ((intData >= 1900) && (intData < 2156))
                                {
                                    bytArr[0] = Convert.ToByte(intData - 1900);
                                    result = PutHartDate(bytArr, bShadow, bIntern, false);
                                }
                            }
                            catch (ArgumentNullException)
                            {
                                return GeneralCodes.E_HANDLE;
                            }
                            catch (FormatException)
                            {
                                return GeneralCodes.E_HANDLE;
                            }
                            catch (OverflowException)
                            {
                                return GeneralCodes.E_HANDLE;
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                return GeneralCodes.E_HANDLE;
                            }
                            catch (ArgumentException)
                            {
                                return GeneralCodes.E_HANDLE;
                            }
                        }
                        else
                        {
                            DateTime objDateTime = DateTime.Parse(sValue, objAppletItemManager.objCulture);
                            // Display dates use the same 1900 to 2155 window.
                            if ((objDateTime.Year >= 1900) && (objDateTime.Year < 2156))
                            {
                                bytArr[1] = Convert.ToByte(objDateTime.Month, objAppletItemManager.objCulture);
                                bytArr[2] = Convert.ToByte(objDateTime.Day, objAppletItemManager.objCulture);
                                bytArr[0] = Convert.ToByte((objDateTime.Year - 1900), objAppletItemManager.objCulture);
                                result = PutHartDate(bytArr, bShadow, bIntern, false);
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_Boolean:
                        // Convert.ToBoolean accepts only "True" or "False", in any case. Other
                        // text throws a FormatException, which returns DDM_INVALID_HANDLE.
                        result = PutBoolean(Convert.ToBoolean(sValue, objAppletItemManager.objCulture), bShadow, bIntern);
                        break;

                    case DataTypeId.DataTypeId_Octets:
                        if (enmFormatId == FormatId.FormatID_String)
                        {
                            if (bDataBase)
                            {
                                // The result of the ASCII conversion is replaced by OK on the next
                                // line, so a failed conversion still writes whatever ended up in
                                // bytArr.
                                result = DTGHelper.ConvertAsciiToOctetsIntern(sValue, ref bytArr);
                            }
                            else
                            {
                                bytArr = Encoding.ASCII.GetBytes(sValue);
                            }
                            result = GeneralCodes.S_OK;
                        }
                        else
                        {
                            intCounter = 0;
                            // Non-ASCII octets are given as numbers separated by spaces. Each
                            // number must be between 0 and 255. The first bad token ends the loop
                            // with HANDLE_NOT_FOUND.
                            string[] arrSubStr = sValue.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            bytArr = new byte[arrSubStr.Length];
                            foreach (string strVal in arrSubStr)
                            {
                                result = DTGHelper.ConvertStringToLong(strVal, ref intData);
                                if ((result == GeneralCodes.S_OK) && (intData < 256) && (intData >= 0))
                                {
                                    bytArr[intCounter++] = Convert.ToByte(intData);
                                }
                                else
                                {
                                    sValue = string.Empty;
                                    result = GeneralCodes.E_HANDLE;
                                    break;
                                }
                            }//end foreach

                            // Trims the array to the number of tokens actually converted.
                            if (result == GeneralCodes.S_OK)
                            {
                                byte[] tmp = (byte[])bytArr.Clone();
                                bytArr = new byte[intCounter];
                                tmp.CopyTo(bytArr, 0);
                            }
                        }
                        if (result == GeneralCodes.S_OK)
                        {
                            result = PutOctets(bytArr, bShadow, bIntern, false);
                        }
                        break;

                    default:
                        result = GeneralCodes.AIT_E_INVALID_TYPE;
                        break;
                }
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
            return result;
        }

        /// <summary>
        /// Gets a parameter's value from the upper layer (SVC).
        /// </summary>
        /// <param name="sValue">Value that has been accessed as string</param>
        /// <param name="enmIdx">specifies which array item to read</param>
        /// <param name="bDataBase">Flag if value shall be converted in its main format.</param>
        /// <returns>
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetValueAsString(ref string sValue, AccessIdx enmIdx, bool bDataBase)
        {
            GeneralCodes result = GeneralCodes.E_HANDLE;
            int intCounter, intData;
            string strValue;
            bool blnData;
            byte[] bytArr;
            double dblReal;
            short dispReal;
            uint uintUnsigned, uintAsciiData;

            try
            {
                intData = 0;
                strValue = string.Empty;
                blnData = false;
                bytArr = new byte[0];
                sValue = "";
                // Reads one slot (enmIdx), converts it to text and hands it back. Database text
                // uses the US culture or the internal ASCII conversions. Display text uses the
                // manager's culture and, for FT_USERFORMAT, the stored format string.
                switch (enmDataTypeId)
                {
                    case DataTypeId.DataTypeID_Float:
                        dblReal = 0;
                        result = GetFloat(ref dblReal, enmIdx, false);
                        if (result == GeneralCodes.S_OK)
                        {
                            if (bDataBase)
                            {
                                sValue = dblReal.ToString(objUsCulture);
                            }
                            else if (enmFormatId == FormatId.FormatId_VB)
                            {
                                sValue = dblReal.ToString(objHelpInfoForAppletItem.strFormatData, objAppletItemManager.objCulture);
                            }
                            else
                            {
                                sValue = dblReal.ToString(objAppletItemManager.objCulture);
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_Double:
                        dblReal = 0;
                        result = GetDouble(ref dblReal, enmIdx, false);
                        if (result == GeneralCodes.S_OK)
                        {
                            if (bDataBase)
                            {
                                sValue = dblReal.ToString(objUsCulture);
                            }
                            else if (enmFormatId == FormatId.FormatId_VB)
                            {
                                sValue = dblReal.ToString(objHelpInfoForAppletItem.strFormatData, objAppletItemManager.objCulture);
                            }
                            else
                            {
                                sValue = dblReal.ToString(objAppletItemManager.objCulture);
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_String:
                        result = GetString(ref strValue, enmIdx, false);
                        if (result == GeneralCodes.S_OK)
                        {
                            if (bDataBase)
                            {
                                result = DTGHelper.ConvertStringToAsciiIntern(strValue, ref sValue);
                            }
                            else if (enmFormatId == FormatId.FormatId_VB)
                            {
                                sValue = strValue.ToString();
                            }
                            else
                            {
                                sValue = String.Copy(strValue);
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_Int:
                        dispReal = 0;
                        result = GetInt(ref dispReal, enmIdx, false);
                        if (result == GeneralCodes.S_OK)
                        {
                            switch (enmFormatId)
                            {
                                case FormatId.FormatID_Bin:
                                    // Binary output gets the "0b" prefix only for values other
                                    // than 0 and 1. Those two are written as plain digits.
                                    if ((dispReal & 0xFFFFFFFE) > 0)
                                    {
                                        sValue = "0b" + DTGHelper.FncLongToBinString(dispReal);
                                    }
                                    else
                                    {
                                        sValue = dispReal.ToString(objAppletItemManager.objCulture);
                                    }
                                    break;

                                case FormatId.FormatID_Hex:
                                    // Hex output has no prefix and uses lowercase digits.
                                    sValue = Convert.ToString(dispReal, 16);
                                    break;

                                case FormatId.FormatId_VB:
                                    if (bDataBase)
                                    {
                                        sValue = dispReal.ToString(objAppletItemManager.objCulture);
                                    }
                                    else
                                    {
                                        sValue = dispReal.ToString(objHelpInfoForAppletItem.strFormatData, objAppletItemManager.objCulture);
                                    }
                                    break;

                                default:
                                    sValue = dispReal.ToString(objAppletItemManager.objCulture);
                                    break;
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_UInt:
                        result = GetUInt(ref intData, enmIdx, false);
                        if (result == GeneralCodes.S_OK)
                        {
                            switch (enmFormatId)
                            {
                                case FormatId.FormatID_Bin:
                                    if ((intData & 0xFFFFFFFE) > 0)
                                    {
                                        sValue = "0b" + DTGHelper.FncLongToBinString(intData);
                                    }
                                    else
                                    {
                                        sValue = intData.ToString(objAppletItemManager.objCulture);
                                    }
                                    break;

                                case FormatId.FormatID_Hex:
                                    sValue = Convert.ToString(intData, 16);
                                    break;

                                case FormatId.FormatId_VB:
                                    if (bDataBase)
                                    {
                                        sValue = intData.ToString(objAppletItemManager.objCulture);
                                    }
                                    else
                                    {
                                        sValue = intData.ToString(objHelpInfoForAppletItem.strFormatData, objAppletItemManager.objCulture);
                                    }
                                    break;

                                default:
                                    sValue = intData.ToString(objAppletItemManager.objCulture);
                                    break;
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_BCD:
                        uintUnsigned = 0;
                        uintAsciiData = 0;
                        result = GetBCD(ref uintUnsigned, enmIdx, false);
                        if (result == GeneralCodes.S_OK)
                        {
                            // The slot holds a BCD code. It is decoded before it is shown as a
                            // decimal number.
                            result = DTGHelper.ConvertBcdToUInt(uintUnsigned, out uintAsciiData);
                            if (result == GeneralCodes.S_OK)
                            {
                                sValue = uintAsciiData.ToString(objAppletItemManager.objCulture);
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_PCA:
                        result = GetPCA(ref bytArr, enmIdx, false);
                        if (result == GeneralCodes.S_OK)
                        {
                            sValue = DTGHelper.ConvertPCAToString(bytArr);
                        }
                        break;

                    case DataTypeId.DataTypeId_HartDate:
                        result = GetHartDate(ref bytArr, enmIdx, false);
                        if (result == GeneralCodes.S_OK)
                        {
                            sValue = DTGHelper.HartDateToBasicDate(bytArr, bDataBase, objAppletItemManager.objCulture);
                        }
                        break;

                    case DataTypeId.DataTypeId_Boolean:
                        result = GetBoolean(ref blnData, enmIdx, false);
                        if (result == GeneralCodes.S_OK)
                        {
                            if (bDataBase)
                            {
                                sValue = blnData.ToString(objAppletItemManager.objCulture);
                            }
                            else if (enmFormatId == FormatId.FormatId_VB)
                            {
                                sValue = blnData.ToString(objAppletItemManager.objCulture);
                            }
                            else
                            {
                                sValue = blnData.ToString(objAppletItemManager.objCulture);
                            }
                        }
                        break;

                    case DataTypeId.DataTypeId_Octets:
                        result = GetOctets(ref bytArr, enmIdx, false);
                        if (result == GeneralCodes.S_OK)
                        {
                            switch (enmFormatId)
                            {
                                case FormatId.FormatID_Bin:
                                    intCounter = 0;
                                    while (intCounter < bytArr.Length)
                                    {
                                        intData = bytArr[intCounter];
                                        // Each octet is formatted on its own and separated by a
                                        // space. The trailing space is removed after the loop.
                                        if ((intData & 0xFFFFFFFE) > 0)
                                        {
                                            strValue = "0b" + DTGHelper.FncLongToBinString(intData);
                                        }
                                        else
                                        {
                                            strValue = intData.ToString(objAppletItemManager.objCulture);
                                        }
                                        sValue = sValue + strValue + " ";
                                        ++intCounter;
                                    }
                                    sValue = sValue.TrimEnd();
                                    break;
                                case FormatId.FormatID_Hex:
                                    intCounter = 0;
                                    while (intCounter < bytArr.Length)
                                    {
                                        intData = bytArr[intCounter];
                                        // Octets above 9 are shown with a "0x" prefix, smaller
                                        // ones as single digits.
                                        if ((intData > 0x09) || (intData < 0))
                                        {
                                            strValue = "0x" + Convert.ToString(intData, 16);
                                        }
                                        else
                                        {
                                            strValue = intData.ToString(objAppletItemManager.objCulture);
                                        }
                                        sValue = sValue + strValue + " ";
                                        ++intCounter;
                                    }
                                    sValue = sValue.TrimEnd();
                                    break;
                                case FormatId.FormatID_Dec:
                                    intCounter = 0;
                                    while (intCounter < bytArr.Length)
                                    {
                                        sValue = sValue + bytArr[intCounter].ToString(objAppletItemManager.objCulture) + " ";
                                        ++intCounter;
                                    }
                                    sValue = sValue.TrimEnd();
                                    break;
                                case FormatId.FormatID_String:
                                    if (bDataBase)
                                    {
                                        result = DTGHelper.ConvertOctetsToAsciiIntern(bytArr, ref sValue);
                                    }
                                    else
                                    {
                                        sValue = Encoding.ASCII.GetString(bytArr);
                                    }
                                    break;
                                default:
                                    intCounter = 0;
                                    while (intCounter < bytArr.Length)
                                    {
                                        sValue = sValue + bytArr[intCounter].ToString(objAppletItemManager.objCulture) + " ";
                                        ++intCounter;
                                    }
                                    sValue = sValue.TrimEnd();
                                    break;
                            }
                        }
                        break;

                    default:
                        result = GeneralCodes.E_HANDLE;
                        break;
                }
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
            return result;
        }

        /// <summary>
        /// Reads Hart Date from the lower layer (SVC).
        /// </summary>
        /// <param name="bytAr">Hart date to be written.</param>
        /// <param name="enmIndex">Specifies if the shadow or value command should be read.</param>
        /// <param name="bOverride">Normally the access readability is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be read. 
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetHartDate(ref byte[] bytAr, AccessIdx enmIndex, bool bOverride)
        {
            GeneralCodes result = GeneralCodes.E_HANDLE;
            try
            {
                // Slot 0 is the shadow. All other slots are checked with the rules for the
                // operational side.
                result = IsReadable(DataTypeId.DataTypeId_HartDate, (enmIndex == 0), bOverride);
                if (result == GeneralCodes.S_OK)
                {
                    bytAr = new byte[3];
                    // The slot index selects the row: 0 shadow, 1 previous, 2 operational, 3
                    // committed.
                    bytAr[0] = objbytArrValues[(int)enmIndex, 0];
                    bytAr[1] = objbytArrValues[(int)enmIndex, 1];
                    bytAr[2] = objbytArrValues[(int)enmIndex, 2];
                }
            }
            catch (IndexOutOfRangeException)
            {
                bytAr = new byte[3];
                result = GeneralCodes.E_HANDLE;
            }
            return result;
        }

        /// <summary>
        /// Reads an Unsigned parameter's value from the lower layer (SVC).
        /// </summary>
        /// <param name="dblValue">Variable where the value shall be stored.</param>
        /// <param name="Idx">specifies which array item to read</param>
        /// <param name="bOverride">Normally the access readability is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be read. 
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetUInt(ref int dblValue, AccessIdx Idx, bool bOverride)
        {
            try
            {
                GeneralCodes status = IsReadable(DataTypeId.DataTypeId_UInt, (Idx == 0), bOverride);
                if (status == GeneralCodes.S_OK)
                {
                    dblValue = intArrValues[(int)Idx];
                }

                return status;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        /// <summary>
        /// Reads Octets from the lower layer (SVC).
        /// </summary>
        /// <param name="bytAr">Octets to be written.</param>
        /// <param name="Idx">specifies which array item to read</param>
        /// <param name="bOverride">Normally the access readability is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be read. 
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetOctets(ref byte[] bytAr, AccessIdx Idx, bool bOverride)
        {
            // Readability is checked outside the try block. Only the copy below can fall into the
            // catches.
            GeneralCodes status = IsReadable(DataTypeId.DataTypeId_Octets, (Idx == 0), bOverride);

            try
            {
                // strB collects a tab-separated text of the octets, which is not used after the
                // loop.
                StringBuilder strB = new StringBuilder();
                if (status == GeneralCodes.S_OK)
                {
                    // Always returns intDataLength octets, including any zero padding added on
                    // write.
                    bytAr = new byte[intDataLength];
                    for (int i = 0; i < intDataLength; i++)
                    {
                        bytAr[i] = objbytArrValues[(int)Idx, i];
                        strB.Append(bytAr[i].ToString(objAppletItemManager.objCulture));
                        strB.Append('\t');
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                bytAr = new byte[intDataLength];
                status = GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                bytAr = new byte[intDataLength];
                return GeneralCodes.E_HANDLE;
            }
            catch (IndexOutOfRangeException)
            {
                bytAr = new byte[intDataLength];
                status = GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                bytAr = new byte[intDataLength];
                status = GeneralCodes.E_HANDLE;
            }
            return status;
        }

        /// <summary>
        /// Reads a Boolean parameter's value to the lower layer (SVC).
        /// </summary>
        /// <param name="bValue">Value to be written.</param>
        /// <param name="Idx">specifies which array item to read</param>
        /// <param name="bOverride">Normally the access writability is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be read. 
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetBoolean(ref bool bValue, AccessIdx Idx, bool bOverride)
        {
            try
            {
                GeneralCodes status = IsReadable(DataTypeId.DataTypeId_Boolean, (Idx == 0), bOverride);
                if (status == GeneralCodes.S_OK)
                {
                    // An INTEGER_2 item may also be read as a Boolean, because IsReadable accepts
                    // the pair. The value then comes from the int array, where any non-zero value
                    // is true.
                    if (blnArrValues != null)
                        bValue = Convert.ToBoolean(blnArrValues[(int)Idx], objAppletItemManager.objCulture);
                    else
                        bValue = Convert.ToBoolean(intArrValues[(int)Idx], objAppletItemManager.objCulture);
                }
                return status;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        /// <summary>
        /// Reads Fixed Ascii from the lower layer (SVC).
        /// </summary>
        /// <param name="bytAr">String to be read.</param>
        /// <param name="Idx">specifies which array item to read</param>
        /// <param name="bOverride">Normally the access writability is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be read. 
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetPCA(ref byte[] bytAr, AccessIdx Idx, bool bOverride)
        {
            GeneralCodes status = IsReadable(DataTypeId.DataTypeId_PCA, (Idx == 0), bOverride);
            try
            {
                if (status == GeneralCodes.S_OK)
                {
                    // Returns the whole packed row for the given slot.
                    int i = objbytArrValues.GetUpperBound(1);
                    bytAr = new byte[i + 1];
                    while (i >= 0)
                    {
                        bytAr[i] = objbytArrValues[(int)Idx, i];
                        --i;
                    }
                }
            }
            catch (NullReferenceException)
            {
                bytAr = new byte[0];
                status = GeneralCodes.E_HANDLE;
            }
            return status;
        }

        /// <summary>
        /// Reads an Integer parameter's value BCD from the lower layer (SVC).
        /// </summary>
        /// <param name="iValue">Variable where the value shall be stored.</param>
        /// <param name="Idx">specifies which array item to read</param>
        /// <param name="bOverride">Normally the access readability is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be read. 
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetBCD(ref uint iValue, AccessIdx Idx, bool bOverride)
        {
            try
            {
                GeneralCodes status = IsReadable(DataTypeId.DataTypeId_BCD, (Idx == 0), bOverride);
                if (status == GeneralCodes.S_OK)
                {
                    // Returns the stored BCD code, not a decoded number.
                    iValue = uintArrValues[(int)Idx];
                }

                return status;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        /// <summary>
        /// Reads an Integer parameter's value from the lower layer (SVC).
        /// </summary>
        /// <param name="iValue">Variable where the value shall be stored.</param>
        /// <param name="Idx">specifies which array item to read</param>
        /// <param name="bOverride">Normally the access readability is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be read. 
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetInt(ref short iValue, AccessIdx Idx, bool bOverride)
        {
            try
            {
                GeneralCodes status = IsReadable(DataTypeId.DataTypeId_Int, (Idx == 0), bOverride);
                if (status == GeneralCodes.S_OK)
                {
                    iValue = shortArrValues[(int)Idx];
                }

                return status;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        /// <summary>
        /// Reads a string from the lower layer (SVC).
        /// </summary>
        /// <param name="sValue">Characters to be read.</param>
        /// <param name="Idx">specifies which array item to read</param>
        /// <param name="bOverride">Normally the access readability is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be read.
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetString(ref string sValue, AccessIdx Idx, bool bOverride)
        {
            try
            {
                GeneralCodes status = IsReadable(DataTypeId.DataTypeId_String, (Idx == 0), bOverride);
                if (status == GeneralCodes.S_OK)
                {
                    sValue = strArrValues[(int)Idx];
                }

                return status;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        /// <summary>
        /// Reads an Float parameter's value from the lower layer (SVC).
        /// </summary>
        /// <param name="sngValue">Variable where the value shall be stored.</param>
        /// <param name="Idx">specifies which array item to read</param>
        /// <param name="bOverride">Normally the access readability is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be read. 
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetFloat(ref double sngValue, AccessIdx Idx, bool bOverride)
        {
            try
            {
                GeneralCodes status = IsReadable(DataTypeId.DataTypeID_Float, (Idx == 0), bOverride);
                if (status == GeneralCodes.S_OK)
                {
                    sngValue = fltArrValues[(int)Idx];
                }
                return status;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        /// <summary>
        /// Reads a Double parameter's value from the lower layer (SVC).
        /// </summary>
        /// <param name="sngValue">Variable where the value shall be stored.</param>
        /// <param name="Idx">specifies which array item to read</param>
        /// <param name="bOverride">Normally the access readability is checked. 
        /// If that's not wanted, this flag indicates to override this check.</param>
        /// <returns>
        ///     OK                    if value could be read. 
        ///     WRONG_DATATYPE        if type does not match.
        /// </returns>
        internal GeneralCodes GetDouble(ref double sngValue, AccessIdx Idx, bool bOverride)
        {
            try
            {
                GeneralCodes status = IsReadable(DataTypeId.DataTypeId_Double, (Idx == 0), bOverride);
                if (status == GeneralCodes.S_OK)
                {
                    sngValue = dblArrValues[(int)Idx];
                }
                return status;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
        }

        #endregion public

        #region private helper methods

        /// <summary>
        /// Find a view in the list.
        /// </summary>
        /// <param name="lstViewEntryData">The list with the view entry data to be searched.</param>
        /// <param name="iView">The handle by which the view has been identified.</param>
        /// <returns>
        /// The index of the view if it has been found else -1.
        /// </returns>
        private int FindView(List<ViewEntryData> lstViewEntryData, int iView)
        {
            try
            {
                // Searches from the end and returns the first match found, that is, the last entry
                // with this view handle. A null list gives -1 through the catch.
                int intCounter = lstViewEntryData.Count - 1;
                while (intCounter >= 0)
                {
                    if (iView == lstViewEntryData[intCounter].iView)
                    {
                        return intCounter;
                    }
                    --intCounter;
                }
                return -1;
            }
            catch (NullReferenceException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Helper function for registering a view.
        /// </summary>
        /// <param name="objViewEntryData">The actual view entry with the data to be registered.</param>
        /// <param name="lstViewEntryData">The array with the already registered views.</param>
        /// <returns></returns>
        private GeneralCodes RegestrationViewHelper(ViewEntryData objViewEntryData, ref List<ViewEntryData> lstViewEntryData)
        {
            // A view that is already registered is replaced by the new entry instead of being
            // added again, so each view handle appears only once.
            int intIndex = FindView(lstViewEntryData, objViewEntryData.iView);
            if (intIndex < 0)
            {
                // The shadow list is created on first registration.
                if (lstViewEntryData == null)
                {
                    lstViewEntryData = new List<ViewEntryData>();
                }
                lstViewEntryData.Add(objViewEntryData);
            }
            else
            {
                lstViewEntryData[intIndex] = objViewEntryData;
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Helper function for unregistering a view.
        /// </summary>
        /// <param name="iView">The actual view's ini handle with the data to be unregistered.</param>
        /// <param name="lstViewEntryData">The array with the already registered views.</param>
        /// <returns>HANDLE_NOT_FOUND if no view instance was found with that handle.</returns>
        private GeneralCodes UnregestrationViewHelper(int iView, ref List<ViewEntryData> lstViewEntryData)
        {
            int intIndex = FindView(lstViewEntryData, iView);
            if (intIndex >= 0)
            {
                try
                {
                    lstViewEntryData.RemoveAt(intIndex);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return GeneralCodes.E_HANDLE;
                }
            }
            else
            {
                // Unknown view handles return HANDLE_NOT_FOUND and leave the list unchanged.
                return GeneralCodes.E_HANDLE;
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Determine if a DDM entry is readable. Readable means its value is accessible.
        /// </summary>
        /// <param name="enmTypeId">The DataTypeId value indicating the type and length of the variable.</param>
        /// <param name="bShadow">Flag whether the read access is on shadow or on value side.</param>
        /// <param name="bOverride">Flag to suppress the protection flags in the ddm lib.</param>
        /// <returns></returns>
        private GeneralCodes IsReadable(DataTypeId enmTypeId, bool bShadow, bool bOverride)
        {
            GeneralCodes result = GeneralCodes.E_HANDLE;

            // check the type
            if ((enmTypeId == enmDataTypeId) || ((enmTypeId == DataTypeId.DataTypeId_Boolean) && (enmDataTypeId == DataTypeId.DataTypeId_UInt)) || ((enmDataTypeId == DataTypeId.DataTypeId_Boolean) && (enmTypeId == DataTypeId.DataTypeId_UInt)))
            {
                // Both sides need READ_ACCESS (no item carries a separate internal-read flag).
                // bOverride skips both flag checks but not the type check.
                if (bShadow)
                {
                    if (bOverride)
                    {
                        result = GeneralCodes.S_OK;
                    }
                    else if ((intFlags & (int)Flags.Flags_Read) > 0)
                    {
                        result = GeneralCodes.S_OK;
                    }
                }
                else if (bOverride)
                {
                    result = GeneralCodes.S_OK;
                }
                else if ((intFlags & (int)Flags.Flags_Read) > 0)
                {
                    result = GeneralCodes.S_OK;
                }
            }
            else
            {
                result = GeneralCodes.AIT_E_INVALID_TYPE;
            }

            return result;
        }

        /// <summary>
        /// Checks an operational int value. It first checks the lower and upper limit, then either
        /// membership in the set values or the current limits and step, and finally, for
        /// enumerations, the enabled flag of the entry. Returns OK or VALUE_LIMITED.
        /// </summary>
        private GeneralCodes CheckLimitsForInt(int iValue)
        {
            int intIndex = 0;
            bool bCheckArray = false;
            GeneralCodes result = GeneralCodes.AIT_E_OUT_OF_RANGE;
            try
            {
                // A normal range accepts lower limit <= value <= upper limit. When the lower limit
                // is above the upper one, the range wraps around: with limits 200 and 100, the
                // value 50 passes and 150 fails.
                if ((iValue >= intArrValues[LO_LIMIT_IDX]) && (iValue <= intArrValues[HI_LIMIT_IDX]))
                {
                    bCheckArray = true;
                }
                else if (intArrValues[LO_LIMIT_IDX] > intArrValues[HI_LIMIT_IDX])
                {
                    if ((iValue >= intArrValues[LO_LIMIT_IDX]) || (iValue <= intArrValues[HI_LIMIT_IDX]))
                    {
                        bCheckArray = true;
                    }
                }

                if (bCheckArray)
                {
                    intIndex = intArrValues.GetUpperBound(0);
                    // An upper bound of at least INDICATE_SET_VAL_IDX means the array holds set
                    // values. The value must then equal one of them.
                    if (intIndex >= INDICATE_SET_VAL_IDX)
                    {
                        while (intIndex >= FIRST_LONG_SET_VAL_IDX)
                        {
                            if (iValue == intArrValues[intIndex])
                            {
                                // Setting the index to LO_LIMIT_IDX ends the loop, which runs only
                                // while the index is at least FIRST_LONG_SET_VAL_IDX.
                                intIndex = LO_LIMIT_IDX;
                                result = GeneralCodes.S_OK;
                            }
                            else
                            {
                                --intIndex;
                            }
                        }
                    }
                    else if (intIndex == LONG_STEP_VAL_IDX)
                    {
                        HelpInfoForAppletItem objAdditionalInfo = objHelpInfoForAppletItem;
                        if (enmDataTypeId == DataTypeId.DataTypeId_UInt)
                        {
                            int intMax = 0, intMin = 0;
                            result = objAppletItemManager.GetUIntIntern(objAdditionalInfo.intCurrentMaxIdx, ref intMax, AccessIdx.VALUE_IDX, false);
                            result = objAppletItemManager.GetUIntIntern(objAdditionalInfo.intCurrentMinIdx, ref intMin, AccessIdx.VALUE_IDX, false);
                            if ((iValue >= intMin) && (iValue <= intMax))
                            {
                                if (intArrValues[LONG_STEP_VAL_IDX] != 0)
                                {
                                    // With minimum 4 and step 3, the value 10 passes because (10 -
                                    // 4) % 3 = 0, and 11 fails.
                                    if (((iValue - intMin) % intArrValues[LONG_STEP_VAL_IDX]) == 0)
                                    {
                                        result = GeneralCodes.S_OK;
                                    }
                                }
                                else
                                {
                                    result = GeneralCodes.S_OK;
                                }
                            }
                            else
                            {
                                return GeneralCodes.AIT_E_OUT_OF_RANGE;
                            }
                        }
                    }
                    else
                    {
                        // Without set values and without a current limit, the lower and upper
                        // limits are the only check.
                        result = GeneralCodes.S_OK;
                    }
                }

                if (result == GeneralCodes.S_OK)
                {
                    // Enumerations also need the entry to be enabled in the "&&ObjectLimit&&"
                    // item. The value stays VALUE_LIMITED if that item is not found or the key is
                    // not in the enumeration.
                    if (FormatId.FormatID_Enum == enmFormatId)
                    {
                        bool bItemFound = false;
                        string strConsistentDb = string.Empty;
                        byte[] bytEnumValue = new byte[0];
                        result = GeneralCodes.AIT_E_OUT_OF_RANGE;
                        objAppletItemManager.FindItemByName("&&ObjectLimit&&" + strPrpName, out intIndex, ref bItemFound);
                        if (bItemFound)
                        {
                            Dictionary<int, string> enumValues = null;
                            objAppletItemManager.DDManagInstance.GetEnumerationData(objHelpInfoForAppletItem.intEnumDdmHandle, out strConsistentDb, out enumValues);
                            objAppletItemManager.GetOctetsIntern(intIndex, ref bytEnumValue, AccessIdx.VALUE_IDX, false);
                            //the following loop is necessary to compare the key to the octet value
                            intIndex = 0;
                            foreach (int key in enumValues.Keys)
                            {
                                if (key == iValue)
                                {
                                    result = bytEnumValue[intIndex] > 0 ? GeneralCodes.S_OK : GeneralCodes.AIT_E_OUT_OF_RANGE;
                                    break;
                                }
                                else
                                {
                                    intIndex++;
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException)
            {
                result = GeneralCodes.E_HANDLE;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
            return result;
        }

        private GeneralCodes CheckLimitsForShort(short iValue)
        {
            int intIndex = 0;
            bool bCheckArray = false;
            GeneralCodes result = GeneralCodes.AIT_E_OUT_OF_RANGE;
            try
            {
                // Same limit, set-value and step rules as CheckLimitsForInt, applied to the short
                // array, without the enumeration check.
                if ((iValue >= shortArrValues[LO_LIMIT_IDX]) && (iValue <= shortArrValues[HI_LIMIT_IDX]))
                {
                    bCheckArray = true;
                }
                else if (shortArrValues[LO_LIMIT_IDX] > shortArrValues[HI_LIMIT_IDX])
                {
                    if ((iValue >= shortArrValues[LO_LIMIT_IDX]) || (iValue <= shortArrValues[HI_LIMIT_IDX]))
                    {
                        bCheckArray = true;
                    }
                }

                if (bCheckArray)
                {
                    intIndex = shortArrValues.GetUpperBound(0);
                    if (intIndex >= INDICATE_SET_VAL_IDX)
                    {
                        while (intIndex >= FIRST_LONG_SET_VAL_IDX)
                        {
                            if (iValue == shortArrValues[intIndex])
                            {
                                // Ends the set-value loop, as in the int case.
                                intIndex = LO_LIMIT_IDX;
                                result = GeneralCodes.S_OK;
                            }
                            else
                            {
                                --intIndex;
                            }
                        }
                    }
                    else if (intIndex == LONG_STEP_VAL_IDX)
                    {
                        HelpInfoForAppletItem objAdditionalInfo = objHelpInfoForAppletItem;
                        if (enmDataTypeId == DataTypeId.DataTypeId_Int)
                        {
                            int intMax = 0, intMin = 0;
                            result = objAppletItemManager.GetIntIntern(objAdditionalInfo.intCurrentMaxIdx, ref intMax, AccessIdx.VALUE_IDX, false);
                            result = objAppletItemManager.GetIntIntern(objAdditionalInfo.intCurrentMinIdx, ref intMin, AccessIdx.VALUE_IDX, false);
                            if ((iValue >= intMin) && (iValue <= intMax))
                            {
                                if (shortArrValues[LONG_STEP_VAL_IDX] != 0)
                                {
                                    // The step is counted from the value of the current min item.
                                    if (((iValue - intMin) % shortArrValues[LONG_STEP_VAL_IDX]) == 0)
                                    {
                                        result = GeneralCodes.S_OK;
                                    }
                                }
                                else
                                {
                                    result = GeneralCodes.S_OK;
                                }
                            }
                            else
                            {
                                return GeneralCodes.AIT_E_OUT_OF_RANGE;
                            }
                        }
                    }
                    else
                    {
                        result = GeneralCodes.S_OK;
                    }
                }
            }
            catch (NullReferenceException)
            {
                result = GeneralCodes.E_HANDLE;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
            return result;
        }

        private GeneralCodes CheckLimitsForUInt(uint iValue)
        {
            int intIndex = 0;
            bool bCheckArray = false;
            GeneralCodes result = GeneralCodes.AIT_E_OUT_OF_RANGE;
            try
            {
                // The value and the limits are BCD codes. Limits and set values are compared as
                // raw codes, while the step check below works on decoded numbers.
                if ((iValue >= uintArrValues[LO_LIMIT_IDX]) && (iValue <= uintArrValues[HI_LIMIT_IDX]))
                {
                    bCheckArray = true;
                }
                else if (uintArrValues[LO_LIMIT_IDX] > uintArrValues[HI_LIMIT_IDX])
                {
                    if ((iValue >= uintArrValues[LO_LIMIT_IDX]) || (iValue <= uintArrValues[HI_LIMIT_IDX]))
                    {
                        bCheckArray = true;
                    }
                }

                if (bCheckArray)
                {
                    intIndex = uintArrValues.GetUpperBound(0);
                    if (intIndex >= INDICATE_SET_VAL_IDX)
                    {
                        while (intIndex >= FIRST_LONG_SET_VAL_IDX)
                        {
                            // The set values are compared after conversion to int. A stored code
                            // above Int32.MaxValue would throw an OverflowException, which is
                            // caught below.
                            if (iValue == Convert.ToInt32((uintArrValues[intIndex]), objAppletItemManager.objCulture))
                            {
                                intIndex = LO_LIMIT_IDX;
                                result = GeneralCodes.S_OK;
                            }
                            else
                            {
                                --intIndex;
                            }
                        }
                    }
                    else if (intIndex == LONG_STEP_VAL_IDX)
                    {
                        HelpInfoForAppletItem objAdditionalInfo = objHelpInfoForAppletItem;
                        if (enmDataTypeId == DataTypeId.DataTypeId_BCD)
                        {
                            uint intMax = 0;
                            result = objAppletItemManager.GetBCDIntern(objAdditionalInfo.intCurrentMaxIdx, ref intMax, AccessIdx.VALUE_IDX, false);
                            // Preset to the upper bound of the array. It keeps that value if
                            // reading the min item fails.
                            uint intMin = (uint)intIndex;
                            result = objAppletItemManager.GetBCDIntern(objAdditionalInfo.intCurrentMinIdx, ref intMin, AccessIdx.VALUE_IDX, false);

                            uint intHexVal = 0, intHexMin = 0, intHexMax = 0;
                            // Decodes the value and both limits from BCD, so the range and the
                            // step are checked on real numbers. With minimum 10, step 5 and value
                            // code 0x25, the decoded 25 passes because (25 - 10) % 5 = 0.
                            result = DTGHelper.ConvertBcdToUInt(iValue, out intHexVal);
                            result = DTGHelper.ConvertBcdToUInt(intMin, out intHexMin);
                            result = DTGHelper.ConvertBcdToUInt(intMax, out intHexMax);

                            if ((intHexVal >= intHexMin) && (intHexVal <= intHexMax))
                            {
                                if (uintArrValues[LONG_STEP_VAL_IDX] != 0)
                                {
                                    if (((intHexVal - intHexMin) % uintArrValues[LONG_STEP_VAL_IDX]) == 0)
                                    {
                                        result = GeneralCodes.S_OK;
                                    }
                                }
                                else
                                {
                                    result = GeneralCodes.S_OK;
                                }
                            }
                            else
                            {
                                return GeneralCodes.AIT_E_OUT_OF_RANGE;
                            }
                        }
                    }
                    else
                    {
                        result = GeneralCodes.S_OK;
                    }
                }
            }
            catch (NullReferenceException)
            {
                result = GeneralCodes.E_HANDLE;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_HANDLE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_HANDLE;
            }
            return result;
        }

        //*****************************************************************
        private static bool IsSngNearby(float fltValue, double dblReferenceVal)
        {
            // Tells whether a float is within a relative tolerance of 1/100000 of the reference,
            // plus 1e-37 so that a reference of 0 still has a tolerance. For a reference of 100
            // the tolerance is 0.001, so 100.0005 counts as close and 100.002 does not.
            double dblTolerance = 0;

            double dblExp = Math.Pow(10, 5);
            dblTolerance = Math.Abs(dblReferenceVal / dblExp) + Math.Pow(10, -37);

            return (dblTolerance > Math.Abs(dblReferenceVal - fltValue));
        }

        /// <summary>
        /// Determine if a DDM entry is writeable.
        /// </summary>
        /// <param name="dataTypeId">The DataTypeId value indicating the type and length of the variable.</param>
        /// <param name="bShadow">Flag whether the write access is on shadow or on value side.</param>
        /// <param name="bOverride">Flag to suppress the protection flags in the ddm lib.</param>
        /// <returns></returns>
        private GeneralCodes IsWriteable(DataTypeId dataTypeId, bool bShadow, bool bOverride)
        {
            GeneralCodes result = GeneralCodes.E_HANDLE;

            // check the type
            if (dataTypeId == enmDataTypeId)
            {
                // The shadow side is writeable only with bOverride. Without it, the result stays
                // DDM_INVALID_HANDLE.
                if (bShadow)
                {
                    if (bOverride)
                    {
                        result = GeneralCodes.S_OK;
                    }
                }
                else if (intProtectCounter == 0)
                {
                    if (bOverride)
                    {
                        result = GeneralCodes.S_OK;
                    }
                    else if ((intFlags & (int)Flags.Flags_Write) > 0)
                    {
                        result = GeneralCodes.S_OK;
                    }
                }
            }
            else
            {
                result = GeneralCodes.E_INVALIDARG;
            }

            return result;
        }
        //}}_simVSC_
        #endregion //Helper methods

        #endregion //Methods
    }
}
