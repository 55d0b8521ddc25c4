/*
 * Table-driven checks of how Up, Down and Enter step, snap and wrap, where each typed key may go,
 * how over-long text is cut, and how clashing separators are read.
 */
using System.Globalization;
using Xunit;

namespace CustomNumericUpDownTests
{
	/// <summary>
	/// The rules the jobs rest on: stepping, wrapping, blanks, invalid text and typed input
	/// </summary>
	public class RuleTests : FormTest
	{
		/// <summary>
		/// An Infinity of 100 makes the sign the top stop, reached by Up from 95 and by Down
		/// wrapping from 0; an Infinity of 0 makes it the bottom stop, so Enter on 0 moves to 5.0.
		/// </summary>
		[Theory]
		[InlineData("7", "up", null, "10.0")]
		[InlineData("7", "down", null, "5.0")]
		[InlineData("7", "enter", null, "5.0")]
		[InlineData("0", "down", null, "100.0")]
		[InlineData("95", "up", "100", "\u221E")]
		[InlineData("\u221E", "up", "100", "0.0")]
		[InlineData("100", "up", "100", "\u221E")]
		[InlineData("0", "down", "100", "\u221E")]
		[InlineData("\u221E", "down", "100", "95.0")]
		[InlineData("150", "enter", "100", "\u221E")]
		[InlineData("\u221E", "up", "0", "5.0")]
		[InlineData("5", "down", "0", "\u221E")]
		[InlineData("\u221E", "down", "0", "100.0")]
		[InlineData("0", "enter", "0", "5.0")]
		[InlineData("", "up", null, "0.0")]
		[InlineData("", "up", "0", "5.0")]
		[InlineData("", "down", null, "100.0")]
		[InlineData("", "down", "100", "\u221E")]
		[InlineData("", "enter", null, "0.0")]
		[InlineData("", "enter", "0", "5.0")]
		[InlineData("(5", "down", null, "0.0")]
		[InlineData("5)", "up", "0", "5.0")]
		[InlineData("\u221E", "enter", null, "0.0")]
		public void StepsSnapWrapAndReset(string text, string action, string infinity, string expected)
		{
			TestUpDown u = this.Show();
			if (infinity != null)
			{
				u.Infinity = infinity;
			}
			// The field first holds 1, which no case uses, so setting the case text always changes
			// it.
			u.ControlText = "1";
			u.ControlText = text;
			if (action == "up")
			{
				u.UpButton();
			}
			else if (action == "down")
			{
				u.DownButton();
			}
			else
			{
				u.Type("\r");
			}
			Assert.Equal(expected, u.ControlText);
		}

		/// <summary>
		/// With two decimals and six characters: a minus only at either end of unbracketed text, an
		/// opening bracket only at the start of unsigned text, a closing one only at the end, one
		/// point, and no digit past two decimals, outside the brackets or beyond six characters.
		/// </summary>
		[Theory]
		[InlineData("12", 0, "-", "-12")]
		[InlineData("12", 2, "-", "12-")]
		[InlineData("12", 1, "-", "12")]
		[InlineData("(12", 3, "-", "(12")]
		[InlineData("12", 0, "(", "(12")]
		[InlineData("12", 1, "(", "12")]
		[InlineData("-12", 0, "(", "-12")]
		[InlineData("(12", 3, ")", "(12)")]
		[InlineData("(12", 2, ")", "(12")]
		[InlineData("12", 1, " ", "1 2")]
		[InlineData("12", 0, " ", "12")]
		[InlineData("1 2", 3, " ", "1 2")]
		[InlineData("(12)", 4, " ", "(12)")]
		[InlineData("12", 2, ".", "12.")]
		[InlineData("1.2", 3, ".", "1.2")]
		[InlineData("(12)", 4, ".", "(12)")]
		[InlineData("1.2", 3, "3", "1.23")]
		[InlineData("1.23", 4, "4", "1.23")]
		[InlineData("(12)", 4, "3", "(12)")]
		[InlineData("(12", 0, "3", "(12")]
		[InlineData("123456", 6, "7", "123456")]
		[InlineData("12", 2, "x", "12")]
		public void TypedKeysFollowThePlacementRules(string text, int caret, string keys, string expected)
		{
			TestUpDown u = this.Show();
			u.Minimum = -1000;
			u.Maximum = 1000;
			u.DecimalPlaces = 2;
			u.MaxInputLength = 6;
			u.ControlText = text;
			u.Edit.Select(caret, 0);
			u.Type(keys);
			Assert.Equal(expected, u.ControlText);
		}

		/// <summary>
		/// Negative pattern 1 writes a leading minus and pattern 0 uses brackets; a limit of 4
		/// keeps four digits under the first and five under the second, and 0 keeps all seven.
		/// </summary>
		[Theory]
		[InlineData(1, 4, "1234")]
		[InlineData(0, 4, "12345")]
		[InlineData(1, 0, "1234567")]
		public void TextLongerThanMaxInputLengthIsCut(int negativePattern, int maxInputLength, string expected)
		{
			CultureInfo culture = (CultureInfo)new CultureInfo("en-US").Clone();
			culture.NumberFormat.NumberNegativePattern = negativePattern;
			TestUpDown u = this.Show(culture);
			u.MaxInputLength = maxInputLength;
			u.ControlText = "1234567";
			Assert.Equal(expected, u.ControlText);
		}

		[Fact]
		public void TextWhoseGroupingAndDecimalSeparatorsAreTheSameKeepsTheLastAsDecimal()
		{
			// The group separator becomes a point like the decimal one, so only the last point in
			// 1.234.5 is read as decimal.
			CultureInfo culture = (CultureInfo)new CultureInfo("en-US").Clone();
			culture.NumberFormat.NumberGroupSeparator = ".";
			TestUpDown u = this.Show(culture);
			u.Maximum = 10000;
			u.Increment = 0.5m;
			u.FormattedValue = "1.234.5";
			Assert.Equal(1234.5m, u.Value);
		}
	}
}
