/*
 * Paints a red button with an icon at the left and bold white text beside it. While pressed it
 * switches to a white-smoke fill with red text and a red border. Like the other buttons, it draws
 * into an offscreen bitmap sized to the client area and copies that to the screen, with
 * OnPaintBackground left empty. ImageR is the normal icon and also sets the icon rectangle and the
 * text position; ImageG is used only while pressed.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FaceProfiler
{
	public class fcImageTextButton : Control
	{
		private Image imgG;
		private Image imgR;
		private bool bPushed;
		private Bitmap m_bmpOffscreen = null;
		private int imageLeft;
		private int imageTop;
		private System.Drawing.Graphics gxOff;
		private Rectangle imgRect;
		private static Font myFont = new Font("Tahoma", 11.25F, FontStyle.Bold);
		private Brush backBrush;
		private Brush cornerBrush;

		public fcImageTextButton()
		{
			bPushed = false;
			Size = new Size(280, 36);
		}

		public Image ImageG
		{
			get { return imgG; }
			set { imgG = value; }
		}

		public Image ImageR
		{
			get { return imgR; }
			set { imgR = value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The buffer is made again when the button has been resized since the last paint.
			if (m_bmpOffscreen == null || m_bmpOffscreen.Size != ClientSize)
			{
				if (m_bmpOffscreen != null)
				{
					this.gxOff.Dispose();
					m_bmpOffscreen.Dispose();
				}
				m_bmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
				this.gxOff = System.Drawing.Graphics.FromImage(m_bmpOffscreen);
			}

			gxOff.Clear(BackColor);

			// Brushes are made on each paint and disposed at its end. The corner brush always
			// takes the opposite colour from the fill.
			if (bPushed)
			{
				backBrush = new SolidBrush(System.Drawing.Color.WhiteSmoke);
				cornerBrush = new SolidBrush(System.Drawing.Color.FromArgb(219, 44, 39));
			}
			else
			{
				backBrush = new SolidBrush(System.Drawing.Color.FromArgb(219, 44, 39));
				cornerBrush = new SolidBrush(System.Drawing.Color.WhiteSmoke);
			}

			gxOff.FillRectangle(this.backBrush, this.ClientRectangle);

			// Icon and text are drawn only when ImageR is set; without it the button shows just
			// its fill and, when pressed, its border.
			if (this.imgR != null)
			{
				imageLeft = 2;
				imageTop = 2;

				imgRect = new Rectangle(imageLeft, imageTop, ImageR.Width, ImageR.Height);
				using (ImageAttributes att = new ImageAttributes())
				{
					// The key colour is always taken from ImageR, even when ImageG is drawn, so
					// ImageG pixels matching ImageR's corner colour become transparent.
					att.SetColorKey(BackgroundImageColor(imgR), BackgroundImageColor(imgR));
					// The source starts at (1,1), so the image's top row and left column are not
					// drawn. Without ImageG, a pressed button keeps ImageR.
					gxOff.DrawImage(bPushed && ImageG != null ? ImageG : ImageR, imgRect, 1, 1, ImageR.Width, ImageR.Height,
			GraphicsUnit.Pixel, att);
				}
				// Text starts just right of the icon, 8 pixels down. For a 280x36 button with a
				// 32-wide icon, the text box starts at x 34 and is 246 wide and 34 tall.
				using (SolidBrush textBrush = new SolidBrush(bPushed ? System.Drawing.Color.FromArgb(219, 44, 39) : System.Drawing.Color.White))
					gxOff.DrawString(Text, myFont, textBrush, new RectangleF(ImageR.Width + 2, 8, Width - ImageR.Width - 2, Height - 2));
			}

			if (bPushed)
			{
				Rectangle r = this.ClientRectangle;
				r.Width -= 1;
				r.Height -= 1;
				using (Pen pen = new Pen(System.Drawing.Color.FromArgb(219, 44, 39)))
					gxOff.DrawRectangle(pen, r);
			}

			// Paints the corner pixels in cornerBrush's colour, which is the fill colour of the
			// other state.
			gxOff.FillRectangle(this.cornerBrush, 0, 0, 1, 1);
			gxOff.FillRectangle(this.cornerBrush, 0, Height - 1, 1, Height - 1);
			gxOff.FillRectangle(this.cornerBrush, Width - 1, Height - 1, Width, Height - 1);
			gxOff.FillRectangle(this.cornerBrush, Width - 1, 0, Width, 1);
			backBrush.Dispose();
			cornerBrush.Dispose();

			e.Graphics.DrawImage(this.m_bmpOffscreen, 0, 0);

			base.OnPaint(e);
		}


		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			bPushed = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			bPushed = false;
			Invalidate();
		}

		private Color BackgroundImageColor(Image img)
		{
			using (Bitmap i = new Bitmap(img))
				return i.GetPixel(0, 0);
		}
	}
}
