using System;
using System.Runtime.InteropServices;
using Jigfdt.Fdt100;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen

{
	/// <summary>
	/// Kept out of COM, so only managed callers can use this dispatcher interface.
	/// </summary>
	[ComVisible(false)]
	public interface ITkDispatcher 
	{
		string GetUUIDString();
		string GetFunctionCall(string sViewName);

		IDtm Dtm();
		void UpdateFuncList();
		void EnableDisableAllAppIds(string strSteps, bool Enabled);

		bool NormalSequenceRequest(string invokeId, string Sequencename);

		void EasySetupInstance(bool Active);

		/// <summary>
		/// Get function name for startup
		/// 1. In Execution mode call the viewname from the sequence file
		/// 2. get the view name from interference 
		/// </summary>
		/// <returns> Name of the viewname for the pop up </returns>
		string StartAlwaywsViewName();
		/// <summary>
		/// The two arrays are passed by ref with a count, so an implementation can replace the
		/// arrays and report how many entries are filled.
		/// </summary>
		void GetDTMDataset(ref string[] arrDatasetParameterName, ref string[] arrDatasetParameterValue, ref int count);
		void GetDummyDataset(ref string[] arrDatasetParameterName, ref string[] arrDatasetParameterValue, ref int count);
	}

	/// <summary> Easy setup callbacks
	/// </summary>
	public interface IEasySetup
	{
		/// <summary>
		/// The invoke ids identify which pending request a SequenceCompleteCallback belongs to.
		/// </summary>
		string DownloadRequestInvokeId { get; }
		string UploadRequestInvokeId { get; }
		bool SequenceCompleteCallback(string invokeId, bool success);
	}

	/// <summary> Delegate signature for <b>CDtmDispatcher.onSingleDeviceReadWriteFinished</b> event
	/// </summary>
	[ComVisible (false)]
	public delegate string[] onSingleDeviceReadWriteFinishedEventHandler(string invokeId, string xmlItemList);
	/// <summary> Delegate signature for <b>CDtmDispatcher.onSingleDeviceGetItemListFinished</b> event
	/// </summary>
	[ComVisible (false)]
	public delegate string[] OnSingleDeviceGetItemListFinishedEventHandler(string invokeId, string itemSelectionList);
	/// <summary> Delegate signature for <b>CDtmDispatcher.onUploadDownloadFinished</b> event
	/// </summary>
	[ComVisible (false)]
	public delegate string[] onUploadDownloadFinishedEventHandler(string invokeId, string parameterInfo);
	/// <summary> Delegate signature for <b>CDtmDispatcher.onNormalSequenceFinished</b> event
	/// </summary>
	[ComVisible (false)]
	public delegate string[] onNormalSequenceFinishedEventHandler(string invokeId, string parameterInfo);
	/// <summary> Delegate signature for hardware identification
	/// </summary>
	[ComVisible (false)]
	public delegate bool OnHardwareIdentificationFinishedEventHandler(string invokeId, string request);

	/// <summary> Delegate signature for the connect function result
	/// </summary>
	public delegate void FunctionConnectEventHandler(GeneralCodes returnval);
	/// <summary> Delegate signature for the sequence function result
	/// </summary>
	public delegate void FunctionSequenceEventHandler(GeneralCodes returnval);

    /// <summary>
    /// The function id is the only argument, so anything else the helper needs has to come from the
    /// object that owns the delegate.
    /// </summary>
    internal delegate void AsyncHelperDelegate(int FunctionId);

	/// <summary> Enumeration for different types of respond
	/// </summary>
	public enum ResponseTypes
	{
		ReadResponse = 1,
		WriteResponse = 2,
		DataExchangeResponse = 3
	}

	/// <summary> Setting the delegate id for performing bit wise operation
	/// </summary>
	public enum DelegateId
	{
		/// <summary>
		/// Values run from 1 to 6 in sequence; they are not distinct bits, so OR-ing them together
		/// cannot be split back apart.
		/// </summary>
		AsyncHelperDelegate = 1,
		onSingleDeviceReadWriteFinishedDelegate = 2,
		onSingleDeviceGetItemListFinishedDelegate = 3,
		onUploadDownloadFinishedDelegate = 4,
		onHardwareIdentificationFinishedDelegate = 5,
		onNormalSequenceFinishedDelegate = 6
	}
}
