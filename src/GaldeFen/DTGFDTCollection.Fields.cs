/*
 * Holds the channel collection and debugging fields of the partial DTGFDTCollection class.
 */
namespace GaldeFen
{
	public partial class DTGFDTCollection
	{
		private CFdtChannelCollection objFdtChannelColl;
		private Debugging objDebugging;
	}
}
