/*
 * Names a sequence, its direction and the object identifiers it covers.
 */
namespace DRAVEVIO.DTM500.Library
{
    public struct SequenceNode
    {
        public string strIdentifier;
        public DirectionTypeId enmDirectionTypeId;
        public string[] strArrObject;

        /// <summary>
        /// DirectionTypeId_Read is 0, so only the empty string and array differ from a default
        /// instance.
        /// </summary>
        public SequenceNode(int iDummy)
        {
            strIdentifier = string.Empty;
            enmDirectionTypeId = DirectionTypeId.DirectionTypeId_Read;
            strArrObject = new string[0];
        }
    }
}
