using System.Windows.Forms;
namespace IXRIRIO.MyGridControl {
// Declaration "internal" allows to use only 
// members of the same project
internal class CMyTextBox : TextBox {
	protected override bool IsInputKey(Keys keyData) {
		if(keyData == Keys.Escape) {
			return true;
		} else return base.IsInputKey(keyData);
	}
};
};
