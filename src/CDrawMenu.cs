using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace CustomNumericUpDown
{
	/// <summary>
	/// Draws and measures one owner-drawn menu item: its background, a separator, or its text with
	/// the mnemonic and shortcut, in the disabled and highlighted states.
	/// </summary>
	public class CDrawMenu
	{
		private const string SEPERATOR = "-";
		private const int SEPERATOR_HEIGHT = 8;
		//Space left of the text for an image, and padding around the text
		private const int IMAGE_MARGIN = 20;
		private const int TEXT_PADDING = 4;
		//Space between the text and its shortcut
		private const int SHORTCUT_GAP = 16;

		//SystemInformation.MenuFont makes a new font on every call, so one is kept for all items
		private static readonly Font menuFont = SystemInformation.MenuFont;

		private MenuItem menuItem;
		private Graphics graphics;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="menuItem">specifies the item to draw or measure</param>
		/// <param name="graphics">specifies the surface to draw or measure on</param>
		public CDrawMenu(MenuItem menuItem, Graphics graphics)
		{
			this.menuItem = menuItem;
			this.graphics = graphics;
		}

		/// <summary>
		/// Fills the item with the menu colour, or the highlight colour when selected
		/// </summary>
		public void DrawBackground(Rectangle bounds, bool selected)
		{
			Color backColor = selected ? SystemColors.Highlight : SystemColors.Menu;
			using (Brush brush = new SolidBrush(backColor))
			{
				this.graphics.FillRectangle(brush, bounds);
			}
		}

		/// <summary>
		/// Gets whether the item is a separator
		/// </summary>
		public bool IsSeperator()
		{
			return this.menuItem.Text == SEPERATOR;
		}

		/// <summary>
		/// Draws a sunken line across the middle of the item
		/// </summary>
		public void DrawSeperator(Rectangle bounds)
		{
			int y = bounds.Top + bounds.Height / 2;
			this.graphics.DrawLine(SystemPens.ControlDark, bounds.Left + 1, y, bounds.Right - 1, y);
			this.graphics.DrawLine(SystemPens.ControlLightLight, bounds.Left + 1, y + 1, bounds.Right - 1, y + 1);
		}

		/// <summary>
		/// Draws the item text with its mnemonic, its shortcut when shown, and its image when asked
		/// </summary>
		/// <param name="bounds">specifies the item bounds</param>
		/// <param name="selected">specifies whether the item is highlighted</param>
		/// <param name="showImage">specifies whether the image at the item index is drawn</param>
		/// <param name="imageList">specifies the images of the menu</param>
		public void DrawMenu(Rectangle bounds, bool selected, bool showImage, ImageList imageList)
		{
			if (showImage && imageList != null && this.menuItem.Index < imageList.Images.Count)
			{
				imageList.Draw(this.graphics, bounds.Left + 2, bounds.Top + (bounds.Height - imageList.ImageSize.Height) / 2, this.menuItem.Index);
			}

			Color textColor = SystemColors.MenuText;
			if (!this.menuItem.Enabled)
			{
				textColor = SystemColors.GrayText;
			}
			else if (selected)
			{
				textColor = SystemColors.HighlightText;
			}

			Rectangle textBounds = new Rectangle(bounds.Left + IMAGE_MARGIN, bounds.Top, bounds.Width - IMAGE_MARGIN - TEXT_PADDING, bounds.Height);
			using (StringFormat format = this.CreateFormat())
			using (Brush brush = new SolidBrush(textColor))
			{
				this.graphics.DrawString(this.menuItem.Text, menuFont, brush, textBounds, format);
				if (this.HasShortcut())
				{
					format.Alignment = StringAlignment.Far;
					this.graphics.DrawString(this.GetShortcutText(), menuFont, brush, textBounds, format);
				}
			}
		}

		/// <summary>
		/// Calculates the item height from its text in the menu font
		/// </summary>
		public int CalcHeight()
		{
			if (this.IsSeperator())
			{
				return SEPERATOR_HEIGHT;
			}
			return (int)Math.Ceiling(this.MeasureText(this.menuItem.Text).Height) + TEXT_PADDING;
		}

		/// <summary>
		/// Calculates the item width from its text and shortcut in the menu font
		/// </summary>
		public int CalcWidth()
		{
			float width = this.MeasureText(this.menuItem.Text).Width;
			if (this.HasShortcut())
			{
				width += SHORTCUT_GAP + this.MeasureText(this.GetShortcutText()).Width;
			}
			return (int)Math.Ceiling(width) + IMAGE_MARGIN + TEXT_PADDING;
		}

		private bool HasShortcut()
		{
			return this.menuItem.ShowShortcut && this.menuItem.Shortcut != Shortcut.None;
		}

		private string GetShortcutText()
		{
			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)this.menuItem.Shortcut);
		}

		private SizeF MeasureText(string text)
		{
			using (StringFormat format = this.CreateFormat())
			{
				return this.graphics.MeasureString(text, menuFont, PointF.Empty, format);
			}
		}

		private StringFormat CreateFormat()
		{
			StringFormat format = new StringFormat();
			format.HotkeyPrefix = HotkeyPrefix.Show;
			format.LineAlignment = StringAlignment.Center;
			return format;
		}
	}
}
