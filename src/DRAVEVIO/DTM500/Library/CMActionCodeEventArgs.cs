using System;

namespace DRAVEVIO.DTM500.Library
   {
   /// <summary>
   /// Sent by CM.FncStartAdjust, which returns the AdjustAction that the handlers leave.
   /// </summary>
   public class CMActionCodeEventArgs : EventArgs
      {
      private EnmAdjustAction enmdoAction;

      public CMActionCodeEventArgs(EnmAdjustAction doAction)
         {
         this.enmdoAction = doAction;
         }
      public EnmAdjustAction AdjustAction
         {
         get
            {
            return this.enmdoAction;
            }
         set
            {
            this.enmdoAction = value;
            }
         }
      }
   }
