/*
 * Declares the enumerations for FDT data types and message-button sets. In each one, the _Ndef
 * member comes first and so has value 0, which makes it the default for an unset field and the
 * value CXML_FDTUserMessage's converters return for unknown button text.
 */
namespace DRAVEVIO.DTM500.Library
{
    public enum Fdt_dataType
    {
        fdt_dataType_Ndef,
        fdt_byte,
        fdt_float,
        fdt_double,
        fdt_int,
        fdt_unsigned,
        fdt_enumerator,
        fdt_bitEnumerator,
        fdt_index,
        fdt_ascii,
        fdt_packedAscii,
        fdt_password,
        fdt_bitString,
        fdt_hexString,
        fdt_date,
        fdt_time,
        fdt_dateAndTime,
        fdt_duration,
        fdt_binary,
        fdt_structured,
        fdt_dtmSpecific
    }

    public enum Fdt_messageButton
    {
        fdt_messageButtons_Ndef, // FDT DTM finds undefined value
        fdt_buttonsAbortRetryIgnore,
        fdt_buttonsOk,
        fdt_buttonsOkCancel,
        fdt_buttonsRetryCancel,
        fdt_buttonsYesNo,
        fdt_buttonsYesNoCancel,
    }
}
