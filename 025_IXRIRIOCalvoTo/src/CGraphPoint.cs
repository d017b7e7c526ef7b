/*
 * A data point in value coordinates, not screen coordinates; bVisible false marks a separator, and
 * CLineGraph.paint breaks the line there and never draws it.
 */
namespace IXRIRIO.CalvoTo
{
    public struct CGraphPoint
    {
        public double X;
        public double Y;
        public bool bVisible; //Abstandhalter sind nicht sichtbar

        public override string ToString()
        {
            return X.ToString() + "/" + Y.ToString();
        }

        public CGraphPoint(double a_X, double a_Y)
        {
            this.X = a_X;
            this.Y = a_Y;
            this.bVisible = true;
        }

        public CGraphPoint(double a_X, double a_Y, bool a_bVisible)
        {
            this.X = a_X;
            this.Y = a_Y;
            this.bVisible = a_bVisible;
        }
    }
}
