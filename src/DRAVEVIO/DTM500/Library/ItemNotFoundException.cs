using System;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Thrown by IFbInstanceData.ReadParameter for a parameter the instance data does not hold.
    /// </summary>
    public class ItemNotFoundException : Exception
    {
        public ItemNotFoundException(string message)
            : base(message)
        {
        }
    }
}
