/*
 * A value point with X and Y coordinates and an active flag. The two-argument constructor marks it
 * active, and ToString gives "X/Y".
 */
namespace IXRIRIO.CommonTools2
{
	/// <summary> A Struct-represenation fro a Point. </summary>
	public struct CGraphPoint
	{
		public double X;
		public double Y;
		public bool bActive;
		public override string ToString() {
		    return X + "/" + Y;
		}
		
		public CGraphPoint(double a_X, double a_Y) {
		    X = a_X;
		    Y = a_Y;
		    bActive = true;
		}
		
		public CGraphPoint(double a_X, double a_Y, bool a_bActive) {
		    X = a_X;
		    Y = a_Y;
		    bActive = a_bActive;
		}
	}
}
