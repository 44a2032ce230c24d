/*
 * Carries one string address field, readable only within its assembly.
 */
namespace DRAVEVIO.DTM500.Library
{
    struct ProfibusHardwareIdent
    {
        internal string IdAddress;
    }
}
