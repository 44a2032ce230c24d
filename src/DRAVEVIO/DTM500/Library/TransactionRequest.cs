/*
 * Names the transactions that can be requested; None is the default zero value.
 */
namespace DRAVEVIO.DTM500.Library
{
    public enum TransactionRequest
    {
        None,
        Read,
        Write,
        Connect,
        Disconnect,
        Abort
    };
}
