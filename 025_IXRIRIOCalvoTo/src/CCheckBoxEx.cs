/*
 * A CheckBox whose write-only mouse property raises the enter or leave handlers as if the pointer
 * had moved; the overrides only forward to the base class.
 */
using System;
using System.Windows.Forms;

namespace IXRIRIO.CalvoTo
{
	class CCheckBoxEx:CheckBox
	{
		public bool mouse
		{
			set
			{
				if(value)
				{
					this.OnMouseEnter(EventArgs.Empty);
				}
				else
				{
					this.OnMouseLeave(EventArgs.Empty);
				}
			}
		}     
		protected override void OnMouseEnter(EventArgs eventargs)
		{  
			base.OnMouseEnter(eventargs);
		}
		protected override void OnMouseLeave(EventArgs eventargs)
		{
			base.OnMouseLeave(eventargs);
		}
	}
}
