/// <summary>
/// Type anchor for ToolboxBitmap, locating the embedded icon in this assembly.
/// </summary>
internal class resFinder
    {
        public resFinder()
        {
        }
    }
