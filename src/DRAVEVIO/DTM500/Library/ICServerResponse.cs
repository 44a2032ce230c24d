namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The ICSResponse Class defines all methods for a given template method class implementation.
    /// ICSResponse is the interface implemented by client components that wish
    /// to use a CServer implemented by other components
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("D75DD0A2-E942-4C55-A0BA-43475004C26B")]
    public interface ICServerResponse
    {
        /// <summary>
        /// Connect indication that the point-to-point connection has been successfully
        /// established.
        /// </summary>
        [DispId(1610809344)]
        GeneralCodes ConnectResponse(string AddressInfo, object DeviceInfo, ref int[] intRespArrayData, int hResult);

        /// <summary>
        /// Data exchange indication that a requested data exchange has been performed,
        /// this message is directed to the client component with the registered ClientIF.
        /// </summary>
        [DispId(1610809349)]
        GeneralCodes DataExchangeResponse(int TransActionNumber, int hResult, byte RespLen, ref int[] intRespArrayData, byte DataLen, ref int[] intDataArray);
        
        /// <summary>
        /// Disconnect indication that any point-to-point connection has been lost,
        /// either locally or remotely attempted, that cause is decoded in the parameters.
        /// </summary>
        [DispId(1610809346)]
        GeneralCodes DisConnectIndication(byte locally_generated, byte instance, byte reason, int detail);

        /// <summary>
        /// Disconnect response indicating the point to point connection has been ended as requested.
        /// </summary>
        [DispId(1610809345)]
        GeneralCodes DisConnectResponse();
        /// <summary>
        /// Read response indicating the reading of data from remote instance as initiated.
        /// </summary>
        [DispId(1610809347)]
        GeneralCodes ReadResponse(int TransActionNumber, int hResult, byte RespLen, ref int[] intRespArrayData, byte DataLen, ref int[] intDataArray);
        
        /// <summary>
        ///  Set Address Info indicating information are changed.
        /// </summary>
        [DispId(1610809352)]
        GeneralCodes SetAddressInfo(string AddressInfo);
        
        /// <summary>
        /// Write response indicating that the writing of data to remote instance has been performed.
        /// </summary>
        [DispId(1610809348)]
        GeneralCodes WriteResponse(int TransActionNumber, int hResult, byte RespLen, ref int[] intRespArrayData);
    }    
}
