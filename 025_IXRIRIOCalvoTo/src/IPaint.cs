using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIO.CalvoTo
{
	/// <summary>
	/// Summary description for IPaint.
	/// </summary>
	public interface IPaint
	{
		void paint( Graphics a_graphics, CLayoutManager a_LayoutManager, bool a_bPreview );
	}
}
