/*
 * Adds two dispatcher helpers: fetching the dataset through the StartAlwaysView, false when that
 * view is unavailable, and refreshing the deployment's device catalogue.
 */
using Jigfdt.COMInterop;
using Jigfdt.Fdt100;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
	public sealed partial class clsTkDispatcher
	{
		public bool GetDTMDataset(ref DatasetItem[] DataSetArray)
		{
			if (this.InitStartAlwaysView())
				return this.objStartAlwaysView.FetchDatasetforDiagnosisComparison(ref DataSetArray);
			return false;
		}

		public void RefreshDeviceCatalogue()
		{
			this.objDeployment.Refesh_DeviceCatalogue();
		}
	}
}
