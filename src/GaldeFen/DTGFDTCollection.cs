using System;
using System.Collections;
using Jigfdt.Fdt100;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
	internal interface IEventFinished
	{
		void OnInvokedFunctionFinished(string InvokeId, bool Success);
		void OnApplicationClosed(string InvokeId, int FunctionId);
	}

	/// <summary> This class provides a public interface to store IFdtChannel and alias name as a collection
	/// </summary>
	/// <remarks>
	/// Opertaions: FDT supports means we have Auxillary specifics at DTM Level
	/// Some specific items like NOTIFY RESULT and ALARM can be touch from DTM for
	/// UI relevant display for process level parameters
	/// </remarks>
	public interface IChannelSet
	{
		/// <summary> Adds IFdtChannel and related alias name to hashtable
		/// </summary>
		/// <param name="FdtChannel"><see cref="Jigfdt.Fdt100.IFdtChannel"/> Value for IFdtChannel</param>
		/// <param name="obj">string Value for alias name </param>
		void Add(IFdtChannel FdtChannel, object obj);
		
		/// <summary> Removes IFdtChannel and alias name from hashtable
		/// </summary>
		/// <param name="obj">String alias name</param>
		void Remove(object obj);

		/// <summary> Replaces IFdtChannel according the alias name given 
		/// </summary>
		/// <param name="obj">string Value for alias name</param>
		/// <param name="fdtCh"><see cref="Jigfdt.Fdt100.IFdtChannel"/>Value for IFdtChannel </param>
		void Replace(object obj, IFdtChannel fdtCh);

		/// <summary> Returns the value of corresponding to the key in hashtable
		/// </summary>
		/// <param name="obj">string  input alias name</param>
		/// <param name="fdtCh"><see cref="Jigfdt.Fdt100.IFdtChannel"/> Value for IFdtChannel</param>
		void GetItem(object obj, ref IFdtChannel fdtCh);

		/// <summary> Resets the entire collection
		/// </summary>
		void Reset();
	}

	/// <summary> This DLL maintains IFdtChannel collections and functions were listed
	/// </summary>
	public partial class DTGFDTCollection : IFdtChannelCollection, System.Collections.IEnumerable, IChannelSet
	{
		public DTGFDTCollection()
		{
			// The channel list (alFdtChannels) and the alias list (alVariant) are parallel, and
			// position i in one belongs to position i in the other. Every add, remove and clear
			// has to change both together.
			objFdtChannelColl = new CFdtChannelCollection();
			objDebugging = Debugging.GetInstance;
		}

		private bool CheckItem(object obj)
		{
            // Casting obj to string throws InvalidCastException when obj is not a string; Add
            // catches only ArgumentException, so that exception reaches the caller.
            foreach (string stritem in objFdtChannelColl.alVariant)
            {
                if (stritem == (string)obj)
				{
					return true;
				}
			}
			return false;
		}

		#region Interface IFdtChannelCollection
		/// <summary> This property is to get the Total number of items in colleciton
		/// </summary>
		int IFdtChannelCollection.Count
		{
			get
			{
				return objFdtChannelColl.alFdtChannels.Count;
			}
		}

		/// <summary> This method exposes IEnuumerator
		/// </summary>
		System.Collections.IEnumerator IFdtChannelCollection.GetEnumerator()
		{
			return objFdtChannelColl.alFdtChannels.GetEnumerator();
		}

		/// <summary> This method returns the value of the index item in collection 
		/// </summary>
		/// <param name="pvarIndex">string  Index value of the IFdtChannel need to return</param>
		/// <returns> Returns the IFdtChannel value corresponding to the index</returns>
		IFdtChannel IFdtChannelCollection.get_Item(ref object pvarIndex)
		{
			objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IFdtChannelCollection.get_Item-Index->" + pvarIndex.ToString());
			int item;
			try
			{
				// An index that contains "M" is treated as an alias name; any other value is
				// parsed as a 1-based position, so 1 returns the first channel.
				if (pvarIndex.ToString().Contains("M"))
				{
					foreach (string obj in objFdtChannelColl.alVariant)
					{
						if (obj.Equals(pvarIndex.ToString()))
						{
							item = objFdtChannelColl.alVariant.IndexOf(obj);
							return (IFdtChannel)(objFdtChannelColl.alFdtChannels[item]);
						}
					}
				}
				else
				{
					item = (Convert.ToInt32(pvarIndex));
					// Position 0 becomes -1 and goes out of range; the catch below then turns it
					// into null.
					return (IFdtChannel)(objFdtChannelColl.alFdtChannels[item - 1]);
				}
				// An alias containing "M" with no match ends up here and returns null.
				return null;
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary> This isn't exposed to public codes are available in another method
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return objFdtChannelColl.alFdtChannels.GetEnumerator();

		}
		#endregion
		#region Interface IDTGFDTCollection

		/// <summary> Adds IFdtChannel and related alias name to hashtable
		/// </summary>
		/// <param name="obj">string Value for alias name </param>
		/// <param name="fdtCh"><see cref="Jigfdt.Fdt100.IFdtChannel"/> Value for IFdtChannel</param>
		void IChannelSet.Add(IFdtChannel fdtCh, object obj)
		{
			try
			{
				// A duplicate alias is skipped silently, so the first channel added under that
				// alias is kept.
				if (CheckItem(obj) == false)
					objFdtChannelColl.Add(fdtCh, (string)obj);
			}
			catch (ArgumentException e)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, e.Message);
			}
		}

		/// <summary> Removes IFdtChannel and alias name from hashtable
		/// </summary>
		/// <param name="obj">String alias name</param>
		///<seealso cref="IChannelSet.Remove(object)"/>
		void IChannelSet.Remove(object obj)
		{
			try
			{
				System.Collections.IEnumerator myEnumerator = objFdtChannelColl.alVariant.GetEnumerator();
				while (myEnumerator.MoveNext())
				{
					string val = (string)myEnumerator.Current;
					if (val == (string)obj)
					{
						// IndexOf returns the first match, the same entry the enumerator just
						// found, because Add never lets an alias appear twice.
						int index = objFdtChannelColl.alVariant.IndexOf(val);
						// Both lists are changed before the enumerator could move again, and the
						// immediate return means the changed list is never enumerated further.
						objFdtChannelColl.alFdtChannels.RemoveAt(index);
						objFdtChannelColl.alVariant.RemoveAt(index);
						return;
					}
				}
			}
			catch (ArgumentException e)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, e.Message);
			}
		}

		/// <summary> Replaces IFdtChannel according the alias name given 
		/// </summary>
		/// <param name="obj">string Value for alias name</param>
		/// <param name="fdtCh"><see cref="Jigfdt.Fdt100.IFdtChannel"/>Value for IFdtChannel </param>
		///<seealso cref="IChannelSet.Replace(object, Jigfdt.Fdt100.IFdtChannel)"/>
		void IChannelSet.Replace(object obj, IFdtChannel fdtCh)
		{
			try
			{
                foreach (string val in objFdtChannelColl.alVariant)
                {
                    if (val == (string)obj)
					{
						int index = objFdtChannelColl.alVariant.IndexOf(val);
						// Only the channel is swapped and the alias keeps its position; an unknown
						// alias does nothing and adds nothing.
						objFdtChannelColl.alFdtChannels[index] = fdtCh;
						return;
					}
				}
			}
			catch (Exception e)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, e.Message);
			}
		}

		/// <summary> Returns the value of corresponding to the key in hashtable
		/// </summary>
		/// <param name="obj">string  input alias name</param>
		/// <param name="fdtCh"><see cref="Jigfdt.Fdt100.IFdtChannel"/> Value for IFdtChannel</param>
		///<seealso cref="IChannelSet.GetItem(object, ref Jigfdt.Fdt100.IFdtChannel)"/>
		void IChannelSet.GetItem(object obj, ref IFdtChannel fdtCh)
		{
			try
			{
                foreach (string val in objFdtChannelColl.alVariant)
                {
                    if (val == (string)obj)
					{
						int index = objFdtChannelColl.alVariant.IndexOf(val);
						fdtCh = ((IFdtChannel)objFdtChannelColl.alFdtChannels[index]);
						return;
					}
				}
				// Only a missing alias clears fdtCh; if an exception is thrown, the caller's value
				// is left as it was.
				fdtCh = null; //will be thrown return null if not a valid item
			}
			catch (Exception e)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, e.Message);
			}
			
		}

		/// <summary> Resets the entire collection
		/// </summary>
		///<seealso cref="IChannelSet.Reset()"/>
		void IChannelSet.Reset()
		{
			// Both lists are cleared together so that no alias is left pointing at a channel that
			// no longer exists.
			objFdtChannelColl.alFdtChannels.Clear();
			objFdtChannelColl.alVariant.Clear();
		}
		#endregion
	}
}
