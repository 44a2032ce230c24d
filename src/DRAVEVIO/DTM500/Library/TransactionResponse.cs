/*
 * Gives positive and negative outcomes for connect, read, write and disconnect; Abort has a single
 * value.
 */
namespace DRAVEVIO.DTM500.Library
{
    public enum TransactionResponse
    {
        None,
        Connect_Pos,
        Connect_Neg,
        Read_Pos,
        Read_Neg,
        Write_Pos,
        Write_Neg,
        Disconnect_Pos,
        Disconnect_Neg,
        Abort
    };
}
