/*
 * Declares the contract through which views read and write named applet items. A view registers at
 * an item by name and gets back an integer handle by ref, and later get and put calls use that
 * handle. For each number type, the members marked ComVisible(false) form a .NET-only set: a
 * getter with a bShadow flag, OldValue, Value and DBValue getters, and a Put with bCommit. The
 * fnc-prefixed members carry DispIds and are what COM clients reach through the dual dispatch
 * interface. Those members mirror the same pattern without DBValue or bCommit. Values come back
 * through ref or out arguments, and the GeneralCodes return carries the status, so check it before
 * using the value.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;
    
        /// AppletItemManager Class defines all methods for a given template method class implementation.
        /// The AppletItemManager represents an interface for accessing of the data of automatic entities.
        /// The goal of this component is to reduce the application dependencies about the different Communication-Services.
        [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
        [GuidAttribute("9394B9CB-BBD4-4E17-8702-92B699B83D16")]
        public interface IAppletItemManager
        {
            /// <summary>
            /// bShadow chooses the shadow copy in one call, while the OldValue, Value and DBValue
            /// variants below name the copy they read instead. The ref argument must be initialised
            /// by the caller, as C# requires for ref, even though it is only an output here.
            /// </summary>
            [ComVisible(false)]
            GeneralCodes GetBCD(int iAppletItemHandle, ref uint uiReturnValue, bool bShadow);

            /// <summary>
            /// Reads the item's previous value rather than its current one, through the same
            /// handle.
            /// </summary>
            [ComVisible(false)]
            GeneralCodes GetBCDOldValue(int iAppletItemHandle, ref uint uiReturnValue);

            [ComVisible(false)]
            GeneralCodes GetBCDValue(int iAppletItemHandle, ref uint uiReturnValue);

            /// <summary>
            /// The DBValue getters exist only in this .NET-only set; the fnc getters have no
            /// database variant.
            /// </summary>
            [ComVisible(false)]
            GeneralCodes GetBCDDBValue(int iAppletItemHandle, ref uint uiReturnValue);

            /// <summary>
            /// bCommit is the one difference from fncPutBCDValue, which takes no commit flag.
            /// </summary>
            [ComVisible(false)]
            GeneralCodes PutBCDValue(int iAppletItemHandle, uint uiValue, bool bCommit);

            /// <summary>
            /// Returns the value in an int, whereas the COM-visible fncGetUInt returns it in a
            /// double.
            /// </summary>
            [ComVisible(false)]
            GeneralCodes GetUInt(int iAppletItemHandle, ref int iReturnValue, bool bShadow);

            [ComVisible(false)]
            GeneralCodes GetUIntOldValue(int iAppletItemHandle, ref int iReturnValue);

            [ComVisible(false)]
            GeneralCodes GetUIntValue(int iAppletItemHandle, ref int iReturnValue);

            [ComVisible(false)]
            GeneralCodes GetUIntDBValue(int iAppletItemHandle, ref int iReturnValue);

            [ComVisible(false)]
            GeneralCodes PutUIntValue(int iAppletItemHandle, int iValue, bool bCommit);

            /// <summary>
            /// Uses short here, while the COM-visible fncGetInt uses int, so callers on the two
            /// sides handle different ranges.
            /// </summary>
            [ComVisible(false)]
            GeneralCodes GetInt(int iAppletItemHandle, ref short shReturnValue, bool bShadow);

            [ComVisible(false)]
            GeneralCodes GetIntOldValue(int iAppletItemHandle, ref short shReturnValue);

            [ComVisible(false)]
            GeneralCodes GetIntValue(int iAppletItemHandle, ref short shReturnValue);

            [ComVisible(false)]
            GeneralCodes GetIntDBValue(int iAppletItemHandle, ref short shReturnValue);

            [ComVisible(false)]
            GeneralCodes PutIntValue(int iAppletItemHandle, short shValue, bool bCommit);

            [ComVisible(false)]
            GeneralCodes GetDouble(int iAppletItemHandle, ref double dReturnValue, bool bShadow);

            [ComVisible(false)]
            GeneralCodes GetDoubleOldValue(int iAppletItemHandle, ref double dReturnValue);

            [ComVisible(false)]
            GeneralCodes GetDoubleValue(int iAppletItemHandle, ref double dReturnValue);

            [ComVisible(false)]
            GeneralCodes GetDoubleDBValue(int iAppletItemHandle, ref double dReturnValue);

            [ComVisible(false)]
            GeneralCodes PutDoubleValue(int iAppletItemHandle, int dValue, bool bCommit);

            [ComVisible(false)]
            GeneralCodes GetFloat(int iAppletItemHandle, ref float fReturnValue, bool bShadow);

            [ComVisible(false)]
            GeneralCodes GetFloatOldValue(int iAppletItemHandle, ref float fReturnValue);

            [ComVisible(false)]
            GeneralCodes GetFloatValue(int iAppletItemHandle, ref float fReturnValue);

            [ComVisible(false)]
            GeneralCodes GetFloatDBValue(int iAppletItemHandle, ref float fReturnValue);

            [ComVisible(false)]
            GeneralCodes PutFloatValue(int iAppletItemHandle, int fValue, bool bCommit);

            /// <summary>
            /// Booleans have no .NET-only getter in this interface; reading goes through
            /// fncGetBoolean and its Value and OldValue variants.
            /// </summary>
            [ComVisible(false)]
            GeneralCodes PutBooleanValue(int iAppletItemHandle, bool bValue, bool bCommit);

            /// <summary>
            /// The .NET-only array puts take byte[], while the matching COM members
            /// fncPutHartDateValue, fncPutOctetsValue and fncPutPCAValue take ref int[].
            /// </summary>
            [ComVisible(false)]
            GeneralCodes PutHartDateValue(int iAppletItemHandle, byte[] intArrayValue, bool bCommit);

            [ComVisible(false)]
            GeneralCodes PutOctetsValue(int iAppletItemHandle, byte[] intArrayValue, bool bCommit);

            [ComVisible(false)]
            GeneralCodes PutPCAValue(int iAppletItemHandle, byte[] intArrayValue, bool bCommit);

            [ComVisible(false)]
            GeneralCodes PutStringValue(int iAppletItemHandle, string sValue, bool bCommit);
            
            /// <summary>
            /// Looks an item up by name and returns it untyped as object.
            /// </summary>
            [DispId(1610809447)]
            object fncAdjustAppletItem(string sAppletItemName);
            
            /// <summary>
            /// The text conversion helpers fncAscii2Octets, fncAscii2String, fncOctets2Ascii and
            /// fncString2Ascii return int, not GeneralCodes, and deliver their result through a ref
            /// argument.
            /// </summary>
            [DispId(1610809451)]
            int fncAscii2Octets(string sIn, ref int[] intAr);

            [DispId(1610809450)]
            int fncAscii2String(string sIn, ref string sOut);

            [DispId(1610809452)]
            GeneralCodes fncGetAppletItemState(int lAppletItemHandle, ref AppletItemState enmState);

            /// <summary>
            /// Gives the value as text whatever its type, and fncPutValueAsString is the matching
            /// write.
            /// </summary>
            [DispId(1610809440)]
            GeneralCodes fncGetAsString(int lAppletItemHandle, ref string sRetValue, bool bShadow);

            [DispId(1610809441)]
            GeneralCodes fncGetAsStringOldValue(int lAppletItemHandle, ref string sRetValue);

            /// <summary>
            /// In all nine fnc get and put groups, the DispIds follow one offset pattern. For
            /// Float, the base is 1610809396, Value is 1610809397, OldValue is 1610809398 and Put
            /// is 1610809400. New members need DispIds that clash with none of these.
            /// </summary>
            [DispId(1610809402)]
            GeneralCodes fncGetBCD(int lAppletItemHandle, ref int lReturnValue, bool bShadow);

            [DispId(1610809404)]
            GeneralCodes fncGetBCDOldValue(int lAppletItemHandle, ref int lReturnValue);

            [DispId(1610809403)]
            GeneralCodes fncGetBCDValue(int lAppletItemHandle, ref int lReturnValue);

            [DispId(1610809432)]
            GeneralCodes fncGetBoolean(int lAppletItemHandle, ref bool bValue, bool bShadow);

            [DispId(1610809433)]
            GeneralCodes fncGetBooleanValue(int lAppletItemHandle, ref bool bValue);

            [DispId(1610809434)]
            GeneralCodes fncGetBooleanOldValue(int lAppletItemHandle, ref bool bValue);
            
            [DispId(1610809396)]
            GeneralCodes fncGetFloat(int lAppletItemHandle, ref float sngReturnValue, bool bShadow);

            [DispId(1610809398)]
            GeneralCodes fncGetFloatOldValue(int lAppletItemHandle, ref float sngReturnValue);

            [DispId(1610809397)]
            GeneralCodes fncGetFloatValue(int lAppletItemHandle, ref float sngReturnValue);

            /// <summary>
            /// The array-valued getters (HartDate, Octets, PCA) return their data in a ref int[],
            /// which the call may replace.
            /// </summary>
            [DispId(1610809420)]
            GeneralCodes fncGetHartDate(int lAppletItemHandle, ref int[] intReturnArrayValue, bool bShadow);

            [DispId(1610809422)]
            GeneralCodes fncGetHartDateOldValue(int lAppletItemHandle, ref int[] intReturnArrayValue);

            [DispId(1610809421)]
            GeneralCodes fncGetHartDateValue(int lAppletItemHandle, ref int[] intReturnArrayValue);

            [DispId(1610809390)]
            GeneralCodes fncGetInt(int lAppletItemHandle, ref int lReturnValue, bool bShadow);

            [DispId(1610809392)]
            GeneralCodes fncGetIntOldValue(int lAppletItemHandle, ref int lReturnValue);

            [DispId(1610809391)]
            GeneralCodes fncGetIntValue(int lAppletItemHandle, ref int lReturnValue);
            
            [DispId(1610809408)]
            GeneralCodes fncGetOctets(int lAppletItemHandle, ref int[] intReturnArrayValue, bool bShadow);

            [DispId(1610809410)]
            GeneralCodes fncGetOctetsOldValue(int lAppletItemHandle, ref int[] intReturnArrayValue);

            [DispId(1610809409)]
            GeneralCodes fncGetOctetsValue(int lAppletItemHandle, ref int[] intReturnArrayValue);
            
            [DispId(1610809414)]
            GeneralCodes fncGetPCA(int lAppletItemHandle, ref int[] intReturnArrayValue, bool bShadow);

            [DispId(1610809416)]
            GeneralCodes fncGetPCAOldValue(int lAppletItemHandle, ref int[] intReturnArrayValue);

            [DispId(1610809415)]
            GeneralCodes fncGetPCAValue(int lAppletItemHandle, ref int[] intReturnArrayValue);

            /// <summary>
            /// Returns an IView found by its name rather than an item value.
            /// </summary>
            [DispId(1610809518)]
            IView fncGetStartAlwaysView(string StartAlwaysViewname);

            [DispId(1610809426)]
            GeneralCodes fncGetString(int lAppletItemHandle, ref string sValue, bool bShadow);

            [DispId(1610809428)]
            GeneralCodes fncGetStringOldValue(int lAppletItemHandle, ref string sValue);

            [DispId(1610809427)]
            GeneralCodes fncGetStringValue(int lAppletItemHandle, ref string sValue);

            [DispId(1610809384)]
            GeneralCodes fncGetUInt(int lAppletItemHandle, ref double dblReturnValue, bool bShadow);

            [DispId(1610809386)]
            GeneralCodes fncGetUIntOldValue(int lAppletItemHandle, ref double dblReturnValue);

            [DispId(1610809385)]
            GeneralCodes fncGetUIntValue(int lAppletItemHandle, ref double dblReturnValue);
            
            [DispId(1610809449)]
            int fncOctets2Ascii(ref int[] intArrayValue, ref string sOut);
            
            /// <summary>
            /// The fnc puts write without a bCommit flag, unlike the .NET-only puts.
            /// </summary>
            [DispId(1610809406)]
            GeneralCodes fncPutBCDValue(int lAppletItemHandle, int lValue);

            [DispId(1610809436)]
            GeneralCodes fncPutBooleanValue(int lAppletItemHandle, bool bValue);

            [DispId(1610809400)]
            GeneralCodes fncPutFloatValue(int lAppletItemHandle, float sngValue);

            [DispId(1610809424)]
            GeneralCodes fncPutHartDateValue(int lAppletItemHandle, ref int[] intArrayValue);

            [DispId(1610809394)]
            GeneralCodes fncPutIntValue(int lAppletItemHandle, int lValue);

            [DispId(1610809412)]
            GeneralCodes fncPutOctetsValue(int lAppletItemHandle, ref int[] intArrayValue);

            [DispId(1610809418)]
            GeneralCodes fncPutPCAValue(int lAppletItemHandle, ref int[] intArrayValue);

            [DispId(1610809430)]
            GeneralCodes fncPutStringValue(int lAppletItemHandle, string sValue);

            [DispId(1610809388)]
            GeneralCodes fncPutUIntValue(int lAppletItemHandle, double dblValue);

            [DispId(1610809439)]
            GeneralCodes fncPutValueAsString(int lAppletItemHandle, string sNewValue);

            /// <summary>
            /// Registers a whole view object; fncUnRegisterView takes the same IView to remove it.
            /// </summary>
            [DispId(1610809358)]
            GeneralCodes fncRegisterView(IView clsView);

            /// <summary>
            /// Registers a view, by its handle, at an item given by name. The item handle used by
            /// all get and put calls comes back in lAppletItemHandle. lUserlong and the short
            /// iUpdateInterval are passed through with the registration, and bShadow picks the
            /// shadow copy for this registration.
            /// </summary>
            [DispId(1610809376)]
            GeneralCodes fncRegisterViewAtAppletItem(string sAppletItemName, bool bShadow, int lViewHandle, ref int lAppletItemHandle, int lUserlong, short iUpdateInterval);
            
            //RegisterViewAtAppletItemWithPriority
             GeneralCodes fncRegisterViewAtAppletItemWithPriority(string sAppletItemName, bool bShadow, int lViewHandle, ref int lAppletItemHandle, int lUserlong, short iUpdateInterval, CommunicationPriority priority);
                      

            /// <summary>
            /// Takes the same arguments as fncRegisterViewAtAppletItem but has its own DispId; the
            /// WithPriority overload above adds only a CommunicationPriority.
            /// </summary>
            [DispId(1610809377)]
            GeneralCodes fncRegisterViewAtAppletItemEx(string sAppletItemName, bool bShadow, int lViewHandle, ref int lAppletItemHandle, int lUserlong, short iUpdateInterval);

            //RegisterViewAtAppletItemExWithPriority
            GeneralCodes fncRegisterViewAtAppletItemExWithPriority(string sAppletItemName, bool bShadow, int lViewHandle, ref int lAppletItemHandle, int lUserlong, short iUpdateInterval, CommunicationPriority priority);


            /// <summary>
            /// Passes the view by ref, so the callee may replace the caller's reference.
            /// </summary>
            [DispId(1610809457)]
            GeneralCodes fncRegisterViewbyRef(ref IView clsView);


            GeneralCodes fncStartFormbyRef(ref IView vViewClass, string sViewname);
          

            /// <summary>
            /// bNewValue sets or clears the given AppletItemState on the item, and
            /// fncGetAppletItemState reads it back.
            /// </summary>
            [DispId(1610809453)]
            GeneralCodes fncSetAppletItemState(int lAppletItemHandle, AppletItemState enmState, bool bNewValue);
            
              GeneralCodes fncSaveParameterToDataBase(int lAppletItemHandle);


            /// <summary>
            /// Starts a view given only its class name as a string.
            /// </summary>
            [DispId(1610809367)]
            GeneralCodes fncStartView(string sViewClass);

            [DispId(1610809448)]
            int fncString2Ascii(string sIn, ref string sOut);

            [DispId(1610809360)]
            GeneralCodes fncUnRegisterView(IView clsView);

            /// <summary>
            /// Unlike registration, this takes the view handle as object and returns int rather
            /// than GeneralCodes. bShadowValue must name the same copy the view registered for.
            /// </summary>
            [DispId(1610809378)]
            int fncUnRegisterViewAtAppletItem(object lViewHandle, int lAppletItemHandle, bool bShadowValue);

            /// <summary>
            /// Hidden from COM; IDDManager is itself marked ComVisible(false), so COM clients use
            /// the untyped DDManagInstance below instead.
            /// </summary>
            [ComVisible(false)]
            IDDManager DDManagInst { get; }

            [DispId(1610809379)]
            object DDManagInstance { get; }

            [ComVisible(false)]
            IApplet prpApplet { get; }


            /// <summary>
            /// The incremented value comes back through lReturnValue, and the GeneralCodes return
            /// reports success.
            /// </summary>
            [DispId(1610809381)]//incrementIntValue
             GeneralCodes fncIncrementIntValue(int lAppletItemHandle, ref int lReturnValue);

             [DispId(1610809382)]//decrementIntValue
             GeneralCodes fncDecrementIntValue(int lAppletItemHandle, ref int lReturnValue);

             /// <summary>
             /// Maps an item name to its handle without registering a view; GetItemName below maps
             /// a handle back to its name.
             /// </summary>
             [ComVisible(false)]
             GeneralCodes GetItemHandle(string sItemName, out int iAppletHandle);

             [ComVisible(false)]
             GeneralCodes GetItemName(int iAppletHandle, out string sItemName);
        }
    
}
