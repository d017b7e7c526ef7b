/*
 * Declares enums for line dash styles, point marker shapes and legend border styles. Only the
 * legend border enum is marked serializable.
 */
using System;

namespace IXRIRIO.CalvoTo
{
	#region line styles
	public enum TDashStyle : int
	{
		Solid,
		Dot,
		Dash
	}
	#endregion
	
	#region draw point styles
	public enum TDrawPointStyles
	{
		None,
		Circle,
		Cross,
		Square,
		Triangle,
		PointsOnly
	}
	#endregion

	#region legend border styles
	[Serializable]
	public enum TLegendBorderStyle
	{
		Etched,
		Raised,
		Sunken,
		HighLight
	}
	#endregion

}
