using System;

namespace DRAVEVIO.DTM500.Library
   {
   /// <summary>
   /// Error code and proposed action for one record. CM.FncRecordError returns the DoAction a
   /// handler assigns.
   /// </summary>
   public class CMRecordErrorEventArgs : EventArgs
      {
      private EnmErrorActionCode enumDoAction;
      private RecordStateCode enmErrorCode;

      public CMRecordErrorEventArgs(RecordStateCode ErrorCode, EnmErrorActionCode doAction)
         {
         enmErrorCode = ErrorCode;
         enumDoAction = doAction;
         }

      public RecordStateCode ErrorCode
         {
         get
            {
            return this.enmErrorCode;
            }
         }

      public EnmErrorActionCode DoAction
         {
         get
            {
            return this.enumDoAction;
            }
         set
            {
            this.enumDoAction = value;
            }
         }
      }
   }
