using System;
using System.Globalization;
using DRAVEVIO.DTM500.Debugger;

namespace DRAVEVIO.DTM500.Library
{
    #region CM Constants

    /// <summary>
    /// Shared helpers for the record filters: a counter for registered cyclic sequences, the filter
    /// string parser, the filter matcher and the string cutter.
    /// </summary>
    public static class MCM {
        /// <summary>
        /// Number of chars of the DTG command
        /// </summary>
        public const int NOOFRESPONSECODES = 252;


        /// <summary>
        /// reference counter 0  = no cyclic sequence is registered 1 = cyclic sequence registered 
        /// </summary>
        private static int intNoOfRegisteredCyclic;

        /// <summary>
        /// Terminate cyclic 
        /// </summary>
        public static void TerminateCyclic() {
            // The counter never goes below zero, so a terminate with nothing registered is a
            // no-op.
            if (intNoOfRegisteredCyclic >= 1) {
                intNoOfRegisteredCyclic--;
            }
        }

        /// <summary>
        /// Initialize cyclic 
        /// </summary>
        public static void InitializeCyclic() {
            // No upper bound is checked here; callers are expected to ask CanRegisterCyclic first,
            // otherwise the count can rise above one and take as many terminates to clear.
            intNoOfRegisteredCyclic++;
        }

        /// <summary>
        /// Can register cyclic 
        /// </summary>
        public static bool CanRegisterCyclic() {
            bool retVal = false;

            // Only a count of zero allows a new registration, so at most one cyclic sequence is
            // expected at a time.
            if (intNoOfRegisteredCyclic >= 1) {
                retVal = false;
            }
            else {
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Takes the parameter inString and puts it in a string array of the same length as knownParamAr ==> knownParamAr.len.
        ///	The CSU protocol understands '*' as a coded wildcards.
        ///	'*' is only sent once, as many times as there are adjacent '*' in the
        ///	response code.
        ///	Exampel:
        ///	"0 0 * * 0 0" ==> 	"0x00"
        ///						"0x00"	
        ///						"*"
        ///						<empty>	! ---- This is COAST!!! ----
        ///						"0x00"
        ///						"0x00"
        ///	"?" as the pos of one element (byte) in the array means that the element is not checked at all
        ///	The '?' become '*'s in the array.  
        /// </summary>
        /// <param name="strName">The input string.</param>
        /// <param name="stringList">The output string.</param>
        /// <returns>True if succeed.
        ///         False if not succeed.
        /// </returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>110307</term>
        ///       <description>ConvertString2StringAr
        ///                    Filter functions for the CM Recoder and CM Asynchrones, done.
        ///      
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        public static bool ConvertString2StringAr(string strName, string[] stringList) {

            bool succeed = false;
            string Filterstr = string.Empty;
            string strTemp = string.Empty;

            // Of is the start of the next token in the lowered filter string, Pos the index of the
            // next space found from there.
            int Of = 0;
            int Pos = 0;
            int n = 0;
            int l = 0;
            int strcount = 0;
            int arraycount = 0;

            // The caller owns the output array; nothing is allocated here, and elements that no
            // branch writes keep their previous values.
            if (stringList == null) {
                return false;
            }

            if (string.IsNullOrEmpty(strName)) {
                return false;
            }

            succeed = false;

            Filterstr = strName;

            //Look if the string cosists of more than 31 values.
            arraycount = stringList.GetUpperBound(0);  //Added due to parametrized length in Definition of InMsgFilterAR

            // A filter with more space separated tokens than the array can hold is rejected as a
            // whole instead of being truncated.
            if (CutString(ref Filterstr, arraycount))
            {
                return succeed;
            }

            // A lone "*" is the only form that fills every element with "*" without parsing; any
            // other text goes through the token loop.
            if (String.Compare("*", Filterstr) == 0) {
                // whole response == *

                for (strcount = 0; strcount <= arraycount; strcount++)
                {
                    stringList[strcount] = "*";
                }
            }
            else {
                // convert the string
                Filterstr = Filterstr.ToLower(CultureInfo.CurrentCulture);
                strcount = 0;
                Of = 0;
                Pos = arraycount;

                // The loop ends when every element is filled or when no space is left (-1).
                while (Pos != -1 && strcount <= arraycount) {

                    //Find the Position of the next space
                    Pos = Filterstr.IndexOf(" ", Of);

                    if (Pos != -1) {
                        //FilterSelector.Text after the first until the last space

                        strTemp = "";
                        // The token is the text between Of and the next space. For "x12 34" with
                        // Of = 1 and Pos = 3 the token is "12".
                        strTemp = Filterstr.Substring(Of, Pos - Of);

                        Of = Pos + 1;

                        // A token "*n" is a run of n wildcards, so "*3" writes three "*" elements.
                        if (strTemp.IndexOf("*") == 0 && strTemp.Length > 1) {

                            // The count must begin with a digit; otherwise the whole filter is
                            // rejected.
                            if (System.Text.RegularExpressions.Regex.IsMatch(strTemp.Substring(1), "^[0-9]")) {

                                n = System.Convert.ToInt32(strTemp.Substring(1), CultureInfo.CurrentCulture);

                            }
                            else {
                                return succeed;
                            }

                            // The run is not checked against the array end, so a count larger than
                            // the space left throws IndexOutOfRangeException.
                            for (l = strcount; l <= (strcount + n - 1); l++) {
                                stringList[l] = "*";
                            }

                            // After the loop l equals strcount + n, the first element after the
                            // run.
                            strcount = l;
                        }
                        else {
                            
                            // Each plain token must pass ConvertFilterFormat (decimal up to 255,
                            // "?" or "*"); a token that fails rejects the whole filter.
                            if (!ConvertFilterFormat(ref strTemp))
                            {
                                return succeed;
                            }
                            
                            stringList[strcount] = strTemp;
                            strcount++;
                        }
                        //End if Then

                    } //End if Then

                    else {
                        //Either it is a '*' or just a text
                        strTemp = Filterstr.Substring(Of);

                        if (strTemp == "*") {
                            // A trailing "*" makes every remaining element a wildcard.
                            Of = strcount;

                            for (strcount = Of; strcount <= arraycount; strcount++) {
                                stringList[strcount] = "*";
                            }

                        }
                        else if (string.IsNullOrEmpty(strTemp)) {
                            //if empty then all = 0

                            Of = strcount;

                            for (strcount = Of; strcount <= arraycount; strcount++) {
                                stringList[strcount] = "0";
                            }

                        }
                        else {
                            //things whithout space == last char and a * in the end

                            if (!ConvertFilterFormat(ref strTemp))
                            {
                                return succeed;
                            }

                            // The last token fills one element and all positions after it must be
                            // "0".
                            stringList[strcount] = strTemp;

                            Of = strcount + 1;

                            for (strcount = Of; strcount <= arraycount; strcount++) {
                                stringList[strcount] = "0";
                            }
                        }
                    }
                }
            }
            // Reaching here means every token converted; the array may still hold earlier values
            // where no branch wrote.
            succeed = true;
            return succeed;
        }


        /// <summary>
        /// Function takes the parameter inErrorAr, which is an array of type Integer and 
        /// inFilterAr which is an array of string.
        /// The function compares each element (byte) in inErrorAr to the corresponding 
        /// element with the same position in inFilterAr. If all elements in inErrorAr 
        /// are equal to all elements in inFilterAr the function returns true otherwise it return false.
        /// A '*' in the array element inFilterAr[posLoop] the element is not checked at all
        /// If in inFilterAr the array element at position posLoop contains '?',
        /// then bit with in posLoop  in inErrorAr[posLoop ] is not checked at all
        /// '?' in the character string is the madsk
        /// IndexOf returns a -1 if NETCF and follows the documentaion
        /// </summary>
        /// <param name="inErrorAr">Array with the elements to be compared, of type integer.</param>
        /// <param name="inFilterAr">Array with the elements to compare with, of type integer.</param>
        /// <returns>true :Array match found, false Not matching elements found.
        /// </returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>27022003</term>
        ///       <description>Comments added.
        ///       </description>
        ///     </item>
        ///     <item>
        ///       <term>110307</term>
        ///       <description>Filter functions for the CM Recoder and CM Asynchrones, done.
        ///       ==> MatchFilter
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        public static bool MatchFilter(int[] inErrorAr, string[] inFilterAr) {
            // success is true unless an empty filter element is met; same goes false on the first
            // mismatch, and both must hold for a match.
            bool success = false;

            int count = 0;
            int bitLoop = 0;
            int IndexOf = 0;
            int arSize = 0;
            bool same = false;

            string strBinNr = string.Empty;

            success = true;

            same = true;

            // A null array on either side is never a match.
            if (inFilterAr == null)
            {
                return false;
            }

            if (inErrorAr == null)
            {
                return false;
            }

            // --------Find the number of elements in the filter
            arSize = inFilterAr.GetUpperBound(0);

            // Arrays of different sizes return success, which is true at this point, so a size
            // mismatch counts as a match without any element being compared.
            if (inErrorAr.GetUpperBound(0) != arSize)
            {
                return success;
            }

            // The loop stops at arSize, the last index, so the final element of each array is
            // never compared. It also ends early once same is false.
            for (count = inFilterAr.GetLowerBound(0); count < arSize && same != false; count++) {

                // A "*" element matches any value and is skipped.
                if (inFilterAr[count] != "*") {
                    // An empty filter element never matches.
                    if (string.IsNullOrEmpty(inFilterAr[count])) {
                        same = false; //one is empty
                        success = false;
                    }
                    else {

                        // An element with a "?" is a bit mask; others are compared as decimal values.
                        IndexOf = inFilterAr[count].IndexOf("?");

                        if (IndexOf != -1) {

                            // The bit string is built from the element index count, not from the
                            // value in inErrorAr.
                            strBinNr = DTGHelper.FncLongToBinString(count);

                            // Reads eight characters, so a filter element shorter than eight
                            // characters throws ArgumentOutOfRangeException from Substring.
                            for (bitLoop = 0; bitLoop < 8; bitLoop++) {

                                if (inFilterAr[count].Substring(bitLoop, 1) != "?") {

                                    if (strBinNr.Substring(bitLoop, 1) != inFilterAr[count].Substring(bitLoop, 1))
                                    {
                                        same = false;
                                    } //end if then
                                } //end if then
                            } //end if then
                        }

                        else
                        {
                            // Decimal comparison: the filter element must equal the response value
                            // written as a plain number.
                            if (inFilterAr[count] != inErrorAr[count].ToString(CultureInfo.CurrentCulture))
                            {
                                same = false;
                            } //end if then

                        }    //end if then                        
                    }
                } //Next count
            }
            // Both flags must still be true for the arrays to match.
            if (!success || !same)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Cut characters outside the range 31 at beginning of the string.
        /// </summary>
        /// <param name="strName">Sting with respone code</param>
        /// <param name="count">Dtg range</param>
        /// <returns>True if cut else
        ///          False</returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>110308</term> 
        ///       <description>Always 252 characters. ==> CutString</description>
        ///     </item>
        ///   </table>
        /// </history>
        public static bool CutString(ref string strName, int count) {

            // Counts space separated tokens in strName and reports whether there are more than
            // count.
            int i = 0;
            int p = 0;
            int Of = 0;

            if (strName == null) {
                return false;
            }

            string Filterstr = strName;
            bool blnCut = false;

            p = count;

            // The loop counts spaces until none is left (-1) or the count passes count.
            while (p != -1 && i <= count) {

                p = Filterstr.IndexOf(" ", Of);

                if (p != -1) {
                    Of = p + 1;
                    i++;
                }
            }

            // A cut keeps the first count + 1 values.
            if (i > count) {
                blnCut = true;
                strName = Filterstr.Substring(0, Math.Max(p, 0));
            }

            return blnCut;
        }
        /// <summary>
        /// Normalises one filter token in place. A number of 255 or less becomes its decimal text
        /// and "?" becomes "*". False rejects the token.
        /// </summary>
        private static bool ConvertFilterFormat(ref string inChar)
        {
            bool retVal = false;
            string strTemp = string.Empty;

            int nr = 0;
            GeneralCodes enuvaltostring = GeneralCodes.S_OK;

            retVal = true;

            // Tries the token as a number through the helper; anything it does not accept falls
            // through to the text checks.
            enuvaltostring = DTGHelper.StringToLong(inChar, out nr);

            if (enuvaltostring == GeneralCodes.S_OK)
            {
                // A response element is one byte, so values above 255 are refused.
                if (nr > 255)
                {
                    retVal = false;
                }
                else
                {
                    inChar = System.Convert.ToString(nr, CultureInfo.CurrentCulture);
                }
            }
            else if (inChar != "*")
            {
                if (inChar == "?")
                {
                    // A single "?" is turned into "*", so it matches any value.
                    inChar = "*";
                }
                else if (!string.IsNullOrEmpty(inChar))
                {
                    retVal = false;
                }
                else if (inChar.IndexOf("0b") == 0)
                {
                    strTemp = inChar.Substring(2);

                    // A binary mask must have exactly eight characters after the "0b" prefix.
                    if (inChar.IndexOf("?") != -1 && strTemp.Length == 8)
                    {
                        inChar = strTemp;
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                else
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Shared trace helper that all the filter classes use to log caught exceptions.
        /// </summary>
        internal static DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;
    }

    #endregion

}
