/*
 * Persists state as XML strings: Load takes parameter XML plus channel XML, and Save returns them
 * and the channel count through ref arguments.
 */
namespace DRAVEVIO.DTM500.Library
{
    public interface IPersistPropertyBag
    {
        void InitNew();

        void Load(string strXmlParamData, int ChannelCount, ref string[] strXmlChannelData);

        void Save(ref string strXmlParamData, ref int ChannelCount, ref string[] strXmlChannelData);
    }
}
