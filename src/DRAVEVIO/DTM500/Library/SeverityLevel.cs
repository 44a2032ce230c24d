namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// Severity of an error reported by a component
	/// </summary>
	public enum SeverityLevel
	{
		/// <summary>
		/// Lower values are more severe; 7 is the least severe level.
		/// </summary>
		None          = 0,
		Alert         = 1,
		Critical      = 2,
		Error         = 3,
		Warning       = 4,
		Notice        = 5,
		Informational = 6,
		Debug         = 7
	}
}
