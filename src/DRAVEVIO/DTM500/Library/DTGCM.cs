namespace DRAVEVIO.DTM500.Library
{
    #region _____ DTM Enums _____

    /// <summary>
    /// Represents the action that has been selected. Depending on this, different actions must be performed. 
    /// </summary>
    public enum SequenceAction
    {
        /// <summary>
        /// The action is not indicated, thus none has been performed.
        /// </summary>
        None        = 0,

        /// <summary>
        /// Represents that the action is StartSequence
        /// </summary>
        StartSequence = 1,

        /// <summary>
        /// Represents that the action is AbortSequence.
        /// </summary>
        AbortSequence = 2,

    };

    /// <summary>
    /// Represents the action to be carried out, before a disconnect.
    /// </summary>
    public enum DisconnectAction
    {
        /// <summary>
        /// Represents the action EnmSequence.
        /// </summary>
        EnmSequence = 0,

        /// <summary>
        /// Represents the action EnmSequence and EnmRecord
        /// </summary>
        EnmSequenceAndRecor = 1,

    };

    /// <summary>
    /// Represents the action to be carried out in case of an error or a warning.
    /// </summary>
    public enum EnmErrorActionCode
    {
        /// <summary>
        /// Represents that no action has been carried out.
        /// </summary>
        EnmNone        = 0,

        /// <summary>
        /// Represents that the task has to be repeated.
        /// </summary>
        EnmRepeat      = 1,
        
        /// <summary>
        /// Represents that the task can be disregarded.
        /// </summary>
        EnmIgnore      = 2,

        /// <summary>
        /// Represents that the running sequence has to be aborted
        /// </summary>
        EnmSequenceAbort  = 3,

        /// <summary>
        /// Represents that an error has occurred.
        /// </summary>
        EnmError       = 4,
    };

    /// <summary>
    /// Represents actions that are carried out before a particular sequence.
    /// </summary>
    public enum DoActionSequence
    {
        /// <summary>
        /// Represents that no action has been carried out.
        /// </summary>
        DoNothing = 0,

        /// <summary>
        /// Represents the StartSequence action.
        /// </summary>
        DoActionStart = 1,

        /// <summary>
        /// Represents the AbortSequence action.
        /// </summary>
        DoActionAbort = 2, 

        /// <summary>
        /// Represents the StartAdjust action.
        /// </summary>
        DoActionAdjust = 3,

        /// <summary>
        /// Represents switch to ready for data transfer state.
        /// </summary>
        DoActionReady = 4, 

        /// <summary>
        /// Represents the ReadActive action.
        /// </summary>
        DoActionReadActive = 5, 

        /// <summary>
        /// Represents the WriteActive action.
        /// </summary>
        DoActionWriteActive = 6, 

        /// <summary>
        /// Represents the DynamicActive action.
        /// </summary>
        DoActionDynamicActive = 7, 

        /// <summary>
        /// Represents StopCycle and EndSequence.
        /// </summary>
        DoActionStopCycle = 8, 

        /// <summary>
        /// Represents StartCycle, PostStart and Start.
        /// </summary>
        DoActionStartCycle = 9, 
    };

    /// <summary>
    /// Represents the adjust action.
    /// </summary>
    public enum  EnmAdjustAction
    {
        /// <summary>
        /// Represents that no adjust action has been carried out.
        /// </summary>
        EnmNone = 0,

        /// <summary>
        /// Represents the action StartAdjust.
        /// </summary>
        EnmStartAdjust = 1,

        /// <summary>
        /// Represents the action AbortAdjust.
        /// </summary>
        EnmAbortAdjust = 2
    };

    /// <summary>
    /// Represents the state of a sequence.
    /// </summary>
    public enum SequenceState
    {
        /// <summary>
        /// Represents that the sequence is in Ready state.
        /// </summary>
        EnmReady = 0, 

        /// <summary>
        /// Represents that the sequence is carrying out a write task.
        /// </summary>
        EnmWriting = 32, 

        /// <summary>
        /// Represents that the sequence is carrying out a read task.
        /// </summary>
        EnmReading = 64, 

        /// <summary>
        /// Represents that the sequence is in InitialisationFailed state.
        /// </summary>
        EnmInitialisationFailed = 0x100, 

        /// <summary>
        /// Represents that the sequence is in ConnectionFailed state.
        /// </summary>
        EnmConnectionFailed = 0x101, 

        /// <summary>
        /// Represents that the sequence is in Dynamic state.
        /// </summary>
        EnmDynamic = 0x400, 

    };

    /// <summary>
    /// Represents the state code of a record.
    /// </summary>
    public enum RecordStateCode
    {
        /// <summary>
        /// Represents that there is no error.
        /// </summary>
        NoError = 0,

        /// <summary>
        /// Represents that a response for the last read operation was received.
        /// </summary>
        ReadResponseReceive = 0x10,

        /// <summary>
        /// Represents that an error has occurred while receiving the response for the last read operation.
        /// </summary>
        ReadRequestError = 0x11,

        /// <summary>
        /// Represents that an error has occurred while decoding the response for the last read operation.
        /// </summary>
        ReadDecodingError = 0x12,

        /// <summary>
        /// Represents that a response for the last write operation was received.
        /// </summary>
        WriteResponseReceive = 0x20,

        /// <summary>
        /// Represents that an error has occurred while receiving the response for the last write operation.
        /// </summary>
        WriteRequestError = 0x21,

        /// <summary>
        /// Represents that an error has occurred while decoding the response for the last write operation.
        /// </summary>
        WriteDecodingError = 0x22,

    };

    /// <summary>
    /// Represents the actions that are required to be carried out when a specific error occurs.
    /// </summary>
    public enum RaiseErrorType
    {
        /// <summary>
        /// Indicates that an error has occurred while trying to initialize the data block.
        /// </summary>
        RecordInitialisationFailed,

        /// <summary>
        /// Represents that an error has occurred while trying to initialize the sequence.
        /// </summary>
        SequenceInitialisationFailed
    };

    /// <summary>
    /// Represents the state of the Cyclic Master Component. 
    /// </summary>
    public enum CMState
    {
        /// <summary>
        /// Represents a NULL value.
        /// </summary>
        Null = -1,

        /// <summary>
        /// Represents the state of CM when it has to be initialized. 
        /// </summary>
        InitializeCM = 0,

        /// <summary>
        /// Represents the state of CM when a start action of a sequence can be carried out. 
        /// </summary>
        WaitForStartSequence,


        /// <summary>
        /// Represents the internal state of CM while carrying out pre-start actions of a sequence.
        /// </summary>
        PreStartSequence,


        /// <summary>
        /// Represents the internal state of CM while actually starting a sequence.
        /// </summary>
        StartSequence,


        /// <summary>
        /// Represents the state of CM, while the sequence status is 'Read active'.
        /// </summary>
        ReadActive,


        /// <summary>
        /// Represents the state of CM, while the sequence status is 'Write active'.
        /// </summary>
        WriteActive,


        /// <summary>
        /// Represents the state of CM, while the sequence is 'Dynamic active'.
        /// </summary>
        DynamicActive,


        /// <summary>
        /// Represents the state of CM, in the phase immediately after an adjust action has been started.
        /// </summary>
        AdjustActive,


        /// <summary>
        /// Represents the state of CM, before the actual cyclic communication of a sequence takes place.
        /// </summary>        
        WaitForCyclicCom,


        /// <summary>
        /// Represents the state of CM, while the cyclic communication of a sequence is taking place.
        /// </summary>        
        CyclicCom,


    };

    #endregion


    #region _____ Internal Enums _____

#if REPEATED_CLASS // built from src/DRAVEVIO/DTM500/Library/enmTraceLevel.cs
    /// <summary>
    /// Indicates the level of trace
    /// </summary>
    internal enum enmTraceLevel
    {
        
        /// <summary>
        /// Numbering starts at 1, so no member has the value 0. A field or variable of this type
        /// that is never assigned holds 0, which matches none of the named levels. A check such as
        /// Enum.IsDefined or a switch over the members will not treat that value as any level.
        /// </summary>
        TRC_ERROR = 1,
        /// <summary>
        /// This member and the next two take their values implicitly: TRC_WARNING is 2, TRC_INFO is
        /// 3 and TRC_INFO_DB is 4. Inserting or reordering a member in this run shifts every value
        /// after it. Any stored or compared numeric level would then map to a different member.
        /// </summary>
        TRC_WARNING,
        TRC_INFO,
        TRC_INFO_DB,
        /// <summary>
        /// This value is set explicitly to 10, which leaves 5 through 9 unnamed between the general
        /// levels and these. Adding members after TRC_INFO_DB does not move TRC_TF_COMMUNICATION.
        /// It stays at 10 only while no more than five members are added there.
        /// </summary>
        TRC_TF_COMMUNICATION = 10,
        /// <summary>
        /// This takes the next value after 10, so it is 11. A member inserted between it and
        /// TRC_TF_COMMUNICATION would take 11, and this one would become 12.
        /// </summary>
        TRC_TF_CHANNEL_ASSIGNMENT
    }
#endif

    #endregion
}
