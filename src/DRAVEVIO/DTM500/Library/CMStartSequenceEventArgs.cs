using System;

namespace DRAVEVIO.DTM500.Library
   {
   /// <summary>
   /// Sent by CM.FncStartSequence, which returns the DoAction that the handlers leave.
   /// </summary>
   public class CMStartSequenceEventArgs : EventArgs
      {

      private SequenceAction enumDoAction;

      public CMStartSequenceEventArgs(SequenceAction doAction)
         {
         enumDoAction = doAction;
         }

      public SequenceAction DoAction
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
