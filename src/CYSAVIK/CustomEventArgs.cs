/*
 * Event data wrapping one integer, set at construction and replaceable through GetValue.
 */
using System;

namespace CYSAVIK
{
	public class CustomEventArgs : System.EventArgs
	{
		private int intValue;
		public int GetValue {
			get { return intValue;}
			set { intValue = value; }
		}
		public CustomEventArgs(int value)
		{
			intValue = value;
		}
	}
}
