/*
 * Carries the SequenceState passed to CM.FncSequenceState to SequenceStateEvent subscribers, fixed
 * when constructed.
 */
using System;

namespace DRAVEVIO.DTM500.Library
   {
   public class CMSequenceSateEventArgs : EventArgs
      {
      private SequenceState enumState;

      public CMSequenceSateEventArgs(SequenceState state)
         {
         this.enumState = state;
         }
      public SequenceState State
         {
         get
            {
            return this.enumState;
            }
         }
      }
   }
