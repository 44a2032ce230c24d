/*
 * Parses an FDT XML file given by name and then exposes its sections by index. GetNumber gives the
 * entry count for a Section, and each Get call reads one indexed entry, returning its identifier
 * and data through out arguments and the status as GeneralCodes.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public interface IFDTParser
    {
        GeneralCodes ParseFDTXML(string sXMLFileName);
        GeneralCodes GetNumber(Section enmSection, out int iCount);
        GeneralCodes GetView(int iIndex, out string sIdentifier, out string sAccess, out FdtApplicationIDs enmFdtApplicationIDs);
        GeneralCodes GetParameter(int iIndex, out string sIdentifier, out Parameter objParamData);
        GeneralCodes GetFdtParameter(int iIndex, out string sIdentifier, out FDTParameter objFdtParamData);
        GeneralCodes GetModule(int iIndex, out string sIdentifier, out string[] sModuleData);
        GeneralCodes GetChannel(int iIndex, out string sIdentifier, out string[] sChannelData);
    }
}
