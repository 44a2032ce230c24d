/*
 * Keeps FDT channels with a variant string each in two parallel lists, and enumerating the
 * collection yields only the channels.
 */
using System.Collections;
using Jigfdt.Fdt100;

namespace GaldeFen
{
	class CFdtChannelCollection : IEnumerable
	{
		internal ArrayList alFdtChannels = new ArrayList();
		internal ArrayList alVariant = new ArrayList();
		private object objVariant;
		private IFdtChannel objChannel;

		/// <summary>
		/// Appends to both lists together, so the same index in each refers to one channel and its
		/// variant.
		/// </summary>
		internal void Add(IFdtChannel objChannel, string strVariant)
		{
			alFdtChannels.Add(objChannel);
			alVariant.Add(strVariant);
		}


		IEnumerator IEnumerable.GetEnumerator()
		{
			return alFdtChannels.GetEnumerator();
		}
	}
}
