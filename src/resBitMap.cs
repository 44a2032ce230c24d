/*
 * Declares an empty internal class, with missing-XML-comment warning CS1591 suppressed.
 */
#pragma warning disable 1591

internal class resBitMap
{
}
