/*
 * Reads an FDT user information XML document and maps its userLevel attribute both to the DTM's
 * own level and to the FDT user level kept in Publics. For every level except observer, it then
 * writes that level and the OEM service state into private applet items. Instance_Setup is the
 * entry point: it holds the applet's item manager only while Update_UserLevel and then
 * Update_OemService run, and the second runs only if the first found its item. Instance_Destroy
 * drops all references, after which the object cannot be set up again.
 */
using System;
using DRAVEVIO.DTM500.Library;
using System.Xml;

namespace GaldeFen
{
    internal sealed class clsUserLevel
    {
        #region Members
        private Debugging objDebugging = Debugging.GetInstance;
        private Publics objPublics = Publics.Instance;
        private XMLHelper objXMLHelper = XMLHelper.Instance;

        /// <summary>
        /// These values are compared against and written numerically into the OEMService applet
        /// item, so their numbers must stay as they are.
        /// </summary>
        private enum OemStates
        {
            OEM_not_supported = 0,
            OEM_suported = 1,
            OEM_request_login = 2,
            OEM_accepted = 3
        }
        private OemStates enmOemService;

        /// <summary>
        /// Its numeric value is what Update_UserLevel writes into the UserLevel applet item.
        /// </summary>
        private SV4USER enmUserLevel;
        private const string FDT_USER_MAINTENANCE = "maintenance";
        private const string FDT_USER_OBSERVER = "observer";
        private const string FDT_USER_OPERATOR = "operator";
        private const string FDT_USER_PLANNINGENGINEER = "planningEngineer";
        private const string XML_ATTRIBUTE_OEMSERVICE = "oemService";

        /// <summary>
        /// Non-null only while Instance_Setup runs the two update methods, both of which depend on
        /// it.
        /// </summary>
        private IAppletItemManager objAppletItemManager;
        #endregion

        #region Internal methodes

        internal bool Instance_Setup(IApplet AppletInst, System.Xml.XmlDocument UserInfoXmlDoc)
        {
            bool blnValue = false;
            string strValue;
            System.Xml.XmlDocument objXmlDocDefault = null;

            // The query runs on objXmlDocDefault as prepared by Load_XmlDoc. If loading fails,
            // nothing is mapped and false is returned.
            if (objXMLHelper.Load_XmlDoc(ref UserInfoXmlDoc, ref objXmlDocDefault))
            {
                System.Xml.XmlNamespaceManager objNsMgr = new System.Xml.XmlNamespaceManager(objXmlDocDefault.NameTable);
                // The XPath below uses these prefixes, so the element is found only when it is in
                // the dtmi schema namespace.
                objNsMgr.AddNamespace("dtmi", "x-schema:FDTUserInformationSchema.xml");
                objNsMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                string strXpath;
                strXpath = "/dtmi:FDT/dtmi:FDTUserInformation";
                XmlElement objXmlElement = (XmlElement)objXmlDocDefault.SelectSingleNode(strXpath, objNsMgr);
                if (objXmlElement != null)
                {
                    strValue = objXMLHelper.Fetch_XmlAttributeValue(objXmlElement, "userLevel");
                    objDebugging.TraceMessage(TraceLvl.TRC_INFO, "FDT User = " + strValue);
                    // Observer returns true without any applet writes. Maintenance, operator and
                    // planning engineer go on to the updates below. An unknown value is treated as
                    // observer but traced as an error, and because blnValue stays false the method
                    // returns false.
                    switch (strValue)
                    {
                        case FDT_USER_MAINTENANCE:
                            enmUserLevel = SV4USER.MAINTENANCE;
                            objPublics.enmFdtUserLevel = FdtUserLevel.UserMaintenance;
                            objDebugging.TraceMessage(TraceLvl.TRC_INFO, "User mapped to: Maintenance");
                            break;
                        case FDT_USER_OBSERVER:
                            enmUserLevel = SV4USER.OBSERVER;
                            objPublics.enmFdtUserLevel = FdtUserLevel.UserObserve;
                            blnValue = true;
                            objDebugging.TraceMessage(TraceLvl.TRC_INFO, "User mapped to: Observer");
                            break;
                        case FDT_USER_OPERATOR:
                            enmUserLevel = SV4USER.OPERATOR;
                            objPublics.enmFdtUserLevel = FdtUserLevel.UserOperate;
                            objDebugging.TraceMessage(TraceLvl.TRC_INFO, "User mapped to: Operator");
                            break;
                        case FDT_USER_PLANNINGENGINEER:
                            enmUserLevel = SV4USER.PLANNINGENGINEER;
                            objPublics.enmFdtUserLevel = FdtUserLevel.UserPlanningEngineer;
                            objDebugging.TraceMessage(TraceLvl.TRC_INFO, "User mapped to: PlanningEngineer");
                            break;
                        default:
                            objPublics.enmFdtUserLevel = FdtUserLevel.UserObserve;
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Attribute userLevel contains invalid data :" + strValue);
                            enmUserLevel = SV4USER.OBSERVER;
                            break;
                    }

                    // Observer, including the unknown-value case, skips the applet items entirely.
                    if (enmUserLevel != SV4USER.OBSERVER)
                    {
                        enmOemService = OemStates.OEM_not_supported;
                        // Only the exact attribute text "1" requests the OEM login; any other text
                        // means not supported.
                        if (objXMLHelper.Fetch_XmlAttributeValue(objXmlElement, XML_ATTRIBUTE_OEMSERVICE).Equals("1"))
                            enmOemService = OemStates.OEM_request_login;
                        objAppletItemManager = AppletInst.AppletItemManagerInstance;
                        // The OEM update runs only when the user level handle was found. The
                        // result reflects the handle lookups, not whether the writes succeeded.
                        GeneralCodes glRetVal = Update_UserLevel();
                        if (glRetVal == GeneralCodes.S_OK)
                            glRetVal = Update_OemService();

                        // Released again so the item manager is held only during setup.
                        objAppletItemManager = null;
                        blnValue = glRetVal == GeneralCodes.S_OK;
                    }
                }
                else objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "UserLevel.Instance_Setup() - Element FDTUserInformation not found!");
            }

            return blnValue;
        }

        /// <summary>
        /// After this, Instance_Setup would fail because the XML helper and debugging references
        /// are null.
        /// </summary>
        internal void Instance_Destroy()
        {
            objAppletItemManager = null;
            objDebugging = null;
            objPublics = null;
            objXMLHelper = null;
        }

        #endregion

        #region Private methodes

        /// <summary>
        /// Acts only when a login was requested: it reads the item and changes 1 (supported) to 2
        /// (request login). A current 0 or 3 is left as is, so an item already at 3 stays 3. Read
        /// and write failures are only traced, and the returned code reflects only the handle
        /// lookup.
        /// </summary>
        private GeneralCodes Update_OemService()
        {
            int intOemServiceHdl = -1;
            GeneralCodes glRetVal = objAppletItemManager.GetItemHandle("&&private&&OEMService", out intOemServiceHdl);
            if (GeneralCodes.S_OK == glRetVal)
            {
                double dblValue = 0;
                if (enmOemService == OemStates.OEM_request_login)
                {
                    if (GeneralCodes.S_OK == objAppletItemManager.fncGetUIntValue(intOemServiceHdl, ref dblValue))
                    {
                        // Automaton: it was set to 1(supported) --> set it to 2(request login)
                        if (Convert.ToInt32(dblValue) == (int)OemStates.OEM_suported)
                            if (GeneralCodes.S_OK != objAppletItemManager.fncPutUIntValue(intOemServiceHdl, Convert.ToUInt32(OemStates.OEM_request_login)))
                                objDebugging.TraceMessage(TraceLvl.TRC_INFO, "Writing AppletItem &&private&&OEMService failed!");
                    }
                    else
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO, "Reading AppletItem &&private&&OEMService failed!");
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "GetItemHandle for AppletItem &&private&&OEMService failed!");
            return glRetVal;
        }

        /// <summary>
        /// Writes the numeric value of enmUserLevel. A failed write is traced, but the method still
        /// returns the successful handle lookup result.
        /// </summary>
        private GeneralCodes Update_UserLevel()
        {
            int intUserLevelHdl = -1;
            GeneralCodes glRetVal = objAppletItemManager.GetItemHandle("&&private&&UserLevel", out intUserLevelHdl);
            if (GeneralCodes.S_OK == glRetVal)
            {
                if (GeneralCodes.S_OK != objAppletItemManager.fncPutUIntValue(intUserLevelHdl, Convert.ToUInt32(enmUserLevel)))
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Writing AppletItem &&private&&UserLevel failed!");
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "GetItemHandle for AppletItem &&private&&UserLevel failed!");
            return glRetVal;
        }

        #endregion Private methodes
    }
}
