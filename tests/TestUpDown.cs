using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using UpDown = CustomNumericUpDown.CustomNumericUpDown;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomNumericUpDownTests
{
	/// <summary>
	/// The control with the calls its edit box makes exposed to the tests
	/// </summary>
	public class TestUpDown : UpDown
	{
		public TextBox Edit
		{
			get { return (TextBox)this.Controls[1]; }
		}

		/// <summary>
		/// Hands each key on as the edit box does: the control's key handling first, then the box
		/// inserts the keys left unhandled
		/// </summary>
		public void Type(string keys)
		{
			foreach (char key in keys)
			{
				KeyPressEventArgs e = new KeyPressEventArgs(key);
				this.OnTextBoxKeyPress(this.Edit, e);
				if (!e.Handled && !char.IsControl(key))
				{
					this.Edit.SelectedText = key.ToString();
				}
			}
		}

		public bool PressAltF12()
		{
			Message msg = Message.Create(this.Edit.Handle, 0x0104, IntPtr.Zero, IntPtr.Zero);
			return this.ProcessCmdKey(ref msg, Keys.Alt | Keys.F12);
		}
	}

	/// <summary>
	/// Shows the control on a form, as a hosting program has it, and counts its events
	/// </summary>
	public abstract class FormTest : IDisposable
	{
		protected Form form = new Form();
		protected Button other = new Button();
		protected TestUpDown upDown;
		protected int valueChanges;
		protected int saves;

		protected TestUpDown Show(CultureInfo culture)
		{
			Thread.CurrentThread.CurrentCulture = culture;
			this.upDown = new TestUpDown();
			this.form.Controls.Add(this.upDown);
			this.form.Controls.Add(this.other);
			this.form.Show();
			this.upDown.Maximum = 100;
			this.upDown.Increment = 5;
			this.upDown.DecimalPlaces = 1;
			this.upDown.MaxInputLength = 8;
			this.upDown.ValueChanged += delegate { this.valueChanges++; };
			this.upDown.SaveValue += delegate { this.saves++; };
			this.upDown.Focus();
			return this.upDown;
		}

		protected TestUpDown Show()
		{
			return this.Show(new CultureInfo("en-US"));
		}

		protected void LeaveControl()
		{
			this.other.Focus();
			Application.DoEvents();
		}

		public void Dispose()
		{
			this.form.Dispose();
		}
	}
}
