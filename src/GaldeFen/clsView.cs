/*
 * Exposes three private applet items (address, descriptor and tag name) as string properties that
 * read and write through the applet item manager. Instance_Setup must run first to resolve the
 * item handles. A handle left at -1 makes its getter return an empty string and its setter do
 * nothing.
 */
using System;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
    internal sealed class clsView
    {
        #region Members

        private Debugging objDebugging=Debugging.GetInstance;

        private IAppletItemManager objAppletItemManager;
        /// <summary>
        /// -1 marks an unresolved handle, which GetString and PutString check before calling the
        /// manager.
        /// </summary>
        private int intAddressHdl=-1;
        private int intDescriptorHdl=-1;
        private int intTagHdl=-1;

        #endregion Members

        #region Private methodes

        private string GetString(int ObjectHandle)
        {
            string strValue = "";
            if (ObjectHandle != -1)
            {
                objAppletItemManager.fncGetAsString(ObjectHandle, ref strValue, false);
            }
            return strValue;
        }

        private void PutString(int ObjectHandle, String Value)
        {
            if (ObjectHandle != -1)
                objAppletItemManager.fncPutValueAsString(ObjectHandle, Value);
        }  
        #endregion

        #region Internal methodes
        /// <summary>
        /// Resolves the handles in order and stops at the first failure, so later handles stay -1.
        /// If Descriptor fails, TagName is never looked up, while Address still works. Returns true
        /// only when all three resolve.
        /// </summary>
        internal bool Instance_Setup(IAppletItemManager AppletItemMgr)
        {
            objAppletItemManager = AppletItemMgr;

            GeneralCodes glRetVal = objAppletItemManager.GetItemHandle("&&private_PM&&Address", out intAddressHdl);
            if (glRetVal == GeneralCodes.S_OK)
            {
                glRetVal = objAppletItemManager.GetItemHandle("&&private_PM&&Descriptor", out intDescriptorHdl);
                if (glRetVal == GeneralCodes.S_OK)
                {
                    glRetVal = objAppletItemManager.GetItemHandle("&&private_PM&&TagName", out intTagHdl);
                    if (glRetVal != GeneralCodes.S_OK)
                    { 
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "GetItemHandle for AppletItem &&private_PM&&TagName failed!");
                        intTagHdl = -1;
                    }
                }
                else
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "GetItemHandle for AppletItem &&private_PM&&Descriptor failed!");
                    intDescriptorHdl = -1;
                }
            }
            else
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "GetItemHandle for AppletItem &&private_PM&&Address failed!");
                intAddressHdl = -1;
            }

            return glRetVal == GeneralCodes.S_OK;
        }

        /// <summary>
        /// The handles are kept, so property access after this reaches a null manager for any
        /// handle that was resolved.
        /// </summary>
        internal void Instance_Destroy()
        {
            objAppletItemManager = null;
        }

        internal string Address
        {
            set { PutString(intAddressHdl, value); }
            get { return GetString(intAddressHdl); }
        }

        internal string Descriptor
        {
            set { PutString(intDescriptorHdl, value); }
            get { return GetString(intDescriptorHdl); }
        }

        internal string TagName
        {
            set { PutString(intTagHdl, value); }
            get { return GetString(intTagHdl); }
        }  
        #endregion
    }
}
