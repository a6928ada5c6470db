/*
 * Shows one window's picture as a clickable control sized to fit a layout slot. The slot is held
 * in double-valued Left, Top, Width and Height properties, which hide the control's own integer
 * bounds. Layout code sets the slot and calls RefreshImage, which scales the window's bitmap to
 * the slot minus margins. ResizeToFit then centres the real control inside the slot. A new picture
 * from the window discards the cached bitmap so it is rescaled. Left clicks switch to the window,
 * and right clicks hide the form or, with Ctrl held, close the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WindowSwitcher
{
	public class Thumbnail : Control
	{
		double m_Area;
		double m_Left;
		double m_Top;
		double m_Width;
		double m_Height;
		Bitmap m_Image;
		Window m_Window;
		Zone m_Zone;
		
		public Thumbnail(Window window, Zone zone)
		{
			base.ResizeRedraw = false;
			// These assign the double slot properties, not the control's size, so the real bounds
			// stay at their defaults until ResizeToFit runs.
			Width = 200;
			Height = 200;
			Top = 10;
			Left = 10;
			m_Window = window;
			m_Zone = zone;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
			m_Window.ImageChanged += new ImageChangedEventHandler(m_Window_ImageChanged);
			this.Click += new EventHandler(OnClick);
		}

		private void m_Window_ImageChanged(Bitmap newImage)
		{
			// A new picture is rescaled even when the slot size stays the same.
			if (m_Image != null)
			{
				m_Image.Dispose();
				m_Image = null;
			}
			this.RefreshImage();
		}
		
		/// <summary>
		/// The control's actual pixel bounds after centring, as opposed to the slot given by the
		/// hiding properties.
		/// </summary>
		public Rectangle BaseRectangle
		{
			get
			{
				return new Rectangle(base.Left, base.Top, base.Width , base.Height);
			}
		}

		
		#region Property Accessors
		public double Left
		{
			get
			{
				return m_Left;
			}
			set
			{
				m_Left = value;
			}
		}
		
		public double Top
		{
			get
			{
				return m_Top;
			}
			set
			{
				m_Top = value;
			}
		}
		
		public double Width
		{
			get
			{
				return m_Width;
			}
			set
			{
				m_Width = value;
			}
		}
		
		public double Height
		{
			get
			{
				return m_Height;
			}
			set
			{
				m_Height = value;
			}
		}
		
		/// <summary>
		/// Only stored here and not used by the sizing code below.
		/// </summary>
		public double Area
		{
			get
			{
				return m_Area;
			}
			set
			{
				m_Area = value;
			}
		}
		
		public Bitmap Image
		{
			get
			{
				return m_Image;
			}
		}
		
		public Window Window
		{
			get
			{
				return m_Window;
			}
		}
		
		public Zone Zone
		{
			get
			{
				return m_Zone;
			}
		}
        #endregion
		
		public void RefreshImage()
		{
			if (this.Window.Image != null)
			{
				Size imageSize;
				if (Settings.DisplayMode == DisplayMode.Groups)
				{
					// In groups mode, margins and the title height come off the slot. For example,
					// a 200x150 slot with a margin of 5 and a 15-pixel title gives 190x125. Other
					// modes reserve one pixel per side, giving 198x148.
					int textMargin = (Settings.DisplayWindowTitles ? GetTextHeight() : 0);
					imageSize = new Size((int)(Width - Settings.InnerThumbnailMargin * 2), (int)(Height - textMargin - Settings.InnerThumbnailMargin * 2));
				}
				else
				{
					imageSize = new Size((int)(Width - 2 * 1), (int)(Height - 2 * 1));
				}
				InterpolationMode mode = InterpolationMode.HighQualityBicubic;
				if (!Settings.HighQualityThumbnails) { mode = InterpolationMode.High; }
                // The bitmap is rescaled only when the target size or the window's picture changes.
                if (m_Image == null || m_Image.Width != imageSize.Width || m_Image.Height != imageSize.Height)
                {
                    if (m_Image != null) { m_Image.Dispose(); }
                    m_Image = Util.ResizeImage(this.Window.Image, imageSize, mode, false);
                }

				// Runs only when a bitmap exists, because the centring reads m_Image's size.
				this.ResizeToFit();
			}
			this.Refresh();
		}

		public int GetTextHeight()
		{
            return TextRenderer.MeasureText("W", Settings.ThumbnailFont).Height;
		}

		private void ResizeToFit()
		{
            if (Settings.DisplayMode == DisplayMode.Groups)
            {
                // Centres the image within the slot. For example, with a slot Left of 10, Width of
                // 200, margin of 5 and image width of 150, base.Left is 10 + 5 + (200 - 150 - 10)
                // / 2 = 35.
                base.Top = (int)Top + Settings.TopThumbnailMargin + (int)((Height - m_Image.Height) / 2);
                base.Left = (int)Left + Settings.InnerThumbnailMargin + (int)((Width - m_Image.Width - 2 * Settings.InnerThumbnailMargin) / 2);
            }
            else
            {
                base.Top = (int)Top + 1 + (int)((Height - m_Image.Height) / 2);
                base.Left = (int)Left + 1 + (int)((Width - m_Image.Width - 2) / 2);
            }
            base.Width = m_Image.Width;
            // In groups mode the title line sits above the image, so the control holds both.
            base.Height = m_Image.Height + (Settings.DisplayMode == DisplayMode.Groups && Settings.DisplayWindowTitles ? GetTextHeight() : 0);
			if (this.Zone.Form.Highlight.Current == this)
			{
				this.Zone.Form.Highlight.UpdateSize();
			}
            this.Refresh();
			if (Parent != null)
			{
				// The parent is repainted as well so it redraws the area the control's old bounds
				// covered.
				Parent.Invalidate();
			}
		}
		
		public void OnClick(object sender, EventArgs e)
		{
			// Clicks whose arguments carry no mouse button are ignored, as are all clicks while
			// the form fades out. A caller can pass a string sender to label where the selection
			// came from.
			if (!this.Zone.Form.FadingOut && e is MouseEventArgs)
			{
				if (((MouseEventArgs)e).Button == MouseButtons.Right)
				{
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        Util.CloseWindow(this.Window.Handle);
                        return;
                    }
                    else if (Settings.HideOnRightClick)
					{
						this.Zone.Form.HideMe();
						return;
                    }
				}
				else if (((MouseEventArgs)e).Button == MouseButtons.Left)
				{
					SwitchingForm.SetMiddleClickEnabled(false);
					string source = sender is string ? (string)sender : "mouse";
					SwitchingForm.SetWindowToFocus(this, source);
					this.Zone.Form.HideMe();
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			if (Settings.DisplayMode == DisplayMode.Groups && Settings.DisplayWindowTitles)
			{
				int textHeight = GetTextHeight();
                // The title is cut with an ellipsis to the control's width. The image is then
                // drawn below it at the same offset that ResizeToFit added to the height.
                TextRenderer.DrawText(g, this.Window.Name, Settings.ThumbnailFont, new Rectangle(0, 0, base.Width, textHeight), Settings.FontColor, Color.Transparent, TextFormatFlags.EndEllipsis);
                if (Image != null)
                {
                    g.DrawImage(Image, 0, textHeight);
                }
			}
			else
			{
                if (Image != null)
                {
                    g.DrawImage(Image, 0, 0);
                }
			}
		}

        protected override bool IsInputKey(Keys keyData)
        {
            // Marking Left and Right as input keys makes them reach this control's key events
            // instead of being used for focus navigation.
            if ((keyData & Keys.KeyCode) == Keys.Left || (keyData & Keys.KeyCode) == Keys.Right)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }
	}
}
