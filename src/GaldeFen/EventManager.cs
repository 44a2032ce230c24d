/*
 * Runs queued asynchronous handler calls in first-in, first-out order through BeginInvoke.
 * AddEvent appends an Items entry and ExecuteEventFromQueue starts at most the front entry on each
 * call. Only one non-helper handler may run at a time, tracked by blnEventExecutionActive, while
 * AsyncHelperDelegate entries ignore that flag. OnDone or OnDoneAsync must be called after a
 * handler finishes to clear the flag where needed and start the next entry; otherwise entries
 * behind an active handler stay queued. CancelEvent drops an entry that has not started yet, and
 * all queue access locks on objArrayQueue.
 */
using System;
using System.Collections;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
	/// <summary>
	/// Summary description for EventManager.
	/// </summary>
	internal sealed class EventManager
	{
		/// <summary>
		/// Collection of Events
		/// </summary>
		private ArrayList objArrayQueue = new ArrayList();
		private Debugging objDebugging = Debugging.GetInstance;

		#region Properties ---------------------------------------------------------

		/// <summary>
		/// Number of Queue elements
		/// </summary>
		internal int QueueCount 
		{
			get
			{
				return objArrayQueue.Count;
			}
		}


		/// <summary>
		/// Set when a non-helper entry starts and cleared only in OnDone; while true, non-helper
		/// entries wait at the front of the queue.
		/// </summary>
		private bool blnEventExecutionActive = false;

		/// <summary>
		/// Is a event handler calling at the moment
		/// </summary>
		internal bool EventExecutionActive 
		{
			get { return blnEventExecutionActive; }
		}

		#endregion

		/// <summary>
		/// Queue entry that is being executed
		/// </summary>
		private Items objActiveQueueEntry;
		/// <summary>
		/// Invoke next Method
		/// </summary>
		private void ExecuteEventFromQueue()
		{
			// The lock covers the whole try block, so the peek at index 0 and the RemoveAt act on
			// the same entry.
			lock(objArrayQueue)
			try
			{
				if (objArrayQueue.Count > 0)
				{
				
					Items objItems = (Items)objArrayQueue[0];

					// Helper entries start whenever they reach the front, even while another
					// handler is active, and do not set the flag.
					if(objItems.DelegateNumber == DelegateId.AsyncHelperDelegate)
					{
						// The entry is removed before BeginInvoke so that a quick completion
						// calling back into this method does not see it again.
						objArrayQueue.RemoveAt(0);
						((AsyncHelperDelegate)objItems.EventHandlerData).BeginInvoke(System.Convert.ToInt32(objItems.arrObjList[0]), objItems.EventHandlerCallBack,(AsyncHelperDelegate)objItems.EventHandlerData);
					}
					else if(!blnEventExecutionActive)
					{
						blnEventExecutionActive				  = true;
						objArrayQueue.RemoveAt(0);
						// Kept so that OnDone can tell whether the finished entry was a helper.
						objActiveQueueEntry = objItems;

						// Each named case passes arrObjList[0] and arrObjList[1] as strings, so
						// these entries need at least two arguments. The delegate is also passed
						// as the async state, so the callback can reach it.
						switch(objItems.DelegateNumber)
						{
							case DelegateId.onUploadDownloadFinishedDelegate:
								((onUploadDownloadFinishedEventHandler)objItems.EventHandlerData).BeginInvoke(objItems.arrObjList[0].ToString(),objItems.arrObjList[1].ToString(),objItems.EventHandlerCallBack,(onUploadDownloadFinishedEventHandler)objItems.EventHandlerData);
								break;
							case DelegateId.onSingleDeviceGetItemListFinishedDelegate:
								((OnSingleDeviceGetItemListFinishedEventHandler)objItems.EventHandlerData).BeginInvoke(objItems.arrObjList[0].ToString(),objItems.arrObjList[1].ToString(),objItems.EventHandlerCallBack,(OnSingleDeviceGetItemListFinishedEventHandler)objItems.EventHandlerData);
								break;
							case DelegateId.onSingleDeviceReadWriteFinishedDelegate:
								((onSingleDeviceReadWriteFinishedEventHandler)objItems.EventHandlerData).BeginInvoke(objItems.arrObjList[0].ToString(),objItems.arrObjList[1].ToString(),objItems.EventHandlerCallBack,(onSingleDeviceReadWriteFinishedEventHandler)objItems.EventHandlerData);
								break;
							case DelegateId.onHardwareIdentificationFinishedDelegate:
								((OnHardwareIdentificationFinishedEventHandler)objItems.EventHandlerData).BeginInvoke(objItems.arrObjList[0].ToString(),objItems.arrObjList[1].ToString(),objItems.EventHandlerCallBack,(OnHardwareIdentificationFinishedEventHandler)objItems.EventHandlerData);
								break;
							case DelegateId.onNormalSequenceFinishedDelegate:
								((onNormalSequenceFinishedEventHandler)objItems.EventHandlerData).BeginInvoke(objItems.arrObjList[0].ToString(),objItems.arrObjList[1].ToString(),objItems.EventHandlerCallBack,(onNormalSequenceFinishedEventHandler)objItems.EventHandlerData);
								break;

							// Any other id is cast to EventHandler and invoked with a null sender,
							// null args and null state.
							default:
								((EventHandler)objItems.EventHandlerData).BeginInvoke(null,null,objItems.EventHandlerCallBack,null);
								break;

						}


					}
					else if(blnEventExecutionActive)
					{
						// The front entry stays queued until OnDone runs this method again.
						objDebugging.TraceMessage(TraceLvl.TRC_INFO,"Another Event (Seq) is being processed");
					}
				}
				else
				{
					if(blnEventExecutionActive)
						objDebugging.TraceMessage(TraceLvl.TRC_INFO,"Another Event is already active");
					else
						if(objArrayQueue.Count==0)
						objDebugging.TraceMessage(TraceLvl.TRC_INFO,"There are no Events in the EventQueue");
				}
			}
			catch(NotSupportedException ex)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR,ex.Message + " : " + ex.StackTrace);
			}
			catch(System.ArgumentOutOfRangeException rex)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR,rex.Message + " : " + rex.StackTrace);
			}
		}

		/// <summary>
		/// Event handler has terminated
		/// </summary>
		internal void OnDone()
		{
			// The lock covers only the if statement; ExecuteEventFromQueue takes the same lock
			// itself.
			lock(objArrayQueue)
			if(objActiveQueueEntry.DelegateNumber != DelegateId.AsyncHelperDelegate)
			{
				// Helper entries never set the flag, so only a finished non-helper entry clears
				// it.
				blnEventExecutionActive		    = false;
			}
			ExecuteEventFromQueue();
		}

		/// <summary>
		/// Event handler has terminated
		/// </summary>
		internal void OnDoneAsync()
		{
			// Does not touch the flag; it only tries to start the next queued entry.
			ExecuteEventFromQueue();
		}


		/// <summary>
		/// Adds an Event to the Queue
		/// </summary>
		/// <param name="delegateType">Type of the Delegate</param>
		/// <param name="callback">Methods to be called when Event returns</param>
		internal void AddEvent(object delegateType,AsyncCallback callback,DelegateId enmDelegateId,params object[] list)
		{
			try
			{
				// The delegateType argument is the delegate instance itself and is stored as
				// EventHandlerData; list becomes arrObjList.
				Items objQueueEntry			= new Items(enmDelegateId,delegateType,callback,list);
				// The lock covers only the Add, and the execute call then takes the lock again on
				// its own.
				lock(objArrayQueue)
				objArrayQueue.Add(objQueueEntry);			
			//execute the new Event
				ExecuteEventFromQueue();
			}
			catch(NotSupportedException ex)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + " : " + ex.StackTrace);
			}
			catch(NullReferenceException rex)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR, rex.Message + " : " + rex.StackTrace);
			}
			
		}

		/// <summary>
		/// Cancel the pending request for the Device
		/// </summary>
		/// <param name="DelegateId"></param>
		/// <param name="invokeId"></param>
		/// <returns></returns>
		internal bool CancelEvent(DelegateId DelegateId,string invokeId)
		{
			try
			{
				// Tracks the index of obj so that the match can be removed by position.
				int			intCounter			= 0;		

				lock(objArrayQueue)
				foreach(Items obj in objArrayQueue)
				{
					// Only the first entry whose id matches and whose first argument's text equals
					// invokeId is removed. An entry that has already started is no longer in the
					// list and cannot be cancelled.
					if(obj.DelegateNumber == DelegateId && obj.arrObjList[0].ToString().Equals(invokeId))
					{
						objArrayQueue.RemoveAt(intCounter);
						objDebugging.TraceMessage(TraceLvl.TRC_INFO,"Event Cancelled successfully! : " + DelegateId.ToString() + " : " + invokeId);
						// Returning right after RemoveAt keeps the foreach from going on over a
						// changed list.
						return true;
					}
					intCounter++;
				}
			}
			catch(NotSupportedException ex)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR,ex.Message + " : " + ex.StackTrace);
			}
			catch(ArgumentOutOfRangeException rex)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR,rex.Message + " : " + rex.StackTrace);
			}
			
			// Reached when no queued entry matches or when one of the caught exceptions was
			// logged.
			return false;
		}

	}

	/// <summary>
	/// Holds one queued call: the delegate id that picks how it is invoked, the delegate, the
	/// completion callback and the argument array.
	/// </summary>
	internal class Items
	{
		DelegateId intDelegateId;

		object objHelperDelegate				= null;
		AsyncCallback objAsyncCallback			= null;
		public object[] arrObjList				= null;
		

		#region Constructor

		/// <summary>
		/// Queue item constructor
		/// </summary>
		internal Items(DelegateId DelegId,
			object Obj, AsyncCallback CallBack, 
			params object[] ObjectList)
		{
			objAsyncCallback		= CallBack;
			intDelegateId			= DelegId;
			arrObjList				= ObjectList;
			objHelperDelegate		= Obj;
		}
		#endregion

		#region Properties ---------------------------------------------------------

		internal DelegateId DelegateNumber
		{
			get { return intDelegateId; }
		}

		internal object EventHandlerData
		{
			get { return objHelperDelegate;}
			set{objHelperDelegate=value;}
		}

		internal AsyncCallback EventHandlerCallBack
		{
			get { return objAsyncCallback; }
		}
		#endregion
	}

}
