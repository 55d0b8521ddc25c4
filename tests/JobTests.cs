/*
 * Drives the control on a shown form through each of its jobs, checking its text, its value and
 * the ValueChanged and SaveValue counts that FormTest keeps. Each test starts from Show's setup of
 * maximum 100, increment 5 and one decimal place, then changes what it needs. Keys go through
 * TestUpDown's helpers into the control's own handlers, and the menu test calls MenuItem's
 * non-public measure and draw methods by reflection.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CustomNumericUpDownTests
{
	/// <summary>
	/// One test for each job in shared/jobs.md
	/// </summary>
	public class JobTests : FormTest
	{
		[Fact]
		public void StepsUpAndDownFromMinimumAndWraps()
		{
			TestUpDown u = this.Show();
			// Up from 7, which is not on a step of 5, lands on the next step, 10.0, rather than on
			// 12.
			u.ControlText = "7";
			u.UpButton();
			Assert.Equal("10.0", u.ControlText);
			Assert.Equal(10m, u.Value);
			Assert.Equal(1, this.valueChanges);
			u.UpButton();
			u.DownButton();
			Assert.Equal(10m, u.Value);
			u.ControlText = "100";
			u.UpButton();
			Assert.Equal("0.0", u.ControlText);
			// Text with an unclosed bracket is treated like an empty field, so Up gives the
			// minimum.
			u.ControlText = "(5";
			u.UpButton();
			Assert.Equal("0.0", u.ControlText);
			Assert.Equal(1, this.saves);
		}

		[Fact]
		public void TypedTextIsFilteredThenCommittedByEnterOrLeave()
		{
			TestUpDown u = this.Show();
			u.Minimum = -100;
			u.Increment = 0.5m;
			u.ControlText = "";
			// The brackets mark a negative and the x is refused, so the entry is -12.3; Enter
			// snaps it to the nearest step of 0.5, which is -12.5.
			u.Type("(1x2.3)\r");
			Assert.Equal(-12.5m, u.Value);
			Assert.Equal("-12.5", u.ControlText);
			u.ControlText = "";
			u.Type("-12.0\r");
			Assert.Equal(-12m, u.Value);
			Assert.Equal(2, this.valueChanges);
			u.ControlText = "";
			// 150 is above the maximum, so leaving the control commits it clamped to 100.0.
			u.Type("150");
			this.LeaveControl();
			Assert.Equal(100m, u.Value);
			Assert.Equal("100.0", u.ControlText);
			u.Edit.Text = "4a2";
			Assert.Equal("42", u.Edit.Text);
			u.MaxInputLength = 0;
			u.ControlText = "";
			u.Type("123456789");
			Assert.Equal("123456789", u.ControlText);
		}

		[Fact]
		public void BlankAllowedKeepsTheFieldBlank()
		{
			TestUpDown u = this.Show();
			u.BlankAllowed = true;
			u.StandardValue = "20";
			u.ControlText = "";
			// Enter on an empty field keeps the field empty and raises SaveValue, and both value
			// texts then read back empty.
			u.Type("\r");
			Assert.Equal("", u.ControlText);
			Assert.Equal(1, this.saves);
			Assert.Equal("", u.StandardValue);
			Assert.Equal("", u.FormattedValue);
			u.StandardValue = "20";
			u.FormattedValue = "";
			Assert.Equal("", u.ControlText);
		}

		[Fact]
		public void InfinityIsEnteredByAltF12AndCommitted()
		{
			TestUpDown u = this.Show();
			u.Infinity = "100";
			Clipboard.SetText("abc");
			// Alt+F12 is handled: it puts the infinity sign in the field and leaves the clipboard
			// as it was.
			Assert.True(u.PressAltF12());
			Assert.Equal("\u221E", u.ControlText);
			Assert.Equal("abc", Clipboard.GetText());
			u.Type("\r");
			Assert.Equal(100m, u.Value);
			Assert.Equal("\u221E", u.ControlText);
			Assert.Equal(1, this.valueChanges);
			u.Infinity = "";
			u.ControlText = "5";
			u.PressAltF12();
			Assert.Equal("5", u.ControlText);
		}

		[Fact]
		public void SpecialDisplayValueShowsAndReadsBackItsText()
		{
			TestUpDown u = this.Show();
			u.SpecialDisplay = "50";
			u.SpecialDisplayText = "Half";
			// Up from 45 lands on 50, the SpecialDisplay value, so the field shows its text
			// instead; the next step gives 55.0.
			u.ControlText = "45";
			u.UpButton();
			Assert.Equal("Half", u.ControlText);
			u.UpButton();
			Assert.Equal("55.0", u.ControlText);
			u.FormattedValue = "Half";
			Assert.Equal(50m, u.Value);
			Assert.Equal("Half", u.ControlText);
			Assert.Equal("Half", u.FormattedValue);
			// Once 0 shows as Off, Down from it wraps to the maximum, and Up from an empty field
			// goes to 0, shown as Off.
			u.SpecialDisplay = "0";
			u.SpecialDisplayText = "Off";
			u.StandardValue = "0";
			Assert.Equal("Off", u.ControlText);
			u.DownButton();
			Assert.Equal("100.0", u.ControlText);
			u.ControlText = "";
			u.UpButton();
			Assert.Equal("Off", u.ControlText);
			u.SpecialDisplay = "";
			u.StandardValue = "0";
			Assert.Equal("0.0", u.ControlText);
		}

		[Fact]
		public void HexadecimalShowsPaddedHexAndTakesOnlyHexDigits()
		{
			TestUpDown u = this.Show();
			u.DecimalPlaces = 0;
			u.Increment = 1;
			u.Maximum = 255;
			u.MaxInputLength = 4;
			u.Hexadecimal = true;
			// StandardValue is read as hexadecimal, so 1F is 31, shown with four digits to match
			// the MaxInputLength of 4.
			u.StandardValue = "1F";
			Assert.Equal(31m, u.Value);
			Assert.Equal("001F", u.ControlText);
			Assert.Equal("001F", u.StandardValue);
			u.ControlText = "";
			// Typing drops the g and the point, leaving 2a, which Enter commits as 42 and shows as
			// 002A.
			u.Type("2g.a\r");
			Assert.Equal(42m, u.Value);
			Assert.Equal("002A", u.ControlText);
		}

		[Fact]
		public void StandardTextIsInvariantAndFormattedTextFollowsTheCulture()
		{
			TestUpDown u = this.Show(new CultureInfo("de-DE"));
			u.Maximum = 10000;
			u.Increment = 0.5m;
			u.StandardValue = "12.5";
			Assert.Equal("12,5", u.FormattedValue);
			Assert.Equal("12,5", u.ControlText);
			u.StandardValue = "12.5";
			Assert.Equal(1, this.valueChanges);
			Assert.Equal(0, this.saves);
			u.FormattedValue = "1.234,5";
			Assert.Equal("1234.5", u.StandardValue);
			u.UpdateText(3);
			Assert.Equal("3,0", u.ControlText);
		}

		[Fact]
		public void ContextMenuEnablesItsItemsOnPopupAndActsOnTheText()
		{
			TestUpDown u = this.Show();
			Clipboard.Clear();
			u.ControlText = "";
			u.Type("45");
			this.LeaveControl();
			// After the popup the committed text is all selected, so Cut, Copy and Delete are on,
			// while the cleared clipboard leaves Paste off.
			u.ContextMenuPopup(u.ContextMenu, EventArgs.Empty);
			Assert.Equal("45.0", u.Edit.SelectedText);
			Assert.True(u.menuCut.Enabled && u.menuCopy.Enabled && u.menuDelete.Enabled);
			Assert.False(u.menuPaste.Enabled);
			Assert.False(u.menuUndo.Enabled);
			Assert.Contains(u.menuSelectAll, u.ContextMenu.MenuItems.Cast<MenuItem>());

			u.MenuCopyClick(this, EventArgs.Empty);
			Assert.Equal("45.0", Clipboard.GetText());
			u.Edit.Select(0, 0);
			u.Type("1");
			u.ContextMenuPopup(u.ContextMenu, EventArgs.Empty);
			Assert.False(u.menuCut.Enabled);
			Assert.True(u.menuPaste.Enabled);
			Assert.True(u.menuUndo.Enabled);
			u.MenuUndoClick(this, EventArgs.Empty);
			Assert.NotEqual("145.0", u.ControlText);
			u.ContextMenuPopup(u.ContextMenu, EventArgs.Empty);
			Assert.False(u.menuUndo.Enabled);
			u.ControlText = "45.0";
			// DeleteText with the caret after the 4 removes the 5 to its right, giving 4.0.
			u.Edit.Select(1, 0);
			u.DeleteText();
			Assert.Equal("4.0", u.ControlText);
			u.MenuSelectAllClick(this, EventArgs.Empty);
			u.MenuDeleteClick(this, EventArgs.Empty);
			Assert.Equal("", u.ControlText);

			u.LoadMenuText("Aus&schneiden", null, null, null, null);
			Assert.Equal("Aus&schneiden", u.menuCut.Text);
		}

		[Fact]
		public void MenuItemsAreOwnerDrawn()
		{
			TestUpDown u = this.Show();
			u.menuCut.Enabled = true;
			u.menuCut.ShowShortcut = true;
			using (Bitmap bitmap = new Bitmap(200, 20))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				MeasureItemEventArgs measure = new MeasureItemEventArgs(graphics, 0);
				// The second separator measures the fixed separator height of 8; the cut item is
				// taller and, with its shortcut shown, wider.
				Raise(u.menuSep2, "OnMeasureItem", measure);
				Assert.Equal(8, measure.ItemHeight);
				Raise(u.menuCut, "OnMeasureItem", measure);
				int withShortcut = measure.ItemWidth;
				u.menuCut.ShowShortcut = false;
				Raise(u.menuCut, "OnMeasureItem", measure);
				Assert.True(measure.ItemHeight > 8 && withShortcut > measure.ItemWidth);

				Rectangle bounds = new Rectangle(0, 0, 200, 20);
				Raise(u.menuCut, "OnDrawItem", new DrawItemEventArgs(graphics, SystemFonts.MenuFont, bounds, 0, DrawItemState.Selected));
				Assert.Equal(SystemColors.Highlight.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
				Assert.True(HasColor(bitmap, SystemColors.HighlightText));
				// The line is drawn at row 0 + 20 / 2 = 10, so pixel 100,10 is dark, and the
				// unselected fill puts the menu colour back at the corner.
				Raise(u.menuSep2, "OnDrawItem", new DrawItemEventArgs(graphics, SystemFonts.MenuFont, bounds, 0, DrawItemState.None));
				Assert.Equal(SystemColors.ControlDark.ToArgb(), bitmap.GetPixel(100, 10).ToArgb());
				Assert.Equal(SystemColors.Menu.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
			}
		}

		/// <summary>
		/// Calls a non-public MenuItem instance method by name, so measure and draw run without
		/// opening the menu.
		/// </summary>
		private static void Raise(MenuItem item, string method, EventArgs e)
		{
			typeof(MenuItem).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { e });
		}

		private static bool HasColor(Bitmap bitmap, Color color)
		{
			for (int x = 0; x < bitmap.Width; x++)
			{
				for (int y = 0; y < bitmap.Height; y++)
				{
					if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
