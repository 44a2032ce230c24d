/*
 * Mediates between callers and one CMSequence object. Initialize creates and registers the
 * sequence by name, and the filter methods forward to it. SetCMRef hands the sequence this
 * instance, and the internal Fnc methods raise the public events and return the action that
 * subscribers leave in the event args. AutoStart, AutoAdjust and Enabled take effect at once only
 * in the InitializeCM or WaitForStartSequence states; Enabled also takes effect in any state when
 * the sequence is cyclic. A blocked value is kept in its blnz field, and InitializeProp retries it
 * when the sequence reports EnmReady. Instance_Destroy unregisters the sequence and restores the
 * constructor defaults.
 */
using System;
using DRAVEVIO.DTM500.Debugger;

namespace DRAVEVIO.DTM500.Library
   {
   public sealed class CM : IDisposable
      {
      #region Members

      /// <summary>
      /// Backing delegates for the five public events; each is changed only under lock(this) in its
      /// accessors and is copied to a local before being raised.
      /// </summary>
      private event EventHandler<CMSequenceSateEventArgs> mSequenceState = null;

      private event EventHandler<CMStartSequenceEventArgs> mStartSequence = null;

      private event EventHandler<CMActionCodeEventArgs> mStartAdjust = null;

      private event EventHandler<CMRecordErrorEventArgs> mRecordError = null;

      private event EventHandler<CMProgressStateEventArgs> mProgressState = null;

      /// <summary>
      /// Settings in force; FncStartSequence and FncStartAdjust read them, and Enabled mirrors the
      /// last successful EnableSequence call.
      /// </summary>
      private bool blnAutoStart;

      private bool blnAutoAdjust;

      private bool blnEnabled;

      /// <summary>
      /// Last value requested through each setter, stored even when the state refused it;
      /// InitializeProp compares these with the live fields and reapplies differences.
      /// </summary>
      private bool blnzAutoStart;

      private bool blnzAutoAdjust;

      private bool blnzEnabled;

      private string strRecordName = String.Empty;

      private string strResponseCode = String.Empty;

      private string strSequenceName = String.Empty;

      /// <summary>
      /// Set by Initialize and passed by ref to the sequence through SetCMRef; cleared by
      /// Dispose(true).
      /// </summary>
      private IAppletItemManager objAppItemMgr;

      /// <summary>
      /// Backing field of CMState; starts at InitializeCM, and Initialize and Instance_Destroy set
      /// it back to that value.
      /// </summary>
      private CMState enmCMStatus;

      // store the startet sequence
      private CMSequence objSequence;

      /// <summary>
      /// Copied from cmCycle in Initialize; when true, the Enabled setter skips the CMState check.
      /// </summary>
      private bool blnCycle;

      /// <summary>
      /// Set by every Dispose call, including the Dispose(true) that Initialize makes after a
      /// failed registration.
      /// </summary>
      private bool isDisposed;
      #endregion

      #region Events handling
      /// <summary>
      /// All five events use the same pattern: subscribe and unsubscribe under lock(this), while
      /// the On methods raise the event outside the lock from a local copy.
      /// </summary>
      public event EventHandler<CMSequenceSateEventArgs> SequenceStateEvent
         {
         add
            {
            lock (this)
               {
               this.mSequenceState += value;
               }
            }
         remove
            {
            lock (this)
               {
               this.mSequenceState -= value;
               }
            }
         }

      public event EventHandler<CMStartSequenceEventArgs> StartSequence
         {
         add
            {
            lock (this)
               {
               this.mStartSequence += value;
               }
            }
         remove
            {
            lock (this)
               {
               this.mStartSequence -= value;
               }
            }
         }

      public event EventHandler<CMActionCodeEventArgs> StartAdjust
         {
         add
            {
            lock (this)
               {
               this.mStartAdjust += value;
               }
            }
         remove
            {
            lock (this)
               {
               this.mStartAdjust -= value;
               }
            }
         }

      public event EventHandler<CMRecordErrorEventArgs> RecordError
         {
         add
            {
            lock (this)
               {
               this.mRecordError += value;
               }
            }
         remove
            {
            lock (this)
               {
               this.mRecordError -= value;
               }
            }
         }

      public event EventHandler<CMProgressStateEventArgs> ProgressState
         {
         add
            {
            lock (this)
               {
               this.mProgressState += value;
               }
            }
         remove
            {
            lock (this)
               {
               this.mProgressState -= value;
               }
            }
         }
      

      #endregion

      #region Contructor and Destructor

      public CM()
         {
         // Live and requested values start equal, so InitializeProp finds nothing to apply until a
         // setter is refused by state.
         this.blnAutoStart = true;
         this.blnAutoAdjust = true;
         this.blnEnabled = true;

         this.blnzAutoStart = true;
         this.blnzAutoAdjust = true;
         this.blnzEnabled = true;

         this.enmCMStatus = CMState.InitializeCM;
         }

      #endregion

      #region IDisposable Members
      /// <summary>
      /// The Dispose method is used to free the ressources, that the object holds (since it is derived from the IDisposable interface)
      /// <see cref="IDisposable"/>
      /// </summary>
      public void Dispose()
         {
         Dispose(true);
         // Keeps the finalizer from running Dispose(false) later for an object already disposed.
         GC.SuppressFinalize(this);
         }
      /// <summary>
      /// The Dispose method is used to free the ressources, that the object holds (since it is derived from the IDisposable interface)
      /// <see cref="IDisposable"/>
      /// </summary>
      /// <param name="disposing">true: the managed resources will also disposed (called from the method Dispose()),
      /// false: the managed resources will not disposed (called from the finalizer)
      /// </param>
      private void Dispose(bool disposing)
         {
         // Managed references are dropped only on the first call with disposing true, while
         // isDisposed becomes true in every case.
         if (this.isDisposed == false)
            {
            if (disposing == true)
               {
               // Release all managed ressources
               this.objSequence = null;
               this.objAppItemMgr = null;
               }
            }
         this.isDisposed = true;
         }
      /// <summary>
      /// Destructor is called by the GC (async), to destroy the object. To destroy an obeject 'immediately' the 
      /// Dispose methode (also: Delegate Object methode 'using') is used
      /// </summary>
      ~CM()
         {
         Dispose(false);
         }
      #endregion

      #region Properties

      public Boolean ShowProgress
         {
         set { }
         }

      public bool AutoAdjust
         {
         get
            {
            return this.blnAutoAdjust;
            }
         set
            {
            // Example: setting false while CMState is neither allowed state leaves blnAutoAdjust
            // true and sets blnzAutoAdjust false. The next EnmReady then calls this setter again
            // through InitializeProp.
            if (CMState == CMState.InitializeCM || this.CMState == CMState.WaitForStartSequence)
               this.blnAutoAdjust = value;

            this.blnzAutoAdjust = value;

            }
         }

      public bool AutoStart
         {
         get
            {
            return this.blnAutoStart;
            }
         set
            {
            if (CMState == CMState.InitializeCM || this.CMState == CMState.WaitForStartSequence)
               this.blnAutoStart = value;

            this.blnzAutoStart = value;

            }
         }

      /// <summary>
      /// Internal and unchecked; the setters and Initialize read it to decide whether a change may
      /// take effect now.
      /// </summary>
      internal CMState CMState
         {
         get
            {
            return this.enmCMStatus;
            }
         set
            {
            this.enmCMStatus = value;
            }
         }

      public bool Enabled
         {
         get
            {
            return this.blnEnabled;
            }
         set
            {
            // A real change calls objSequence.EnableSequence, so the sequence must already exist
            // through Initialize. blnEnabled follows the request only on S_OK; otherwise
            // EnmInitialisationFailed is raised and the old value stays.
            if (this.blnCycle == false)
               {
               if (CMState == CMState.InitializeCM || this.CMState == CMState.WaitForStartSequence)
                  {
                  // If CM's state value changes to true
                  if ((value == true) && (value != this.blnEnabled))
                     {
                     // Register sequence for events
                     if (this.objSequence.EnableSequence(true) != GeneralCodes.S_OK)
                        {
                        FncSequenceState(SequenceState.EnmInitialisationFailed);
                        }
                     else
                        {
                        this.blnEnabled = true;
                        }

                     }
                  // Else if CM's state value changes to false
                  else if ((value == false) && (value != this.blnEnabled))
                     {
                     // Unregister sequence from events
                     if (this.objSequence.EnableSequence(false) != GeneralCodes.S_OK)

                        {
                        FncSequenceState(SequenceState.EnmInitialisationFailed);
                        }
                     else
                        {
                        this.blnEnabled = false;
                        }
                     }
                  }
               }
            else
               {
               // For cyclic Calls
               if ((value == true) && (value != this.blnEnabled))
                  {
                  // Register sequence for events
                  if (this.objSequence.EnableSequence(true) != GeneralCodes.S_OK)
                     {
                     FncSequenceState(SequenceState.EnmInitialisationFailed);
                     }
                  else
                     {
                     this.blnEnabled = true;
                     }

                  }
               // Else if CM's state value changes to false
               else if ((value == false) && (value != this.blnEnabled))
                  {
                  // Unregister sequence from events
                  if (this.objSequence.EnableSequence(false) != GeneralCodes.S_OK)

                     {
                     FncSequenceState(SequenceState.EnmInitialisationFailed);
                     }
                  else
                     {
                     this.blnEnabled = false;
                     }
                  }
               }
            // Recorded even when the change was refused or failed, so InitializeProp retries it on
            // the next EnmReady.
            this.blnzEnabled = value;
            }
         }

      /// <summary>
      /// RecordName and ResponseCode hold the arguments of the latest FncRecordError call and are
      /// set before RecordError fires, so its handlers can read them.
      /// </summary>
      public string RecordName
         {
         get
            {
            return this.strRecordName;
            }
         }

      public string ResponseCode
         {
         get
            {
            return this.strResponseCode;
            }
         }

      /// <summary>
      /// Set by Initialize and emptied when a sequence is unregistered, by Initialize or by
      /// Instance_Destroy.
      /// </summary>
      public string SequenceName
         {
         get
            {
            return this.strSequenceName;
            }
         }
      #endregion

      #region Methodes
      /// <summary>
      /// Works only in the InitializeCM, WaitForStartSequence or Null states, with a non-null
      /// manager and a name different from the current one. A different name unregisters any
      /// existing sequence, and a non-empty name then creates and registers a new one.
      /// </summary>
      public GeneralCodes Initialize(IAppletItemManager appletItemManager, string sequenceName, string filterName, bool cmCycle)
         {
         // Returned unchanged when the state, the name or the manager rule out any work, and also
         // when an empty name only drops the old sequence.
         GeneralCodes enmRetVal = unchecked((GeneralCodes)0x80450002);

         if (this.CMState == CMState.InitializeCM || this.CMState == CMState.WaitForStartSequence || this.CMState == CMState.Null)
            {
            if (sequenceName != this.strSequenceName && appletItemManager != null)
               {
               this.objAppItemMgr = appletItemManager;
               if (sequenceName != this.strSequenceName && this.objSequence != null)
                  {
                  // unregister the old sequence
                  this.objSequence.UnRegisterSequence();
                  this.strSequenceName = String.Empty;
                  this.objSequence = null;
                  }

               // register the new sequence
               if (String.IsNullOrEmpty(sequenceName) == false)
                  {
                  // set initialize state
                  this.CMState = CMState.InitializeCM;

                  // store sequence's name
                  this.strSequenceName = sequenceName;

                  // its a cyclic call method
                  this.blnCycle = cmCycle;

                  // create object for new sequence
                  this.objSequence = new CMSequence();
                  // Runs before RegisterSequence and gives the new sequence this instance and the
                  // manager field by ref.
                  objSequence.SetCMRef(this, ref this.objAppItemMgr);

                  // A cyclic sequence registers only when MCM.CanRegisterCyclic returns true. A
                  // refusal or a failed RegisterSequence drops the new sequence and manager
                  // through Dispose(true) and returns the failure code.
                  if (cmCycle == true)
                     {
                     if (MCM.CanRegisterCyclic() == true)
                        {
                        if (this.objSequence.RegisterSequence(this.strSequenceName, filterName, this.blnCycle) != GeneralCodes.S_OK)
                           {
                           Dispose(true);
                           enmRetVal = unchecked((GeneralCodes)0x80004005);
                           }
                        else
                           {
                           enmRetVal = GeneralCodes.S_OK;
                           }
                        }
                     else
                        {
                        Dispose(true);
                        enmRetVal = unchecked((GeneralCodes)0x80004005);
                        }
                     }
                  else
                     {
                     if (this.objSequence.RegisterSequence(this.strSequenceName, filterName, this.blnCycle) != GeneralCodes.S_OK)
                        {
                        Dispose(true);
                        enmRetVal = unchecked((GeneralCodes)0x80004005);
                        }
                     else
                        {
                        enmRetVal = GeneralCodes.S_OK;
                        }
                     }

                  }
               }
            }

         return enmRetVal;
         }

      /// <summary>
      /// Forwards to the current sequence. With no sequence, as before Initialize, after
      /// Instance_Destroy or after a failed registration, it returns the failure code. Values the
      /// sequence writes through ref stay in the local parameters and never reach the caller.
      /// </summary>
      public GeneralCodes AddFilter2Record(string recordName, string responseCode, RecordStateCode errorCode, EnmErrorActionCode doAction, bool saveFilter)
         {
         GeneralCodes enmRetVal = unchecked((GeneralCodes)0x80004005);

         if (this.objSequence != null)
            {
            enmRetVal = this.objSequence.AddFilter2Record(ref recordName, ref responseCode, ref errorCode, ref doAction, saveFilter);
            }
         return enmRetVal;
         }

      /// <summary>
      /// Forwards the same way as AddFilter2Record, but also passes saveFilter by ref.
      /// </summary>
      public GeneralCodes DeleteFilterFromRecord(string recordName, string responseCode, RecordStateCode errorCode, EnmErrorActionCode doAction, bool saveFilter)
         {
         GeneralCodes enmRetVal = unchecked((GeneralCodes)0x80004005);

         if (this.objSequence != null)
            {
            enmRetVal = this.objSequence.DeleteFilterFromRecord(ref recordName, ref responseCode, ref errorCode, ref doAction, ref saveFilter);
            }
         return enmRetVal;
         }
      
      /// <summary>
      /// Resets to the constructor's state so that Initialize can register again. An exception from
      /// UnRegisterSequence skips every reset after it and is only traced with Error severity, not
      /// rethrown.
      /// </summary>
      public void Instance_Destroy()
         {
         try
            {
            if (this.objSequence != null)
               {
               // unregister the sequence
               this.objSequence.UnRegisterSequence();
               this.strSequenceName = String.Empty;
               }

            // delete the object to sequence 
            this.objSequence = null;

            this.blnAutoStart = true;
            this.blnAutoAdjust = true;
            this.blnEnabled = true;

            this.blnzAutoStart = true;
            this.blnzAutoAdjust = true;
            this.blnzEnabled = true;

            this.enmCMStatus = CMState.InitializeCM;
            }
         catch (Exception ex)
            {
            DTGDebuggerHelper.GetInstance.DTGTraceMessage("clsCM", Severity.Error, ex.Message);
            }
         }
      #endregion

      #region CMActions
      /// <summary>
      /// Reads the ref value and passes it unchanged to ProgressState subscribers.
      /// </summary>
      internal void FncProgressState(ref int ProgressValue)
         {
         OnProgressState(ProgressValue);
         }

      /// <summary>
      /// Returns the action a handler assigns to DoAction; EnmError when it assigns none.
      /// </summary>
      internal EnmErrorActionCode FncRecordError(ref string sResponseCode, ref string sRecordName, ref RecordStateCode ErrorCode)
         {
         // Stored before the event fires so handlers can read RecordName and ResponseCode.
         this.strResponseCode = sResponseCode;
         this.strRecordName = sRecordName;
         EnmErrorActionCode enmRetVal = EnmErrorActionCode.EnmError;

         // EnmError is the proposed action. When no subscriber exists, OnRecordError uses
         // CMDisplayState.ShowRecordError instead.
         enmRetVal = OnRecordError(ErrorCode, enmRetVal);

         return enmRetVal;
         }

      /// <summary>
      /// Subscribers hear the state first; on EnmReady the pending blnz values are then applied.
      /// Other states, EnmInitialisationFailed included, skip InitializeProp.
      /// </summary>
      internal void FncSequenceState(SequenceState State)
         {
         OnSequenceState(State);
         if (State == SequenceState.EnmReady)
            {
            InitializeProp();
            }
         }

      internal SequenceAction FncStartSequence()
         {
         // Example: with AutoStart true, StartSequence is returned and StartSequence subscribers
         // are not asked.
         SequenceAction enmRetVal = SequenceAction.StartSequence;

         // Handlers are asked only when auto start is off; the action they leave is returned.
         if (this.blnAutoStart == false)
            {
            OnStartSequence(ref enmRetVal);
            }
         return enmRetVal;
         }

      internal EnmAdjustAction FncStartAdjust()
         {
         // Example: AutoAdjust false with no subscriber still returns EnmStartAdjust, because
         // OnStartAdjust leaves the ref unchanged.
         EnmAdjustAction enmRetVal = EnmAdjustAction.EnmStartAdjust;

         // Same pattern as FncStartSequence.
         if (this.AutoAdjust == false)
            {
            OnStartAdjust(ref enmRetVal);
            }
         return enmRetVal;
         }
      #endregion

      #region helper
      /// <summary>
      /// Reapplies through the public setters, so state rules hold again and a still-blocked value
      /// stays pending. A failing EnableSequence raises EnmInitialisationFailed, which does not
      /// call back into this method.
      /// </summary>
      private void InitializeProp()
         {
         if ((this.blnAutoStart != this.blnzAutoStart))
            {
            this.AutoStart = this.blnzAutoStart;
            }

         if ((this.blnAutoAdjust != this.blnzAutoAdjust))
            {
            this.AutoAdjust = this.blnzAutoAdjust;
            }

         if ((this.blnEnabled != this.blnzEnabled))
            {
            this.Enabled = this.blnzEnabled;
            }

         }
      #endregion

      #region Event handling
      private void OnSequenceState(SequenceState state)
         {
         // Copy to a temporary variable to be thread-safe.
         EventHandler<CMSequenceSateEventArgs> handler = this.mSequenceState;
         if (handler != null)
            handler(this, new CMSequenceSateEventArgs(state));
         }

      private void OnStartSequence(ref SequenceAction doAction)
         {
         // Copy to a temporary variable to be thread-safe.
         EventHandler<CMStartSequenceEventArgs> handler = this.mStartSequence;
         if (handler != null)
            {
            // Every handler in the chain shares this one args object, so each sees what earlier
            // ones assigned and the last value is copied back into the ref.
            CMStartSequenceEventArgs e = new CMStartSequenceEventArgs(doAction);
            handler(this, e);
            doAction = e.DoAction;
            }
         }

      private void OnStartAdjust(ref EnmAdjustAction doAction)
         {
         // Copy to a temporary variable to be thread-safe.
         EventHandler<CMActionCodeEventArgs> handler = this.mStartAdjust;
         if (handler != null)
            {
            // Same round trip as OnStartSequence, using AdjustAction.
            CMActionCodeEventArgs e = new CMActionCodeEventArgs(doAction);
            handler(this, e);
            doAction = e.AdjustAction;
            }
         }

      private EnmErrorActionCode OnRecordError(RecordStateCode errorCode, EnmErrorActionCode doAction)
         {
         // Copy to a temporary variable to be thread-safe. Without a subscriber the operator
         // answers in the CM state display.
         EventHandler<CMRecordErrorEventArgs> handler = this.mRecordError ?? new CMDisplayState().ShowRecordError;
         // Without a change by a handler, the proposed doAction is returned.
         CMRecordErrorEventArgs args = new CMRecordErrorEventArgs(errorCode, doAction);
         if (handler != null)
            handler(this, args);
         return args.DoAction;
         }

      private void OnProgressState(int progressValue)
         {
         // Copy to a temporary variable to be thread-safe.
         EventHandler<CMProgressStateEventArgs> handler = this.mProgressState;
         if (handler != null)
            handler(this, new CMProgressStateEventArgs(progressValue));
         }

      #endregion
      }
   }
