/*
 * Shows a form with one up-down control limited to 0 to 100, stepping by 2.5 at one decimal place,
 * with 100 as its infinity value, and a label that shows the control's StandardValue.
 */
using System;
using System.Windows.Forms;

namespace Example
{
	/// <summary>
	/// A form holding one CustomNumericUpDown and a label that shows its StandardValue
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			Form form = new Form();
			form.Text = "CustomNumericUpDown";

			CustomNumericUpDown.CustomNumericUpDown upDown = new CustomNumericUpDown.CustomNumericUpDown();
			upDown.Minimum = 0;
			upDown.Maximum = 100;
			upDown.Increment = 2.5m;
			upDown.DecimalPlaces = 1;
			upDown.MaxInputLength = 6;
			upDown.Infinity = "100";
			upDown.SetBounds(10, 10, 120, 20);

			Label label = new Label();
			label.SetBounds(10, 40, 200, 20);
			// Both events refresh the label, and each handler reads StandardValue at the moment
			// its event fires.
			upDown.ValueChanged += delegate { label.Text = upDown.StandardValue; };
			upDown.SaveValue += delegate { label.Text = upDown.StandardValue; };

			form.Controls.Add(upDown);
			form.Controls.Add(label);
			Application.Run(form);
		}
	}
}
