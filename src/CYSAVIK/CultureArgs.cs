/*
 * Event data carrying an integer culture code; the parameterless constructor leaves it zero.
 */
using System;

namespace CYSAVIK
{
	public class CultureArgs : System.EventArgs
	{
		private int intCountrycode;
		public CultureArgs(int n)
		{
			this.intCountrycode = n;
		}
		public CultureArgs()
		{
		}
		public int CountryCode()
		{
			return this.intCountrycode;
		}
	}
}
