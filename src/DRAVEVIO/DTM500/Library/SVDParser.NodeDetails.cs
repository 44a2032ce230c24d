/*
 * Parses text and XML attribute values from an SVD description into fields on RecordNode and
 * ObjectNode instances. Callers pass the node by ref together with either an XmlNode or a raw
 * string, and each helper writes its results straight onto that node. Most helpers turn
 * space-separated text into int or double arrays, parsing with this.objCulture. Parse exceptions
 * are caught, logged through Helper.objDTGDebuggerHelper under strComponentName, and reported as a
 * false return. GetMaxMin and GetDefaultData branch on enmDataTypeId, and GetMaxMin also on
 * enmFormatId, so those fields must already hold the results of GetDataType and GetFormatType.
 */
using System;
using System.IO;
using System.Xml;
using DTGDebugger;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This class is responsible for parsing the SVD File.
    /// </summary>
    public sealed partial class SVDParser : IDDManager
    {
        #region Private Methods

        /// <summary>
        /// Reads every element child of objXMLNode as one structure field and appends it to
        /// objRecordNode.lstFieldsOut. Each child needs Identifier, ByteOffset, BitOffset and
        /// Endian attributes. The method returns true once every child is parsed. On the first
        /// caught parse error it logs the error and returns false, and any fields appended before
        /// that point stay in the list.
        /// </summary>
        private bool GetStructureFieldsOut(ref RecordNode objRecordNode, XmlNode objXMLNode)
        {
            RecordStructureField objRecordStructureField;
            int val;
            try
            {
                // ChildNodes gives whitespace, comment and text nodes as well as elements when the
                // document keeps them, so the element check below is what keeps them out of the
                // field list.
                foreach (XmlNode objStructFields in objXMLNode.ChildNodes)
                {
                    if (objStructFields.NodeType == XmlNodeType.Element)
                    {
                        objRecordStructureField = new RecordStructureField();

                        val = 0;
                        // A numeric Identifier is taken as a constant and a non-numeric one as the
                        // name of an object, so each field fills exactly one of the two
                        // properties. For example, Identifier="12" sets intObjectConst to 12,
                        // while Identifier="Gain" sets strObjectIdentifier and leaves
                        // intObjectConst at its default.
                        if (Int32.TryParse(objStructFields.Attributes["Identifier"].Value, out val))
                        {
                            objRecordStructureField.intObjectConst = val;
                        }
                        else
                        {
                            objRecordStructureField.strObjectIdentifier = objStructFields.Attributes["Identifier"].Value;
                        }
                        // Both offsets must be integers in Int32 range, read with objCulture. Text
                        // such as "a" throws FormatException and "99999999999" throws
                        // OverflowException. Both are caught below and make the method return
                        // false.
                        objRecordStructureField.intByteOffset = Int32.Parse(objStructFields.Attributes["ByteOffset"].Value, this.objCulture);
                        objRecordStructureField.intBitOffset = Int32.Parse(objStructFields.Attributes["BitOffset"].Value, this.objCulture);
                        // The comparison is exact and case-sensitive: only "LH" and "HL" are
                        // recognised, and any other text, "lh" included, becomes Endian.None
                        // rather than an error.
                        if (objStructFields.Attributes["Endian"].Value.Equals("LH"))
                        {
                            objRecordStructureField.enmEndian = Endian.LH;
                        }
                        else if (objStructFields.Attributes["Endian"].Value.Equals("HL"))
                        {
                            objRecordStructureField.enmEndian = Endian.HL;
                        }
                        else
                        {
                            objRecordStructureField.enmEndian = Endian.None;
                        }
                        // Fields are appended in document order, so their position in the list
                        // follows the order of the child elements.
                        objRecordNode.lstFieldsOut.Add(objRecordStructureField);
                    }
                }
            }
            catch (XmlException XMLException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    XMLException.Message + "\n" + XMLException.Source);
                return false;
            }
            catch (ArgumentException ARGException)
            {
                // Int32.Parse throws ArgumentNullException on a null argument, and this handler
                // catches it because that type derives from ArgumentException.
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirrors GetStructureFieldsOut in every step and in how errors are handled, but fills
        /// objRecordNode.lstFieldsIn instead. It maps Endian with the same exact LH/HL comparison
        /// and uses Endian.None for any other text.
        /// </summary>
        private bool GetStructureFieldsforIn(ref RecordNode objRecordNode, XmlNode objXMLNode)
        {
            RecordStructureField objRecordStructureField;
            int val;
            try
            {
                foreach (XmlNode objStructFields in objXMLNode.ChildNodes)
                {
                    if (objStructFields.NodeType == XmlNodeType.Element)
                    {
                        objRecordStructureField = new RecordStructureField();

                        val = 0;
                        // Numeric identifiers become intObjectConst and any other text becomes
                        // strObjectIdentifier, the same split the Out variant makes.
                        if (Int32.TryParse(objStructFields.Attributes["Identifier"].Value, out val))
                        {
                            objRecordStructureField.intObjectConst = val;
                        }
                        else
                        {
                            objRecordStructureField.strObjectIdentifier = objStructFields.Attributes["Identifier"].Value;
                        }
                        objRecordStructureField.intByteOffset = Int32.Parse(objStructFields.Attributes["ByteOffset"].Value, this.objCulture);
                        objRecordStructureField.intBitOffset = Int32.Parse(objStructFields.Attributes["BitOffset"].Value, this.objCulture);
                        if (objStructFields.Attributes["Endian"].Value.Equals("LH"))
                        {
                            objRecordStructureField.enmEndian = Endian.LH;
                        }
                        else if (objStructFields.Attributes["Endian"].Value.Equals("HL"))
                        {
                            objRecordStructureField.enmEndian = Endian.HL;
                        }
                        else
                        {
                            objRecordStructureField.enmEndian = Endian.None;
                        }
                        // The target list is the only difference from GetStructureFieldsOut.
                        // Neither variant passes identifiers to lstDeviceObjects; only
                        // GetStructureFields does that.
                        objRecordNode.lstFieldsIn.Add(objRecordStructureField);
                    }
                }
            }
            catch (XmlException XMLException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    XMLException.Message + "\n" + XMLException.Source);
                return false;
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Parses the write-request text of a dynamic record. When blnWriteInFound is true, sData
        /// is split at the "Fields_In" marker into a part before it and a part after it. Otherwise
        /// the whole text is read as one list into intArrWriteRequest. Returns false when a parse
        /// error is logged, either here or in a helper.
        /// </summary>
        private bool GetWriteRequestForDyna(ref RecordNode objRecordNode, string sData, bool blnWriteInFound)
        {
            int iFieldsPosition;
            string sOutPut;
            string sInput;
            string[] sTempMsgs;
            int iLength;
            try
            {
                // The record type is set before any parsing starts, so a record whose request text
                // later fails to parse still carries RecordTypeId_DynaWrite.
                objRecordNode.enmRecordTypeId = RecordTypeId.RecordTypeId_DynaWrite;
                if (blnWriteInFound)
                {
                    // IndexOf(string) without a StringComparison compares with the current culture
                    // and is case-sensitive, so text such as "fields_in" is not found.
                    iFieldsPosition = sData.Trim().IndexOf("Fields_In");
                    // Only a marker found after the first character counts. A marker at index 0,
                    // or no marker (-1), skips both helpers: no array is filled and the method
                    // still returns true.
                    if (iFieldsPosition > 0)
                    {
                        // Example: sData "1 2 Fields_In 3 4" trims to the same text with the
                        // marker at 4, so sOutPut is "1 2 " and sInput is " 3 4". These fill
                        // intArrWriteRequestBeforeField with [1, 2] and
                        // intArrWriteRequestAfterField with [3, 4].
                        sOutPut = sData.Trim().Substring(0, iFieldsPosition);
                        sInput = sData.Trim().Substring(iFieldsPosition + ("Fields_In").Length);

                        // A parse error inside either helper call is logged and makes this method
                        // return false, as in the read variant below.
                        if (!this.GetWriteRequestBeforeFields(ref objRecordNode, sOutPut))
                            return false;

                        if (!this.GetWriteRequestAfterFields(ref objRecordNode, sInput))
                            return false;
                    }
                }
                else
                {
                    //If Write Request is empty list
                    if (String.IsNullOrEmpty(sData))
                    {
                        return true;
                    }
                    // A string of only spaces passes the empty check above. It trims to "", the
                    // split yields no tokens, and intArrWriteRequest becomes a zero-length array
                    // rather than staying unset.
                    sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);

                    iLength = sTempMsgs.Length;
                    // The array is sized and stored before any token is parsed. If parsing fails
                    // on "5 x 7", the field keeps [5, 0, 0] and the method returns false.
                    objRecordNode.intArrWriteRequest = new int[iLength];

                    for (int iCount = 0; iCount < iLength; iCount++)
                    {
                        objRecordNode.intArrWriteRequest[iCount] = Int32.Parse(sTempMsgs[iCount], this.objCulture);
                    }
                }
            }
            catch (ArgumentOutOfRangeException AOORException)
            {
                // ArgumentOutOfRangeException must be caught ahead of ArgumentException because it
                // derives from it, and the compiler rejects a more specific catch placed after a
                // general one. Both are logged the same way.
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    AOORException.Message + "\n" + AOORException.Source);
                return false;
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The read counterpart of GetWriteRequestForDyna. It sets RecordTypeId_DynaRead, splits at
        /// "Fields_In" when blnReadInFound is true, and otherwise fills intArrReadRequest from the
        /// whole text. It returns false when any part fails to parse.
        /// </summary>
        private bool GetReadRequestForDyna(ref RecordNode objRecordNode, string sData, bool blnReadInFound)
        {
            int iFieldsPosition;
            string sOutPut;
            string sInput;
            string[] sTempMsgs;
            int iLength;
            try
            {
                // As in the write variant, the type is assigned first, so it stays set even when
                // the parse fails.
                objRecordNode.enmRecordTypeId = RecordTypeId.RecordTypeId_DynaRead;
                if (blnReadInFound)
                {
                    iFieldsPosition = sData.Trim().IndexOf("Fields_In");
                    // The same rule applies here: a marker at index 0 or a missing marker leaves
                    // every read array untouched and returns true.
                    if (iFieldsPosition > 0)
                    {
                        sOutPut = sData.Trim().Substring(0, iFieldsPosition);
                        sInput = sData.Trim().Substring(iFieldsPosition + ("Fields_In").Length);

                        // The helpers run in order, and the second is skipped if the first fails.
                        // A failure in the after-part therefore leaves
                        // intArrReadRequestBeforeField already filled.
                        if (!this.GetReadRequestBeforeFields(ref objRecordNode, sOutPut))
                            return false;

                        if (!this.GetReadRequestAfterFields(ref objRecordNode, sInput))
                            return false;
                    }
                }
                else
                {
                    //If Read Request is empty list
                    if (String.IsNullOrEmpty(sData))
                    {
                        return true;
                    }
                    // Tokens are split on the space character only. A tab or line break inside the
                    // text stays part of a token, and Int32.Parse then throws FormatException.
                    sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);

                    iLength = sTempMsgs.Length;
                    objRecordNode.intArrReadRequest = new int[iLength];

                    for (int iCount = 0; iCount < iLength; iCount++)
                    {
                        objRecordNode.intArrReadRequest[iCount] = Int32.Parse(sTempMsgs[iCount], this.objCulture);
                    }
                }
            }
            catch (ArgumentOutOfRangeException AOORException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    AOORException.Message + "\n" + AOORException.Source);
                return false;
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills intArrReadRequestAfterField from a space-separated integer list. Null or empty
        /// input returns true and leaves the field as it was. Any other input replaces the field
        /// with a new array.
        /// </summary>
        private bool GetReadRequestAfterFields(ref RecordNode objRecordNode, string sData)
        {
            string[] sTempMsgs;
            int iLength;
            try
            {
                //If Read Request after Fields is empty list
                if (String.IsNullOrEmpty(sData))
                {
                    return true;
                }
                // Example: "  10 20  30 " trims to "10 20  30". The split with RemoveEmptyEntries
                // drops the empty piece between the double spaces, which gives the three tokens
                // 10, 20 and 30.
                sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);

                iLength = sTempMsgs.Length;
                // The array is created before parsing, so a failing token leaves a partly filled
                // array with zeros in the unparsed slots.
                objRecordNode.intArrReadRequestAfterField = new int[iLength];

                for (int iCount = 0; iCount < iLength; iCount++)
                {
                    objRecordNode.intArrReadRequestAfterField[iCount] = Int32.Parse(sTempMsgs[iCount], this.objCulture);
                }
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills intArrReadRequestBeforeField the same way GetReadRequestAfterFields fills its
        /// array. Empty input is a no-op that returns true, and a bad token is logged and returns
        /// false.
        /// </summary>
        private bool GetReadRequestBeforeFields(ref RecordNode objRecordNode, string sData)
        {
            string[] sTempMsgs;
            int iLength;

            try
            {
                //If Read Request before Fields is empty list
                if (String.IsNullOrEmpty(sData))
                {
                    return true;
                }
                // Values must be decimal integers in Int32 range under objCulture. A token such as
                // "0x10" is rejected with FormatException.
                sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);
                iLength = sTempMsgs.Length;
                objRecordNode.intArrReadRequestBeforeField = new int[iLength];

                for (int iCount = 0; iCount < iLength; iCount++)
                {
                    objRecordNode.intArrReadRequestBeforeField[iCount] = Int32.Parse(sTempMsgs[iCount], this.objCulture);
                }
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses a static write request. Text before a "Fields" marker goes to
        /// intArrWriteRequestBeforeField, and text after it goes to intArrWriteRequestAfterField.
        /// Without a usable marker, the whole text goes to the before-field array. Unlike the
        /// dynamic variant, it never fills intArrWriteRequest.
        /// </summary>
        private bool GetWriteRequest(ref RecordNode objRecordNode, string sData)
        {
            int iFieldsPosition;
            string sOutPut;
            try
            {
                // The marker is matched as a plain, case-sensitive substring. Any text that
                // contains "Fields" splits at its first occurrence, and whatever follows the six
                // letters is parsed as numbers.
                iFieldsPosition = sData.Trim().IndexOf("Fields");
                // Example: "3 4 Fields 9" splits at index 4 into "3 4 " and " 9". With "Fields 9"
                // the marker sits at index 0, so the else branch sends the whole text on, and the
                // token "Fields" fails to parse, which returns false.
                if (iFieldsPosition > 0)
                {
                    sOutPut = sData.Trim().Substring(0, iFieldsPosition);
                    if (!this.GetWriteRequestBeforeFields(ref objRecordNode, sOutPut))
                        return false;

                    // The after-part is taken from the trimmed string, the same one the index was
                    // computed on, so the offsets line up.
                    sOutPut = sData.Trim().Substring(iFieldsPosition + ("Fields").Length);
                    if (!this.GetWriteRequestAfterFields(ref objRecordNode, sOutPut))
                        return false;
                }
                else
                {
                    // Here sData goes on untrimmed, but the helper trims it itself, so leading and
                    // trailing spaces do not matter.
                    if (!this.GetWriteRequestBeforeFields(ref objRecordNode, sData))
                        return false;
                }
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills intArrWriteRequestAfterField from a space-separated integer list. Empty input
        /// returns true without touching the field. A bad or out-of-range token is logged and
        /// returns false.
        /// </summary>
        private bool GetWriteRequestAfterFields(ref RecordNode objRecordNode, string sData)
        {
            string[] sTempMsgs;
            int iLength;
            try
            {
                //If Write Request after Fields is empty list
                if (String.IsNullOrEmpty(sData))
                {
                    return true;
                }
                sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);

                iLength = sTempMsgs.Length;
                // A new array replaces any earlier value each time input is present, so calling
                // this twice keeps only the second list.
                objRecordNode.intArrWriteRequestAfterField = new int[iLength];

                for (int iCount = 0; iCount < iLength; iCount++)
                {
                    objRecordNode.intArrWriteRequestAfterField[iCount] = Int32.Parse(sTempMsgs[iCount], this.objCulture);
                }
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills intArrWriteRequestBeforeField in the same way. GetWriteRequest calls it without a
        /// marker, and GetWriteRequestForDyna calls it for the text before "Fields_In".
        /// </summary>
        private bool GetWriteRequestBeforeFields(ref RecordNode objRecordNode, string sData)
        {
            string[] sTempMsgs;
            int iLength;
            try
            {
                //If Write Request before Fields is empty list
                if (String.IsNullOrEmpty(sData))
                {
                    return true;
                }
                sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);

                iLength = sTempMsgs.Length;
                // The array length equals the token count. "7 8 9" gives a length of 3 before any
                // value is parsed.
                objRecordNode.intArrWriteRequestBeforeField = new int[iLength];

                for (int iCount = 0; iCount < iLength; iCount++)
                {
                    objRecordNode.intArrWriteRequestBeforeField[iCount] = Int32.Parse(sTempMsgs[iCount], this.objCulture);
                }
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses a static read request into intArrReadRequest. Unlike GetWriteRequest, there is no
        /// marker handling: all tokens go into the one array.
        /// </summary>
        private bool GetReadRequest(ref RecordNode objRecordNode, string sData)
        {
            string[] sTempMsgs;
            int iLength;
            try
            {
                //If Read Request is empty list
                if (String.IsNullOrEmpty(sData))
                {
                    return true;
                }
                // Empty tokens are dropped, so "1  2" yields the two values 1 and 2, not three
                // entries.
                sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);

                iLength = sTempMsgs.Length;
                objRecordNode.intArrReadRequest = new int[iLength];

                for (int iCount = 0; iCount < iLength; iCount++)
                {
                    objRecordNode.intArrReadRequest[iCount] = Int32.Parse(sTempMsgs[iCount], this.objCulture);
                }
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads structure fields into objRecordNode.lstFields with the same attribute rules as the
        /// In and Out variants. In addition, each non-numeric identifier is passed to
        /// this.lstDeviceObjects, shared state that persists across calls for the life of the
        /// parser.
        /// </summary>
        private bool GetStructureFields(ref RecordNode objRecordNode, XmlNode objXMLNode)
        {
            RecordStructureField objRecordStructureField;
            int val;
            try
            {
                foreach (XmlNode objStructFields in objXMLNode.ChildNodes)
                {
                    if (objStructFields.NodeType == XmlNodeType.Element)
                    {
                        objRecordStructureField = new RecordStructureField();

                        val = 0;
                        if (Int32.TryParse(objStructFields.Attributes["Identifier"].Value, out val))
                        {
                            objRecordStructureField.intObjectConst = val;
                        }
                        else
                        {
                            objRecordStructureField.strObjectIdentifier = objStructFields.Attributes["Identifier"].Value;
                            // Only named identifiers are passed on. Numeric constants never reach
                            // lstDeviceObjects.
                            this.lstDeviceObjects.Add(objRecordStructureField.strObjectIdentifier);
                        }
                        // The identifier is passed to lstDeviceObjects before the offsets are
                        // parsed. A later FormatException on ByteOffset therefore leaves the name
                        // in lstDeviceObjects even though the field is never added to lstFields.
                        objRecordStructureField.intByteOffset = Int32.Parse(objStructFields.Attributes["ByteOffset"].Value, this.objCulture);
                        objRecordStructureField.intBitOffset = Int32.Parse(objStructFields.Attributes["BitOffset"].Value, this.objCulture);
                        if (objStructFields.Attributes["Endian"].Value.Equals("LH"))
                        {
                            objRecordStructureField.enmEndian = Endian.LH;
                        }
                        else if (objStructFields.Attributes["Endian"].Value.Equals("HL"))
                        {
                            objRecordStructureField.enmEndian = Endian.HL;
                        }
                        else
                        {
                            objRecordStructureField.enmEndian = Endian.None;
                        }
                        objRecordNode.lstFields.Add(objRecordStructureField);
                    }
                }
            }
            catch (XmlException XMLException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    XMLException.Message + "\n" + XMLException.Source);
                return false;
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets intDataLength from the DataLength text. The result is -1 for the exact word
        /// DYNAMIC, or the parsed integer otherwise. It returns nothing, so callers cannot detect a
        /// bad value except through the trace log.
        /// </summary>
        private void GetDataLength(ref RecordNode objRecordNode, string sData)
        {
            // The comparison is ordinal and case-sensitive, so "dynamic" falls through to the
            // numeric parse, fails there, and is logged.
            if (sData.Equals("DYNAMIC"))
            {
                // -1 serves as the marker for a dynamic length, since a parsed length would not
                // normally be negative.
                objRecordNode.intDataLength = -1;
            }
            else
            {
                int val = 0;
                // int.TryParse here uses the current culture, not objCulture, unlike the other
                // parsers in this class.
                if (int.TryParse(sData, out val))
                {
                    objRecordNode.intDataLength = val;
                }
                else
                {
                    // On invalid text, intDataLength keeps whatever value it had before. The
                    // problem is only traced at Critical severity.
                    Helper.objDTGDebuggerHelper.DTGTraceMessage
                        (this.strComponentName, Severity.Critical,
                        "ParseRecordsNode: Validation Failed DataLength should be either Numeric or 'DYNAMIC' only");
                }
            }
        }

        /// <summary>
        /// Parses a space-separated integer list into intArrOrderSet. It sets blnOrder when the
        /// list holds more than one value. Returns false after logging on a bad or out-of-range
        /// token.
        /// </summary>
        private bool GetOrder(ref ObjectNode objObjectNode, string sData)
        {
            string[] sTempMsgs;
            int iLength;
            try
            {
                // Empty or all-space input gives a zero-length array and still returns true.
                sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);

                iLength = sTempMsgs.Length;
                objObjectNode.intArrOrderSet = new int[iLength];

                for (int iCount = 0; iCount < iLength; iCount++)
                {
                    objObjectNode.intArrOrderSet[iCount] = Int32.Parse(sTempMsgs[iCount], this.objCulture);
                }
                // Example: "3 1 2" gives [3, 1, 2] and sets blnOrder to true, while "7" gives [7]
                // and leaves blnOrder untouched. The flag is never cleared here, so an earlier
                // true survives a later one-value list.
                if (objObjectNode.intArrOrderSet.Length > 1)
                {
                    objObjectNode.blnOrder = true;
                }
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the result of GetFlags for sData in enmFlags. There is no exception handling
        /// here, so anything GetFlags throws reaches the caller.
        /// </summary>
        private static void AttachFlags(ref ObjectNode objObjectNode, string sData)
        {
            objObjectNode.enmFlags = GetFlags(sData);
        }

        /// <summary>
        /// Sets the value limits of an object from the attributes of objXMLNode. ValueMin and
        /// ValueMax give a range, and Set gives a list of allowed values. The numeric type of the
        /// stored limits follows enmDataTypeId, so that field must be set before this call.
        /// </summary>
        private bool GetMaxMin(ref ObjectNode objObjectNode, XmlNode objXMLNode)
        {
            try
            {
                // The limit is reset first, so a node whose attributes match none of the cases
                // below ends with Limit_None.
                objObjectNode.enmLimit = Limit.Limit_None;
                // With no attributes, only integer data shown as an enumeration gets Limit_Set. No
                // set array is built for it here, so the allowed values come from elsewhere.
                if (objXMLNode.Attributes.Count == 0)
                {
                    if ((objObjectNode.enmDataTypeId == DataTypeId.DataTypeId_Int || objObjectNode.enmDataTypeId == DataTypeId.DataTypeId_UInt) &&
                     objObjectNode.enmFormatId == FormatId.FormatID_Enum)
                    {
                        objObjectNode.enmLimit = Limit.Limit_Set;
                    }
                    return true;
                }
                // A range takes priority: if ValueMin or ValueMax appears, any Set attribute on
                // the same node is ignored.
                if (objXMLNode.Attributes["ValueMin"] != null || objXMLNode.Attributes["ValueMax"] != null)
                {
                    objObjectNode.enmLimit = Limit.Limit_MinMax;
                    // For data types other than the integer and floating ones, such as String,
                    // enmLimit still becomes Limit_MinMax, but no bound is parsed.
                    if (objObjectNode.enmDataTypeId == DataTypeId.DataTypeId_Int ||
                    objObjectNode.enmDataTypeId == DataTypeId.DataTypeId_UInt ||
                    objObjectNode.enmDataTypeId == DataTypeId.DataTypeId_BCD)
                    {
                        // Each bound is parsed only if present. Example: ValueMin="-5" with no
                        // ValueMax sets intMinLimit to -5 and leaves intMaxLimit at its earlier
                        // value.
                        if (objXMLNode.Attributes["ValueMin"] != null)
                        {
                            objObjectNode.intMinLimit = Int32.Parse(objXMLNode.Attributes["ValueMin"].InnerText, this.objCulture);
                        }
                        if (objXMLNode.Attributes["ValueMax"] != null)
                        {
                            objObjectNode.intMaxLimit = Int32.Parse(objXMLNode.Attributes["ValueMax"].InnerText, this.objCulture);
                        }
                    }
                    else if (objObjectNode.enmDataTypeId == DataTypeId.DataTypeID_Float ||
                        objObjectNode.enmDataTypeId == DataTypeId.DataTypeId_Double)
                    {
                        // Floating bounds are parsed with objCulture, so the decimal separator
                        // must be the one that culture expects. Otherwise Double.Parse throws
                        // FormatException and the method returns false.
                        if (objXMLNode.Attributes["ValueMin"] != null)
                        {
                            objObjectNode.dblMinLimit = Double.Parse(objXMLNode.Attributes["ValueMin"].InnerText, this.objCulture);
                        }
                        if (objXMLNode.Attributes["ValueMax"] != null)
                        {
                            objObjectNode.dblMaxLimit = Double.Parse(objXMLNode.Attributes["ValueMax"].InnerText, this.objCulture);
                        }
                    }
                }
                else if (objXMLNode.Attributes["Set"] != null)
                {
                    // For a Set attribute, enmLimit becomes Limit_Set before the type check. A
                    // Boolean or String node with a Set attribute therefore gets Limit_Set with no
                    // array filled.
                    string sData = objXMLNode.Attributes["Set"].InnerText;
                    objObjectNode.enmLimit = Limit.Limit_Set;
                    if (objObjectNode.enmDataTypeId == DataTypeId.DataTypeId_Int ||
                    objObjectNode.enmDataTypeId == DataTypeId.DataTypeId_UInt ||
                    objObjectNode.enmDataTypeId == DataTypeId.DataTypeId_BCD)
                    {
                        // Example: Set="0 2 4" on an Int node gives intArrLimitSet [0, 2, 4]. A
                        // token outside Int32 range throws OverflowException, which is logged and
                        // returns false.
                        string[] sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);

                        int iLength = sTempMsgs.Length;
                        objObjectNode.intArrLimitSet = new int[iLength];

                        for (int iCount = 0; iCount < iLength; iCount++)
                        {
                            objObjectNode.intArrLimitSet[iCount] = Int32.Parse(sTempMsgs[iCount], this.objCulture);
                        }
                    }
                    else if (objObjectNode.enmDataTypeId == DataTypeId.DataTypeID_Float ||
                        objObjectNode.enmDataTypeId == DataTypeId.DataTypeId_Double)
                    {
                        string[] sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);

                        int iLength = sTempMsgs.Length;
                        // Floating set values go to dblArrLimitSet, and the integer array is not
                        // touched.
                        objObjectNode.dblArrLimitSet = new double[iLength];

                        for (int iCount = 0; iCount < iLength; iCount++)
                        {
                            objObjectNode.dblArrLimitSet[iCount] = Double.Parse(sTempMsgs[iCount], this.objCulture);
                        }
                    }
                }
            }
            catch (XmlException XMLException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    XMLException.Message + "\n" + XMLException.Source);
                return false;
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits the ReRead text into names of objects stored as plain strings, with no numeric
        /// parse, so the method cannot fail on content.
        /// </summary>
        private static void GetReReadObjects(ref ObjectNode objObjectNode, string sReRead)
        {
            sReRead = sReRead.Trim();
            if (string.IsNullOrEmpty(sReRead))
            {
                // An empty string yields an empty array rather than null, so code that iterates
                // strArrReRead needs no null check after this call.
                objObjectNode.strArrReRead = new string[0];
                return;
            }
            // Only spaces separate names. Repeated spaces are collapsed, and names keep their
            // original case.
            objObjectNode.strArrReRead = sReRead.Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Converts the default-value text into the field that matches enmDataTypeId. Bad numeric
        /// text falls back to 0 and a bad date to fixed bytes. An out-of-range value is logged and
        /// returns false.
        /// </summary>
        private bool GetDefaultData(ref ObjectNode objObjectNode, string sData)
        {
            //if default data = no tag specified then do not process the string
            if (string.IsNullOrEmpty(sData))
            {
                // Null or empty text leaves every default field as it was and counts as success.
                return true;
            }
            try
            {
                switch (objObjectNode.enmDataTypeId)
                {
                    case DataTypeId.DataTypeId_PCA:
                        objObjectNode.bytArrDefaultByteList = DTGHelper.ConvertStringToPCA(sData);
                        break;
                    case DataTypeId.DataTypeId_Octets:
                        // Octet defaults are decimal byte values separated by spaces. For example,
                        // "1 255 16" gives the bytes 1, 255 and 16.
                        string[] sTempMsgs = sData.Trim().Split(new char[] { ' ', }, StringSplitOptions.RemoveEmptyEntries);

                        int iLength = sTempMsgs.Length;
                        objObjectNode.bytArrDefaultByteList = new byte[iLength];

                        for (int iCount = 0; iCount < iLength; iCount++)
                        {
                            // Each token must be in the range 0 to 255. "256" throws
                            // OverflowException and "FF" throws FormatException. Both reach the
                            // outer handlers and return false, leaving a partly filled byte array.
                            objObjectNode.bytArrDefaultByteList[iCount] = Convert.ToByte(sTempMsgs[iCount], this.objCulture);
                        }
                        break;
                    case DataTypeId.DataTypeId_HartDate:
                        // The three-byte array is allocated first, so the field is set even when
                        // the parse below fails.
                        objObjectNode.bytArrDefaultHartDate = new byte[3];
                        try
                        {
                            DateTime objDateTime = Convert.ToDateTime(sData, this.objCulture);
                            // The first byte holds the year minus 1900. Years outside 1900 through
                            // 2155 do not fit a byte, and the resulting OverflowException is not
                            // caught by the inner handlers, so the method returns false.
                            objObjectNode.bytArrDefaultHartDate[0] = Convert.ToByte((objDateTime.Year - 1900), this.objCulture);
                            objObjectNode.bytArrDefaultHartDate[1] = Convert.ToByte(objDateTime.Month, this.objCulture);
                            objObjectNode.bytArrDefaultHartDate[2] = Convert.ToByte(objDateTime.Day, this.objCulture);
                        }
                        catch (InvalidCastException)
                        {
                            // Text that cannot be read as a date leaves the fixed bytes 1, 1, 0
                            // instead of failing the parse.
                            objObjectNode.bytArrDefaultHartDate[0] = 1;
                            objObjectNode.bytArrDefaultHartDate[1] = 1;
                            objObjectNode.bytArrDefaultHartDate[2] = 0;
                        }
                        catch (FormatException)
                        {
                            objObjectNode.bytArrDefaultHartDate[0] = 1;
                            objObjectNode.bytArrDefaultHartDate[1] = 1;
                            objObjectNode.bytArrDefaultHartDate[2] = 0;
                        }
                        break;
                    case DataTypeId.DataTypeId_Boolean:
                        bool blnValue = false;
                        // Boolean.TryParse accepts "true" or "false" in any letter case. Other
                        // text is tried as an integer, where only a value above zero means true.
                        // So "1" gives true, while "0", "-3" and "yes" give false.
                        if (!Boolean.TryParse(sData, out blnValue))
                        {
                            int val = -1;
                            if (Int32.TryParse(sData, out val))
                            {
                                if (val > 0)
                                { blnValue = true; }
                            }
                        }
                        objObjectNode.blnDefault = Convert.ToBoolean(blnValue, this.objCulture);
                        break;
                    case DataTypeId.DataTypeId_Int:
                    case DataTypeId.DataTypeId_UInt:
                    case DataTypeId.DataTypeId_BCD:
                        try
                        {
                            // UInt and BCD defaults are also parsed as Int32. A value above
                            // Int32.MaxValue throws OverflowException, which reaches the outer
                            // handler and returns false.
                            objObjectNode.intDefault = Int32.Parse(sData, this.objCulture);
                        }
                        catch (FormatException)
                        {
                            // Non-numeric text becomes 0 rather than an error, so a bad default
                            // does not stop the object from loading.
                            objObjectNode.intDefault = 0;
                        }
                        break;
                    case DataTypeId.DataTypeID_Float:
                    case DataTypeId.DataTypeId_Double:
                        try
                        {
                            // The decimal separator follows objCulture. Text that does not parse
                            // becomes 0.0.
                            objObjectNode.dblDefault = Double.Parse(sData, this.objCulture);
                        }
                        catch (FormatException)
                        {
                            objObjectNode.dblDefault = 0;
                        }
                        break;
                    case DataTypeId.DataTypeId_String:
                        // String defaults are stored exactly as given, without trimming.
                        objObjectNode.strDefault = sData;
                        break;
                }
            }
            catch (ArgumentException ARGException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    ARGException.Message + "\n" + ARGException.Source);
                return false;
            }
            catch (FormatException FMTException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    FMTException.Message + "\n" + FMTException.Source);
                return false;
            }
            catch (OverflowException OEXException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage
                    (this.strComponentName, Severity.Error,
                    OEXException.Message + "\n" + OEXException.Source);
                return false;
            }
            // Data types with no case in the switch leave every default field unchanged and still
            // return true.
            return true;
        }

        /// <summary>
        /// Maps a format name to FormatId with an exact, case-sensitive match.
        /// </summary>
        private static FormatId GetFormatType(string sDataType)
        {
            switch (sDataType)
            {
                case "Bin":
                    return FormatId.FormatID_Bin;
                case "Dec":
                    return FormatId.FormatID_Dec;
                case "Enum":
                    return FormatId.FormatID_Enum;
                case "Hex":
                    return FormatId.FormatID_Hex;
                case "String":
                    return FormatId.FormatID_String;
            }
            // Unknown text, and null, fall back to FormatID_String.
            return FormatId.FormatID_String;
        }

        /// <summary>
        /// Maps a data-type name to DataTypeId with an exact, case-sensitive match, so "int" does
        /// not match "Int".
        /// </summary>
        private static DataTypeId GetDataType(string sDataType)
        {
            switch (sDataType)
            {
                case "BCD":
                    return DataTypeId.DataTypeId_BCD;
                case "Boolean":
                    return DataTypeId.DataTypeId_Boolean;
                case "Double":
                    return DataTypeId.DataTypeId_Double;
                case "Float":
                    return DataTypeId.DataTypeID_Float;
                case "HartDate":
                    return DataTypeId.DataTypeId_HartDate;
                case "Int":
                    return DataTypeId.DataTypeId_Int;
                case "Octets":
                    return DataTypeId.DataTypeId_Octets;
                case "PCA":
                    return DataTypeId.DataTypeId_PCA;
                case "String":
                    return DataTypeId.DataTypeId_String;
                case "UInt":
                    return DataTypeId.DataTypeId_UInt;
            }
            // Unknown names fall back to DataTypeId_Int, so a misspelled type is read as an
            // integer rather than rejected.
            return DataTypeId.DataTypeId_Int;
        }

        #endregion
    }
}
