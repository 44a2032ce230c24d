/*
 * Holds one filter entry with no logic of its own. The response code defaults to an empty string,
 * and the error and error-action codes are plain ints that default to 0. None of the three values
 * is checked or converted to RecordStateCode or EnmErrorActionCode here.
 */
using System;

namespace DRAVEVIO.DTM500.Library
   {
   public class CMFilterItem
      {
      private string strResponseCode = String.Empty;
      private int intErrorCode;
      private int intErrorActionCode;

      public CMFilterItem()
         {
         }
      public String ResponseCode
         {
         get
            {
            return this.strResponseCode;
            }
         set
            {
            this.strResponseCode = value;
            }
         }
      public int ErrorCode
         {
         get
            {
            return this.intErrorCode;
            }
         set
            {
            this.intErrorCode = value;
            }
         }
      public int ErrorActionCode
         {
         get
            {
            return this.intErrorActionCode;
            }
         set
            {
            this.intErrorActionCode = value;
            }
         }
      }
   }
