namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Precisions passed to DTGHelper.ConvertToCultureSpecificNumericValue
    /// </summary>
    internal static class FormatType
    {
        /// <summary>
        /// Two decimals, as the grid values of DTGUserCurveNew
        /// </summary>
        internal const int AreaDetails = 2;
    }
}
