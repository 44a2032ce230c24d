/*
 * Holds one configured module's parameter items and channels, collects them from shared parameter
 * and channel tables in Instance_Setup, and exchanges them with the DTM parameter XML.
 * Instance_Setup must succeed first, because the slot, type id, type name and configuration items
 * it picks up are used without null checks by the slot property, the XML export and the channel
 * update. Setting the slot renumbers the channels and recomputes their bit positions. The
 * positions start from the end offsets of the configured module in the nearest lower slot, which
 * is reached through the dispatcher. Configuration strings are built by converting each
 * comma-separated byte entry and joining the results. Instance_Destroy releases all items and
 * channels and leaves the channel table null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
	internal sealed class clsDataManagerModule
	{
		// Global variables
		Debugging objDebugging = Debugging.GetInstance;
		Publics objPublics = Publics.Instance;
		XMLHelper objXMLHelper = XMLHelper.Instance;

        /// <summary>
        /// Reference to the TkDispatcherClass
        /// </summary>
        clsTkDispatcher		objClsTkDispatcher = null;

		/// <summary>
		///  Sum of length of signals of channels preceding curent channel
		/// </summary>
		int	intBitOffsetOutput = 0;
		
		/// <summary>
		///  Sum of length of input signals preceding all channels attached to the current module in XML nodelist
		/// </summary>
		int intBitOffsetInput = 0;
		/// <summary>
		/// Empty until the slot is set or a moduleId attribute is read in
		/// IDtmParameter_SetModuleData; it is written out as the moduleId attribute.
		/// </summary>
		string strFDTModuleId = string.Empty;
		string strFDTModuleName = string.Empty;
        /// <summary>
        /// Keyed by Channel_Name; its enumeration order decides both channel numbering and the
        /// order of the exported channel references.
        /// </summary>
        Dictionary<string, clsDataManagerChannel> htFDTModuleChannels = null;

        /// <summary>
        /// Channel Description Group parameters
        /// </summary>
        clsDataManagerDataItem objFDTModuleCfgData = null;
		clsDataManagerDataItem objFDTModuleSlot = null;
		clsDataManagerDataItem objFDTModuleTypeId = null;
		clsDataManagerDataItem objFDTModuleTypeName = null;
		/// <summary>
		/// Optional: Instance_Setup succeeds without it, and Module_UserPrm checks it for null.
		/// </summary>
		clsDataManagerDataItem objFDTModuleUserPrm = null;

		public clsDataManagerModule()
		{
            // Created here so Instance_Setup can add to it; Instance_Destroy sets it to null,
            // after which Module_Channels returns null.
            htFDTModuleChannels = new Dictionary<string, clsDataManagerChannel>();
		}

		/// <summary>
		/// Must be assigned before ModuleCfg_UpdateChannels runs with a non-negative slot, because
		/// that path reads the configured modules through it.
		/// </summary>
		internal clsTkDispatcher TkDispatcher
		{
			set
			{
                objClsTkDispatcher = value;
			}
		}

		/// <summary>
		/// Read by the module in the next higher slot as its starting input offset, so after
		/// ModuleCfg_UpdateChannels it holds the first free input bit after this module.
		/// </summary>
		int Module_BitOffsetInput
		{
			get
			{
				return intBitOffsetInput;
			}
		}

		int Module_BitOffsetOutput
		{
			get
			{
				return intBitOffsetOutput;
			}
		}

		/// <summary>
		/// The success flag is dropped, so an invalid entry or more than 246 entries both yield an
		/// empty string.
		/// </summary>
		internal string Module_CfgData
		{
			get
			{
				string s = string.Empty;
				
				BMCP_GetCfgString(ref objFDTModuleCfgData, ref s);
				
				return s;
			}
		}

		internal Dictionary<string,clsDataManagerChannel> Module_Channels
		{
			get
			{
				return htFDTModuleChannels;
			}
		}

		string Module_Name
		{
			get
			{
				return strFDTModuleName;
			}
		}

		string Module_ModuleId
		{
			get
			{
				return strFDTModuleId;
			}
		}

		internal int Module_Slot
		{
			get
			{
				// Throws FormatException if the stored slot value is not an integer.
				return int.Parse(objFDTModuleSlot.DataItem_Value);
			}
			set
			{
				// The module id is kept equal to the slot's text, so both attributes in the
				// exported Module element carry the same number after this setter.
				strFDTModuleId = value.ToString();
				
				objFDTModuleSlot.DataItem_Value = value.ToString();
				// Renumbers the channels and recomputes their bit positions against the new slot.
				ModuleCfg_UpdateChannels();


            }
        }

		internal string Module_TypeName
        {
			get
			{
				return objFDTModuleTypeName.DataItem_Value;
			}
		}

		int Module_TypeId
		{
			get
			{
				string s = objFDTModuleTypeId.DataItem_Value;
				
				// Returns -1 instead of throwing when the value does not fit an Int32, for example
				// an empty or hexadecimal string.
				if (IsNumeric(s))
				{
					return int.Parse(s);
				}
				else
				{
					objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Module's " + strFDTModuleName + " Id is not a number");
					return -1;
				}
			}
		}

        /// <summary>
        /// True if one of the channels is Readonly or write protected
        /// </summary>
		internal bool Module_Protected
		{
			get
			{
				bool b = false;
				
				if (htFDTModuleChannels != null)
				{
					if (htFDTModuleChannels.Count > 0)
					{
						foreach (clsDataManagerChannel Channel in htFDTModuleChannels.Values)
						{
							// ORs over all channels, so one protected channel makes the module
							// protected, and an empty table gives false.
							b = b || Channel.Channel_Protected;
						}
					}
				}
				
				return b;
			}
		}

		/// <summary>
		/// Calls BMCP_GetCfgString for Module user parameter
		/// </summary>
		/// <returns>The configuration string if CFG parameter is known else Empty</returns>
		internal string Module_UserPrm
		{
			get
			{
				string s = string.Empty;

				// The user parameter item is optional, so a module without one reports an empty
				// string.
				if (objFDTModuleUserPrm != null)
					BMCP_GetCfgString(ref objFDTModuleUserPrm, ref s);

				return s;
			}
		}

		/// <summary>
		/// Setup the aclsDataManager instance.
		/// </summary>
        /// <param name="ModuleName">Name of the module</param>
        /// <param name="ModuleMembers">List of hadware member names</param>
        /// <param name="AllParameters">List of all parameters</param>
        /// <param name="AllChannels">List of all channels</param>
        /// <returns>TRUE if instance was created successfully else FALSE</returns>
		internal bool Instance_Setup(
			ref string ModuleName,
			ref string[] ModuleMembers,
			ref Hashtable AllParameters,
			ref Hashtable AllChannels)
		{
            clsDataManagerChannel Channel;
            clsDataManagerDataItem Param;
			
			
			bool b = false;
			
			// Each member name is looked up first as a parameter and then as a channel.
			for (int i = ModuleMembers.GetLowerBound(0); i <= ModuleMembers.GetUpperBound(0); i++)
			{
				// check if hardware member is a parameter
				try
				{
                    // A Hashtable indexer returns null for an absent key, so a missing name leaves
                    // Param null here rather than reaching the catch.
                    Param = (clsDataManagerDataItem)AllParameters[ModuleMembers[i]];
				}
				catch
				{
                    Param = null;
				}
				try
				{        
                    // The catch is reached only when the lookup or the cast throws, for example
                    // when a stored value is not a channel; that aborts the whole setup.
                    Channel =(clsDataManagerChannel)AllChannels[ModuleMembers[i]];
				}
				catch
				{
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Missing parameter or channel >>" + ModuleMembers[i] + "<< for module description >>" + ModuleName + "<<");
					return false;
				}
				// A name found as a parameter is never treated as a channel, even if the channel
				// table also holds it.
				if (Param != null)
				{
					switch (Param.DataItem_Meaning)
					{
						case FdtParameterId.FDT_MODULE_CFG_DATA : 
							objFDTModuleCfgData = Param;
							break;
						case FdtParameterId.FDT_MODULE_ID : 
							objFDTModuleTypeId = Param;
							break;
						case FdtParameterId.FDT_MODULE_SLOT : 
							objFDTModuleSlot = Param;
							break;
						case FdtParameterId.FDT_MODULE_TYPE_NAME : 
							objFDTModuleTypeName = Param;
							break;
						case FdtParameterId.FDT_MODULE_USER_PRM : 
							objFDTModuleUserPrm = Param;
							break;
						default: 
							// An unexpected parameter meaning is only traced; setup goes on with
							// the next member.
							objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Parameter >>" + ModuleMembers[i] + "<< for channel description >>" + ModuleName + "<< makes no sense here!");
							break;
					}
				}
				else
				{
					if (Channel != null)
					{
						Channel.Channel_ModuleName = ModuleName;
						// Dictionary.Add throws ArgumentException on a repeated channel name, and
						// nothing here catches it.
						htFDTModuleChannels.Add(Channel.Channel_Name, Channel);
					}
					
				}
			}
			
			strFDTModuleName = ModuleName;
			
				// Success needs configuration data, type id, slot, type name and at least one
				// channel; the user parameter is not required.
				if (objFDTModuleCfgData != null && objFDTModuleTypeId != null && objFDTModuleSlot != null && objFDTModuleTypeName != null && htFDTModuleChannels.Count > 0)
				{
					b = true;
				}  
			
			return b;
		}



		/// <summary>
        /// build a little endian configuration data element
		/// </summary>
		/// <param name="CfgDataItem">String to be converted</param>
		/// <param name="CfgString">Configuration data as little endian string.</param>
        /// <returns>TRUE if data in CfgDataItem qualifies as configuration data else FALSE</returns>
        private bool BMCP_GetCfgString(ref clsDataManagerDataItem CfgDataItem, ref string CfgString)
		{
			int iLow = 0;
			int iUpper = 0;
			string sConv = string.Empty;
			// For example, a value "0x01,0x02" splits into two entries, and an empty value gives
			// one empty entry.
			string[] sCfgDataTab = CfgDataItem.DataItem_Value.Split(new char[]{','});
			
			try
			{
				iLow = sCfgDataTab.GetLowerBound(0);
				iUpper = sCfgDataTab.GetUpperBound(0);
			}
			catch (IndexOutOfRangeException e)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR, e.ToString());
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Invalid value for FdtParameter: " + CfgDataItem.DataItem_FdtName);
				iUpper = -1;
			}
			
			if (iUpper != -1)
			{
				// Entry count is capped at 246; above that nothing is appended, so with an empty
				// CfgString the method returns false.
				if (iUpper - iLow + 1 <= 246)
				{
					for (int i = iLow; i <= iUpper; i++)
					{
						// Each entry's converted text is appended to whatever CfgString already
						// holds, so callers pass it in empty.
						if (objPublics.Convert_ByteOxToXML(sCfgDataTab[i], ref sConv))
						{
							CfgString = CfgString + sConv;
						}
						else
						{
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "CFG data string >>" + CfgDataItem.DataItem_FdtName + "<< contains invalid data!");
							// One bad entry discards everything converted so far and stops the
							// loop, so partial data is never returned.
							CfgString = "";
							break;
						}
					}
				}
				else
				{
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "CFG data string >>" + CfgDataItem.DataItem_FdtName + "<< exceeds 246 bytes!");
				}
			}
            // Success is judged only by the result being non-empty.
            return (CfgString.Equals("") == false);
		}

		/// <summary>
		/// Disposes all elements of the instance.
		/// </summary>
		internal void Instance_Destroy()
		{
			// Each item is handed to the shared destroy helper by reference.
			objPublics.Destroy_Item(ref objFDTModuleCfgData);
			objPublics.Destroy_Item(ref objFDTModuleTypeId);
			objPublics.Destroy_Item(ref objFDTModuleSlot);
			objPublics.Destroy_Item(ref objFDTModuleTypeName);
			objPublics.Destroy_Item(ref objFDTModuleUserPrm);

            if (htFDTModuleChannels != null)
			{
				if (htFDTModuleChannels.Count > 0)
				{
                    // Each channel is destroyed before the table is dropped.
                    IDictionaryEnumerator enumerator = htFDTModuleChannels.GetEnumerator();
                    while (enumerator.MoveNext())
					{
                        clsDataManagerChannel Channel = (clsDataManagerChannel)enumerator.Value;
						Channel.Instance_Destroy();
					}
				}
			}
            // After this point, any method that walks the channel table will throw, so no other
            // call should follow Instance_Destroy.
            htFDTModuleChannels = null;
		}

		/// <summary>
		/// Sets the module data of the DTMParameter.xml file stored in the DataManager.
		/// </summary>
        /// <param name="XmlDoc"></param>
        internal void IDtmParameter_GetModuleData(ref XmlDocument XmlDoc)
		{
			XmlElement _XmlElemChannel;
			XmlElement _XmlElemChannelRef;
			XmlElement _XmlElemChannelReferences;
			XmlElement _XmlElemHardware;
			XmlElement XmlElemModule;
			XmlElement _XmlElemTemp;
			XmlElement XmlElemVersionInformation;
			string _sBuf = string.Empty;
            string path =
			  "//dtmpara:DtmDevice/InternalTopology";
			XmlNamespaceManager xmlnsManager = new XmlNamespaceManager(XmlDoc.NameTable);
            xmlnsManager.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
			xmlnsManager.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

            // Looks for an existing InternalTopology first; it is created only when absent.
            _XmlElemHardware = (XmlElement)XmlDoc.SelectSingleNode(path, xmlnsManager);

            if (_XmlElemHardware == null)
            {
                path = "//dtmpara:DtmDevice";
                _XmlElemTemp = (XmlElement)XmlDoc.SelectSingleNode(path, xmlnsManager);
                if (_XmlElemTemp == null)
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmParameter_GetModuleData: Node >>" + path + "<< does not exist!");
                    return;
                }

                // Created without a namespace, unlike the dtmpara nodes searched above.
                _XmlElemHardware = XmlDoc.CreateElement("InternalTopology");

                path = "dtmpara:ExportedVariables";
                XmlElement _XmlElemSibling = (XmlElement)_XmlElemTemp.SelectSingleNode(path, xmlnsManager);
                // When no ExportedVariables child exists the sibling is null, and InsertBefore
                // then appends the new node as the last child.
                _XmlElemTemp.InsertBefore(_XmlElemHardware, _XmlElemSibling);
                
                objXMLHelper.Set_WriteProtectAttributes(ref _XmlElemHardware);
            }
            
            //Create element for the channel definition and set READONLY protection
			_XmlElemChannel = XmlDoc.CreateElement("InternalChannel");
			_XmlElemHardware.AppendChild(_XmlElemChannel);
            objXMLHelper.Set_WriteProtectAttributes(ref _XmlElemChannel);
            //create element for the module
			XmlElemModule = XmlDoc.CreateElement("Module");
			_XmlElemChannel.AppendChild(XmlElemModule);
			objXMLHelper.Set_WriteProtectAttributes(ref XmlElemModule);

			// Requires a successful Instance_Setup, because the type id, slot and type name items
			// are dereferenced without checks.
			XmlElemModule.SetAttribute("moduleId", strFDTModuleId);
			XmlElemModule.SetAttribute("moduleTypeId", objFDTModuleTypeId.DataItem_Value);
			XmlElemModule.SetAttribute("slot", objFDTModuleSlot.DataItem_Value);

			objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmParameter_GetModuleData->moduleId-" + strFDTModuleId + "  moduleTypeId-" + objFDTModuleTypeId.DataItem_Value + "  slot-" + objFDTModuleSlot.DataItem_Value);
			if (! BMCP_GetCfgString(ref objFDTModuleCfgData, ref _sBuf))
			{
				// Falls back to a single "00" byte when the configuration data cannot be
				// converted, so the attribute is always present.
				_sBuf = "00";
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to read Module configuration data!");
			}
			XmlElemModule.SetAttribute("configurationData", _sBuf);

			// create versioninformation element for Module type
            XmlElemVersionInformation = XmlDoc.CreateElement("fdt", "VersionInformation", "x-schema:FDTDataTypesSchema.xml");
			XmlElemModule.AppendChild(XmlElemVersionInformation);
			XmlElemVersionInformation.SetAttribute("name", objFDTModuleTypeName.DataItem_Value);
			// create a node for channel references
			_XmlElemChannelReferences =
                XmlDoc.CreateElement("fdt", "ChannelReferences", 
				"x-schema:FDTDataTypesSchema.xml");
			// One ChannelReference per channel, with idref set to the channel's Channel_Id, in the
			// table's enumeration order.
			XmlElemModule.AppendChild(_XmlElemChannelReferences);
            //create all channel reference elements and set references for them
            foreach (clsDataManagerChannel EachChannel in htFDTModuleChannels.Values)
			{
				_XmlElemChannelRef =
                    XmlDoc.CreateElement("fdt", "ChannelReference", 
                    "x-schema:FDTDataTypesSchema.xml");
				_XmlElemChannelReferences.AppendChild(_XmlElemChannelRef);
				_XmlElemChannelRef.SetAttribute("idref", EachChannel.Channel_Id);
			}
		}

		/// <summary>
		/// Handles the set operation of the Module data of the Configuration String.
		/// </summary>
        ///
        /// <param name="XmlElemModule">
        /// The module that has to be set.
        /// </param>
        internal bool IDtmParameter_SetModuleData(ref XmlElement XmlElemModule, XmlDocument XMLDataCache)
		{
			string _sValue = string.Empty;
            bool blVersionFound = false;
			//create namespace manager
			XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(XMLDataCache.NameTable);
			//add namespaces
            xmlNamespaceManager.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
			// The namespace manager uses the cache document's name table but is applied to nodes
			// of XmlElemModule.
			xmlNamespaceManager.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

			// identify type name
			XmlElement XmlElemVersionInformation = (XmlElement)XmlElemModule.SelectSingleNode("fdt:VersionInformation", xmlNamespaceManager);
			// Without VersionInformation the lookup value stays empty, and the type name
			// comparison below decides the result.
			if (XmlElemVersionInformation == null)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Missing element fdt:VersionInformationin module definition");
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to identify module type");
			}
			else
			{
				_sValue = objXMLHelper.Fetch_XmlAttributeValue(XmlElemVersionInformation, "name");
			}
			// Slot and id are stored only when the XML type name equals this module's type name.
			// The slot field is written directly, not through Module_Slot, so channel offsets are
			// not recomputed here.
			if (_sValue.Equals(objFDTModuleTypeName.DataItem_Value))
			{
                //set slot
				objFDTModuleSlot.DataItem_Value = objXMLHelper.Fetch_XmlAttributeValue(XmlElemModule, "slot");
				//set id
				strFDTModuleId = objXMLHelper.Fetch_XmlAttributeValue(XmlElemModule, "moduleId");
                blVersionFound = true;
			}
            return blVersionFound;
		}


		/// <summary>
        /// Calculate and set the bit offset of the module channels.
		/// </summary>
		internal void ModuleCfg_UpdateChannels()
		{
            clsDataManagerChannel Channel;
            clsDataManagerModule ConfModule;
			int intCounter = 0;
			
			// search for the last channel before this one in configuration
			
			intBitOffsetInput = 0;
			intBitOffsetOutput = 0;
			ConfModule = null;
			// A negative slot skips the search, so channels start at offset zero.
			if (Module_Slot >= 0)
			{
				foreach (clsDataManagerModule ConfiguredModule in objClsTkDispatcher.DataManagerInstance.Data_ConfiguredModules)
				{
					// Picks the configured module with the highest slot strictly below this one;
					// this module and any with an equal slot are excluded. For example, with slots
					// 1, 3 and 4 configured and this module at 4, slot 3 is chosen.
					if (ConfiguredModule.Module_Slot < Module_Slot && (ConfModule == null || ConfiguredModule.Module_Slot > ConfModule.Module_Slot))
					{
                        ConfModule = ConfiguredModule;
                        // The preceding module's end offsets are taken as this module's start
                        // offsets, so correct results need lower slots to be updated first.
                        intBitOffsetInput = ConfModule.Module_BitOffsetInput;
                        intBitOffsetOutput = ConfModule.Module_BitOffsetOutput;
                    }
				}
			}
			else
			{
				intBitOffsetInput = 0;
				intBitOffsetOutput = 0;
			}
			
			// number all channels in key order
			string[] HashArray = new string[htFDTModuleChannels.Count];
			// Copying the keys lets the loop look entries up and write them back without holding
			// the dictionary's own enumerator.
			htFDTModuleChannels.Keys.CopyTo(HashArray, 0);
			IEnumerator HashEnum = HashArray.GetEnumerator();
			while (HashEnum.MoveNext())
			{
				Channel = htFDTModuleChannels[HashEnum.Current.ToString()];
				// Channels are numbered from 1 in the copied key order.
				intCounter++;
				Channel.Channel_Number = intCounter;
				Channel.Channel_ModuleName = strFDTModuleName;
				// Throws FormatException if the slot value is not an integer.
				Channel.Channel_ModuleNumber = int.Parse(objFDTModuleSlot.DataItem_Value);
				// Input and output channels advance separate offsets. For example, starting at
				// input 16 and output 0, channels A (input, 8 bits), B (output, 4 bits) and C
				// (input, 8 bits) get positions 16, 0 and 24, which leaves the offsets at 32 and
				// 4.
				switch (Channel.Channel_SignalDirection)
				{
					case FdtParameterId.FDT_INPUT_SIGNAL : 
						ModuleCfg_UpdateChannelOffset(ref intBitOffsetInput, ref Channel);
						break;
					case FdtParameterId.FDT_OUTPUT_SIGNAL : 
						ModuleCfg_UpdateChannelOffset(ref intBitOffsetOutput, ref Channel);
						break;
					default:
						objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "The channel >>" + Channel.Channel_Name + "<< added to module >>" + strFDTModuleName + "<< does not contain a signal!");
						break;
				}
				htFDTModuleChannels[HashEnum.Current.ToString()] = Channel;
			}
			
		}

		private static void ModuleCfg_UpdateChannelOffset(ref int BitOffset, ref clsDataManagerChannel Channel)
		{

			// The channel gets the current offset, and the offset then moves past the channel's
			// signal length, so the ref value ends as the next free bit.
			Channel.Channel_BitPosition = BitOffset;
			BitOffset = BitOffset + Channel.Channel_SignalLength;
		}


		#region checked for VB6 Legacy

		private static bool IsNumeric(string NumberString)
		{
            int out0 = 0;
            // Uses Int32.TryParse with default styles and the current culture, so values outside
            // the Int32 range or with a decimal point count as not numeric.
            if (Int32.TryParse(NumberString, out out0))
            {
                return true;
            }
            else
            {
                return false;
            }
		}
		
		#endregion

	}
}
