using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IXRIRIO.Tests.ProductAuthorization
{
	/// <summary>
	/// Runs a call that opens modal dialogs on its own STA thread and answers the dialogs in the
	/// order they appear, one step per dialog, on the dialog's own thread. A failing step or a
	/// dialog with no step left is cancelled, so the call always comes back.
	/// </summary>
	internal static class CDialogScript
	{
		public static void run(Action a_call, params Action<Form>[] a_steps)
		{
			Exception l_error = null;
			int l_nStep = 0;
			Form l_lastHandled = null;
			Thread l_thread = new Thread(() =>
			{
				System.Windows.Forms.Timer l_timer = new System.Windows.Forms.Timer();
				l_timer.Interval = 100;
				l_timer.Tick += (s, e) =>
				{
					Form l_top = null;
					foreach (Form f in Application.OpenForms)
						if (f.Visible && f.IsHandleCreated) l_top = f;
					if (l_top == null || l_top == l_lastHandled) return;
					l_lastHandled = l_top;
					Action<Form> l_step = (l_error == null && l_nStep < a_steps.Length) ? a_steps[l_nStep++] : null;
					if (l_step == null && l_error == null)
						l_error = new Exception("unexpected dialog: " + l_top.Text + " " + messageText(l_top));
					l_top.BeginInvoke((Action)(() =>
					{
						try
						{
							if (l_step == null) l_top.DialogResult = DialogResult.Cancel;
							else l_step(l_top);
						}
						catch (Exception ex)
						{
							l_error = l_error ?? ex;
							l_top.DialogResult = DialogResult.Cancel;
						}
					}));
				};
				l_timer.Start();
				try { a_call(); }
				catch (Exception ex) { l_error = l_error ?? ex; }
				l_timer.Stop();
			});
			l_thread.SetApartmentState(ApartmentState.STA);
			l_thread.IsBackground = true;
			l_thread.Start();
			if (!l_thread.Join(60000))
				throw new TimeoutException("dialogs still open after step " + l_nStep);
			if (l_error != null)
				throw new Exception("dialog script failed", l_error);
			if (l_nStep != a_steps.Length)
				throw new Exception("only " + l_nStep + " of " + a_steps.Length + " dialogs appeared");
		}

		/// <summary>The text of a MessageBox (Mono's MessageBoxForm keeps it in msgbox_text).</summary>
		public static string messageText(Form a_form)
		{
			FieldInfo l_field = a_form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return l_field == null ? null : (string)l_field.GetValue(a_form);
		}

		/// <summary>A step that checks a MessageBox's text and answers it.</summary>
		public static Action<Form> answer(string a_strText, DialogResult a_result = DialogResult.OK)
		{
			return f => { Assert.Equal(a_strText, messageText(f)); f.DialogResult = a_result; };
		}

		public static Control control(Form a_form, string a_strName)
		{
			Control[] l_found = a_form.Controls.Find(a_strName, true);
			if (l_found.Length == 0) throw new Exception(a_form.Name + " has no " + a_strName);
			return l_found[0];
		}
	}
}
