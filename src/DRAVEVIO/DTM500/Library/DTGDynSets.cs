namespace DRAVEVIO.DTM500.Library
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// The property sets of a dynamic display that no host page or property page filled: entry 0 names the
    /// display's target properties, then one set per ObserveObjects entry of the description, read by the keys
    /// the Observe page reads (ObjectNameDisplay is the caption ID, ObjectNameLoLimit the LoLim name, ...).
    /// </summary>
    internal static class DTGDynSets
    {
        internal static void Fill(ArrayList arrDynaPropertyList, string[] strColumns, string[] strDefaults, IAppletItemManager clsAppletItemManager)
        {
            List<ObserveObjects> lstObserveObjects;
            if (arrDynaPropertyList.Count > 0 || clsAppletItemManager.DDManagInst.GetObserveObjects(out lstObserveObjects) != GeneralCodes.S_OK)
                return;
            arrDynaPropertyList.Add(NewSet(strColumns, strColumns, null));
            foreach (ObserveObjects objObserve in lstObserveObjects)
                arrDynaPropertyList.Add(NewSet(strColumns, strDefaults, objObserve.objDictObserveObjects));
        }

        private static DTGDynProperties NewSet(string[] strColumns, string[] strValues, Dictionary<string, string> dictObserve)
        {
            DTGDynProperties objSet = new DTGDynProperties();
            for (int i = 0; i < strColumns.Length && strColumns[i] != null; i++)
            {
                string strKey = strColumns[i] == "CaptionID" ? "ObjectNameDisplay" : strColumns[i].EndsWith("Lim") ? strColumns[i] + "it" : strColumns[i];
                string strValue;
                if (dictObserve == null || !dictObserve.TryGetValue(strKey, out strValue))
                    strValue = strValues[i];
                typeof(DTGDynProperties).GetProperty(strColumns[i]).SetValue(objSet, strValue, null);
            }
            return objSet;
        }
    }
}
