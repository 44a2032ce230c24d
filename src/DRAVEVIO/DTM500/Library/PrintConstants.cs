/*
 * Holds the placeholder names, resource ids and separators that the print code matches against
 * transformed XSL output. ReadObjValue switches on these names to pick a date, time, source text
 * or device string, and the replace passes split text on the '#' and '$' separators.
 */
namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Sealed with a private constructor, so it is only ever used through its constants.
    /// </summary>
    internal sealed class PrintConstants
    {
        internal const string DOUBLEBACKSLASH = "\\";
        internal const string DOUBLEFORWARDSLASH = "//";
        internal const string HREF = "href";
        internal const string RESNAMESPACE = "ResourceNameSpace";
        internal const string DOUBLEAMPHTML = "&amp;&amp;";
        internal const string DOUBLEAMP = "&&";
        /// <summary>
        /// ReadObjValue matches these names exactly, case included, after trimming. A name not
        /// listed here falls to its default case and is looked up as an applet item.
        /// </summary>
        internal const string DATE = "DATE";
        internal const string TIME = "TIME";
        internal const string VALUE = "VALUE";
        /// <summary>
        /// The current source picks one of these. 0 uses DB_DEF. 1 uses DB_VAL, then two spaces,
        /// then the database path. 2 uses DB_DEV.
        /// </summary>
        internal const string DB_VAL = "IDS_DATABASE_DATA";
        internal const string DB_DEF = "IDS_DEFAULT_DATA";
        internal const string DB_DEV = "IDS_DEVICE_DATA";
        internal const string USER = "USER";
        internal const string ORGANISATION = "ORGANISATION";
        internal const string DEFAULTTAG = "DEFAULTTAG";
        /// <summary>
        /// DEVICETYPETEXT is the template placeholder, while DEVTYPETEXT is the key passed to
        /// GetGeneralString for it.
        /// </summary>
        internal const string DEVICETYPETEXT = "DEVICETYPETEXT";
        internal const string DEVTYPETEXT = "DEVTYPETEXT";
        internal const string DEVICEID = "DEVICEID";
        internal const string DEVDESCLONG = "DEVDESCLONG";
        internal const string VENDORID = "VENDORID";
        internal const string VENDOR = "VENDOR";
        internal const string RES_SEL_PAGE = "DTM_PRN_SelPage";
        internal const string DOUBLE_SPACE = "  ";
        internal const string HTML_CHAR_AMP = "&amp;";
        internal const string CHAR_AMP = "&";

        //Defined Constants
        internal const string XML_EXT_S = ".xml";
        internal const string XML_EXT_C = ".XML";
        internal const string ONLINE_FILENAME = "_Online.xml";
        internal const char DOUBLEQUOTE = '"';
        internal const char NULLCHAR = '\0';
        internal const char EMPTYCHAR = ' ';
        internal const char FORWARDSLASH = '/';
        /// <summary>
        /// With a '\0' separator, output is split on '#' and each odd-indexed piece is a
        /// placeholder. For example, "a#DATE#b" gives a, DATE, b.
        /// </summary>
        internal const char DATA_SEPERATOR = '#';
        internal const char RES_SEPERATOR = '$';
        internal const string DTM_PRINTFILE = "PrintTemplateFile";
        internal const string NAME_SVDPATH = "XML\\SVD-XML\\";
        /// <summary>
        /// Enum text is wrapped as $text$, so the later '$' pass resolves it as a resource id.
        /// </summary>
        internal const string RES_DELIMIT = "$";

        //Below are the defined constants for working with XSLT transformations.
        internal const string PROID = "ProgID";
        internal const string STDFUNC = "StdFunc";
        internal const string VARIABLE = "DocumentVariables";

        //XSLT Schema Constants
        internal const string name_SCHEMA_FILE_DTMDOC = "x-schema:DTMDocumentationSchema.xml";
        internal const string name_SCHEMA_FILE_DTMINFO = "x-schema:DTMInformationSchema.xml";
        internal const string name_SCHEMA_FILE_FDT = "x-schema:FDTDataTypesSchema.xml";

        //Namespace Prefix Constants
        internal const string prefix_XMLNS_DTMDOC = "dtmdoc";
        internal const string prefix_XMLNS_FDT = "fdt";
        internal const string prefix_XMLNS_DTMI = "dtmi";

        //Private constructor to prevent creation of instance
        private PrintConstants() { }
    }
}
