using System;

namespace CYSAVIK
{
    #region AbortSeqEventArgs class
    /// <summary>
    /// This class is for indicating the reason to abort the sequence
    /// </summary>
    public class AbortSeqEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to 0 when the parameterless constructor is used, while the sequence and record
        /// names stay null.
        /// </summary>
        private int nResponseCode = 0;
        private string strSeqName;
        private string strRecordName;

        #region Class Constructor : AbortSeqEventArgs
        /// <summary>
        /// This is a overloaded default constructor which dont have any paramerters
        /// </summary>
        public AbortSeqEventArgs()
        {
        }

        /// <summary>
        /// This is a overloaded constructor which accepts integer paramerter
        /// this responsecode is used by Request Manager
        /// </summary>
        /// <param name="respCode"></param>
        public AbortSeqEventArgs(int respCode)
        {
            // Only the response code is set here, so SequenceName and RecordName remain null for
            // handlers of this event.
            this.nResponseCode = respCode;
        }

        /// <summary>
        /// This is a overloaded constructor which accepts the sequence name,
        /// the record name and the response code
        /// </summary>
        /// <param name="seqName"></param>
        /// <param name="recName"></param>
        /// <param name="respCode"></param>
        public AbortSeqEventArgs(string seqName, string recName, int respCode)
        {
            // All three values are fixed at construction; the properties are read-only, so the
            // arguments cannot change after the event is raised.
            this.strSeqName = seqName;
            this.strRecordName = recName;
            this.nResponseCode = respCode;
        }
        #endregion

        #region Properties

        #region Property : ResponseCode
        /// <summary>
        /// This is read-only property by Request Manager 
        /// Request Manager need to abort the sequence based on Response code
        /// </summary>
        public int ResponseCode
        {
            // Handlers decide on the abort from this value, so a 0 means no code was supplied.
            get { return nResponseCode; }
        }
        #endregion

        #region Property : SequenceName
        /// <summary>
        /// Name of the aborted sequence
        /// </summary>
        public string SequenceName
        {
            get { return strSeqName; }
        }
        #endregion

        #region Property : RecordName
        /// <summary>
        /// Name of the record in the aborted sequence
        /// </summary>
        public string RecordName
        {
            get { return strRecordName; }
        }
        #endregion

        #endregion
    }
    #endregion
}
