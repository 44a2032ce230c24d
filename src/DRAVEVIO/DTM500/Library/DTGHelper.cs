using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Threading;

namespace DRAVEVIO.DTM500.Library
{
    #region Class DTGHelper definition
    /// <summary>
    /// This class provides all Helper functions and constant definition
    /// </summary>
    public sealed class DTGHelper
    {
        #region Private constant definitions
        /// <summary>
        /// Split on single spaces into twelve abbreviations, indexed by month minus one in
        /// HartDateToBasicDate.
        /// </summary>
        private const string ENG3MONTH = "Jan Feb Mar Apr May Jun Jul Aug Sep Oct Nov Dec";
        /// <summary>
        /// Maximum Int32 value
        /// </summary>
        private const Int32 MAX_INT32 = 2147483647;
        /// <summary>
        /// 2 to the power of 32
        /// </summary>
        private const Int64 TWO_POWER32 = 4294967296;
        /// <summary>
        /// hex conventional
        /// </summary>
        internal const String HEXPREFIX = "0x";
        /// <summary>
        /// bin convention
        /// </summary>
        internal const String BINPREFIX = "0b";
        /// <summary>
        /// FLOAT_BIT_SIZE 
        /// </summary>
        private const int FLOAT_BIT_SIZE = 32;
        /// <summary>
        /// DOUBLE_BIT_SIZE
        /// </summary>
        private const int DOUBLE_BIT_SIZE = 32;
        /// <summary>
        /// HART_DATE_BIT_SIZE
        /// </summary>
        private const int HART_DATE_BIT_SIZE = 24;
        #endregion
        #region Private members
        /// <summary>
        /// DTGDebuggerHelper instance
        /// </summary>
        internal static DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;
        /// <summary>
        /// Component name
        /// </summary>
        static String strComponentName = "DTGHelper";
        /// <summary>
        /// Temporary US culture info object
        /// </summary>
        static CultureInfo objTempUsCulture = new CultureInfo(1033);
        /// <summary>
        /// arrMonths
        /// </summary>
        static string[] arrMonths = ENG3MONTH.Split(' ');
        #endregion
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        private DTGHelper() { }
        #endregion
        /// <summary>
        /// ByteArrToIntArr
        ///     Converts a byte array to an integer array
        /// </summary>
        /// <param name="arrBytes">Array of bytes  To Convert</param>
        /// <returns>Converted integer array from the passed in array</returns>
		public static int[] ByteArrToIntArr(Byte[] arrBytes)
		{
			// A null input gives an empty array, never null. Each byte is widened to 0..255 with
			// no sign extension.
			int[] iArr = new int[0];
			if (arrBytes != null)
			{
				iArr = new int[arrBytes.Length];
				for (int i = 0; i < arrBytes.Length; i++)
				{
					iArr[i] = arrBytes[i];
				}
			}
			return iArr;
		}
        /// <summary>
        /// Needs at least 8 entries, or it returns an empty string. Each entry is truncated to its
        /// low byte.
        /// </summary>
        public static string ByteToDouble(ref int[] value)
        {
            if (null == value || value.Length < 8)
            {
                return string.Empty;
            }
            byte[] result = IntArrToByteArr(value);
            // The whole array is reversed and the first 8 bytes of the result are read. The last
            // input element becomes the lowest byte, so the input is most-significant-first (on a
            // little-endian host). With more than 8 entries, only the last 8 count.
            Array.Reverse(result);
            // Formatted with the current thread culture. DoubleFromTel parses it back with the
            // same culture.
            return BitConverter.ToDouble(result, 0).ToString();
        }
        #region ConvertUIntToDouble
        /// <summary>
        ///  ConvertUIntToDouble (was longly "fncCLng2Dbl)
        /// <P ALIGN="Justify">
        ///  ConvertUIntToDouble - Convert from UInt to Double 
        /// </P> 
        /// </summary>
        /// <param name="iInputValue">Input value to be converted to a double value</param>
        /// <returns>Returns double converted value</returns>
        public static double ConvertUIntToDouble(uint iInputValue)
        {
            double dblRet = 0;
            if (iInputValue < 0)
            {
                dblRet = TWO_POWER32 + iInputValue;
            }
            else
            {
                dblRet = iInputValue;
            }

            return dblRet;
        }
        #endregion

        #region ConvertDoubleToUint
        /// <summary>
        /// ConvertDoubleToUint (was longly "fncCDbl2Lng")
        /// <P ALIGN="Justify">
        ///      ConvertDoubleToUint - Converts from Double To UInt
        /// </P> 
        /// </summary>
        /// <param name="dblInputVal">Double input value</param>
        /// <param name="iOutputVal">Integer value output</param>
        /// <returns>Returns Dtg status codes</returns>
        public static GeneralCodes ConvertDoubleToUInt(double dblInputVal, out uint iOutputVal)
        {
            iOutputVal = 0;
            GeneralCodes status;
            // Only 0 <= value < 2^32 is accepted. Anything else, including NaN, gives
            // InvalidParameter and an output of 0.
            if (dblInputVal < TWO_POWER32 && dblInputVal >= 0)
            {
                if (dblInputVal > MAX_INT32)
                {
                    // Values above Int32.MaxValue cannot go through Convert.ToInt32 directly. They
                    // are shifted down by 2^32 and the bits reinterpreted: 3000000000 ->
                    // -1294967296 -> 3000000000u.
                    iOutputVal = unchecked((uint)Convert.ToInt32(dblInputVal - TWO_POWER32));
                }
                else
                {
                    // Convert rounds to the nearest integer, with halves going to even, so 2.5 ->
                    // 2 and 3.5 -> 4.
                    iOutputVal = Convert.ToUInt32(dblInputVal);
                }
                status = GeneralCodes.S_OK;
            }
            else
            {
                status = GeneralCodes.E_INVALIDARG;
            }
            return status;
        }
        #endregion

        #region ConvertBcdToDouble
        /// <summary>
        /// fncBCD2Dbl 
        ///     Converts from Binary Coded decimal to double
        /// </summary>
        /// <param name="intInputValue">Bcd Value</param>
        /// <param name="dblOutputValue">Double Coverted value</param>
        /// <returns>returns DTG Status codes</returns>
        public static GeneralCodes ConvertBcdToDouble(Int32 intInputValue, out double dblOutputValue)
        {
            // Reads each hex nibble as one decimal digit, lowest first: 0x1234 (4660) -> 1234.
            int Exp = 1;
            dblOutputValue = 0;
            // Zero or a negative input never enters the loop, so the status stays
            // OverFlowConversionError with an output of 0.
            GeneralCodes status = GeneralCodes.AIT_E_OUT_OF_RANGE;
            try
            {
                while (intInputValue > 0)
                {
                    Byte bytValue = Convert.ToByte(intInputValue & 15);

                    if (bytValue < 10)
                    {
                        if (intInputValue < 0)
                        {
                            intInputValue = ((intInputValue & MAX_INT32) / 16);
                            intInputValue |= 134217728;
                        }
                        else
                        {
                            intInputValue = (intInputValue / 16);
                        }
                        // Exp is the decimal weight of the current nibble: 1, 10, 100 and so on.
                        dblOutputValue = dblOutputValue + Exp * bytValue;

                        if (intInputValue > 0)
                        {
                            // Exp only grows while digits remain, so the last digit's weight is
                            // not multiplied again.
                            Exp = Exp * 10;
                        }
                        else
                        {
                            status = GeneralCodes.S_OK;
                        }
                    }
                    else
                    {
                        // A nibble of 10..15 is not a decimal digit. It ends the loop and leaves a
                        // partial sum in the output.
                        intInputValue = 0;
                        status = GeneralCodes.E_INVALIDARG;
                    }
                }
                return status;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
        }
        #endregion

        #region ConvertBcdToUint
        /// <summary>
        /// fncCbcd2Clng 
        ///         Converts from bcd to uint values
        /// </summary>
        /// <param name="iInputValue">Bcd Unsigned Integer Value</param>
        /// <param name="iOutputValue">Converted Uint value</param>
        /// <returns>returns DTG Status codes</returns>
        public static GeneralCodes ConvertBcdToUInt(uint iInputValue, out uint iOutputValue)
        {
            iOutputValue = 0;

            // Upper bound 2576980377 is 0x99999999, the largest 8-digit BCD pattern held in 32
            // bits.
            if ((iInputValue < 0) || (iInputValue > 2576980377))
            {
                return GeneralCodes.AIT_E_OUT_OF_RANGE;
            }

            uint iExp = 1;

            while (iInputValue > 0)
            {
                uint bytValue = (iInputValue % 16) * iExp;
                iInputValue = iInputValue / 16;

                iOutputValue = iOutputValue + bytValue;

                iExp = iExp * 10;
            }
            return GeneralCodes.S_OK;
        }
        #endregion

        #region ConvertDoubleToBcd
        /// <summary>
        /// fncCDbl2Cbcd Renamed As (ConvertDoubleToBcd) 
        ///     convert double to unsigned int bcd coded
        /// P ALIGN="JUSTIFY"</P>
        ///     convert values of type double to NCP long as binary coded decimal (BCD). In case of
        ///     overflow an error will be returned.
        /// </summary>
        /// <param name="dblInputValue">Double input value</param>
        /// <param name="iOutoutValue">Integer Converted value </param>
        /// <returns>returns DTG Status codes</returns>
        public static GeneralCodes ConvertDoubleToBcd(double dblInputValue, out Int32 iOutoutValue)
        {
            Int32 Exp = 1;
            iOutoutValue = 0;

            try
            {
                // Converts first, so rounding and the Int32 range check happen before the digit
                // range test. A value past Int32 range throws OverflowException and returns
                // InvalidParameter.
                Int32 intVal = Convert.ToInt32(dblInputValue);
                GeneralCodes status = GeneralCodes.AIT_E_OUT_OF_RANGE;

                // At most 8 decimal digits, so the packed result fits in 32 bits at 4 bits per
                // digit.
                if ((dblInputValue < 0) || (dblInputValue > 99999999))
                {
                    status = GeneralCodes.AIT_E_OUT_OF_RANGE;
                }
                else
                {
                    // do/while writes at least one digit, so 0 gives 0. Example: 1234 -> 0x1234
                    // (4660). Each digit is placed at weight 16^n.
                    do
                    {
                        double longVal = Convert.ToDouble(intVal % 10) * Exp;
                        intVal = intVal / 10;
                        if (longVal > MAX_INT32)
                        {
                            Exp = (Int32)(longVal - Math.Pow(2, 32));
                            iOutoutValue = iOutoutValue | Exp;
                        }
                        else
                        {
                            iOutoutValue = iOutoutValue + (int)longVal;
                            Exp = Exp * 16;
                        }
                    } while (intVal > 0);

                    status = GeneralCodes.S_OK;
                }
                return status;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
        }
        #endregion

        #region ConvertUIntToBcd
        /// <summary>
        /// fncCLng2Cbcd renamed as (ConvertUIntToBcd)
        /// <P ALIGN="justify">   convert long (unsigned) to packed binary (BCD).</P>
        /// </summary>
        /// <param name="iInputValue">Unsigned Integer Input Value</param>
        /// <param name="iOutputValue">Ref Unsigned Integer Output Value</param>
        /// <returns>returns DTG Status codes</returns>
        public static GeneralCodes ConvertUIntToBcd(uint iInputValue, out uint iOutputValue)
        {
            iOutputValue = 0;

            // Values above 99999999 are rejected before any nibble is read.
            if ((iInputValue < 0) || (iInputValue > 99999999))
            {
                return GeneralCodes.AIT_E_OUT_OF_RANGE;
            }

            uint iExp = 1;
            uint bytVal = 0;
            // Writes each decimal digit into one nibble, lowest first: 1234 -> 0x1234 (4660).
            while (iInputValue > 0)
            {
                bytVal = iInputValue % 10;
                if (bytVal < 10)
                {
                    iInputValue = iInputValue / 10;
                    iOutputValue = iOutputValue + (iExp * bytVal);
                    // Stops once no nibbles remain, so iExp is not raised past the last digit.
                    if (iInputValue <= 0)
                    {
                        break;
                    }
                    iExp = iExp * 16;
                }
                else
                {
                    return GeneralCodes.E_INVALIDARG;
                }
            }
            return GeneralCodes.S_OK;
        }
        #endregion

        #region ConvertStringToLong
        /// <summary>
        /// fncStr2Long (Renamed As ConvertStringToLong)
        ///     Converts from string to long
        /// </summary>
        /// <param name="sInputValue">string to convert</param>
        /// <param name="iOutputValue">long value converted from string</param>
        /// <returns>returns long converted value</returns>
        public static GeneralCodes ConvertStringToLong(string sInputValue, ref Int32 iOutputValue)
        {
            GeneralCodes status = GeneralCodes.E_INVALIDARG;

            try
            {
                Int32 byt;
                // NumberStyles.Any allows signs, separators and currency symbols of the current
                // culture. Plain decimal text is accepted here, before any prefix handling.
                if (Int32.TryParse(sInputValue,
                                NumberStyles.Any,
                                Thread.CurrentThread.CurrentCulture,
                                out byt))
                {
                    iOutputValue = byt;
                    status = GeneralCodes.S_OK;
                }
                else
                {
                    // The fallback path removes white space and cuts the text at the first NUL. A
                    // NUL at index 0 is not cut.
                    sInputValue = sInputValue.Trim();
                    byt = sInputValue.IndexOf('\0');
                    if (byt > 0)
                    {
                        sInputValue = sInputValue.Substring(0, byt);
                    }

                    // A prefix needs at least one digit after it, so "0x" or "0b" alone is left as
                    // InvalidParameter.
                    if (sInputValue.Length > 2)
                    {
                        // "0x" must be at the very start. The rest is parsed as hex, so "0xFF" ->
                        // 255 and "0xFFFFFFFF" -> -1.
                        byt = sInputValue.IndexOf(HEXPREFIX);
                        if (byt == 0)
                        {
                            sInputValue = sInputValue.Remove(0, 2);
                            if (Int32.TryParse(sInputValue,
                                      NumberStyles.HexNumber,
                                      Thread.CurrentThread.CurrentCulture,
                                      out byt))
                            {
                                iOutputValue = byt;
                                status = GeneralCodes.S_OK;
                            }
                        }
                        else
                        {
                            byt = sInputValue.IndexOf(BINPREFIX);
                            // Below 34 characters means at most 32 binary digits after "0b".
                            // Convert.ToInt32 with base 2 takes bit 31 as the sign.
                            if (((byt == 0) && (34 > sInputValue.Length)))
                            {
                                try
                                {
                                    sInputValue = sInputValue.Remove(0, 2);
                                    byt = Convert.ToInt32(sInputValue, 2);
                                    iOutputValue = byt;
                                    status = GeneralCodes.S_OK;
                                }
                                catch (Exception)
                                {
                                    status = GeneralCodes.E_INVALIDARG;
                                }
                            }
                        }
                    }
                }
            }
            catch (ArgumentNullException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (ArgumentOutOfRangeException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            return status;
        }
        #endregion

        #region ConvertStringToLong Locally Converted For K1 Requirement

        /// <summary>
        /// ConvertStringToLong
        ///     Converts from string to long
        /// </summary>
        /// <param name="sInputValue">string to convert</param>
        /// <param name="objCulture">culture used for parsing</param>
        /// <param name="iOutputValue">long value converted from string</param>
        /// <returns>returns long converted value</returns>
        public static GeneralCodes ConvertStringToLong(string sInputValue, CultureInfo objCulture,
                                                       ref Int32 iOutputValue)
        {
            GeneralCodes status = GeneralCodes.E_INVALIDARG;

            try
            {
                Int32 byt;
                // Same rules as the overload above, but all parsing uses the given culture's
                // number format instead of the thread culture.
                if (Int32.TryParse(sInputValue,
                                   NumberStyles.Any,
                                   objCulture.NumberFormat,
                                   out byt))
                {
                    iOutputValue = byt;
                    status = GeneralCodes.S_OK;
                }
                else
                {
                    sInputValue = sInputValue.Trim();
                    byt = sInputValue.IndexOf('\0');
                    if (byt > 0)
                    {
                        sInputValue = sInputValue.Substring(0, byt);
                    }

                    if (sInputValue.Length > 2)
                    {
                        byt = sInputValue.IndexOf(HEXPREFIX);
                        if (byt == 0)
                        {
                            sInputValue = sInputValue.Remove(0, 2);
                            if (Int32.TryParse(sInputValue,
                                               NumberStyles.HexNumber,
                                               objCulture.NumberFormat,
                                               out byt))
                            {
                                iOutputValue = byt;
                                status = GeneralCodes.S_OK;
                            }
                        }
                        else
                        {
                            byt = sInputValue.IndexOf(BINPREFIX);
                            // At most 32 binary digits after the "0b" prefix.
                            if (((byt == 0) && (34 > sInputValue.Length)))
                            {
                                try
                                {
                                    sInputValue = sInputValue.Remove(0, 2);
                                    byt = Convert.ToInt32(sInputValue, 2);
                                    iOutputValue = byt;
                                    status = GeneralCodes.S_OK;
                                }
                                catch (Exception)
                                {
                                    status = GeneralCodes.E_INVALIDARG;
                                }
                            }
                        }
                    }
                }
            }
            catch (ArgumentNullException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (ArgumentOutOfRangeException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (FormatException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (OverflowException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            return status;
        }

        #endregion

        #region ConvertAsciiToStringIntern
        /// <summary>
        /// fncAscii2Str  (Renamed As ConvertAsciiToStringIntern)  
        /// <P ALIGN="justify"> convert a ascii string in the format "\xxxx\xxxx..." to a string
        /// </P> 
        /// </summary>
        /// <param name="sInput">Ascii input</param>
        /// <param name="sOutput">String output</param>
        /// <returns>returns an ascii string from the corresponding ASCII representation</returns>
        public static GeneralCodes ConvertAsciiToStringIntern(string sInput, ref string sOutput)
        {
            // Input uses backslash escapes. "\\" means one backslash, and a backslash followed by
            // four hex digits is one UTF-16 code unit. All other characters are copied as they
            // are.
            try
            {
                Int32 intPos = 0;
                GeneralCodes status = GeneralCodes.S_OK;
                string strTemp = String.Empty;
                Int32 intByt = 0;
                do
                {
                    Int32 intTmp = sInput.IndexOf(@"\", intPos);
                    if (intTmp >= 0)
                    {
                        strTemp = strTemp + sInput.Substring(intPos, intTmp - intPos);

                        // Substring past the end (a trailing lone backslash) throws
                        // ArgumentOutOfRangeException, which gives InvalidParameter.
                        if (0 == string.Compare(@"\", sInput.Substring(intTmp + 1, 1)))
                        {
                            intPos = intTmp + 2;
                            strTemp += "\\";
                        }
                        else
                        {
                            // Leading "1" is added so four hex digits always parse to
                            // 0x10000..0x1FFFF. Example: "\000a" -> 0x1000A, then masking gives
                            // 0x0A. Fewer than four characters throws, and non-hex characters give
                            // FormatError.
                            intByt = Int32.Parse("1" + sInput.Substring(intTmp + 1, 4), NumberStyles.AllowHexSpecifier);
                            if ((intByt & 0x10000) > 0)
                            {
                                intByt &= 0xFFFF;
                                // ConvertFromUtf32 rejects surrogate code units 0xD800..0xDFFF
                                // with ArgumentException, which gives FormatError.
                                strTemp += Char.ConvertFromUtf32(intByt);
                                intPos = intTmp + 5;
                            }
                            else
                            {
                                // Setting the position past the end ends the do/while.
                                intPos = 1 + sInput.Length;
                                status = GeneralCodes.AIT_E_INVALID_TYPE;
                            }
                        }
                    }
                    else
                    {
                        strTemp += sInput.Substring(intPos);
                        intPos = 1 + sInput.Length;
                    }
                }
                while (intPos <= sInput.Length);

                // sOutput is only assigned on success. On any error the caller's value is left as
                // it was.
                if (status == GeneralCodes.S_OK)
                {
                    sOutput = strTemp;
                }
                return status;
            }
            catch (ArgumentNullException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
            catch (ArgumentOutOfRangeException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
            catch (FormatException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
        }

        #endregion

        #region ConvertAsciiToOctetsIntern
        /// <summary>
        /// fncASCII2Octets  (Renamed As ConvertAsciiToOctetsIntern)
        /// <P ALIGN="justify"> convert a ascii string in the format "\xx\xx\xx..." to its corresponding octet value</P> 
        /// </summary>
        /// <param name="sInput">Ascii input</param>
        /// <param name="bytAr">Octets output</param>
        /// <returns>returns DTg status codes</returns>
        public static GeneralCodes ConvertAsciiToOctetsIntern(string sInput, ref Byte[] bytAr)
        {
            // Same escape rules as ConvertAsciiToStringIntern, except each escape is two hex
            // digits (one octet): "\0d" -> 0x10D -> 13.
            try
            {
                Int32 intPos = 0;
                GeneralCodes status = GeneralCodes.S_OK;
                string strTemp = String.Empty;
                do
                {
                    Int32 intTmp = sInput.IndexOf(@"\", intPos);
                    if (intTmp >= 0)
                    {
                        strTemp = strTemp + sInput.Substring(intPos, intTmp - intPos);

                        if (0 == string.Compare(@"\", sInput.Substring(intTmp + 1, 1)))
                        {
                            intPos = intTmp + 2;
                            strTemp += "\\";
                        }
                        else
                        {
                            Int32 intByt = Int32.Parse("1" + sInput.Substring(intTmp + 1, 2), NumberStyles.AllowHexSpecifier);
                            if ((intByt & 0x100) > 0)
                            {
                                intByt &= 0xFF;
                                strTemp += Char.ConvertFromUtf32(intByt);
                                intPos = intTmp + 3;
                            }
                            else
                            {
                                intPos = 1 + sInput.Length;
                                status = GeneralCodes.AIT_E_INVALID_TYPE;
                            }
                        }
                    }
                    else
                    {
                        strTemp = strTemp + sInput.Substring(intPos);
                        intPos = 1 + sInput.Length;
                    }
                }
                while (intPos <= sInput.Length);
                if (status == GeneralCodes.S_OK)
                {
                    // Each character is truncated to a byte. Characters above 255 copied as they
                    // are keep only their low 8 bits.
                    bytAr = new byte[strTemp.Length];
                    intPos = 0;
                    foreach (char cRet in strTemp)
                    {
                        bytAr[intPos++] = (byte)(char.ConvertToUtf32(cRet.ToString(), 0));
                    }
                }
                // bytAr is only replaced on success.
                return status;
            }
            catch (ArgumentNullException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
            catch (ArgumentOutOfRangeException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
            catch (FormatException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
            catch (OverflowException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
        }
        #endregion

        #region ConvertStringToAsciiIntern
        /// <summary>
        /// fncStr2Ascii Renamed As ConvertStringToAsciiIntern
        ///     convert a string to an ascii string in the format "\xxxx\xxxx..."
        /// </summary>
        /// <param name="sInput">string input</param>
        /// <param name="sOutput">ascii output</param>
        /// <returns>returns ascii representation of a string</returns>
        public static GeneralCodes ConvertStringToAsciiIntern(string sInput, ref string sOutput)
        {
            // Null input returns OK and leaves sOutput untouched. Any other input resets sOutput
            // first.
            if (sInput == null)
            {
                return GeneralCodes.S_OK;
            }
            sOutput = String.Empty;
            Int32 byt = Char.ConvertToUtf32(@"\", 0);
            char[] arrChars = sInput.ToCharArray();
            foreach (Char charTemp in arrChars)
            {
                Int32 intIndex = Char.ConvertToUtf32(charTemp.ToString(), 0);
                // Characters outside printable ASCII 32..126 become a backslash plus 4 lowercase
                // hex digits, e.g. char 10 -> "\000a". This is the inverse of
                // ConvertAsciiToStringIntern.
                if ((32 > intIndex) || (126 < intIndex))
                {
                    // Padding with "000" and keeping the last 4 characters gives a fixed width of
                    // four digits.
                    string strTemp = @"000" + intIndex.ToString("x");
                    sOutput = sOutput + @"\" + strTemp.Substring(strTemp.Length - 4);
                }
                else if (intIndex == byt)
                {
                    sOutput = sOutput + @"\\";
                }
                else
                {
                    sOutput = string.Concat(sOutput, charTemp.ToString());
                }
            }

            return GeneralCodes.S_OK;
        }
        #endregion

        #region ConvertOctetsToAsciiIntern
        /// <summary>
        /// fncAry2Ascii Renamed As ConvertOctetsToAsciiIntern
        ///     convert byte to AscII representation
        /// </summary>
        /// <param name="bytArrValue">byte input</param>
        /// <param name="sOutput">string output</param>
        /// <returns>returns string of a AscII values</returns>
        public static GeneralCodes ConvertOctetsToAsciiIntern(Byte[] bytArrValue, ref string sOutput)
        {
            try
            {
                sOutput = String.Empty;
                int byt = Char.ConvertToUtf32(@"\", 0);
                // Inverse of ConvertAsciiToOctetsIntern. Non-printable bytes become a backslash
                // plus 2 hex digits: 7 -> "\07", 200 -> "\c8". A backslash is doubled. A null
                // array throws and gives InvalidParameter.
                foreach (Byte bByt in bytArrValue)
                {
                    if ((32 > bByt) || (126 < bByt))
                    {
                        sOutput = sOutput + @"\" + ((16 > bByt) ? "0" : String.Empty) + bByt.ToString("x");
                    }
                    else if (bByt == byt)
                    {
                        sOutput = sOutput + @"\\";
                    }
                    else
                    {
                        sOutput = sOutput + Char.ConvertFromUtf32(bByt);
                    }
                }
                return GeneralCodes.S_OK;
            }
            catch (ArgumentNullException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (ArgumentOutOfRangeException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_INVALIDARG;
            }
        }
        #endregion

        #region BitsCopy
        /// <summary>
        /// vb: DTGEngineGlobal.FncBitsCopy was done in vb.net here in DTGHelper.cs
        ///     converts bytes to bit values
        /// </summary>
        /// <param name="iArrSource">Converted bit array value </param>
        /// <param name="iBitLen">length of bits from source to copy </param>
        /// <param name="iArrDestination">bits are copied to </param>
        /// <param name="iSourceBitOffset">to copy </param>
        /// <param name="idestinationBitOffset">inside TEL</param>
        /// <returns>returns DTG status codes</returns>
        public static GeneralCodes BitsCopy(Int32[] iArrSource, Int32 iBitLen, ref Int32[] iArrDestination, Int32 iSourceBitOffset, Int32 idestinationBitOffset)
        {
            // Copies iBitLen bits from a source bit offset to a destination bit offset. Bit 0 of
            // each element is its least significant bit, and elements are read and written as
            // bytes 0..255. Destination bits outside the range are meant to be kept.
            if (iArrSource == null)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
            try
            {
                //determine the current byte access
                Int32 intSrc = iSourceBitOffset / 8;
                // Byte index of each offset. Offset 13 -> element 1, bit 5.
                Int32 intDest = idestinationBitOffset / 8;

                //Calculate the sheer power of 2 byte. 2^8.....
                Int32 intPower = (Int32)Math.Pow(2, (8 + (idestinationBitOffset & 7)) - (iSourceBitOffset & 7));

                //the last destination bit is used as the bit 0 (LSB)
                //Figure out whether the beginning of the source is to be copied. 
                Int32 iBits = iSourceBitOffset & 7;

                //for getting the mask state
                Int32 intMask = 255 - ((Int32)Math.Pow(2, iBits) - 1);

                //The operation is used to append the bits from the source and the destination
                //Also stretched those appended bits with the power value
                Int32 intValue = intPower * (iArrSource[intSrc] & intMask);


                //Figure out whether the end of the destination is to be kept. 
                iBits = idestinationBitOffset & 7;
                //Stretch them with the mask state
                intMask = (Int32)Math.Pow(2, iBits) - 1;
                //Add the next bits from the destination to the bit source array
                intValue = intValue | ((iArrDestination[intDest] & intMask) * 256);

                // The first source byte is now in intValue, so reading moves on to the next byte.
                intSrc++;

                //BITLEN Check (after MOD was iSBI_Start+BitLen-8)
                //if the iBitLen is greater than the last destination bit
                if ((iBitLen + (idestinationBitOffset & 7)) > 7)
                {
                    // Number of bits still to move after the first source byte, less one. Each
                    // pass takes 8 more bits.
                    Int32 iMax = iBitLen + (iSourceBitOffset & 7) - 9;
                    if (iMax > -1)
                    {

                        for (iBits = 0; iBits <= iMax; iBits += 8)
                        {
                            // Shifting down one byte exposes the finished destination byte. The
                            // next source byte is placed above, aligned by the same intPower.
                            intValue = (intValue / 256) | (iArrSource[intSrc] * intPower);
                            iArrDestination[intDest] = intValue & 255;
                            intSrc++;
                            intDest++;
                        }
                    }
                    else
                    {
                        intValue = intValue / 256;
                        iArrDestination[intDest] = intValue & 255;
                        intDest++;
                        intSrc++;
                    }
                }

                //TEL Offset (SingleByte)
                if ((intDest * 8) < (iBitLen + idestinationBitOffset))
                {
                    // Last, partly filled destination byte. Only the bits below the end position
                    // (intMask) are replaced. Bits above it in that byte are kept.
                    intValue = intValue / 256;

                    //determine the mask state
                    iBits = (idestinationBitOffset + iBitLen) & 7;
                    if (iBits > 0)
                    {
                        intMask = (Int32)Math.Pow(2, iBits) - 1;
                    }
                    else
                    {
                        // An end on a byte boundary means the whole last byte belongs to the copy.
                        intMask = 255;
                    }

                    //(NCPSrc*8) <= (iBitLen+iSourceBitOffset) <-> (NCPSrc+1)*8) < (iBitLen+iSourceBitOffset) 
                    if ((intSrc * 8) < (iBitLen + iSourceBitOffset))
                    {
                        intValue = intValue | (iArrSource[intSrc] * intPower);
                    }

                    //Modifying the array
                    iArrDestination[intDest] = iArrDestination[intDest] & (~intMask);
                    iArrDestination[intDest] = iArrDestination[intDest] | (intValue & intMask);

                }
                // Out-of-range indexes in either array are caught below and reported as
                // FormatError. Parts of the destination may already have been written by then.
                return GeneralCodes.S_OK;
            }
            catch (ArgumentOutOfRangeException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
            catch (FormatException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
        }
        #endregion

        #region ConvertStringToPCA
        /// <summary>
        /// _fncStringToPCA Renamed As ConvertStringToPCA
        ///     Convert a 6 bit Oasattel coded string to a byte string
        ///   this procedure is used to decode Oasattel
        ///   e.g. on DD-descriptions
        /// </summary>
        /// <param name="sData">Data to convert</param>
        /// <returns>returns converted data</returns>
        public static byte[] ConvertStringToPCA(string sData)
        {
            try
            {
                // Each character is one 6-bit code, taken as the low 6 bits of ASCII 32..95.
                // Anything outside that range returns an empty array.
                byte[] btArr = new Byte[sData.Length + 3];
                // Three spaces of padding make every group of four characters complete. Excess
                // bytes are cut off at the end.
                string string_data = sData + " " + " " + " ";

                char tmpChar;
                for (int i = 0; i < string_data.Length; i++)
                {
                    tmpChar = Convert.ToChar(string_data[i]);
                    if ((tmpChar > 95) || (tmpChar < 32))
                    {
                        return new byte[0];
                    }

                    btArr[i] = Convert.ToByte(tmpChar);
                }

                int j = 0;
                int count1 = 0;
                int count2 = 0;

                // Packs four 6-bit codes into three bytes in place. c0<<2|c1>>4, then
                // (c1&15)<<4|c2>>2, then (c2&3)<<6|c3. Writing index j trails reading index
                // count1, so no unread byte is overwritten.
                for (count1 = 0; (count1 + 3) < btArr.Length; count1 += 4)
                {
                    count2 = ((btArr[(count1 + 1)] & 48) / 16);
                    btArr[j] = Convert.ToByte(((btArr[count1] & 63) * 4) + count2);

                    count2 = ((btArr[(count1 + 2)] & 60) / 4);
                    btArr[(j + 1)] = Convert.ToByte(((btArr[(count1 + 1)] & 15) * 16) + count2);

                    btArr[(j + 2)] = Convert.ToByte(((btArr[(count1 + 2)] & 3) * 64) + (btArr[(count1 + 3)] & 63));
                    j += 3;
                }

                j = 0;
                // Output length is ceil(chars*6/8). For example, 5 characters = 30 bits -> 4
                // bytes, and 4 characters -> 3 bytes.
                count2 = (((sData.Length * 6) + 7) / 8) - 1;

                byte[] btTmpArr = new byte[count2 + 1];
                for (count2 = 0; count2 < btTmpArr.Length; count2++)
                {
                    btTmpArr[count2] = btArr[count2];
                }

                return btTmpArr;
            }
            catch (ArgumentException)
            {
                return new byte[0];
            }
            catch (FormatException)
            {
                return new byte[0];
            }
            catch (OverflowException)
            {
                return new byte[0];
            }
        }
        #endregion

        /// <summary>
        /// IntArrToByteArr : Integer array to byte array
        /// </summary>
        /// <param name="arrIArray">Integer array</param>
        /// <returns>Byte array</returns>
        public static byte[] IntArrToByteArr(Int32[] arrIArray)
        {
            byte[] arrBArray = new byte[0];
            if (arrIArray != null)
            {
                arrBArray = new byte[arrIArray.Length];
                for (int i = 0; i < arrIArray.Length; i++)
                {
                    arrBArray[i] = (byte)arrIArray[i];
                }
            }
            return arrBArray;
        }
        #region Telegram double conversion
        /// <summary>
        /// fncDbl2Tel renamed as (DoubleFromTel)
        /// DOUBLE format: coded in 8 bytes
        /// first H then L
        /// MSB: LSB
        /// Only 'iArrTel(0)' to 'iArrTel(47)' are used, no offset possible.
        /// </summary>
        /// <param name="fltValue"></param>
        /// <param name="bLH"></param>
        /// <param name="iArrTel"></param>
        /// <param name="iTelBitPos"></param>
        /// <returns></returns>
        public static GeneralCodes DoubleFromTel(ref double fltValue, bool bLH, ref Int32[] iArrTel, Int32 iTelBitPos)
        {
            // Ignores bLH and iTelBitPos. The first 8 entries of the telegram are read as a
            // big-endian double.
            if (Double.TryParse(ByteToDouble(ref iArrTel), out fltValue))
            {
                return GeneralCodes.S_OK;
            }
            fltValue = 0;
            return GeneralCodes.AIT_E_INVALID_TYPE;
        }

        #region Private Function GetValueFromResponse
        /// <summary>
        /// This function gets the value from response string
        /// </summary>
        /// <param name="strResponse"></param>
        /// <returns></returns>
		private string GetValueFromResponse(string strResponse)
		{
			try
			{
				Byte[] byteResponse = StringToByteArray(strResponse);
				// Chooses the reading by length. More than 8 bytes is text, up to 4 is Int32 and
				// 5..8 is double. BitConverter throws if there are too few bytes, which gives an
				// empty string.
				if (byteResponse.Length > 8)
				{
					return System.Text.Encoding.ASCII.GetString(byteResponse);
				}
				else if (byteResponse.Length <= 4)
				{
                    return BitConverter.ToInt32(byteResponse, 0).ToString();
				}
                else if (byteResponse.Length <= 8)
				{
                    return BitConverter.ToDouble(byteResponse, 0).ToString();
				}
				else
				{
					return String.Empty;
				}
			}
			catch (Exception)
			{
				return String.Empty;
			}
		}
        #endregion
        #region Private Function StringToByteArray
        /// <summary>
        /// this function converts string to byte arrray
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
		public static byte[] StringToByteArray(string str)
		{
			System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
			return encoding.GetBytes(str);
		}
        #endregion
        #endregion
        #region Telegram string conversion
        /// <summary>
        /// fncStr2Tel renamed as (StringFromTel)
        /// STRING format: coded in byte array, 7 bits contents
        /// max. length: depends on type definition Is checked somewhere
        /// MSB: MSB _
        /// n. used
        /// [b(0)xxxxxxx]
        /// </summary>
        /// <param name="sValue"></param>
        /// <param name="iBitLenChars"></param>
        /// <param name="iArrTel"></param>
        /// <param name="iTelBitOffset"></param>
        /// <returns></returns>
        public static GeneralCodes StringFromTel(ref string sValue, Int32 iBitLenChars, ref Int32[] iArrTel, Int32 iTelBitOffset)
        {
            // Buffer of ceil(bits/8) bytes. 56 bits -> 7 characters. The copy starts at bit 0 of
            // the buffer.
            Int32[] iArrTelSrc = new Int32[(iBitLenChars + 7) / 8];
            GeneralCodes status = BitsCopy(iArrTel, iBitLenChars, ref iArrTelSrc, iTelBitOffset, 0);
            if (status == GeneralCodes.S_OK)
            {
                StringBuilder temp = new StringBuilder();
                foreach (Int32 ivalue in iArrTelSrc)
                {
                    // Each byte becomes one character (0..255). NUL bytes stay in the string.
                    temp.Append((char)ivalue);
                }
                sValue = temp.ToString();
            }
            return status;
        }

        /// <summary>
        /// fncStr2Tel
        /// </summary>
        /// <param name="sValue"></param>
        /// <param name="iArrTel"></param>
        /// <param name="iTelBitOffset"></param>
        /// <returns>DTG Status</returns>
        public static GeneralCodes StringToTel(string sValue, ref Int32[] iArrTel, Int32 iTelBitOffset)
        {
            try
            {
                GeneralCodes status = GeneralCodes.AIT_E_INVALID_TYPE;
                // Each character takes 8 bits in the telegram, starting at iTelBitOffset. Only the
                // low 8 bits of each character are kept by the copy.
                Int32[] iArrTelSrc = new Int32[sValue.Length];
                Int32 icount = 0;
                foreach (char cChar in sValue)
                {
                    iArrTelSrc[icount++] = cChar;
                }
                status = BitsCopy(iArrTelSrc, (sValue.Length * 8), ref iArrTel, 0, iTelBitOffset);
                return status;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }
        }
        #endregion
        #region String to long conversion
        /// <summary>
        /// fncStr2Long
        ///           Changed from DT as this function returns data in H not as in vb.net in a Variant
        /// </summary>
        /// <param name="sVal"></param>
        /// <param name="lRet"></param>
        /// <returns>DTG Status</returns>
        public static GeneralCodes StringToLong(string sVal, out Int32 lRet)
        {
            lRet = 0;
            if (string.IsNullOrEmpty(sVal))
            {
                return GeneralCodes.AIT_E_INVALID_TYPE;
            }

            GeneralCodes status;
            Int32 posHold = 0;
            byte byteTemp = 0;
            bool bLeft = false;
            try
            {
                status = GeneralCodes.E_INVALIDARG;

                //Try to parse value with the regional settings
                if (Int32.TryParse(sVal, out lRet))
                {
                    status = GeneralCodes.S_OK;
                }

                else
                {
                    //Trim the passed in string
                    sVal = sVal.Trim();
                    posHold = sVal.IndexOf('\0', 0);
                    if (posHold > 0)
                    {
                        sVal = sVal.Substring(0, posHold);
                    }

                    if (sVal.Length > 2)
                    {
                        posHold = sVal.IndexOf(HEXPREFIX, 0);
                        if (posHold == 0)
                        {
                            // The digits after "0x" are read as hex: "0x1F" -> 31.
                            sVal = sVal.Substring(2);
                            if (Int32.TryParse(sVal, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out lRet))
                            {
                                status = GeneralCodes.S_OK;
                            }
                        }
                        else
                        {
                            posHold = sVal.IndexOf(BINPREFIX, 0);
                            // Binary text of at most 32 digits after "0b". byte.TryParse on the
                            // first digit decides whether the branch is taken, and any digit above
                            // 1 raises ArithmeticException.
                            if (((posHold == 0) && (35 > sVal.Length) && (byte.TryParse(sVal.Substring(2, 1), out byteTemp))))
                            {
                                if (byteTemp > 1)
                                {
                                    throw new ArithmeticException("Error byt is greater than 1");
                                }
                                bLeft = ((1 == byteTemp) && (sVal.Length > 33));
                                posHold = (bLeft) ? 4 : 3;
                                lRet = 0;

                                while (posHold <= sVal.Length)
                                {
                                    byteTemp = Convert.ToByte(sVal.Substring(posHold - 1, 1), CultureInfo.CurrentCulture);
                                    if (byteTemp > 1)
                                    {
                                        throw new ArithmeticException("Error byt is greater than 1");
                                    }
                                    // Builds the value most significant digit first: "0b101" -> 5.
                                    lRet = (lRet * 2) | byteTemp;
                                    posHold++;
                                }

                                if (bLeft)
                                {
                                    lRet = lRet | Int32.MinValue;
                                }

                                status = GeneralCodes.S_OK;
                            }
                        }
                    }
                }

                return status;
            }
            catch (InvalidCastException)
            {
                status = GeneralCodes.E_INVALIDARG;
            }
            catch (NullReferenceException)
            {
                status = GeneralCodes.E_INVALIDARG;
            }
            catch (IndexOutOfRangeException)
            {
                status = GeneralCodes.E_INVALIDARG;
            }
            return status;
        }


        /// <summary>
        /// fncLongToBinString
        /// </summary>
        /// <param name="iVal"></param>
        /// <returns></returns>
        public static string FncLongToBinString(Int32 iVal)
        {
            return Convert.ToString(iVal, 2);
        }
        #endregion
        #region Octet conversion
        /// <summary>
        /// fncFloat2Octets Renamed As FncFloatFromOctets
        /// </summary>
        /// <param name="sng"></param>
        /// <param name="bLH"></param>
        /// <param name="octets"></param>
        /// <param name="bytPos"></param>
        /// <returns></returns>
        public static GeneralCodes FncFloatFromOctets(ref float sng, bool bLH, Byte[] octets, int bytPos)
        {
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// fncFloatToOctets Renamed As FncFloatToOctets
        /// </summary>
        /// <param name="sng"></param>
        /// <param name="bLH"></param>
        /// <param name="octets"></param>
        /// <param name="bytPos"></param>
        /// <returns></returns>
        public static GeneralCodes FncFloatToOctets(float sng, bool bLH, Byte[] octets, int bytPos)
        {
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// fncLong2Octets Renamed As LongFromOctets
        /// </summary>
        /// <param name="lVal"></param>
        /// <param name="lBitLen"></param>
        /// <param name="bLH"></param>
        /// <param name="octets"></param>
        /// <param name="telBitOffset"></param>
        /// <returns></returns>
        public static GeneralCodes LongFromOctets(ref Int32 lVal, byte lBitLen, bool bLH, Byte[] octets, Int32 telBitOffset)
        {
            return GeneralCodes.S_OK;
        }

        #endregion


        #region Telegram float and long conversion
        /// <summary>
        /// fncFloat2Tel Renamed As FloatFromTel
        /// </summary>
        /// <param name="fltValue"></param>
        /// <param name="bLH"></param>
        /// <param name="iArrTel"></param>
        /// <param name="iTelBitPos"></param>
        /// <returns></returns>
        public static GeneralCodes FloatFromTel(ref float fltValue, bool bLH, ref Int32[] iArrTel, Int32 iTelBitPos)
        {
            Int64 lVal = 0;
            GeneralCodes status = LongFromTel(ref lVal, FLOAT_BIT_SIZE, bLH, ref iArrTel, iTelBitPos);
            if (status == GeneralCodes.S_OK)
            {
            // GetBytes(long) is little-endian on these platforms. ToSingle reads the low 4 bytes,
            // so the 32 copied bits are reinterpreted as an IEEE single with no numeric
            // conversion.
            fltValue = BitConverter.ToSingle(BitConverter.GetBytes(lVal), 0);
            }
            return status;
        }

        /// <summary>
        /// fncLong2Tel renamed as LongFromTel
        /// </summary>
        /// <param name="lVal"></param>
        /// <param name="iBitLen"></param>
        /// <param name="bLH"></param>
        /// <param name="iArrTel"></param>
        /// <param name="iTelBitOffset"></param>
        /// <returns></returns>
        public static GeneralCodes LongFromTel(ref Int64 lVal, int iBitLen, bool bLH, ref Int32[] iArrTel, Int32 iTelBitOffset)
        {
            // Working buffer of 4 bytes, which holds up to 32 bits.
            Int32[] iArrTelSrc = new Int32[4];
            GeneralCodes status = GeneralCodes.S_OK;
            if (bLH)
            {
                //LH contents, special format: 24+1bit only
                status = BitsCopy(iArrTel, iBitLen, ref iArrTelSrc, iTelBitOffset, 0);

                //LH : HHL -> HL, lHH -> LH
                // SPR 914 fix - in Mixed i.e. HL Correct way of shifting b4 val being <<
                lVal = iArrTelSrc[0] | iArrTelSrc[1] * 256 | iArrTelSrc[2] * 65536 | ((iArrTelSrc[3] & 127) * 16777216);
                // Bit 7 of the top byte is put back at bit 31. lVal is Int64, so the result stays
                // 0..2^32-1 and is never negative.
                if ((iArrTelSrc[3] & 128) > 0)
                {
                    lVal = lVal | 2147483648;
                }
            }
            else
            {
                //LH contents, special format: 24+1bit only
                //Ok now has reserved bits at the beginning and end
                lVal = (32 - iBitLen) & (~7);

                //Copy end bits seperately first for reserved end bits
                int iBits = (iBitLen & 7);

                // 0 in left to right form
                if (iBits > 0 && iBits < iBitLen)
                {
                    status = BitsCopy(iArrTel, iBitLen - iBits, ref iArrTelSrc, iTelBitOffset + 8, (int)(lVal + 8));
                    iBitLen = iBits;
                }
                status = BitsCopy(iArrTel, iBitLen, ref iArrTelSrc, iTelBitOffset, (int)(lVal));

                //SPR 914 fix - in Mixed i.e. HL Correct way of shifting b4 val being <<
                lVal = iArrTelSrc[3] | iArrTelSrc[2] * 256 | iArrTelSrc[1] * 65536 | ((iArrTelSrc[0] & 127) * 16777216);
                if ((iArrTelSrc[0] & 128) > 0)
                {
                    lVal = lVal | 2147483648;
                }
            }
            return status;
        }

        /// <summary>
        /// fncLong2Tel renamed as LongToTel
        /// </summary>
        /// <param name="iValue"></param>
        /// <param name="iBitLen"></param>
        /// <param name="bLH"></param>
        /// <param name="iArrTel"></param>
        /// <param name="iTelBitOffset"></param>
        /// <returns></returns>
        public static GeneralCodes LongToTel(Int32 iValue, Int32 iBitLen, bool bLH, ref Int32[] iArrTel, Int32 iTelBitOffset)
        {
            Int32[] iArrTelSrc = new Int32[4];
            GeneralCodes status = GeneralCodes.S_OK;

            if (bLH)
            {
                //HL: LH ->LLHHLLHH
                if (iValue < 0)
                {
                    iArrTelSrc[3] = 128;
                    iValue = iValue & MAX_INT32;
                }

                //coded HL
                iArrTelSrc[3] |= iValue / 16777216;
                iArrTelSrc[2] = (iValue / 65536) & 255;
                iArrTelSrc[1] = (iValue / 256) & 255;
                // LH layout puts the least significant byte first. The low iBitLen bits go to the
                // telegram from buffer bit 0.
                iArrTelSrc[0] = iValue & 255;

                //LLHHLLHH
                status = BitsCopy(iArrTelSrc, iBitLen, ref iArrTel, 0, iTelBitOffset);
            }
            else
            {
                //HL: HH ->LLHHLLHH
                if (iValue < 0)
                {
                    iArrTelSrc[0] = 128;
                    iValue = iValue & MAX_INT32;
                }

                // HL layout puts the most significant byte in buffer byte 0.
                iArrTelSrc[0] = iArrTelSrc[0] | iValue / 16777216;
                iArrTelSrc[1] = (iValue / 65536) & 255;
                iArrTelSrc[2] = (iValue / 256) & 255;
                iArrTelSrc[3] = iValue & 255;

                //Ok now has reserved bits at the beginning and end 
                int iBits = iBitLen & 7;
                // Source start bit inside the 32-bit buffer, the same formula LongFromTel uses. 16
                // bits -> 16, so only the two low bytes are written.
                iValue = (32 - iBitLen) & (~7);

                //Copy end bits seperately first for reserved end bits
                if (iBits > 0 && iBits < iBitLen)
                {
                    // Copy order and offsets mirror LongFromTel, so a value written here reads
                    // back there with the same bLH and bit length.
                    status = BitsCopy(iArrTelSrc, iBitLen - iBits, ref iArrTel, iValue + 8, iTelBitOffset + 8);
                    iBitLen = iBits;
                }
                status = BitsCopy(iArrTelSrc, iBitLen, ref iArrTel, iValue, iTelBitOffset);
            }
            return status;
        }

        /// <summary>
        /// fncDbl2Tel renamed as DoubleToTel
        /// </summary>
        /// <param name="lValue"></param>
        /// <param name="iBitLen"></param>
        /// <param name="bLH"></param>
        /// <param name="iArrTel"></param>
        /// <param name="iTelBitOffset"></param>
        /// <returns></returns>
        public static GeneralCodes DoubleToTel(Int64 lValue, int iBitLen, bool bLH, ref Int32[] iArrTel, Int32 iTelBitOffset)
        {
            Int32[] iArrTelSrc = new Int32[8];
            // Takes integer bits as they are. Callers pass whatever 64-bit pattern the telegram
            // should hold.
            long lVal = Convert.ToInt64(lValue);
            GeneralCodes status = GeneralCodes.S_OK;
            if (bLH)
            {
                //LH : LLLLLLLLHHHHHHHH
                if (lVal < 0)
                {
                    iArrTelSrc[7] = 128;
                    lVal = lVal & long.MaxValue;
                }
                // Divisors are 2^56, 2^48, 2^40 and 2^32 for the byte weights. The sign goes to
                // bit 7 of the top byte, as in LongToTel.
                iArrTelSrc[7] |= (Int32)(lVal / 72057594037927936L);
                iArrTelSrc[6] = (Int32)(lVal / 281474976710656L) & 255;
                iArrTelSrc[5] = (Int32)(lVal / 1099511627776L) & 255;
                iArrTelSrc[4] = (Int32)(lVal / TWO_POWER32) & 255;
                iArrTelSrc[3] = (Int32)(lVal / 16777216L) & 255;
                iArrTelSrc[2] = (Int32)(lVal / 65536L) & 255;
                iArrTelSrc[1] = (Int32)(lVal / 256L) & 255;
                iArrTelSrc[0] = (Int32)(lVal & 255L);

                status = BitsCopy(iArrTelSrc, iBitLen, ref iArrTel, 0, iTelBitOffset);
            }
            else
            {
                //HL : HHHHHHHHLLLLLLLL
                if (lVal < 0)
                {
                    iArrTelSrc[0] = 128;
                    lVal = lVal & long.MaxValue;
                }

                iArrTelSrc[0] = iArrTelSrc[0] | (Int32)(lVal / 72057594037927936L);
                iArrTelSrc[1] = (Int32)(lVal / 281474976710656L) & 255;
                iArrTelSrc[2] = (Int32)(lVal / 1099511627776L) & 255;
                iArrTelSrc[3] = (Int32)(lVal / TWO_POWER32) & 255;
                iArrTelSrc[4] = (Int32)(lVal / 16777216L) & 255;
                iArrTelSrc[5] = (Int32)(lVal / 65536L) & 255;
                iArrTelSrc[6] = (Int32)(lVal / 256L) & 255;
                iArrTelSrc[7] = (Int32)(lVal & 255L);

                // Here the start is rounded to 16 bits, not 8: 64 bits -> 0, 48 bits -> 16, 40
                // bits -> 16.
                int iBits = iBitLen & 15;
                lVal = (64 - iBitLen) & (~15);

                //Copy end bits seperately first for reserved end bits
                if (iBits > 0 && iBits < iBitLen)
                {
                    status = BitsCopy(iArrTelSrc, iBitLen - iBits, ref iArrTel, (int)(lVal + 8), iTelBitOffset + 8);
                    iBitLen = iBits;
                }
                status = BitsCopy(iArrTelSrc, iBitLen, ref iArrTel, (int)lVal, iTelBitOffset);
            }
            return status;
        }
        #endregion
        #region Date and string conversion
        #region HartDateToBasicDate
        /// <summary>
        /// fncHartDateToBasicDate Renamed As HartDateToBasicDate
        ///     Read From Pos 728 Telegram Data fetched from device in modified 
        /// </summary>
        /// <param name="bytArrValue">year(0) month(1) day(2)</param>
        /// <param name="bDataBase"></param>
        /// <param name="objCulture"></param>
        /// <returns>string date</returns>
        public static string HartDateToBasicDate(Byte[] bytArrValue, bool bDataBase, CultureInfo objCulture)
        {
            string strTempDate = String.Empty;
            DateTime objTempDate = new DateTime();
            String strDateTime = String.Empty, strTemp = String.Empty;
            Boolean bolDate = false;
            try
            {
                // Needs exactly 3 bytes. Any other length returns an empty string, and a null
                // array throws NullReferenceException, which is not caught here.
                if (HART_DATE_BIT_SIZE / 8 == bytArrValue.Length)
                {
                    //Y/m/d
                    strDateTime = System.Convert.ToString(bytArrValue[0] + 1900) + "/" +
                                  bytArrValue[1] + "/" + bytArrValue[2];
                    if (DateTime.TryParse(strDateTime, objTempUsCulture, DateTimeStyles.None, out objTempDate))
                    {
                        bolDate = true;
                    }
                    else
                    {
                        //d/m/Y
                        strDateTime = System.Convert.ToString(bytArrValue[2] + 1900) + "/" +
                                     bytArrValue[0] + "/" + bytArrValue[1];
                        if (DateTime.TryParse(strDateTime, objTempUsCulture, DateTimeStyles.None, out objTempDate))
                        {
                            bolDate = true;
                        }
                    }

                    if (bolDate)
                    {
                        if (bDataBase)
                        {
                            // Database form uses fixed English month names, e.g. "2000 May 3", so
                            // it does not depend on culture.
                            strTempDate = objTempDate.Year + " " +
                                          arrMonths[objTempDate.Month - 1] + " " +
                                          objTempDate.Day;
                        }
                        else
                        {
                            //Format Date display using user culture
                            if (objCulture != null && (Thread.CurrentThread.CurrentCulture != objCulture))
                            {
                                CultureInfo objCurrentThread = Thread.CurrentThread.CurrentCulture;
                                // The thread culture is switched only to format, then restored. An
                                // exception in between would leave the new culture on the thread.
                                Thread.CurrentThread.CurrentCulture = objCulture;
                                strTempDate = objTempDate.ToString("yyyy'-'MM'-'dd");
                                Thread.CurrentThread.CurrentCulture = objCurrentThread;
                            }
                            else
                            {
                                strTempDate = objTempDate.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern);
                            }
                        }
                    }
                    else
                    {
                        // Fixed text returned when neither byte order gives a valid date.
                        strTempDate = "1900 01 01";
                    }
                }
                return strTempDate;
            }

            catch (ArgumentException)
            {
                return strTempDate;
            }
        }
        #endregion

        #region ConvertPCAToString
        /// <summary>
        /// fncPCAToString Renamed As ConvertPCAToString
        ///     Convert a Oasattel coded byte array to a 6 bit coded string
        ///   this procedure is used to encode Oasattel
        ///   e.g. on DD-descriptions
        /// </summary>
        /// <param name="bytAr">byte value to convert to data</param>
        /// <returns>returns converted dat </returns>
        public static string ConvertPCAToString(byte[] bytAr)
        {
            string strTempString = string.Empty;
            string strValue = string.Empty;

            int iCount = 0;
            int iLen = 0;
            int iArrLength = 0;
            Byte[] bytDest = new Byte[4];
            // Two zero bytes of padding let the last incomplete group of three be read.
            Byte[] btTemp = new byte[bytAr.Length + 2];
            try
            {
                iCount = bytAr.GetLowerBound(0);
                iArrLength = bytAr.GetUpperBound(0) - (iCount) + 1;

                //copy the local byte array
                bytAr.CopyTo(btTemp, 0);

                // Splits every three bytes into four 6-bit codes. This is the inverse of
                // ConvertStringToPCA.
                for (; (iCount + 2) <= btTemp.GetUpperBound(0); iCount += 3)
                {
                    bytDest[0] = Convert.ToByte(btTemp[iCount] / 4);
                    bytDest[1] = Convert.ToByte((((btTemp[iCount] & 3) * 16) + (btTemp[iCount + 1] / 16)));
                    bytDest[2] = Convert.ToByte((((btTemp[iCount + 1] & 15) * 4) + (btTemp[iCount + 2] / 64)));
                    bytDest[3] = Convert.ToByte((btTemp[iCount + 2] & 63));

                    for (iLen = 0; iLen <= 3; iLen++)
                    {
                        // Codes 1..31 map to '@'..'_' (0x41..0x5F by adding 64), and code 0
                        // becomes a space. Codes 32..63 are already ' '..'?'.
                        if (bytDest[iLen] < 32)
                        {
                            if (bytDest[iLen] > 0)
                            {
                                bytDest[iLen] = Convert.ToByte(bytDest[iLen] | 64);
                            }
                            else
                            {
                                bytDest[iLen] = Convert.ToByte(32);
                            }
                        }
                    }
                    StringBuilder strBuld = new StringBuilder(strTempString);

                    foreach (byte cChars in bytDest)
                    {
                        strBuld.Append((char)cChars);
                    }
                    strTempString = strBuld.ToString();
                }
                // Keeps floor(bytes*8/6) characters: 3 bytes -> 4 characters, 4 bytes -> 5.
                strTempString = strTempString.Substring(0, (iArrLength * 8) / 6);
                return strTempString;
            }
            catch (Exception)
            {
                // Returns null, not an empty string, on any exception. A null array throws before
                // the try.
                return null;
            }

        }
        #endregion
        #region FloatToTel
        /// <summary>
        /// fncFloat2Tel Renamed As FloatToTel
        /// </summary>
        /// <param name="fltValue"></param>
        /// <param name="bLH"></param>
        /// <param name="iArrTel"></param>
        /// <param name="iTelBitPos"></param>
        /// <returns></returns>
        public static GeneralCodes FloatToTel(float fltValue, bool bLH, ref Int32[] iArrTel, Int32 iTelBitPos)
        {
            // Reinterprets the float's IEEE bits as an Int32, so the telegram carries the exact
            // bit pattern.
            Int32 iValue = BitConverter.ToInt32(BitConverter.GetBytes(fltValue), 0);
            return LongToTel(iValue, FLOAT_BIT_SIZE, bLH, ref iArrTel, iTelBitPos);
        }
        #endregion
        #region ConvertCStringToVBString
        /// <summary>
        /// fncCstr2VbStr renamed as (ConvertCStringToVBString)
        ///     C type string to a basic string
        /// </summary>
        /// <param name="cstring">String To be Converted</param>
        /// <returns>Converted string</returns>
        public static string ConvertCStringToVBString(string cstring)
        {
            if (string.IsNullOrEmpty(cstring))
                return string.Empty;
            // Strips NUL characters only at both ends. Embedded NULs stay.
            cstring = (cstring.Trim(new char[] { '\0' }));
            return cstring;
        }
        #endregion
        #region Enumeration helpers
        /// <summary>
        ///fncConvertFName
        /// </summary>
        /// <param name="fname"></param>
        /// <returns></returns>
        public static string FncConvertFName(string fname)
        {
            return fname;
        }

        /// <summary>
        /// fncEnumPosFromVal
        /// </summary>
        /// <param name="sEnm"></param>
        /// <param name="ddm"></param>
        /// <param name="iVal"></param>
        /// <returns></returns>
        public static Int32 FncEnumPosFromVal(string sEnm, IDDManager ddm, Int32 iVal)
        {
            Int32 iPos = 0;
            Int32 iValue = 0;
            bool bFound = false;
            // Walks positions until the value matches or FncEnumValFromPos returns -1. The result
            // is -1 in that case, otherwise the position.
            while (!bFound)
            {
                iValue = FncEnumValFromPos(sEnm, ddm, iPos);
                if ((iValue == -1) || (iValue == iVal))
                {
                    bFound = true;
                }
                else
                {
                    iPos++;
                }
            }
            return (-1 == iValue) ? -1 : iPos;
        }

        /// <summary>
        /// fncEnumValFromPos
        /// </summary>
        /// <param name="sEnm"></param>
        /// <param name="ddm"></param>
        /// <param name="iPos"></param>
        /// <returns></returns>
        public static Int32 FncEnumValFromPos(string sEnm, IDDManager ddm, Int32 iPos)
        {
            Dictionary<Int32, string> htEnum = null;
            string sGeneral = string.Empty;

            GeneralCodes enumReturn = ddm.GetEnumerationData(sEnm, out sGeneral, out htEnum);
            if (GeneralCodes.S_OK == enumReturn)
            {
                // Position is an index into the dictionary's key enumeration order. A position
                // outside the key count returns -1.
                Int32[] intArray = new Int32[htEnum.Keys.Count];

                htEnum.Keys.CopyTo(intArray, 0);
                return (iPos < intArray.Length) ? intArray[iPos] : -1;
            }
            // Returns -1 when the enumeration cannot be read.
            return -1;
        }

        /// <summary>
        /// fncEnumValStringFromPos
        /// </summary>
        /// <param name="sEnm"></param>
        /// <param name="ddm"></param>
        /// <param name="iPos"></param>
        /// <returns></returns>
        public static string FncEnumValStringFromPos(string sEnm, IDDManager ddm, Int32 iPos)
        {
            Dictionary<Int32, string> htEnum = null;
            string sGeneral = string.Empty;

            GeneralCodes enumReturn = ddm.GetEnumerationData(sEnm, out sGeneral, out htEnum);
            if (GeneralCodes.S_OK == enumReturn)
            {
                string[] strArray = new string[htEnum.Keys.Count];

                // Values are copied in the same enumeration order as the keys, so the same
                // position picks the matching text.
                htEnum.Values.CopyTo(strArray, 0);
                return strArray[iPos];
            }
            return string.Empty;
        }

        /// <summary>
        /// fncStringValFromEnmString
        /// </summary>
        /// <param name="sEnm"></param>
        /// <param name="lSearch"></param>
        /// <returns></returns>
        public static string FncStringValFromEnmString(ref string sEnm, Int64 lSearch)
        {
            if (string.IsNullOrEmpty(sEnm))
            {
                return string.Empty;
            }

            Int32 iIndex;

            Int32 iInIndex = 0;

            string stab = string.Empty, sTmp;
            // Looks for the lowercase hex key followed by '\n'. 26 -> "1a\n". The text runs up to
            // the next '\0'.
            stab = stab + Convert.ToString(lSearch, 16) + "\n";
            iIndex = sEnm.IndexOf(stab, 0);
            if (iIndex >= 0)
            {
                // Only a match followed by a NUL returns text. No match, or no terminating NUL,
                // returns null, while an empty input returns an empty string.
                iIndex = iIndex + stab.Length;
                iInIndex = sEnm.IndexOf("\0", iIndex);
            }

            if (iInIndex > 0)
            {
                sTmp = sEnm.Substring(iIndex, (iInIndex - (iIndex)));
                return sTmp;
            }
            return null;
        }
        #endregion
        #endregion
        #region Added For Future Release
        /// <summary>
        /// fncEnumFromDdm2String
        ///     Create a string with decription of an enumerated variable.
        ///     Each entry is the hexadecimal value, a '\n', the description and a '\0'.
        /// </summary>
        /// <param name="enumName"></param>
        /// <param name="ddm"></param>
        /// <returns></returns>
        public static string FncEnumFromDdm2String(string enumName, IDDManager ddm)
        {
            Dictionary<Int32, string> htEnum = null;
            string sGeneral = string.Empty;
            StringBuilder arrBuilder = new StringBuilder();
            if (GeneralCodes.S_OK == ddm.GetEnumerationData(enumName, out sGeneral, out htEnum))
            {
                // iterate through the enumeration dictionary
                foreach (KeyValuePair<Int32, string> enumeratedValue in htEnum)
                {
                    // One entry per key in the form hex key, '\n', text, '\0'. 26 "Open" ->
                    // "1a\nOpen\0".
                    arrBuilder.Append(Convert.ToString(enumeratedValue.Key, 16) + "\n" + enumeratedValue.Value + "\0");
                }
                sGeneral = arrBuilder.ToString();
                if (sGeneral.Length > 0)
                {
                    // Leading NUL precedes the first entry. An empty enumeration or a failed
                    // lookup gives an empty string.
                    return "\0" + sGeneral;
                }
            }
            return string.Empty;
        }
        #region XSLT Helper Methods
        /// <summary>
        /// XSLTGetHelpFileName
        ///         Returns the Full Path of the Current DeviceDD Help File - "*.CHM"
        /// </summary>
        /// <param name="ddm">Instance of the IDDManager</param>
        /// <returns>Full Path of Current DeviceDD Help File</returns>
        public static string GetHelpFileName(IDDManager ddm)
        {
            string strHelpFileName = string.Empty;
            ddm.GetGeneralFilename("HelpFile", out strHelpFileName);
            return strHelpFileName;
        }
        #endregion

        /// <summary>
        /// Function to get the localized string
        /// </summary>
        /// <param name="requiredCulture"></param>
        /// <param name="sValue"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static string ConvertToCultureSpecificNumericValue(CultureInfo requiredCulture, String sValue, Int32 precision)
        {
            if (requiredCulture == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(sValue))
            {
                return null;
            }

            NumberFormatInfo localizedCultureInfo = requiredCulture.NumberFormat;

            try
            {
                //Parse the value using the required culture
                double fValue;
                // Text that cannot be parsed with the culture is returned unchanged.
                if (double.TryParse(sValue,
                                    NumberStyles.Any,
                                    localizedCultureInfo,
                                    out fValue))
                {
                    //SPR 1300 fix
                    if (double.IsNaN(fValue))
                    {
                        return "-/-";
                    }

                    if (precision > 0)
                    {
                        // Input in exponent form keeps exponent-style output. precision 2 with
                        // "1.5E3" -> format G3. Otherwise F2 gives 2 decimals.
                        Int32 iTmpPos = sValue.ToUpper(CultureInfo.CurrentCulture).IndexOf('E');

                        string sTmp = "";

                        //SRT667 changes - To obtain the formatted string from the value.
                        if (iTmpPos < 0)
                        {
                            sTmp = @"F" + precision;
                            sTmp = fValue.ToString(sTmp, localizedCultureInfo);
                        }
                        else
                        {
                            iTmpPos = precision + 1;
                            sTmp = @"G" + iTmpPos;
                            sTmp = fValue.ToString(sTmp, localizedCultureInfo);
                        }

                        sValue = sTmp;
                    }
                    else
                    {
                        // SRT667 changes - When the number of significant numbers is not specified.
                        string sTmp = fValue.ToString(localizedCultureInfo);
                        sValue = sTmp;
                    }
                }

            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (InvalidCastException)
            {
            }
            // Returns the formatted text on success, otherwise the input as it was. null is
            // returned for a null culture or empty input.
            return sValue;//Return the un-changed input value
        }

        /// <summary>
        /// Function to get the localized string when the number of significant numbers is not specified
        /// </summary>
        public static string ConvertToCultureSpecificNumericValue(CultureInfo requiredCulture, String sValue)
        {
            return ConvertToCultureSpecificNumericValue(requiredCulture, sValue, 0);
        }

        /// <summary>
        ///  // SRT667 - Get's the current user OS culture information.
        /// </summary>
        /// <returns></returns>
        public static CultureInfo FetchOSCultureInfo()
        {
            // The value is the user's LCID as hex text: "00000409" -> 1033. A missing value (no
            // such key on Mono) means the current culture; non-hex text throws here.
            string strLocale = Convert.ToString(Microsoft.Win32.Registry.GetValue(
                @"HKEY_CURRENT_USER\Control Panel\International",
                "Locale", ""));
            if (strLocale.Length == 0) strLocale = CultureInfo.CurrentCulture.LCID.ToString("x");

            Int32 localeID = Int32.Parse(strLocale, System.Globalization.NumberStyles.HexNumber,
                          System.Threading.Thread.CurrentThread.CurrentCulture);
            CultureInfo osCulture = new CultureInfo(localeID);
            return osCulture;
        }


        /// <summary>
        /// FormatCyclicValue
        /// </summary> 
        public static string FormatCyclicValue(string strValue, CultureInfo ciRequiredCulture, bool IsOutputvariable)
        {
            NumberFormatInfo localizedCultureInfo = ciRequiredCulture.NumberFormat;

            double fValue;
            if (double.TryParse(strValue,
                                NumberStyles.Any,
                                ciRequiredCulture.NumberFormat,
                                out fValue))
            {
                double fAbs = Math.Abs(fValue);
                if (IsOutputvariable)
                {
                    // Output variables always use "00.000", at least two integer digits and three
                    // decimals.
                    strValue = fValue.ToString("00.000", ciRequiredCulture.NumberFormat);
                    return strValue;
                }

                if (fAbs == 0.0)
                    strValue = fValue.ToString("0.0000", localizedCultureInfo);
                else
                {
                    // Values from 10000 up, or not above 0.0001, use exponent form: 0.00005 ->
                    // "5.00E-05". In the middle bands total digits stay near 5: 12.3456 ->
                    // "12.346", 123.456 -> "123.46".
                    if (fAbs >= 10000.0 || fAbs <= 0.0001)
                        strValue = fValue.ToString("0.00E+00", localizedCultureInfo);
                    else if (fAbs < 10.0)
                        strValue = fValue.ToString("0.0000", localizedCultureInfo);
                    else if (fAbs < 100.0)
                        strValue = fValue.ToString("00.000", localizedCultureInfo);
                    else if (fAbs < 1000.0)
                        strValue = fValue.ToString("000.00", localizedCultureInfo);
                    else if (fAbs < 10000.0)
                        strValue = fValue.ToString("0000.0", localizedCultureInfo);
                }
                return strValue;
            }

            // Unparsable text gives "-/-". Null culture throws.
            return "-/-";
        }




        /// <summary>
        /// Function to get the localized string
        /// </summary>
        /// <param name="requiredCulture"></param>
        /// <param name="sValue"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static string ConvertToCultureSpecificNumericValue_Internal(CultureInfo requiredCulture, String sValue,
                                                                           Int32 precision)
        {
            // Same rules as ConvertToCultureSpecificNumericValue, but a null culture or empty
            // input gives an empty string instead of null, and NaN is not mapped to "-/-".
            if (requiredCulture == null)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(sValue))
            {
                return string.Empty;
            }



            NumberFormatInfo localizedCultureInfo = requiredCulture.NumberFormat;

            try
            {
                double dblVal = -1;

                CultureInfo requiredCulture1 = requiredCulture;
                sValue = Convert.ToString(sValue, requiredCulture1.NumberFormat);
                //Parse the value using the required culture
                if (double.TryParse(sValue,
                                    NumberStyles.Any,
                                    requiredCulture1.NumberFormat,
                                    out dblVal))
                {
                    if (precision > 0)
                    {
                        // Upper-casing with the required culture before looking for 'E' decides
                        // between F and G formatting, as above.
                        Int32 iTmpPos = sValue.ToUpper(requiredCulture1).IndexOf('E');

                        string sTmp = "";

                        //SRT667 changes - To obtain the formatted string from the value.
                        if (iTmpPos < 0)
                        {
                            sTmp = @"F" + precision;
                            sTmp = dblVal.ToString(sTmp, localizedCultureInfo);
                        }
                        else
                        {
                            iTmpPos = precision + 1;
                            sTmp = @"G" + iTmpPos;
                            sTmp = dblVal.ToString(sTmp, localizedCultureInfo);
                        }

                        sValue = sTmp;
                    }
                    else
                    {
                        // SRT667 changes - When the number of significant numbers is not specified.
                        string sTmp = dblVal.ToString(localizedCultureInfo);
                        sValue = sTmp;
                    }
                }

            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (InvalidCastException)
            {
            }
            return sValue;//Return the un-changed input value
        }
        #endregion
    }
    #endregion
}
