/*
 * Holds one user-message element as text fields plus presence flags. LoadElement fills them from
 * an XmlNode's attributes and child elements, and StoreElement writes them back. The enum-typed
 * properties keep no enum state: each setter turns the enum into its attribute text and each
 * getter parses that text again through the paired StrToEnum/EnumToStr helpers. A flag is set for
 * each attribute by its setter, or by LoadElement when the attribute exists, and StoreElement
 * passes each flag to CXML_Helper with its value. TextLine and DtmVariable children are loaded
 * into ArrayLists of CXML_TextLine and CXML_DtmVariable and handed back whole to
 * CXML_Helper.CreateElements.
 */
using System;
using System.Collections;
using System.Xml;
using System.Globalization;

namespace DRAVEVIO.DTM500.Library
{
    public class CXML_FDTUserMessage
    {
        #region Enumerations
        /// <summary>
        /// Maps messageType text to the enum by exact, case-sensitive match; any other text,
        /// including empty or null, gives fdt_messageType_Ndef, so "MessageStop" yields Ndef while
        /// "messageStop" yields fdt_messageStop.
        /// </summary>
        private static Fdt_messageType StrToEnum_messageType(string str_messageType)
        {
            Fdt_messageType enum_messageType;
            switch (str_messageType)
            {
                case "messageExclamation":
                    enum_messageType = Fdt_messageType.fdt_messageExclamation;
                    break;
                case "messageInformation":
                    enum_messageType = Fdt_messageType.fdt_messageInformation;
                    break;
                case "messageQuestion":
                    enum_messageType = Fdt_messageType.fdt_messageQuestion;
                    break;
                case "messageStop":
                    enum_messageType = Fdt_messageType.fdt_messageStop;
                    break;
                default:
                    enum_messageType = Fdt_messageType.fdt_messageType_Ndef;
                    break;
            }
            return enum_messageType;
        }
        /// <summary>
        /// Inverse of StrToEnum_messageType; Ndef and any value outside the four named members give
        /// an empty string, so a setter given Ndef stores "" and still marks the attribute as
        /// present.
        /// </summary>
        private static string EnumToStr_messageType(Fdt_messageType enum_messageType)
        {
            string str_messageType = string.Empty;
            switch (enum_messageType)
            {
                case Fdt_messageType.fdt_messageExclamation:
                    str_messageType = "messageExclamation";
                    break;
                case Fdt_messageType.fdt_messageInformation:
                    str_messageType = "messageInformation";
                    break;
                case Fdt_messageType.fdt_messageQuestion:
                    str_messageType = "messageQuestion";
                    break;
                case Fdt_messageType.fdt_messageStop:
                    str_messageType = "messageStop";
                    break;
                default:
                    str_messageType = "";
                    break;
            }
            return str_messageType;
        }
        /// <summary>
        /// Same exact-text matching for messageButtons: six button-set names map to their members
        /// and anything else to fdt_messageButtons_Ndef, which is member zero of Fdt_messageButton
        /// and so also its default value.
        /// </summary>
        private static Fdt_messageButton StrToEnum_messageButtons(string str_messageButtons)
        {
            Fdt_messageButton enum_messageButtons;
            switch (str_messageButtons)
            {
                case "buttonsAbortRetryIgnore":
                    enum_messageButtons = Fdt_messageButton.fdt_buttonsAbortRetryIgnore;
                    break;
                case "buttonsOk":
                    enum_messageButtons = Fdt_messageButton.fdt_buttonsOk;
                    break;
                case "buttonsOkCancel":
                    enum_messageButtons = Fdt_messageButton.fdt_buttonsOkCancel;
                    break;
                case "buttonsRetryCancel":
                    enum_messageButtons = Fdt_messageButton.fdt_buttonsRetryCancel;
                    break;
                case "buttonsYesNo":
                    enum_messageButtons = Fdt_messageButton.fdt_buttonsYesNo;
                    break;
                case "buttonsYesNoCancel":
                    enum_messageButtons = Fdt_messageButton.fdt_buttonsYesNoCancel;
                    break;
                default:
                    enum_messageButtons = Fdt_messageButton.fdt_messageButtons_Ndef;
                    break;
            }
            return enum_messageButtons;
        }
        /// <summary>
        /// For each of the six named members the text returned parses back to the same member, e.g.
        /// fdt_buttonsYesNo gives "buttonsYesNo" and back; Ndef gives "".
        /// </summary>
        private static string EnumToStr_messageButtons(Fdt_messageButton enum_messageButtons)
        {
            string str_messageButtons = string.Empty;
            switch (enum_messageButtons)
            {
                case Fdt_messageButton.fdt_buttonsAbortRetryIgnore:
                    str_messageButtons = "buttonsAbortRetryIgnore";
                    break;
                case Fdt_messageButton.fdt_buttonsOk:
                    str_messageButtons = "buttonsOk";
                    break;
                case Fdt_messageButton.fdt_buttonsOkCancel:
                    str_messageButtons = "buttonsOkCancel";
                    break;
                case Fdt_messageButton.fdt_buttonsRetryCancel:
                    str_messageButtons = "buttonsRetryCancel";
                    break;
                case Fdt_messageButton.fdt_buttonsYesNo:
                    str_messageButtons = "buttonsYesNo";
                    break;
                case Fdt_messageButton.fdt_buttonsYesNoCancel:
                    str_messageButtons = "buttonsYesNoCancel";
                    break;
                default:
                    str_messageButtons = "";
                    break;
            }
            return str_messageButtons;
        }
        /// <summary>
        /// Default-button text uses single-button names (buttonOk, not buttonsOk), so a
        /// messageButtons value such as "buttonsOk" passed here gives fdt_messageDefault_Ndef.
        /// </summary>
        private static Fdt_messageDefault StrToEnum_messageDefault(string str_messageDefault)
        {
            Fdt_messageDefault enum_messageDefault;
            switch (str_messageDefault)
            {
                case "buttonAbort":
                    enum_messageDefault = Fdt_messageDefault.fdt_buttonAbort;
                    break;
                case "buttonRetry":
                    enum_messageDefault = Fdt_messageDefault.fdt_buttonRetry;
                    break;
                case "buttonIgnore":
                    enum_messageDefault = Fdt_messageDefault.fdt_buttonIgnore;
                    break;
                case "buttonOk":
                    enum_messageDefault = Fdt_messageDefault.fdt_buttonOk;
                    break;
                case "buttonCancel":
                    enum_messageDefault = Fdt_messageDefault.fdt_buttonCancel;
                    break;
                case "buttonYes":
                    enum_messageDefault = Fdt_messageDefault.fdt_buttonYes;
                    break;
                case "buttonNo":
                    enum_messageDefault = Fdt_messageDefault.fdt_buttonNo;
                    break;
                default:
                    enum_messageDefault = Fdt_messageDefault.fdt_messageDefault_Ndef;
                    break;
            }
            return enum_messageDefault;
        }
        /// <summary>
        /// Returns the single-button name for each of the seven members and "" for Ndef or any
        /// other value.
        /// </summary>
        private static string EnumToStr_messageDefault(Fdt_messageDefault enum_messageDefault)
        {
            string str_messageDefault = string.Empty;
            switch (enum_messageDefault)
            {
                case Fdt_messageDefault.fdt_buttonAbort:
                    str_messageDefault = "buttonAbort";
                    break;
                case Fdt_messageDefault.fdt_buttonRetry:
                    str_messageDefault = "buttonRetry";
                    break;
                case Fdt_messageDefault.fdt_buttonIgnore:
                    str_messageDefault = "buttonIgnore";
                    break;
                case Fdt_messageDefault.fdt_buttonOk:
                    str_messageDefault = "buttonOk";
                    break;
                case Fdt_messageDefault.fdt_buttonCancel:
                    str_messageDefault = "buttonCancel";
                    break;
                case Fdt_messageDefault.fdt_buttonYes:
                    str_messageDefault = "buttonYes";
                    break;
                case Fdt_messageDefault.fdt_buttonNo:
                    str_messageDefault = "buttonNo";
                    break;
                default:
                    str_messageDefault = "";
                    break;
            }
            return str_messageDefault;
        }
        /// <summary>
        /// Result text shares the seven button names with StrToEnum_messageDefault and adds
        /// "nobutton", which maps to fdt_res_nobutton here but would map to fdt_messageDefault_Ndef
        /// there.
        /// </summary>
        private static Fdt_resultMessage StrToEnum_resultMessage(string str_resultMessage)
        {
            Fdt_resultMessage enum_resultMessage;
            switch (str_resultMessage)
            {
                case "nobutton":
                    enum_resultMessage = Fdt_resultMessage.fdt_res_nobutton;
                    break;
                case "buttonAbort":
                    enum_resultMessage = Fdt_resultMessage.fdt_res_buttonAbort;
                    break;
                case "buttonRetry":
                    enum_resultMessage = Fdt_resultMessage.fdt_res_buttonRetry;
                    break;
                case "buttonIgnore":
                    enum_resultMessage = Fdt_resultMessage.fdt_res_buttonIgnore;
                    break;
                case "buttonOk":
                    enum_resultMessage = Fdt_resultMessage.fdt_res_buttonOk;
                    break;
                case "buttonCancel":
                    enum_resultMessage = Fdt_resultMessage.fdt_res_buttonCancel;
                    break;
                case "buttonYes":
                    enum_resultMessage = Fdt_resultMessage.fdt_res_buttonYes;
                    break;
                case "buttonNo":
                    enum_resultMessage = Fdt_resultMessage.fdt_res_buttonNo;
                    break;
                default:
                    enum_resultMessage = Fdt_resultMessage.fdt_res_resultMessage_Ndef;
                    break;
            }
            return enum_resultMessage;
        }
        /// <summary>
        /// Inverse of StrToEnum_resultMessage; "nobutton" round-trips here, and Ndef gives "".
        /// </summary>
        private static string EnumToStr_resultMessage(Fdt_resultMessage enum_resultMessage)
        {
            string str_resultMessage = string.Empty;
            switch (enum_resultMessage)
            {
                case Fdt_resultMessage.fdt_res_nobutton:
                    str_resultMessage = "nobutton";
                    break;
                case Fdt_resultMessage.fdt_res_buttonAbort:
                    str_resultMessage = "buttonAbort";
                    break;
                case Fdt_resultMessage.fdt_res_buttonRetry:
                    str_resultMessage = "buttonRetry";
                    break;
                case Fdt_resultMessage.fdt_res_buttonIgnore:
                    str_resultMessage = "buttonIgnore";
                    break;
                case Fdt_resultMessage.fdt_res_buttonOk:
                    str_resultMessage = "buttonOk";
                    break;
                case Fdt_resultMessage.fdt_res_buttonCancel:
                    str_resultMessage = "buttonCancel";
                    break;
                case Fdt_resultMessage.fdt_res_buttonYes:
                    str_resultMessage = "buttonYes";
                    break;
                case Fdt_resultMessage.fdt_res_buttonNo:
                    str_resultMessage = "buttonNo";
                    break;
                default:
                    str_resultMessage = "";
                    break;
            }
            return str_resultMessage;
        }
        /// <summary>
        /// Four status words map to members; any other text, including differently cased text,
        /// gives fdt_resultStatus_Ndef.
        /// </summary>
        private static Fdt_resultStatus StrToEnum_resultStatus(string str_resultStatus)
        {
            Fdt_resultStatus enum_resultStatus;
            switch (str_resultStatus)
            {
                case "notSupported":
                    enum_resultStatus = Fdt_resultStatus.fdt_notSupported;
                    break;
                case "denied":
                    enum_resultStatus = Fdt_resultStatus.fdt_denied;
                    break;
                case "systemResponse":
                    enum_resultStatus = Fdt_resultStatus.fdt_systemResponse;
                    break;
                case "ok":
                    enum_resultStatus = Fdt_resultStatus.fdt_ok;
                    break;
                default:
                    enum_resultStatus = Fdt_resultStatus.fdt_resultStatus_Ndef;
                    break;
            }
            return enum_resultStatus;
        }
        /// <summary>
        /// Ndef and unnamed values become "", as with the other EnumToStr helpers.
        /// </summary>
        private static string EnumToStr_resultStatus(Fdt_resultStatus enum_resultStatus)
        {
            string str_resultStatus = string.Empty;
            switch (enum_resultStatus)
            {
                case Fdt_resultStatus.fdt_notSupported:
                    str_resultStatus = "notSupported";
                    break;
                case Fdt_resultStatus.fdt_denied:
                    str_resultStatus = "denied";
                    break;
                case Fdt_resultStatus.fdt_systemResponse:
                    str_resultStatus = "systemResponse";
                    break;
                case Fdt_resultStatus.fdt_ok:
                    str_resultStatus = "ok";
                    break;
                default:
                    str_resultStatus = "";
                    break;
            }
            return str_resultStatus;
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Only nodeId and helpContext have typed fields in this region; the other attribute values
        /// are kept as strings in the Elements region.
        /// </summary>
        private string m_str_nodeId = string.Empty;
        /// <summary>
        /// new double() is 0.0, and StoreElement writes helpContext only when it is above zero, so
        /// this initial value is not emitted.
        /// </summary>
        private double m_dbl_helpContext = new double();
        /// <summary>
        /// Each flag records that its attribute was set, either by a property setter or by
        /// LoadElement finding it, and is passed to CXML_Helper in StoreElement; nothing in this
        /// class resets a flag to false.
        /// </summary>
        private bool m_bln_nodeIdFlag = false;
        private bool m_bln_messageTypeFlag = false;
        private bool m_bln_messageButtonsFlag = false;
        private bool m_bln_messageDefaultFlag = false;
        private bool m_bln_titleFlag = false;
        private bool m_bln_helpFileFlag = false;
        private bool m_bln_helpContextFlag = false;
        private bool m_bln_resultMessageFlag = false;
        private bool m_bln_resultStatusFlag = false;
        #endregion

        #region Elements
        /// <summary>
        /// Enum-valued attributes are kept as raw text, so text that LoadElement reads and no enum
        /// matches is still written back unchanged by StoreElement, while the enum getter reports
        /// Ndef for it.
        /// </summary>
        string m_str_messageType = string.Empty;
        string m_str_messageButtons = string.Empty;
        string m_str_messageDefault = string.Empty;
        string m_str_title = string.Empty;
        string m_str_helpFile = string.Empty;
        /// <summary>
        /// Children loaded by LoadElement are appended to these lists, so calling it twice on the
        /// same instance lists each child twice.
        /// </summary>
        ArrayList m_col_TextLine = new ArrayList();
        ArrayList m_col_DtmVariable = new ArrayList();
        string m_str_resultMessage = string.Empty;
        string m_str_resultStatus = string.Empty;
        #endregion
        
       
        /// <summary>
        /// No access modifier, so private; the value normally comes from LoadElement reading the
        /// qualified fdt:nodeId attribute.
        /// </summary>
        string nodeId
        {
            set
            {
                m_str_nodeId = value;
                m_bln_nodeIdFlag = true;
            }
            get
            {
                return m_str_nodeId;
            }
        }
        /// <summary>
        /// Example: setting fdt_messageQuestion stores "messageQuestion" and sets the flag; each
        /// read converts the text again rather than caching an enum.
        /// </summary>
        internal Fdt_messageType MessageType
        {
            set
            {
                m_str_messageType = EnumToStr_messageType(value);
                m_bln_messageTypeFlag = true;
            }
            get
            {
                return StrToEnum_messageType(m_str_messageType);
            }
        }
        internal Fdt_messageButton messageButtons
        {
            set
            {
                m_str_messageButtons = EnumToStr_messageButtons(value);
                m_bln_messageButtonsFlag = true;
            }
            get
            {
                return StrToEnum_messageButtons(m_str_messageButtons);
            }
        }
        internal Fdt_messageDefault MessageDefault
        {
            set
            {
                m_str_messageDefault = EnumToStr_messageDefault(value);
                m_bln_messageDefaultFlag = true;
            }
            get
            {
                return StrToEnum_messageDefault(m_str_messageDefault);
            }
        }
        internal string title
        {
            set
            {
                m_str_title = value;
                m_bln_titleFlag = true;
            }
            get
            {
                return m_str_title;
            }
        }
        /// <summary>
        /// Setting an empty name still sets the flag, but StoreElement skips helpFile while the
        /// string is null or empty.
        /// </summary>
        internal string helpFile
        {
            set
            {
                m_str_helpFile = value;
                m_bln_helpFileFlag = true;
            }
            get
            {
                return m_str_helpFile;
            }
        }
        /// <summary>
        /// Setting 0 or a negative value sets the flag, but StoreElement writes nothing for it.
        /// </summary>
        internal double helpContext
        {
            set
            {
                m_dbl_helpContext = value;
                m_bln_helpContextFlag = true;
            }
            get
            {
                return m_dbl_helpContext;
            }
        }
        /// <summary>
        /// The setter swaps the whole list and has no flag; StoreElement passes whichever list is
        /// current to CreateElements.
        /// </summary>
        internal ArrayList textline
        {
            set
            {
                m_col_TextLine = value;
            }
            get
            {
                return m_col_TextLine;
            }
        }
        internal ArrayList DtmVariable
        {
            set
            {
                m_col_DtmVariable = value;
            }
            get
            {
                return m_col_DtmVariable;
            }
        }
        /// <summary>
        /// Unlike MessageDefault, this accepts fdt_res_nobutton and stores "nobutton".
        /// </summary>
        internal Fdt_resultMessage resultMessage
        {
            set
            {
                m_str_resultMessage = EnumToStr_resultMessage(value);
                m_bln_resultMessageFlag = true;
            }
            get
            {
                return StrToEnum_resultMessage(m_str_resultMessage);
            }
        }
        /// <summary>
        /// No access modifier, so only this class can read or set the status through the enum.
        /// </summary>
        Fdt_resultStatus resultStatus
        {
            set
            {
                m_str_resultStatus = EnumToStr_resultStatus(value);
                m_bln_resultStatusFlag = true;
            }
            get
            {
                return StrToEnum_resultStatus(m_str_resultStatus);
            }
        }

        #region Operations
        /// <summary>
        /// Reads each known attribute by name and marks its flag when present, then collects
        /// TextLine and DtmVariable descendants. On any exception the error is traced and the
        /// method returns without rethrowing, keeping whatever was read before the failure.
        /// </summary>
        public void LoadElement(XmlNode p_xmlNode)
        {
            CXML_Helper c_convert;
            XmlNodeList xnl_nodelist = null;
            XmlNode xn_node;
            int i;


            try
            {
                // The manager binds the abc and fdt prefixes to the schema URIs so that
                // SelectNodes can match namespaced children; the new document only supplies the
                // name table.
                XmlDocument doc = new XmlDocument();
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);

                // add here the namespace
                nsmgr.AddNamespace("abc", "x-schema:FDTUserMessageSchema.xml");
                nsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                // Looked up by its qualified name fdt:nodeId, whereas the other attributes are
                // looked up by bare names.
                xn_node = p_xmlNode.Attributes.GetNamedItem("fdt:nodeId");
                if (xn_node != null)
                {
                    m_str_nodeId = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_nodeIdFlag = true;
                }
                // Stored as raw text, with no check against the enum names.
                xn_node = p_xmlNode.Attributes.GetNamedItem("messageType");
                if (xn_node != null)
                {
                    m_str_messageType = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_messageTypeFlag = true;
                }
                xn_node = p_xmlNode.Attributes.GetNamedItem("messageButtons");
                if (xn_node != null)
                {
                    m_str_messageButtons = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_messageButtonsFlag = true;
                }
                xn_node = p_xmlNode.Attributes.GetNamedItem("messageDefault");
                if (xn_node != null)
                {
                    m_str_messageDefault = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_messageDefaultFlag = true;
                }
                xn_node = p_xmlNode.Attributes.GetNamedItem("title");
                if (xn_node != null)
                {
                    m_str_title = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_titleFlag = true;
                }

                xn_node = p_xmlNode.Attributes.GetNamedItem("helpFile");
                if (xn_node != null)
                {
                    m_str_helpFile = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_helpFileFlag = true;
                }

                // Converted through CXML_Helper.ConvertToLocale and then parsed with the current
                // culture. If either step throws, control jumps to the catch, so helpContext keeps
                // its old value and the children, resultMessage and resultStatus are not read.
                xn_node = p_xmlNode.Attributes.GetNamedItem("helpContext");
                if (xn_node != null)
                {
                    c_convert = new CXML_Helper();
                    m_dbl_helpContext = Convert.ToDouble(c_convert.ConvertToLocale(ref xn_node), CultureInfo.CurrentCulture);
                    m_bln_helpContextFlag = true;
                }

                // get all text lines
                xnl_nodelist = p_xmlNode.SelectNodes(".//abc:TextLine", nsmgr);
                // The .// path matches TextLine elements at any depth below p_xmlNode, not only
                // direct children, and yields them in document order.
                for (i = 0; i <= xnl_nodelist.Count - 1; i++)
                {
                    CXML_TextLine c_XML_TextLine = new CXML_TextLine();
                    c_XML_TextLine.LoadElement(xnl_nodelist[i]);
                    m_col_TextLine.Add(c_XML_TextLine);
                }

                // get all DtmVariables
                xnl_nodelist = p_xmlNode.SelectNodes(".//fdt:DtmVariable", nsmgr);
                // Each matched node gets its own CXML_DtmVariable, which is loaded and then
                // appended; an empty match leaves the list as it was.
                for (i = 0; i <= xnl_nodelist.Count - 1; i++)
                {
                    CXML_DtmVariable c_XML_DtmVariable = new CXML_DtmVariable();
                    c_XML_DtmVariable.LoadElement(xnl_nodelist[i]);
                    m_col_DtmVariable.Add(c_XML_DtmVariable);
                }

                // Read after the child loops, so an exception raised during those loops leaves
                // these two attributes unread.
                xn_node = p_xmlNode.Attributes.GetNamedItem("resultMessage");
                if (xn_node != null)
                {
                    m_str_resultMessage = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_resultMessageFlag = true;
                }
                xn_node = p_xmlNode.Attributes.GetNamedItem("resultStatus");
                if (xn_node != null)
                {
                    m_str_resultStatus = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_resultStatusFlag = true;
                }
            }
            catch (Exception error)
            {
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in LoadElement method of CXML_FDTUserMessage: " + error.Message);
            }


        }
        /// <summary>
        /// Writes attributes and child lists onto the given node in a fixed order. helpFile is
        /// skipped when empty and helpContext when not above zero, even if their flags are set;
        /// every other attribute is passed with its flag to SetOrCreateAttributeIfDefined.
        /// </summary>
        public void StoreElement(ref XmlNode p_xmlNode)
        {
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "fdt:nodeId", m_str_nodeId, m_bln_nodeIdFlag);
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "messageType", m_str_messageType, m_bln_messageTypeFlag);
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "messageButtons", m_str_messageButtons, m_bln_messageButtonsFlag);
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "messageDefault", m_str_messageDefault, m_bln_messageDefaultFlag);
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "title", m_str_title, m_bln_titleFlag);
            if (!(string.IsNullOrEmpty(m_str_helpFile))) CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "helpFile", m_str_helpFile, m_bln_helpFileFlag);
            // The number is formatted with the current culture, the same culture used to parse it
            // in LoadElement; e.g. 12 is written as "12".
            if (m_dbl_helpContext > 0) CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "helpContext", m_dbl_helpContext.ToString(CultureInfo.CurrentCulture), m_bln_helpContextFlag);
            // TextLine is created with an empty prefix argument although it is loaded through the
            // abc prefix, while DtmVariable uses the fdt prefix for both loading and storing.
            CXML_Helper.CreateElements(ref p_xmlNode, "TextLine", m_col_TextLine, "");
            CXML_Helper.CreateElements(ref p_xmlNode, "fdt:DtmVariable", m_col_DtmVariable, "fdt");
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "resultMessage", m_str_resultMessage, m_bln_resultMessageFlag);
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "resultStatus", m_str_resultStatus, m_bln_resultStatusFlag);
        }
        #endregion
    }
}
