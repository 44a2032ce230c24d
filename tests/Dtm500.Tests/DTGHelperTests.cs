/*
 * Checks DTGHelper's conversions against fixed inputs: BCD to and from integers and doubles,
 * decimal, hex and binary text through two parsers, packed ASCII, bit copying between int arrays,
 * and enumeration lookup in a parsed description. Each test calls the static helpers directly and
 * compares both the returned status code and the result; the Registry collection keeps these tests
 * from running in parallel with the others in that collection.
 */
using DRAVEVIO.DTM500.Library;
using Xunit;

// DTGHelper: the conversions that records and telegrams rest on.
[Collection("Registry")]
public class DTGHelperTests
{
    // DTGHelper's trace helper, the shared DTGDebuggerHelper, reads its threshold from the installation on first use.
    public DTGHelperTests()
    {
        // xUnit builds a new instance for every test, so this runs before each one.
        TestEnvironment.Ensure();
    }

    [Fact]
    public void Bcd_DecodesAndEncodesNibbleDigits()
    {
        uint u;
        // BCD holds one decimal digit per nibble, so 0x1234 reads as 1234 and 0x99999999, the
        // largest eight-digit value, as 99999999.
        Assert.Equal(GeneralCodes.S_OK, DTGHelper.ConvertBcdToUInt(0x1234u, out u));
        Assert.Equal(1234u, u);
        Assert.Equal(GeneralCodes.S_OK, DTGHelper.ConvertBcdToUInt(0x99999999u, out u));
        Assert.Equal(99999999u, u);
        Assert.Equal(GeneralCodes.S_OK, DTGHelper.ConvertUIntToBcd(9999u, out u));
        Assert.Equal(0x9999u, u);
        // 100000000 has nine digits, one more than the eight nibbles of a uint can hold, so it is
        // refused as out of range.
        Assert.Equal(GeneralCodes.AIT_E_OUT_OF_RANGE, DTGHelper.ConvertUIntToBcd(100000000u, out u));

        double d;
        int i;
        Assert.Equal(GeneralCodes.S_OK, DTGHelper.ConvertBcdToDouble(0x1234, out d));
        Assert.Equal(1234.0, d);
        // The nibble A is no decimal digit, so the whole value is rejected as an invalid argument.
        Assert.Equal(GeneralCodes.E_INVALIDARG, DTGHelper.ConvertBcdToDouble(0x12A4, out d));
        Assert.Equal(GeneralCodes.S_OK, DTGHelper.ConvertDoubleToBcd(1234.0, out i));
        Assert.Equal(0x1234, i);
    }

    /// <summary>
    /// The hex case 0xFFFFFFFF sets all 32 bits and therefore comes back as -1 in an int.
    /// </summary>
    [Theory]
    [InlineData("42", 42)]
    [InlineData("0x1F", 31)]
    [InlineData("0xFFFFFFFF", -1)]
    [InlineData("0b101", 5)]
    public void ConvertStringToLong_ReadsDecimalHexAndBinary(string text, int expected)
    {
        int value = 0;
        Assert.Equal(GeneralCodes.S_OK, DTGHelper.ConvertStringToLong(text, ref value));
        Assert.Equal(expected, value);
    }

    /// <summary>
    /// StringToLong also takes a trailing NUL, and 32 binary digits with the top bit set give a
    /// negative int: a one, thirty zeros and a one is int.MinValue + 1.
    /// </summary>
    [Theory]
    [InlineData("42", 42)]
    [InlineData("0x1F", 31)]
    [InlineData("0x1F\0", 31)]
    [InlineData("0b01010101", 85)]
    [InlineData("0b11110000", 240)]
    [InlineData("0b10000000000000000000000000000001", int.MinValue + 1)]
    public void StringToLong_ReadsDecimalHexAndBinary(string text, int expected)
    {
        int value;
        Assert.Equal(GeneralCodes.S_OK, DTGHelper.StringToLong(text, out value));
        Assert.Equal(expected, value);
    }

    [Fact]
    public void StringToLong_RejectsNonNumbers()
    {
        int value = 0;
        // ConvertStringToLong reports a bad hex digit as E_INVALIDARG; for StringToLong the test
        // checks only that it does not succeed.
        Assert.Equal(GeneralCodes.E_INVALIDARG, DTGHelper.ConvertStringToLong("0xZZ", ref value));
        Assert.NotEqual(GeneralCodes.S_OK, DTGHelper.StringToLong("abc", out value));
        Assert.NotEqual(GeneralCodes.S_OK, DTGHelper.StringToLong("0xZZ", out value));
    }

    [Fact]
    public void PackedAscii_PacksFourCharactersIntoThreeBytesAndBack()
    {
        Assert.Equal(new byte[] { 0x04, 0x20, 0xC4 }, DTGHelper.ConvertStringToPCA("ABCD"));
        // Five characters need four bytes, since a partly filled group still takes whole bytes.
        byte[] packed = DTGHelper.ConvertStringToPCA("HART1");
        Assert.Equal(new byte[] { 0x20, 0x14, 0x94, 0xC6 }, packed);
        Assert.Equal("HART1", DTGHelper.ConvertPCAToString(packed));
        // Lower-case text yields an empty array rather than an exception.
        Assert.Empty(DTGHelper.ConvertStringToPCA("hart"));
    }

    [Fact]
    public void BitsCopy_ReplacesOnlyTheTargetBits()
    {
        // Each case starts the target from a known fill, so any bit changed outside the copied
        // range shows in the compared array.
        int[] dest = { 0xFF };
        Assert.Equal(GeneralCodes.S_OK, DTGHelper.BitsCopy(new[] { 0x05 }, 4, ref dest, 0, 2));
        Assert.Equal(new[] { 0xD7 }, dest);

        dest = new[] { 0, 0 };
        Assert.Equal(GeneralCodes.S_OK, DTGHelper.BitsCopy(new[] { 0xAB, 0xCD }, 12, ref dest, 4, 0));
        Assert.Equal(new[] { 0xDA, 0x0C }, dest);

        dest = new[] { 0xFF, 0xFF, 0xFF };
        Assert.Equal(GeneralCodes.S_OK, DTGHelper.BitsCopy(new[] { 0xAB, 0xCD }, 12, ref dest, 4, 3));
        Assert.Equal(new[] { 0xD7, 0xE6, 0xFF }, dest);
    }

    [Fact]
    public void EnumPosFromVal_GivesMinusOneForAnAbsentValueOrEnumeration()
    {
        IDDManager ddm = new SVDParser();
        string message;
        // The enumerations come from the sample description, so a failed parse stops the test
        // here.
        Assert.Equal(GeneralCodes.S_OK, ddm.ReadSVDFile(ParseMethod.ParseMethod_LongApplet, TestEnvironment.Data + "/XML/SVD-XML/NHU200-WL.xml", out message));
        Assert.Equal(1, DTGHelper.FncEnumPosFromVal("E_WriteProtect", ddm, 1));
        // A value that the enumeration lacks gives -1 rather than an error code.
        Assert.Equal(-1, DTGHelper.FncEnumPosFromVal("E_WriteProtect", ddm, 5));
        int position = 0;
        // The unknown-enumeration lookup runs on a background thread joined for at most 10 s, so a
        // lookup that never returns fails the test instead of hanging the run.
        var unknown = new System.Threading.Thread(() => position = DTGHelper.FncEnumPosFromVal("E_NoSuchEnum", ddm, 5)) { IsBackground = true };
        unknown.Start();
        Assert.True(unknown.Join(10000));
        Assert.Equal(-1, position);
    }
}
