/*
 * Groups the view, parameter, FDT parameter, channel and module lists; all five start null, so
 * they must be assigned before items are added.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DRAVEVIO.DTM500.Library
{
    [ComVisible(false)]
    public class Fdt
    {
        public List<View> lstView;
        public List<Parameter> lstParameter;
        public List<FDTParameter> lstFdtParameter;
        public List<Channel> lstChannel;
        public List<Module> lstModule;
    }

}
