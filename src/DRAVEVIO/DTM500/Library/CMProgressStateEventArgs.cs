/*
 * Carries the integer passed to CM.FncProgressState to ProgressState subscribers, fixed when
 * constructed.
 */
using System;

namespace DRAVEVIO.DTM500.Library
   {
   public class CMProgressStateEventArgs : EventArgs
      {
      private int intProgressValue;

      public CMProgressStateEventArgs(int progressValue)
         {
         this.intProgressValue = progressValue;
         }

      public int ProgressValue
         {
         get
            {
            return this.intProgressValue;
            }
         }
      }
   }
