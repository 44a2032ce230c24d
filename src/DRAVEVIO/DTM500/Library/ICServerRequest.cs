/*
 * Declares the .NET-only request side of a link to a communication partner. It covers address and
 * schema setup, initialisation from SVD and parameter file names through fncInit, connect and
 * disconnect, and transaction-numbered read and write requests. AddClient takes the
 * ICServerResponse that the replies are sent to.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;
    using Jigfdt.Fdt100;

    /// <summary>
    /// The CServer is an interface to the communication partner
    /// Typically an FDT 0.9 compliant gateway.
    /// </summary>
    [ComVisible(false)]
    public interface ICServerRequest
    {
        GeneralCodes Abort();
        void GetAddressInfo(ref string FDT_Tag, ref string AddressInfo);
        void SetAddressInfo(string FDT_Tag, string AddressInfo);
        GeneralCodes SetCommunication(IFdtCommunication communication);
        void SetSchemaPath(string XMLSchemaPath);
        GeneralCodes AddClient(ICServerResponse ClientIF, ref string[] KeyParamList);
        GeneralCodes Cancel(int TransActionNumber);
        GeneralCodes ConnectRequest(string AddressInfo, string[] DeviceInfo);
        void Destroy();
        GeneralCodes DisConnectRequest();
        GeneralCodes fncInit(string sSVDFileName, string sParameterFileName, SupportedFDTVersion sInitString);
        /// <summary>
        /// The request bytes go in as ref int[]. TransActionNumber is ref, and it is the number
        /// Cancel takes and that ReadResponse and WriteResponse report back.
        /// </summary>
        GeneralCodes ReadIORequest(ref int[] intArrayRequestStr, ref int TransActionNumber);
        GeneralCodes WriteIORequest(ref int[] intArrayRequestStr, ref int TransActionNumber);
        GeneralCodes RemoveClient();
        GeneralCodes FlushCServerQueue();
        string GetFDTHardwareScanIdentDocument();
        GeneralCodes MenuSetBusAddr();
    }
}
