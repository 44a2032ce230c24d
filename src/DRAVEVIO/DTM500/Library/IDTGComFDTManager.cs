namespace DRAVEVIO.DTM500.Library
{
    using Jigfdt.Fdt100;

    /// <summary>
    /// This interface provides methods for fetching different interfaces in the COMFDT layer.
    /// </summary>
    public interface IDTGComFDTManager
    {
        /// <summary>
        ///  Fetches the Control Interface implemented in the IDTM COM Layer.
        /// </summary>
        /// <returns>IDTMControl interface of the IDTM COM Layer.</returns>
        object GetDTM500Control(ref object obj, string functioncall);
        /// <summary>
        /// Fetches the DTM Callback Interface implemented in the IDTM COM Layer.
        /// </summary>
        /// <returns>IFDTManagerCallback </returns>    
        IFDTManagerCallback GetDTGFDTManager();
    }
}
