using System;

namespace DRAVEVIO.DTM500.Library
   {
   /// <summary>
   /// Sent by CM.FncStartAdjust. That method returns its own value and does not read AdjustAction
   /// back.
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
