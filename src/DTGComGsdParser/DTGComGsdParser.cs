using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DTGComGsdParser
{
    /// <summary>
    /// Parser of a PROFIBUS GSD file (device data base file).
    /// </summary>
    public interface GsdParser
    {
        /// <summary>
        /// Reads the file. Returns 0 when it was read, 1 when it cannot be read, 2 when it has no
        /// "#Profibus_DP" line.
        /// </summary>
        int parseGsdFile(string FileName);

        /// <summary>
        /// First slave-level entry of the keyword (case is ignored), or null.
        /// </summary>
        GsdItem getItem(string Keyword);

        /// <summary>
        /// All slave-level entries of the keyword in file order, or null.
        /// </summary>
        GsdItem[] getItems(string Keyword);
    }

    /// <summary>
    /// Lines are "Keyword = Value" or "Keyword(Index) = Value"; ';' starts a comment and a '\' at
    /// the end of a line continues it. Entries inside Module, ExtUserPrmData, PrmText,
    /// SlotDefinition and diagnosis blocks belong to the block, not to the slave, and are skipped.
    /// </summary>
    public class GsdParserClass : GsdParser
    {
        private static readonly string[] arrBlockKeywords = { "Module", "ExtUserPrmData", "PrmText", "SlotDefinition", "UnitDiagType", "Unit_Diag_Area", "X_Unit_Diag_Area" };

        private Dictionary<string, List<GsdItem>> dicItems = new Dictionary<string, List<GsdItem>>(StringComparer.OrdinalIgnoreCase);

        public int parseGsdFile(string FileName)
        {
            string[] arrLines;
            bool blnHeaderFound = false;
            int intBlockDepth = 0;
            StringBuilder objLine = new StringBuilder();

            dicItems.Clear();
            try
            {
                arrLines = File.ReadAllLines(FileName, Encoding.GetEncoding("iso-8859-1"));
            }
            catch (Exception)
            {
                return 1;
            }

            foreach (string strRawLine in arrLines)
            {
                string strLine = RemoveComment(strRawLine).Trim();
                if (strLine.EndsWith("\\"))
                {
                    objLine.Append(strLine.Substring(0, strLine.Length - 1)).Append(' ');
                    continue;
                }
                objLine.Append(strLine);
                strLine = objLine.ToString().Trim();
                objLine.Length = 0;

                if (strLine.Length == 0)
                    continue;
                if (strLine.StartsWith("#"))
                {
                    if (strLine.Equals("#Profibus_DP", StringComparison.OrdinalIgnoreCase))
                        blnHeaderFound = true;
                    continue;
                }

                int intPos = strLine.IndexOf('=');
                string strKey = (intPos < 0 ? strLine : strLine.Substring(0, intPos)).Trim();
                string strValue = intPos < 0 ? string.Empty : strLine.Substring(intPos + 1).Trim();
                int intIndex = 0;
                int intBracket = strKey.IndexOf('(');
                if (intBracket > 0 && strKey.EndsWith(")"))
                {
                    ParseNumber(strKey.Substring(intBracket + 1, strKey.Length - intBracket - 2), out intIndex);
                    strKey = strKey.Substring(0, intBracket).Trim();
                }

                if (Array.Exists(arrBlockKeywords, s => s.Equals(strKey, StringComparison.OrdinalIgnoreCase)))
                {
                    intBlockDepth++;
                    continue;
                }
                if (strKey.StartsWith("End", StringComparison.OrdinalIgnoreCase) || strKey.EndsWith("_End", StringComparison.OrdinalIgnoreCase))
                {
                    if (intBlockDepth > 0)
                        intBlockDepth--;
                    continue;
                }
                if (intBlockDepth > 0)
                    continue;

                List<int> lstValues = new List<int>();
                foreach (string strToken in strValue.Split(','))
                {
                    int intValue;
                    if (ParseNumber(strToken, out intValue))
                        lstValues.Add(intValue);
                }

                List<GsdItem> lstItems;
                if (!dicItems.TryGetValue(strKey, out lstItems))
                {
                    lstItems = new List<GsdItem>();
                    dicItems.Add(strKey, lstItems);
                }
                lstItems.Add(new GsdItem(intIndex, lstValues.ToArray()));
            }

            if (!blnHeaderFound)
            {
                dicItems.Clear();
                return 2;
            }
            return 0;
        }

        public GsdItem getItem(string Keyword)
        {
            List<GsdItem> lstItems;
            if (dicItems.TryGetValue(Keyword, out lstItems))
                return lstItems[0];
            return null;
        }

        public GsdItem[] getItems(string Keyword)
        {
            List<GsdItem> lstItems;
            if (dicItems.TryGetValue(Keyword, out lstItems))
                return lstItems.ToArray();
            return null;
        }

        private static string RemoveComment(string Line)
        {
            bool blnInString = false;
            for (int i = 0; i < Line.Length; i++)
            {
                if (Line[i] == '"')
                    blnInString = !blnInString;
                else if (Line[i] == ';' && !blnInString)
                    return Line.Substring(0, i);
            }
            return Line;
        }

        /// <summary>
        /// Decimal or "0x" hexadecimal.
        /// </summary>
        private static bool ParseNumber(string Text, out int Value)
        {
            Text = Text.Trim();
            if (Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.TryParse(Text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out Value);
            return int.TryParse(Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out Value);
        }
    }

    /// <summary>
    /// One GSD entry: the index in brackets (0 when none) and its numeric values.
    /// </summary>
    public class GsdItem
    {
        private int intIndex;
        private int[] arrValues;

        internal GsdItem(int Index, int[] Values)
        {
            intIndex = Index;
            arrValues = Values;
        }

        public int Index
        {
            get { return intIndex; }
        }

        /// <summary>
        /// First value, 0 when the entry has none.
        /// </summary>
        public int IntValue
        {
            get { return arrValues.Length > 0 ? arrValues[0] : 0; }
        }

        /// <summary>
        /// A copy, so a caller may change it.
        /// </summary>
        public int[] IntValues
        {
            get { return (int[])arrValues.Clone(); }
        }
    }
}
