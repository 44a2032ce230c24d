/// <summary>
/// Empty class whose type the ToolboxBitmap attribute on DTGLblCmbUnit uses to locate its embedded
/// toolbox bitmap.
/// </summary>
class resfinder
{
   
}

internal class resFinder
    {
        public resFinder()
        {
        }
    }
