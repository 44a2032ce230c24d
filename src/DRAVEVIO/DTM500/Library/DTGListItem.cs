using System;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// This class creates a combo box List item.
	/// </summary>
	/// <remarks>This class Collection of Identifier.
	/// </remarks>
	
	internal class DTGListItem
	{
		#region Member Variables
        /// <summary>
        /// Pairs the numeric identifier a parameter value maps to with the caption shown in the
        /// list; both are fixed at construction.
        /// </summary>
        private int intIndex;
        private string strData;
        #endregion

        #region Constructors

        internal DTGListItem(int IdentiferValue, string Identifer)
		{
			intIndex = IdentiferValue;
			strData = Identifer;
		}

		#endregion
		#region Public Functions
		internal int Index
		{
			get
			{
				return intIndex;
			}
		}

		internal string Value
		{
			get
			{
				return strData;
			}
		}
		#endregion
	}
}
