/*
 * Declares an internal class with no members beyond an empty constructor.
 */
namespace SolviVo
    {
    internal class resBitMap
        {
        /// <summary>
        /// Construction does nothing, so instances hold no state.
        /// </summary>
        public resBitMap() { }
        }
    }
