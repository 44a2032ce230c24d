namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// The fieldbus communication handle held by an IFdtContext beside its descriptor;
    /// nothing calls a member of it.
    /// </summary>
    public interface IFbCommunication
    {
    }
}
