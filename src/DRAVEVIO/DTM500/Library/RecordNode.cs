/*
 * Describes one record: its identifier, data length and record type, along with field lists and
 * integer request arrays for reading and writing. Each request array is split into plain,
 * before-field and after-field forms.
 */
using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
	public class RecordNode
	{
		public string strIdentifier;
        public int intDataLength;
		public List<RecordStructureField> lstFields;
		public List<RecordStructureField> lstFieldsIn;
		public List<RecordStructureField> lstFieldsOut;
		public int[] intArrReadRequest;
        public int[] intArrReadRequestBeforeField;
        public int[] intArrReadRequestAfterField;
		public int[] intArrWriteRequest;
        public int[] intArrWriteRequestBeforeField;
        public int[] intArrWriteRequestAfterField;
		public RecordTypeId enmRecordTypeId;

        /// <summary>
        /// Starts every list and array empty rather than null and marks the record static, so
        /// callers can append to or iterate them without null checks.
        /// </summary>
        public RecordNode()
		{
			strIdentifier = string.Empty;
			intDataLength = 0;
            lstFields = new List<RecordStructureField>();
            lstFieldsIn = new List<RecordStructureField>();
            lstFieldsOut = new List<RecordStructureField>();
			intArrReadRequest = new int[0];
            intArrReadRequestBeforeField = new int[0];
            intArrReadRequestAfterField = new int[0];
			intArrWriteRequest = new int[0];
            intArrWriteRequestBeforeField = new int[0];
            intArrWriteRequestAfterField = new int[0];
			enmRecordTypeId = RecordTypeId.RecordTypeId_Static;
		}
	}
}
