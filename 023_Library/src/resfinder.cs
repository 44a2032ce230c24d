/// <summary>
/// Empty type that serves only as the anchor for locating the embedded toolbox bitmap resource.
/// </summary>
class resfinder
{
   
}
