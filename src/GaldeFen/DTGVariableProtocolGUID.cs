namespace GaldeFen
{
    /// <summary>
    /// Bus protocol ids (FDT BusCategory GUIDs) as clsDataManager.XML_GetProtocolId returns them.
    /// </summary>
    internal static class DTGVariableProtocolGUID
    {
        internal const string cHART = "036D1498-387B-11D4-86E1-00E0987270B9";
        internal const string cHARTASP = "59629A40-285F-11DB-A98B-0800200C9A66";
        internal const string cHARTLONG = "59629A41-285F-11DB-A98B-0800200C9A66";
        internal const string cPROFI = "036D1497-387B-11D4-86E1-00E0987270B9";
        internal const string cPROFIGLB = "036D1499-387B-11D4-86E1-00E0987270B9";
    }
}
