/*
 * Represents one device channel. Instance_Setup picks the channel's data items out of a shared
 * parameter table by their meaning, and those items then serve both directions of the FDT channel
 * parameter exchange. GetChannelParameters writes the channel's name, tag, id, protection, bit
 * address, alarms, range, unit and substitute settings into an FDT channel XML document.
 * SetChannelParameters reads such a document back into the same items, guarded by a write-access
 * counter kept by the dispatcher. As an applet view, the instance also receives change
 * notifications for private applet items, which update the fields the XML output later reads.
 * Instance_Setup and the TkDispatcher setter must run before the XML and path calls, and
 * SetAppletItemManagRef must run before any notification.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using Jigfdt.Fdt100;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
    /// <summary>
    /// Used to model any valid channel
    /// </summary>
    internal sealed class clsDataManagerChannel : IFdtChannel, DRAVEVIO.DTM500.Library.IView
    {
        #region Constant_Members
        /// <summary>
        /// Attribute texts for signalType, alarmType and substituteType. The reader matches
        /// incoming substituteType text against the last four exactly and case-sensitively, so the
        /// writer and reader must keep the same spelling.
        /// </summary>
        private const string XML_ATTR_INPUT = "input";
        private const string XML_ATTR_OUTPUT = "output";
        private const string XML_ATTR_HIGH_ALARM = "highAlarm";
        private const string XML_ATTR_HIGH_HIGH_ALARM = "highHighAlarm";
        private const string XML_ATTR_LOW_ALARM = "lowAlarm";
        private const string XML_ATTR_LOW_LOW_ALARM = "lowLowAlarm";
        private const string XML_ATTR_LAST_VALID_VALUE = "lastValidValue";
        private const string XML_ATTR_LAST_VALUE = "lastValue";
        private const string XML_ATTR_LOWER_RANGE = "lowerRange";
        private const string XML_ATTR_UPPER_RANGE = "upperRange";
        /// <summary>
        /// User-long tags passed with each applet item registration. The library hands the same
        /// number back as lUserlong in NotifyChanged, which is how the switch there tells the eight
        /// private items apart, so each value must stay unique.
        /// </summary>
        private const int USER_CHANNELNAME = 8;
        private const int USER_STATUSCHANNEL = 1;
        private const int USER_PROTECTEDBYCHNLASSIGN = 2;
        private const int USER_RANGELOWER = 3;
        private const int USER_RANGEUPPER = 4;
        private const int USER_RANGEUNIT = 5;
        private const int USER_DPADDBITPOS = 6;
        private const int USER_DPADDBITLENGTH = 7;
        #endregion

        #region Sub_Structures
        /// <summary>
        /// Substitute strategies as stored in the substitute type data item. The item holds the
        /// member name produced by ToString, e.g. "LowerRange", not the number. The XML side maps
        /// each name to its lower-camel attribute text, e.g. lowerRange.
        /// </summary>
        private enum FdtSubstituteTypes : int
        {
            LastValidValue = 1,
            LastValue,
            LowerRange,
            UpperRange
        }

        /// <summary>
        /// Groups the three items a range needs. Because it is a struct held in a field,
        /// assignments through objFDTChannelRangeType update the stored struct directly, whereas
        /// changes made to a local copy would be lost.
        /// </summary>
        private struct RangeType
        {
            internal clsDataManagerDataItem objDataItemRangeHigh;
            internal clsDataManagerDataItem objDataItemRangeLow;
            internal clsDataManagerDataItem objDataItemRangeUnit;
        }
        #endregion

        #region Local_Members
        // collection of alarms
        private clsDataManagerDataItem[] arrFDTChannelAlarmsDataItems;
        /// <summary>
        /// Bit position written to DpAddress. It is set by the USER_DPADDBITPOS notification, the
        /// Channel_BitPosition setter, or Xml_Read_DPAddress.
        /// </summary>
        private int intFDTChannelDPAddressBitPosition;
        private string strFDTChannelName;
        // 1…n
        private int intFDTChannelNumber;
        /// <summary>
        /// Channel-wide protection flag. Item protections are overwritten only when an incoming
        /// document's protectedByChannelAssignment differs from this value, and the flag takes the
        /// document's value only after all items have been read.
        /// </summary>
        private bool blnFDTChannelProtected;
        private RangeType objFDTChannelRangeType;
        /// <summary>
        /// Holds either the input or the output signal item. Its meaning gives signalType, its type
        /// gives dataType, and its size gives the default bitLength.
        /// </summary>
        private clsDataManagerDataItem objFDTChannelSignal;
        private clsDataManagerDataItem objFDTChannelSignalUnit;
        /// <summary>
        /// The substitute value item takes priority over the substitute type item when writing and
        /// when reading XML. The type item is used only when no value item was assigned.
        /// </summary>
        private clsDataManagerDataItem objFDTChannelSubstituteType;
        private clsDataManagerDataItem objFDTChannelSubstituteValue;
        /// <summary>
        /// Optional item holding the frameApplicationTag attribute; when it is null, the attribute
        /// is neither written nor read.
        /// </summary>
        private clsDataManagerDataItem objFDTChannelTag;

        private string strFDTModuleName;
        private int intFDTModuleNumber;
        /// <summary>
        /// Set from the StatusChannel private applet item notification.
        /// </summary>
        private bool blnXMLStatusChannel = false;
        /// <summary>
        /// Becomes true once a bit length notification has arrived for this channel. From then on,
        /// DpAddress uses intDPAddBitLength instead of the signal item's size.
        /// </summary>
        private bool blnFlagBitLength = false;
        private int intDPAddBitLength = 0;
        /// <summary>
        /// Name last received through the private ChannelName applet item. Later notifications on
        /// this view are applied only when this name matches strFDTChannelName.
        /// </summary>
        private string strNotifiedChannelName = String.Empty;

        // DRAVEVIO.DTM500.Library
        private DRAVEVIO.DTM500.Library.IAppletItemManager objAppletItemManager;

        // DRAVEVIO.DTM500.Library
        private int intViewHdl;

        // private variables
        private clsTkDispatcher objClsTkDispatcher;
        private Debugging objDebugging;
        private Publics objPublics;
        private XMLHelper objXMLHelper;
        #endregion

        #region Constructor
        /// <summary>
        /// Allocates four alarm slots, indexed by the alarm type cast to int, all null until
        /// Instance_Setup fills them. It also caches the debugging, helper and XML singletons used
        /// throughout.
        /// </summary>
        public clsDataManagerChannel()
            : base()
        {
            this.arrFDTChannelAlarmsDataItems = new clsDataManagerDataItem[4];
            this.objDebugging = Debugging.GetInstance;
            this.objPublics = Publics.Instance;
            this.objXMLHelper = XMLHelper.Instance;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Must be assigned before GetChannelPath or SetChannelParameters, because both dereference
        /// the dispatcher without a check.
        /// </summary>
        internal clsTkDispatcher TkDispatcher
        {
            set
            {
                this.objClsTkDispatcher = value;
            }
        }
        internal int Channel_BitPosition
        {
            get
            {
                return intFDTChannelDPAddressBitPosition;
            }
            set
            {
                intFDTChannelDPAddressBitPosition = value;
            }

        }
        internal string Channel_Id
        {
            get
            {
                // Module 2, channel 3 gives "M_2_C_3". GetChannelPath prefixes this with the
                // system tag, and the writer uses it as the FDTChannel id.
                return "M_" + intFDTModuleNumber.ToString() + "_C_" + intFDTChannelNumber.ToString();
            }
        }
        internal string Channel_Name
        {
            get
            {
                return strFDTChannelName;
            }
        }
        internal int Channel_Number
        {
            get
            {
                return intFDTChannelNumber;
            }
            set
            {
                intFDTChannelNumber = value;
            }
        }
        /// <summary>
        /// Returns 0 before Instance_Setup has found an input or output signal item.
        /// </summary>
        internal int Channel_SignalLength
        {
            get
            {
                if (objFDTChannelSignal != null)
                    return objFDTChannelSignal.DataItem_Size;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Returns NONE until a signal item has been assigned.
        /// </summary>
        internal FdtParameterId Channel_SignalDirection
        {
            get
            {
                if (objFDTChannelSignal != null)
                    return objFDTChannelSignal.DataItem_Meaning;
                else
                    return FdtParameterId.NONE;
            }
        }
        private string Channel_Tag
        {
            get
            {
                // Module name "AI", module 2, channel name "Temp", channel 3 gives "AI_2_Temp_3".
                // The module parts come from the write-only setters below.
                return strFDTModuleName + "_" + intFDTModuleNumber + "_" + strFDTChannelName + "_" + intFDTChannelNumber;
            }
        }
        internal string Channel_ModuleName
        {
            set
            {
                strFDTModuleName = value;
            }
        }
        internal int Channel_ModuleNumber
        {
            set
            {
                intFDTModuleNumber = value;
            }
        }
        internal bool Channel_Protected
        {
            get
            {
                return blnFDTChannelProtected;
            }
        }
        #endregion

        #region Public Interface_Members
        // DRAVEVIO.DTM500.Library
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            // The manager and view handle are stored before registering, because RegisterApplet
            // reads both.
            this.objAppletItemManager = clsAppletItemManager;
            this.intViewHdl = lViewHandle;
            // Receives each item handle in turn, and none is kept. NotifyChanged identifies items
            // by the user-long tag instead of the handle.
            int helpingVariable = -1; // Temporary storage for return values

            // ChannelName is registered like the other items; its notification sets the name that
            // filters all the others. Registration failures are only traced, and S_OK is returned
            // regardless.
            RegisterApplet("&&private_PB&&ChannelName", ref helpingVariable, USER_CHANNELNAME);
            RegisterApplet("&&private_PB&&StatusChannel", ref helpingVariable, USER_STATUSCHANNEL);
            RegisterApplet("&&private_PB&&ProtectedByChannelAssignment", ref helpingVariable, USER_PROTECTEDBYCHNLASSIGN);
            RegisterApplet("&&private_PB&&CHANNEL_RangeLower", ref helpingVariable, USER_RANGELOWER);
            RegisterApplet("&&private_PB&&CHANNEL_RangeUpper", ref helpingVariable, USER_RANGEUPPER);
            RegisterApplet("&&private_PB&&CHANNEL_RangeUnit", ref helpingVariable, USER_RANGEUNIT);
            RegisterApplet("&&private_PB&&DPAddress_BitPosition", ref helpingVariable, USER_DPADDBITPOS);
            RegisterApplet("&&private_PB&&DPAddress_BitLength", ref helpingVariable, USER_DPADDBITLENGTH);
            return ViewResult.S_OK;
        }

        // DRAVEVIO.DTM500.Library
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            // ignore bShadowValue
            // This Notify is only valid when LSI_NOT_LOADED is not set
            if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY) == 0)
            {
                // At first search correct channel (careful data race is possible!!!)
                if (lUserlong == USER_CHANNELNAME)
                {
                    // Reached only when the first-notify state bit is clear. A ChannelName
                    // notification only records which channel the following notifications refer
                    // to; it changes no channel data and returns at once.
                    if (objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strNotifiedChannelName) != GeneralCodes.S_OK)
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "clsDataManagerChannel - Unable to read private appletitem : &&private_PB&&ChannelName");//@
                    }
                    return ViewResult.S_OK;
                }

                // Check if channel of passed applet handle is our channel (can also be other channel)
                if ((strFDTChannelName).Equals(strNotifiedChannelName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Applied only when the last notified name equals this channel's name,
                    // compared case-insensitively with the invariant culture; e.g. "temp" matches
                    // "Temp". Notifications aimed at other channels fall through untouched.
                    switch (lUserlong)
                    {
                        case USER_DPADDBITPOS:
                            int iData = 0;
                            // Each read is applied only if the manager returns S_OK, so a failed
                            // read leaves the previous value in place.
                            if (objAppletItemManager.fncGetIntValue(lAppletItemHandle, ref iData) == GeneralCodes.S_OK)
                                intFDTChannelDPAddressBitPosition = iData;
                            break;

                        case USER_DPADDBITLENGTH:
                            // The flag is set whenever this notification arrives. That switches
                            // DpAddress from the signal size to intDPAddBitLength for every later
                            // GetChannelParameters.
                            this.objAppletItemManager.fncGetIntValue(lAppletItemHandle, ref intDPAddBitLength);
                            blnFlagBitLength = true;
                            break;

                        // Range notifications write straight into the range items assigned by
                        // Instance_Setup, so the next GetChannelParameters emits the new value.
                        case USER_RANGELOWER:
                            string strData = String.Empty;
                            if (objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strData) == GeneralCodes.S_OK)
                                objFDTChannelRangeType.objDataItemRangeLow.DataItem_Value = strData;
                            break;

                        case USER_RANGEUPPER:
                            string strData1 = String.Empty;
                            if (objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strData1) == GeneralCodes.S_OK)
                                objFDTChannelRangeType.objDataItemRangeHigh.DataItem_Value = strData1;
                            break;

                        case USER_RANGEUNIT:
                            string strData2 = String.Empty;
                            if (objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strData2) == GeneralCodes.S_OK)
                                objFDTChannelRangeType.objDataItemRangeUnit.DataItem_Value = strData2;
                            break;

                        // Stores the status flag only; nothing in this class reads it back into
                        // the XML.
                        case USER_STATUSCHANNEL:
                            bool blnData = false;
                            if (objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnData) == GeneralCodes.S_OK)
                                blnXMLStatusChannel = blnData;
                            break;

                        // Updates the channel-wide flag. That flag later decides whether item
                        // protections are overwritten during SetChannelParameters and is written
                        // as protectedByChannelAssignment.
                        case USER_PROTECTEDBYCHNLASSIGN:
                            bool blnData1 = false;
                            if (objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnData1) == GeneralCodes.S_OK)
                                blnFDTChannelProtected = blnData1;
                            break;
                        default:
                            break;
                    }
                }
            }
            return ViewResult.S_OK;
        }

        // DRAVEVIO.DTM500.Library
        ViewResult IView.Show()
        {
            // Nothing to display for this view; Show and Hide just report success.
            return ViewResult.S_OK;
        }

        // DRAVEVIO.DTM500.Library
        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        // DRAVEVIO.DTM500.Library
        ViewResult IView.Destroy()
        {
            // Drops the manager reference. The view handle and notified name are left as they are.
            this.objAppletItemManager = null;
            return ViewResult.S_OK;
        }

        string IFdtChannel.GetChannelParameters(string ParameterPath, string ProtocolId)
        {
            XmlDocument objXmlDoc = null;
            XmlElement objXmlRootElem = null;
            XmlElement objXmlElemFlo = null;

            // Create descriptor
            this.objXMLHelper.Create_XMLDom_Fdt(ref objXmlDoc, ref objXmlRootElem);
            // The root gets a default namespace pointing at the channel parameter schema and the
            // fdt prefix pointing at the data types schema.
            this.objXMLHelper.Set_XmlNameSpace(ref objXmlRootElem, "", @"x-schema:FDTProfibusChannelParameterSchema.xml");
            this.objXMLHelper.Set_XmlNameSpace(ref objXmlRootElem, "fdt", @"x-schema:FDTDataTypesSchema.xml");
            // create static part
            Xml_Add_ChannelParameter_ChannelTypeData(ref objXmlDoc, ref objXmlRootElem);
            // create flexible part
            Xml_Add_ChannelParameter_ChannelAttribs(ref objXmlDoc, ref objXmlRootElem, ref objXmlElemFlo);
            // Order matters. FDTChannelType is appended first, then FDTChannel, which the attribs
            // call returns through objXmlElemFlo, and then its children in the order DpAddress,
            // Alarms, Ranges, SubstituteValue. Xml_Read_ChannelAttributes finds FDTChannel by
            // position, relying on this layout.
            Xml_Add_ChannelParameter_DPAddress(ref objXmlDoc, ref objXmlElemFlo);
            Xml_Add_ChannelParameter_Alarms(ref objXmlDoc, ref objXmlElemFlo);
            Xml_Add_ChannelParameter_Range(ref objXmlDoc, ref objXmlElemFlo);
            Xml_Add_ChannelParameter_Strategy(ref objXmlDoc, ref objXmlElemFlo);

            // Wire-Trace
            objXMLHelper.XML_Trace(ref objXmlDoc, "Channel_Get_" + intFDTChannelNumber.ToString());

            // Returns the serialized document. The trace above logs it under a label with the
            // channel number, e.g. Channel_Get_3.
            return objXmlDoc.OuterXml;
        }

        string IFdtChannel.GetChannelPath()
        {
            // With system tag "DTM1", channel 3 of module 2 gives "DTM1/M_2_C_3".
            return this.objClsTkDispatcher.Dtm_FdtSystemTag + "/" + this.Channel_Id;
        }

        bool IFdtChannel.SetChannelParameters(string ParameterPath, string ProtocolId, string ChannelParameterXml)
        {
            bool blnSet = false;
            XmlDocument xmlChannelParameterXmlDoc = new XmlDocument();
            // Clearing the resolver keeps LoadXml from fetching external DTDs or entities that the
            // incoming string might reference.
            xmlChannelParameterXmlDoc.XmlResolver = null;
            // Malformed XML throws here, before the access counter is incremented.
            xmlChannelParameterXmlDoc.LoadXml(ChannelParameterXml);

            // Count the write access
            blnSet = this.objClsTkDispatcher.objEWAR.IncrementEWAR("IFdtChannel_SetChannelParameters");

            // A false result from IncrementEWAR refuses the write. In that case nothing is read,
            // no module state changes, and false is returned.
            if (blnSet == true)
            {
                //Call Extended Method to set Parameters
                blnSet = IFdtChannelExt_SetChannelParameters(ParameterPath, ProtocolId, xmlChannelParameterXmlDoc, true);

                // resetting module state to “validModified”/”invalidModified” 
                string strModuleState = blnSet == true ? "validModified" : "invalidModified";
                // Marks the module transient with validModified or invalidModified, depending on
                // whether the channel read succeeded. The decrement that follows pairs with the
                // increment above.
                objClsTkDispatcher.DataManagerInstance.IDtmParameterExt_SetParameterStates("transient", strModuleState);

                // OK, now you're through ...
                this.objClsTkDispatcher.objEWAR.DecrementEWAR("IFdtChannel_SetChannelParameters");
            }
            return blnSet;
        }
        #endregion

        #region Local_Functions
        /// <summary>
        /// Call RegisterViewAtAppletItem
        /// </summary>
        /// <param name="AppletItemName"></param>
        /// <param name="AppletItemHandle"></param>
        /// <param name="UserDefinedConst"></param>
        /// <remarks></remarks>
        private void RegisterApplet(string AppletItemName, ref int AppletItemHandle, int UserDefinedConst)
        {
            // The false argument and trailing 0 are the same for every item. The handle comes back
            // through AppletItemHandle, and a failure is only traced.
            if (objAppletItemManager.fncRegisterViewAtAppletItem(AppletItemName, false, intViewHdl, ref AppletItemHandle, UserDefinedConst, 0) != GeneralCodes.S_OK)
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Registration for AppletItem failed >>" + AppletItemName);
        }

        private void Xml_Add_ChannelParameter_Alarms(ref XmlDocument XmlDoc, ref XmlElement XmlElemFdtChannel)
        {
            XmlElement objXmlElemAlarms;
            // The Alarms element is written if at least one alarm slot is filled. The filled types
            // are then written in the fixed order HIGH, HIGH_HIGH, LOW, LOW_LOW.
            if ((arrFDTChannelAlarmsDataItems[0] != null) ||
                (arrFDTChannelAlarmsDataItems[1] != null) ||
                (arrFDTChannelAlarmsDataItems[2] != null) ||
                (arrFDTChannelAlarmsDataItems[3] != null))
            {
                // Each call below writes its alarm only if that slot is filled. For example, with
                // only LOW set, the element holds a single Alarm with alarmType lowAlarm.
                objXmlElemAlarms = XmlDoc.CreateElement("fdt:Alarms");
                Xml_Add_Alarm(ref XmlDoc, ref objXmlElemAlarms, FdtAlarmTypes.HIGH);
                Xml_Add_Alarm(ref XmlDoc, ref objXmlElemAlarms, FdtAlarmTypes.HIGH_HIGH);
                Xml_Add_Alarm(ref XmlDoc, ref objXmlElemAlarms, FdtAlarmTypes.LOW);
                Xml_Add_Alarm(ref XmlDoc, ref objXmlElemAlarms, FdtAlarmTypes.LOW_LOW);
                XmlElemFdtChannel.AppendChild(objXmlElemAlarms);
            }
        }

        private void Xml_Add_ChannelParameter_ChannelAttribs(ref XmlDocument XmlDoc, ref XmlElement XmlElemFdt, ref XmlElement XmlElemFdtChannel)
        {
            // Creates FDTChannel and hands it back through the ref parameter, so the DpAddress,
            // Alarms, Range and Strategy steps can append to it.
            XmlElemFdtChannel = XmlDoc.CreateElement("FDTChannel");
            // tag, id, dataType and signalType are set in the FDT data types namespace;
            // protectedByChannelAssignment and number are set without a namespace.
            XmlElemFdtChannel.SetAttribute("tag", @"x-schema:FDTDataTypesSchema.xml", this.Channel_Tag);
            XmlElemFdtChannel.SetAttribute("id", @"x-schema:FDTDataTypesSchema.xml", this.Channel_Id);
            XmlElemFdtChannel.SetAttribute("protectedByChannelAssignment", objXMLHelper.Convert_Boolean_to_Status(blnFDTChannelProtected));
            XmlElemFdtChannel.SetAttribute("number", intFDTChannelNumber.ToString());
            // Requires the signal item from Instance_Setup, because its type is read without a
            // null check.
            XmlElemFdtChannel.SetAttribute("dataType", @"x-schema:FDTDataTypesSchema.xml", objFDTChannelSignal.DataItem_Type);
            XmlElemFdtChannel.SetAttribute("signalType", @"x-schema:FDTDataTypesSchema.xml", Xml_Fetch_SignalType());

            // frameApplicationTag is written only when a tag item was assigned during setup.
            if (objFDTChannelTag != null)
                XmlElemFdtChannel.SetAttribute("frameApplicationTag", objFDTChannelTag.DataItem_Value);

            // append Channel Node
            XmlElemFdt.AppendChild(XmlElemFdtChannel);
            // The signal unit is added after the channel node is attached. Xml_Add_Unit may still
            // leave it out if the enumerator data cannot be read.
            if (objFDTChannelSignalUnit != null)
                Xml_Add_Unit(ref XmlDoc, ref XmlElemFdtChannel, objFDTChannelSignalUnit);
        }

        /// <summary>
        /// Will be called for FdtChannel
        /// returns with attributes
        /// Adds FDTChannelType element as childelement to the FDT element
        /// cmn-0000068235 Update to FDT 1.2 specification
        /// </summary>
        /// <param name="XmlDoc"></param>
        /// <param name="XmlElemFdt"></param>
        private void Xml_Add_ChannelParameter_ChannelTypeData(ref XmlDocument XmlDoc, ref XmlElement XmlElemFdt)
        {
            // Create FDTChannelType element
            XmlElement objElemFdtChannelType = XmlDoc.CreateElement("FDTChannelType");

            // Create VersionInformation element in fdt namespace
            XmlElement objElemVersionInformation = XmlDoc.CreateElement("fdt", "VersionInformation", "x-schema:FDTDataTypesSchema.xml");


            // The channel name saved by Instance_Setup becomes the name attribute of
            // VersionInformation.
            objElemVersionInformation.SetAttribute("name", strFDTChannelName);

            // Add VersionInformation element to the FDTChannelType element
            objElemFdtChannelType.AppendChild(objElemVersionInformation);

            // Add FDTChannelType element to the FDT element
            XmlElemFdt.AppendChild(objElemFdtChannelType);
        }

        private void Xml_Add_ChannelParameter_DPAddress(ref XmlDocument XmlDoc, ref XmlElement XmlElemFdtChannel)
        {
            XmlElement XmlElemDpAddress = XmlDoc.CreateElement("DpAddress");

            if (XmlElemDpAddress != null)
            {
                XmlElemFdtChannel.AppendChild(XmlElemDpAddress);
                // bitLength is the notified length if one has arrived, otherwise the signal item's
                // size. For example, with no notification and a signal size of 16, it writes
                // bitLength="16".
                if (blnFlagBitLength)
                    XmlElemDpAddress.SetAttribute("bitLength", intDPAddBitLength.ToString());
                else
                    XmlElemDpAddress.SetAttribute("bitLength", objFDTChannelSignal.DataItem_Size.ToString());

                // bitPosition comes from whichever source set it last: a notification, the
                // property, or a non-frame-application read.
                XmlElemDpAddress.SetAttribute("bitPosition", intFDTChannelDPAddressBitPosition.ToString());
            }
        }

        private void Xml_Add_ChannelParameter_Range(ref XmlDocument XmlDoc, ref XmlElement XmlElemFdtChannel)
        {
            XmlElement objXmlElemRanges, objXmlElemRange;

            // All three items must exist; if any is missing, no Ranges element is written at all.
            if (objFDTChannelRangeType.objDataItemRangeLow != null && objFDTChannelRangeType.objDataItemRangeHigh != null && objFDTChannelRangeType.objDataItemRangeUnit != null)
            {
                objXmlElemRange = XmlDoc.CreateElement("fdt:Range");

                // UpperRange is written before LowerRange, then the unit, all inside one Range
                // wrapped in a Ranges element.
                Xml_Add_Range(ref XmlDoc, ref objXmlElemRange, objFDTChannelRangeType.objDataItemRangeHigh, "fdt:UpperRange");
                Xml_Add_Range(ref XmlDoc, ref objXmlElemRange, objFDTChannelRangeType.objDataItemRangeLow, "fdt:LowerRange");
                Xml_Add_Unit(ref XmlDoc, ref objXmlElemRange, objFDTChannelRangeType.objDataItemRangeUnit);

                objXmlElemRanges = XmlDoc.CreateElement("fdt:Ranges");
                objXmlElemRanges.AppendChild(objXmlElemRange);
                XmlElemFdtChannel.AppendChild(objXmlElemRanges);
            }
        }

        private void Xml_Add_ChannelParameter_Strategy(ref XmlDocument XmlDoc, ref XmlElement XmlElemFdtChannel)
        {
            // FDTSubstituteVal priority, only if this is present the subsitute type node
            // shall be written
            if (objFDTChannelSubstituteValue != null)
            {
                XmlElement objXmlElemNumberDataValue, objXmlElemVariant, objXmlElemSubstituteValue;

                // Builds SubstituteValue containing a Variant with the item's data type, which in
                // turn contains NumberData carrying the value as its number attribute.
                objXmlElemNumberDataValue = XmlDoc.CreateElement("fdt:NumberData");
                objXmlElemNumberDataValue.SetAttribute("number", objFDTChannelSubstituteValue.DataItem_Value);

                objXmlElemVariant = XmlDoc.CreateElement("fdt:Variant");
                objXmlElemVariant.SetAttribute("fdt:dataType", objFDTChannelSubstituteValue.DataItem_Type);
                objXmlElemVariant.AppendChild(objXmlElemNumberDataValue);

                objXmlElemSubstituteValue = XmlDoc.CreateElement("fdt:SubstituteValue");
                objXmlElemSubstituteValue.AppendChild(objXmlElemVariant);

                XmlElemFdtChannel.AppendChild(objXmlElemSubstituteValue);
            }
            else if (objFDTChannelSubstituteType != null)
            {
                XmlElement objXmlElemSubstituteType, objXmlElemSubstituteValue;
                string strSubstituteValue = String.Empty;

                // Maps the stored enum name to attribute text, e.g. "UpperRange" becomes
                // upperRange. A value matching none of the four names leaves the string empty, and
                // then no element is written.
                if (objFDTChannelSubstituteType.DataItem_Value.Equals(FdtSubstituteTypes.LastValidValue.ToString()))
                {
                    strSubstituteValue = XML_ATTR_LAST_VALID_VALUE;
                }
                else if (objFDTChannelSubstituteType.DataItem_Value.Equals(FdtSubstituteTypes.LastValue.ToString()))
                {
                    strSubstituteValue = XML_ATTR_LAST_VALUE;
                }
                else if (objFDTChannelSubstituteType.DataItem_Value.Equals(FdtSubstituteTypes.LowerRange.ToString()))
                {
                    strSubstituteValue = XML_ATTR_LOWER_RANGE;
                }
                else if (objFDTChannelSubstituteType.DataItem_Value.Equals(FdtSubstituteTypes.UpperRange.ToString()))
                {
                    strSubstituteValue = XML_ATTR_UPPER_RANGE;
                }
                else
                    strSubstituteValue = "";

                if (!strSubstituteValue.Equals(""))
                {
                    objXmlElemSubstituteType = XmlDoc.CreateElement("fdt:SubstituteType");
                    objXmlElemSubstituteType.SetAttribute("substituteType", strSubstituteValue);

                    // add this xml element
                    objXmlElemSubstituteValue = XmlDoc.CreateElement("fdt:SubstituteValue");
                    objXmlElemSubstituteValue.AppendChild(objXmlElemSubstituteType);
                    XmlElemFdtChannel.AppendChild(objXmlElemSubstituteValue);
                }
            }
        }

        private string Xml_Fetch_SignalType()
        {
            // Only the input and output meanings are recognized. Any other meaning is traced and
            // yields an empty signalType; a missing signal item cannot be handled here.
            switch (objFDTChannelSignal.DataItem_Meaning)
            {
                case FdtParameterId.FDT_OUTPUT_SIGNAL:
                    return XML_ATTR_OUTPUT;
                case FdtParameterId.FDT_INPUT_SIGNAL:
                    return XML_ATTR_INPUT;
                // should never happen
                default:
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Channel: Signal type identification error");
                    return "";
            }
        }

        /// <summary>
        /// Fetch the Xml string for AlarmType
        /// </summary>
        /// <param name="AlarmType">enum FdtAlarmTypes</param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string Xml_Fetch_AlarmTypeString(FdtAlarmTypes AlarmType)
        {
            // Used by Xml_Read_Alarm to build the alarmType filter. It maps the four types the
            // same way Xml_Add_Alarm does, and returns empty for any other value.
            switch (AlarmType)
            {
                case FdtAlarmTypes.HIGH:
                    return XML_ATTR_HIGH_ALARM;
                case FdtAlarmTypes.HIGH_HIGH:
                    return XML_ATTR_HIGH_HIGH_ALARM;
                case FdtAlarmTypes.LOW:
                    return XML_ATTR_LOW_ALARM;
                case FdtAlarmTypes.LOW_LOW:
                    return XML_ATTR_LOW_LOW_ALARM;
                default:
                    return "";
            }
        }

        private void Xml_Add_Alarm(ref XmlDocument XmlDoc, ref XmlElement XmlElemAlarms, FdtAlarmTypes AlarmType)
        {
            // The slot index is the alarm type cast to int, the same mapping Instance_Setup uses
            // when filling the array.
            if (arrFDTChannelAlarmsDataItems != null && arrFDTChannelAlarmsDataItems[(int)AlarmType] != null)
            {
                string strAlarmType = String.Empty;

                XmlElement objXmlElemStaticValue, objXmlElemAlarm;

                switch (AlarmType)
                {
                    case FdtAlarmTypes.HIGH:
                        strAlarmType = XML_ATTR_HIGH_ALARM;
                        break;
                    case FdtAlarmTypes.HIGH_HIGH:
                        strAlarmType = XML_ATTR_HIGH_HIGH_ALARM;
                        break;
                    case FdtAlarmTypes.LOW:
                        strAlarmType = XML_ATTR_LOW_ALARM;
                        break;
                    case FdtAlarmTypes.LOW_LOW:
                        strAlarmType = XML_ATTR_LOW_LOW_ALARM;
                        break;
                }

                objXmlElemStaticValue = XmlDoc.CreateElement("fdt:StaticValue");
                // The alarm item's current value becomes staticValue. For example, HIGH holding
                // "80" yields an Alarm with alarmType highAlarm containing a StaticValue with
                // staticValue 80.
                objXmlElemStaticValue.SetAttribute("staticValue", arrFDTChannelAlarmsDataItems[(int)AlarmType].DataItem_Value);

                objXmlElemAlarm = XmlDoc.CreateElement("fdt:Alarm");
                objXmlElemAlarm.SetAttribute("alarmType", strAlarmType);
                objXmlElemAlarm.AppendChild(objXmlElemStaticValue);
                XmlElemAlarms.AppendChild(objXmlElemAlarm);
            }
        }

        private void Xml_Add_Range(ref XmlDocument XmlDoc, ref XmlElement XmlElemRange, clsDataManagerDataItem RangeDataItem, string RangeName)
        {
            // Wraps the item's value as a StaticValue inside an element named by RangeName, e.g.
            // fdt:UpperRange.
            XmlElement objXmlElemStaticValue = XmlDoc.CreateElement("fdt:StaticValue");
            XmlElement objRange;

            objXmlElemStaticValue.SetAttribute("staticValue", RangeDataItem.DataItem_Value);
            objRange = XmlDoc.CreateElement(RangeName);
            objRange.AppendChild(objXmlElemStaticValue);
            XmlElemRange.AppendChild(objRange);
        }

        private void Xml_Add_Unit(ref XmlDocument XmlDoc, ref XmlElement XmlElemParent, clsDataManagerDataItem UnitDataItem)
        {
            Dictionary<int, string> enumeratorDataValues = null;
            int enumeratorDataValueIndex = 0;
            string enumeratorValue = String.Empty;

            // The entries list is attached to the tree before it is filled. Later appends to it
            // still show up, because AppendChild inserts the node itself.
            XmlElement objXmlElemEnumeratorEntries = XmlDoc.CreateElement("fdt:EnumeratorEntries");
            enumeratorValue = UnitDataItem.DataItem_Value;
            // Looks up the index of the current unit text. enumeratorDataValueIndex stays 0 unless
            // this call assigns it.
            UnitDataItem.DataItem_EnumData_Index4String(enumeratorValue, ref enumeratorDataValueIndex);

            // Variable holds one entry for the current selection, e.g. index 1 and name "mA" if
            // the lookup gives 1 for "mA".
            XmlElement objXmlElemEnumeratorEntry = XmlDoc.CreateElement("fdt:EnumeratorEntry");
            objXmlElemEnumeratorEntry.SetAttribute("index", enumeratorDataValueIndex.ToString());
            objXmlElemEnumeratorEntry.SetAttribute("name", enumeratorValue);

            XmlElement objXmlElemVariable = XmlDoc.CreateElement("fdt:Variable");
            objXmlElemVariable.AppendChild(objXmlElemEnumeratorEntry);

            XmlElement objXmlElemEnumeratorVariable = XmlDoc.CreateElement("fdt:EnumeratorVariable");
            objXmlElemEnumeratorVariable.AppendChild(objXmlElemVariable);
            objXmlElemEnumeratorVariable.AppendChild(objXmlElemEnumeratorEntries);

            XmlElement objXmlElemUnit = XmlDoc.CreateElement("fdt:Unit");
            objXmlElemUnit.AppendChild(objXmlElemEnumeratorVariable);

            // The Unit is attached to the parent only when the full enumerator list is read.
            // Otherwise the failure is traced and the parent gets no unit.
            if (UnitDataItem.DataItem_EnumData(ref enumeratorDataValues, true) == GeneralCodes.S_OK)
            {
                // Each dictionary pair becomes one EnumeratorEntry, in the dictionary's
                // enumeration order.
                foreach (KeyValuePair<int, string> pair in enumeratorDataValues)
                {
                    objXmlElemEnumeratorEntry = XmlDoc.CreateElement("fdt:EnumeratorEntry");
                    objXmlElemEnumeratorEntry.SetAttribute("index", pair.Key.ToString());
                    objXmlElemEnumeratorEntry.SetAttribute("name", pair.Value);
                    objXmlElemEnumeratorEntries.AppendChild(objXmlElemEnumeratorEntry);
                }

                XmlElemParent.AppendChild(objXmlElemUnit);
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Cannot read enumerator data from : " + UnitDataItem.DataItem_FdtName);
        }

        private void Xml_Read_Alarm(ref XmlDocument XmlDoc, FdtAlarmTypes AlarmType, bool IsProtected)
        {
            string xPath;
            XmlElement objElement;
            // Alarm types without a slot item are ignored, even if the document lists them. For a
            // present item, protection is overwritten only when the document's flag differs from
            // the channel's current flag.
            if (arrFDTChannelAlarmsDataItems[(int)AlarmType] != null)
            {
                // Mapped items keep their value; only unmapped items take staticValue from the
                // document.
                if (!arrFDTChannelAlarmsDataItems[(int)AlarmType].DataItem_Mapped)
                {
                    string strAlarmType = Xml_Fetch_AlarmTypeString(AlarmType);
                    // For HIGH, this selects the StaticValue under the Alarm whose alarmType
                    // equals highAlarm; the helper quotes the text.
                    xPath = "FDT/FDTChannel/fdt:Alarms/fdt:Alarm[ @alarmType=" + objXMLHelper.Fetch_in_DoubleQuotes(strAlarmType) + "]/fdt:StaticValue";
                    objElement = (XmlElement)XmlDoc.SelectSingleNode(xPath);
                    if (objElement != null)
                        arrFDTChannelAlarmsDataItems[(int)AlarmType].DataItem_Value = objXMLHelper.Fetch_XmlAttributeValue(objElement, "staticValue");
                }

                // check protection if not the same as the channel protection
                if (IsProtected != blnFDTChannelProtected)
                    arrFDTChannelAlarmsDataItems[(int)AlarmType].DataItem_Protection = IsProtected;
            }
        }

        private void Xml_Read_ChannelAttributes(ref XmlDocument XmlDoc, ref bool IsProtected)
        {
            // read channel id
            try
            {
                string confirm = "";
                XmlElement xPathNode = XmlDoc.DocumentElement;
                // Takes the root's second child by position rather than by name, matching the
                // FDTChannelType-then-FDTChannel layout. With fewer than two children the indexer
                // gives null and nothing is read; a non-element node at that position makes the
                // cast throw into the catch below.
                XmlElement objChannelNode = (XmlElement)xPathNode.ChildNodes[1];
                if (objChannelNode != null)
                {
                    confirm = objXMLHelper.Fetch_XmlAttributeValue(objChannelNode, "protectedByChannelAssignment");
                    // This is the document's protection flag. Later readers compare it with the
                    // channel's current flag before touching item protections.
                    IsProtected = objXMLHelper.Convert_Status_to_Boolean(confirm);
                    objDebugging.TraceMessage(TraceLvl.TRC_INFO, "Channel protected = " + confirm); //@
                    // A non-numeric number makes Int32.Parse throw into the catch below;
                    // IsProtected has already been set by then.
                    intFDTChannelNumber = Int32.Parse(objXMLHelper.Fetch_XmlAttributeValue(objChannelNode, "number"));
                    // The tag item takes the frameApplicationTag value. Its protection is
                    // overwritten only when the document's flag differs from the channel's.
                    if (objFDTChannelTag != null)
                    {
                        if (objFDTChannelTag.DataItem_Mapped)
                            objFDTChannelTag.DataItem_Value = objXMLHelper.Fetch_XmlAttributeValue(objChannelNode, "frameApplicationTag");
                        else
                            objFDTChannelTag.DataItem_Value = objXMLHelper.Fetch_XmlAttributeValue(objChannelNode, "frameApplicationTag");

                        // check protection
                        if (IsProtected != blnFDTChannelProtected)
                            objFDTChannelTag.DataItem_Protection = IsProtected;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is traced and swallowed, so the caller goes on with whatever was
                // set before the failure.
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Exception in Xml_Read_ChannelAttributes--" + e.Message + e.StackTrace);
            }
        }

        private void Xml_Read_DPAddress(ref XmlDocument XmlDoc)
        {
            // Only bitPosition is read back; the document's bitLength is not used. A non-numeric
            // value throws out to the caller's catch, which turns it into a false result.
            string xPath = "FDT/FDTChannel/DpAddress";
            XmlElement objElement = (XmlElement)XmlDoc.SelectSingleNode(xPath);
            if (objElement != null)
                intFDTChannelDPAddressBitPosition = Int32.Parse(objXMLHelper.Fetch_XmlAttributeValue(objElement, "bitPosition"));
        }

        private void Xml_Read_RangeData(ref XmlDocument XmlDoc, string RangeName, ref clsDataManagerDataItem RangeDataItem, bool IsProtected)
        {
            // RangeDataItem arrives by ref from the struct field, so the item changed is the one
            // stored in objFDTChannelRangeType. Mapped items keep their value, and the range unit
            // is not read back.
            if (!RangeDataItem.DataItem_Mapped)
            {
                // For "fdt:LowerRange", this selects
                // FDT/FDTChannel/fdt:Ranges/fdt:Range/fdt:LowerRange/fdt:StaticValue.
                string xPath = "FDT/FDTChannel/fdt:Ranges/fdt:Range/" + RangeName + "/fdt:StaticValue";
                XmlElement objElement = (XmlElement)XmlDoc.SelectSingleNode(xPath);
                if (objElement != null)
                    RangeDataItem.DataItem_Value = objXMLHelper.Fetch_XmlAttributeValue(objElement, "staticValue");
            }

            // check protection if not the same as the channel protection
            if (IsProtected != blnFDTChannelProtected)
                RangeDataItem.DataItem_Protection = IsProtected;
        }

        private void Xml_Read_SubstituteData(ref XmlDocument XmlDoc, bool IsProtected)
        {
            XmlElement objXmlElem = null;

            string strXPath = String.Empty;
            string strAttrVal = String.Empty;

            // SubstituteValue priority
            if (objFDTChannelSubstituteValue != null)
            {
                // The substitute value is taken from the number attribute of NumberData unless the
                // item is mapped. A missing node is traced and leaves the value unchanged.
                if (!objFDTChannelSubstituteValue.DataItem_Mapped)
                {
                    strXPath = "FDT/FDTChannel/fdt:SubstituteValue/fdt:Variant/fdt:NumberData";
                    objXmlElem = (XmlElement)XmlDoc.SelectSingleNode(strXPath);
                    if (objXmlElem != null)
                        objFDTChannelSubstituteValue.DataItem_Value = objXMLHelper.Fetch_XmlAttributeValue(objXmlElem, "number");
                    else
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "SetChanneldata: Access to : " + strXPath + " failed!");
                }
            }

            // check protection if not the same as the channel protection; without a substitute
            // value the substitute type is read in any case
            if (IsProtected != blnFDTChannelProtected || objFDTChannelSubstituteValue == null)
            {
                // A value item reaches here only when protections differ, so only its protection
                // is updated. The substitute type is never read while a value item exists.
                if (objFDTChannelSubstituteValue != null)
                    objFDTChannelSubstituteValue.DataItem_Protection = IsProtected;
                else if (objFDTChannelSubstituteType != null)
                {
                    // Without a value item, the type is read even when protections match. For
                    // example, substituteType="lastValue" stores "LastValue". Mapped type items
                    // keep their value.
                    if (!objFDTChannelSubstituteType.DataItem_Mapped)
                    {
                        strXPath = "FDT/FDTChannel/fdt:SubstituteValue/fdt:SubstituteType";
                        objXmlElem = (XmlElement)XmlDoc.SelectSingleNode(strXPath);
                        if (objXmlElem != null)
                        {
                            strAttrVal = objXMLHelper.Fetch_XmlAttributeValue(objXmlElem, "substituteType");
                            // Unknown attribute text is traced and leaves the type item unchanged.
                            switch (strAttrVal)
                            {
                                case XML_ATTR_LAST_VALID_VALUE:
                                    objFDTChannelSubstituteType.DataItem_Value = FdtSubstituteTypes.LastValidValue.ToString();
                                    break;
                                case XML_ATTR_LAST_VALUE:
                                    objFDTChannelSubstituteType.DataItem_Value = FdtSubstituteTypes.LastValue.ToString();
                                    break;
                                case XML_ATTR_LOWER_RANGE:
                                    objFDTChannelSubstituteType.DataItem_Value = FdtSubstituteTypes.LowerRange.ToString();
                                    break;
                                case XML_ATTR_UPPER_RANGE:
                                    objFDTChannelSubstituteType.DataItem_Value = FdtSubstituteTypes.UpperRange.ToString();
                                    break;
                                default:
                                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "XML document contains an invalid substituteType :" + strAttrVal);
                                    break;
                            }
                        }
                        else
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "SetChanneldata: Access to : " + strXPath + " failed!");
                    }

                    // The type item's protection follows the document only when it differs from
                    // the channel flag.
                    if (IsProtected != blnFDTChannelProtected)
                        objFDTChannelSubstituteType.DataItem_Protection = IsProtected;
                }
            }
        }

        /// <summary>
        /// Parsing the channel communication data model
        /// </summary>
        /// <param name="ChannelName"></param>
        /// <param name="ChannelMembers"></param>
        /// <param name="AllParameters"></param>
        /// <returns></returns>
        internal bool Instance_Setup(ref string ChannelName, ref string[] ChannelMembers, ref Hashtable AllParameters)
        {
            clsDataManagerDataItem objChannelParameter;
            int intLower, intUpper;
            try
            {
                // For a one-dimensional array these bounds are 0 and Length-1, so an empty array
                // gives 0 and -1 and the loop below does not run.
                intLower = ChannelMembers.GetLowerBound(0);
                intUpper = ChannelMembers.GetUpperBound(0);
            }
            catch (IndexOutOfRangeException e)
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Empty channel description: " + ChannelName + ". " + e.Message + "-" + e.StackTrace);
                return false;
            }

            // Parsing the specified parameters of this channel
            for (int intCntndx = intLower; intCntndx <= intUpper; intCntndx++)
            {
                try
                {
                    // A member name missing from the table yields null, which the check below
                    // handles.
                    objChannelParameter = (clsDataManagerDataItem)AllParameters[ChannelMembers[intCntndx]];
                }
                catch (NullReferenceException e)
                {
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Missing parameter >>" + ChannelMembers[intCntndx] + "<< for channel description >>" + ChannelName + "<<. " + e.Message + "-" + e.StackTrace);
                    return false;
                }

                // Any unresolved member aborts setup with false. Items assigned from earlier
                // members stay in place, and the channel name is not saved.
                if (objChannelParameter == null)
                {
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Missing parameter >>" + ChannelMembers[intCntndx] + "<< for channel description >>" + ChannelName + "<<.");
                    return false;
                }

                // Each item is filed by its meaning. Input and output both fill the single signal
                // slot, and a later member with the same meaning replaces an earlier one.
                switch (objChannelParameter.DataItem_Meaning)
                {
                    case FdtParameterId.FDT_INPUT_SIGNAL:
                        objFDTChannelSignal = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_OUTPUT_SIGNAL:
                        objFDTChannelSignal = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_UNIT_SIGNAL:
                        objFDTChannelSignalUnit = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_HIGH_ALARM:
                        arrFDTChannelAlarmsDataItems[(int)FdtAlarmTypes.HIGH] = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_HIGH_HIGH_ALARM:
                        arrFDTChannelAlarmsDataItems[(int)FdtAlarmTypes.HIGH_HIGH] = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_LOW_ALARM:
                        arrFDTChannelAlarmsDataItems[(int)FdtAlarmTypes.LOW] = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_LOW_LOW_ALARM:
                        arrFDTChannelAlarmsDataItems[(int)FdtAlarmTypes.LOW_LOW] = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_LOWER_RANGE:
                        objFDTChannelRangeType.objDataItemRangeLow = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_UPPER_RANGE:
                        objFDTChannelRangeType.objDataItemRangeHigh = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_UNIT_RANGE:
                        objFDTChannelRangeType.objDataItemRangeUnit = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_SUBSTITUTE_TYPE:
                        objFDTChannelSubstituteType = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_SUBSTITUTE_VALUE:
                        objFDTChannelSubstituteValue = objChannelParameter;
                        break;
                    case FdtParameterId.FDT_FRAME_APPLICATION_TAG:
                        objFDTChannelTag = objChannelParameter;
                        break;
                    default:
                        // Unknown meanings are traced but do not stop setup.
                        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Parameter >>" + ChannelMembers[intCntndx] + "<< for channel description >>" + ChannelName + "<< makes no sense here!");
                        break;
                }
            }

            // Save channel name
            strFDTChannelName = ChannelName;
            // An empty member array still succeeds, with only the name saved and every item slot
            // null.
            return true;
        }

        /// <summary>
        /// Reads the XmlDoc
        /// </summary>
        /// <param name="ParameterPath"></param>
        /// <param name="ProtocolId"></param>
        /// <param name="XmlDoc"></param>
        /// <param name="IsModifiedByFrameApplication"></param>
        /// <returns></returns>
        internal bool IFdtChannelExt_SetChannelParameters(string ParameterPath, string ProtocolId, XmlDocument XmlDoc, bool IsModifiedByFrameApplication)
        {
            XmlDocument objXmlDoc = null;
            bool blnProtected = false;
            bool retVal = false;

            try
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute clsDataManagerChannel::IFdtChannelExt_SetChannelParameters");

                // Load Xml Document
                if (this.objXMLHelper.Load_XmlDoc(ref XmlDoc, ref objXmlDoc))
                {
                    // Channel attributes are read first because they yield blnProtected, which
                    // every later reader compares with the current channel flag. They also set the
                    // channel number used in the trace label.
                    Xml_Read_ChannelAttributes(ref objXmlDoc, ref blnProtected);
                    // Wire-Trace
                    objXMLHelper.XML_Trace(ref objXmlDoc, "Channel_Set_" + intFDTChannelNumber.ToString());

                    // The bit position is taken from the document only when the caller says the
                    // change is not from the frame application. IFdtChannel.SetChannelParameters
                    // passes true, so frame application writes never move it.
                    if (!IsModifiedByFrameApplication)
                        Xml_Read_DPAddress(ref objXmlDoc);

                    Xml_Read_Alarm(ref objXmlDoc, FdtAlarmTypes.HIGH, blnProtected);
                    Xml_Read_Alarm(ref objXmlDoc, FdtAlarmTypes.HIGH_HIGH, blnProtected);
                    Xml_Read_Alarm(ref objXmlDoc, FdtAlarmTypes.LOW, blnProtected);
                    Xml_Read_Alarm(ref objXmlDoc, FdtAlarmTypes.LOW_LOW, blnProtected);

                    // in case of range
                    if (objFDTChannelRangeType.objDataItemRangeLow != null && objFDTChannelRangeType.objDataItemRangeHigh != null && objFDTChannelRangeType.objDataItemRangeUnit != null)
                    {
                        // Ranges are read only when all three range items exist, mirroring the
                        // writer.
                        Xml_Read_RangeData(ref objXmlDoc, "fdt:LowerRange", ref objFDTChannelRangeType.objDataItemRangeLow, blnProtected);
                        Xml_Read_RangeData(ref objXmlDoc, "fdt:UpperRange", ref objFDTChannelRangeType.objDataItemRangeHigh, blnProtected);
                    }
                    // in case of substitute
                    Xml_Read_SubstituteData(ref objXmlDoc, blnProtected);
                    // The channel flag is updated only after every item has been compared against
                    // its old value. Moving this earlier would stop item protections from being
                    // overwritten.
                    blnFDTChannelProtected = blnProtected;
                    retVal = true;
                }
                // False is returned when Load_XmlDoc fails, in which case nothing is read.
                return retVal;
            }
            catch (Exception ex)
            {
                // Any exception from the readers, such as a non-numeric bitPosition, ends the read
                // with false. Items already read keep their new values.
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Exception in IFdtChannelExt_SetChannelParameters-" + ex.Message + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Destroy Instance
        /// </summary>
        internal void Instance_Destroy()
        {
            // Goes over the four alarm slots, then hands every other held item to Destroy_Item by
            // reference.
            for (int intCntndx = 0; intCntndx <= 3; intCntndx++)
            {
                this.objPublics.Destroy_Item(ref this.arrFDTChannelAlarmsDataItems[intCntndx]);
            }

            this.objPublics.Destroy_Item(ref this.objFDTChannelRangeType.objDataItemRangeHigh);
            this.objPublics.Destroy_Item(ref this.objFDTChannelRangeType.objDataItemRangeLow);
            this.objPublics.Destroy_Item(ref this.objFDTChannelRangeType.objDataItemRangeUnit);
            this.objPublics.Destroy_Item(ref this.objFDTChannelSignal);
            this.objPublics.Destroy_Item(ref this.objFDTChannelSignalUnit);
            this.objPublics.Destroy_Item(ref this.objFDTChannelSubstituteType);
            this.objPublics.Destroy_Item(ref this.objFDTChannelSubstituteValue);
            this.objPublics.Destroy_Item(ref this.objFDTChannelTag);
        }
        #endregion
    }
}
