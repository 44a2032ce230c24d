namespace DRAVEVIO.DTM500.Library
{


    /// <summary>
    /// Defines the predefined buttons for the message dialog (MessageBox)
    /// </summary>
    public enum Fdt_messageDefault
    {

        /// <summary>
        /// Zero is the default of an unassigned field of this type, so a value left unset reads as
        /// not defined rather than as any button.
        /// </summary>
        fdt_messageDefault_Ndef = 0,

        fdt_buttonAbort = 1,

        fdt_buttonRetry = 2,

        fdt_buttonIgnore = 3,

        fdt_buttonOk = 4,

        fdt_buttonCancel = 5,

        fdt_buttonYes = 6,

        fdt_buttonNo = 7

    }



    /// <summary>
    /// Defines the predefined icons for the message dialog (MessageBox).
    /// </summary>
    public enum Fdt_messageType
    {

        /// <summary>
        /// Zero stands for no icon chosen; the named icons run from 1 to 4.
        /// </summary>
        fdt_messageType_Ndef = 0,

        /// <summary>
        /// An exclamation-point icon appears in the message box. 
        /// </summary>
        fdt_messageExclamation = 1,

        /// <summary>
        /// An icon consisting of a lowercase letter i in a circle appears in the message box. 
        /// </summary>
        fdt_messageInformation = 2,

        /// <summary>
        /// A question-mark icon appears in the message box. 
        /// </summary>
        fdt_messageQuestion = 3,

        /// <summary>
        /// A stop-sign icon appears in the message box. 
        /// </summary>
        fdt_messageStop = 4

    }



    /// <summary>
    /// Defines the message dialog (MessageBox) results. 
    /// </summary>
    public enum Fdt_resultMessage
    {

        fdt_res_resultMessage_Ndef = 0,

        /// <summary>
        /// Results start one above the matching button in Fdt_messageDefault, so the two enums
        /// cannot be converted by casting: fdt_buttonOk is 4 but fdt_res_buttonOk is 5.
        /// </summary>
        fdt_res_nobutton = 1,

        fdt_res_buttonAbort = 2,

        fdt_res_buttonRetry = 3,

        fdt_res_buttonIgnore = 4,

        fdt_res_buttonOk = 5,

        fdt_res_buttonCancel = 6,

        fdt_res_buttonYes = 7,

        fdt_res_buttonNo = 8

    }


    /// <summary>
    /// Status for Parameter write and read access.
    /// </summary>
    public enum Fdt_resultStatus
    {

        /// <summary>
        /// Zero means no status was set; fdt_ok is 4, not 0, so a zero status must not be read as
        /// success.
        /// </summary>
        fdt_resultStatus_Ndef = 0,

        fdt_notSupported = 1,

        fdt_denied = 2,

        fdt_systemResponse = 3,

        fdt_ok = 4

    }

    /// <summary>
    /// TraceLevel
    /// </summary>
    public enum TraceLevel
    {
        /// <summary>
        ///   <para>No trace output.</para>
        /// </summary>
        None = 0,
        /// <summary>
        ///   <para>Error trace.</para>
        /// </summary>
        TRC_ERROR = 1,
        /// <summary>
        ///   <para>Warning trace.</para>
        /// </summary>
        TRC_WARNING = 2,
        /// <summary>
        ///   <para>Information trace.</para>
        /// </summary>
        TRC_INFO = 3,
        /// <summary>
        ///   <para>Develop mode: information trace.</para>
        /// </summary>
        TRC_INFO_DB = 4,
        /// <summary>
        ///   Transport Protocol Layer Messages trace.
        /// </summary>
        TRC_TF_COMMUNICATION = 10,
        /// <summary>
        ///   Transport Layer Channel Assignment Messages trace.
        /// </summary>
        TRC_TF_CHANNEL_ASSIGNMENT = 11
    }

}
