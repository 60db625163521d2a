/*
 * Paints a plain text button: red with white bold text normally, and white-smoke with red text and
 * a red border while the mouse is held down. Each paint draws into an offscreen bitmap and copies
 * it to the screen in one call. OnPaintBackground is left empty, so nothing is drawn underneath
 * first. Mouse down and mouse up only flip the pushed flag and invalidate, so the look changes on
 * the next paint.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FaceProfiler
{
	public class fcRedButton : Control
	{
		private bool bPushed;
		private System.Drawing.Bitmap m_bmpOffscreen = null;
		private System.Drawing.Graphics gxOff;
		private System.Drawing.Brush backBrush;
		private System.Drawing.Brush cornerBrush;
		private static Font myFont = new Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);

		public fcRedButton()
		{
			bPushed = false;
			Size = new Size(100, 26);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_bmpOffscreen == null || m_bmpOffscreen.Size != ClientSize)
			{
				// The buffer is sized from ClientSize at the first paint and reused on every later
				// paint, until the button is resized.
				if (m_bmpOffscreen != null)
				{
					this.gxOff.Dispose();
					m_bmpOffscreen.Dispose();
				}
				m_bmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
				this.gxOff = System.Drawing.Graphics.FromImage(m_bmpOffscreen);
			}

			gxOff.Clear(BackColor);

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

			if (bPushed)
			{
				Rectangle r = this.ClientRectangle;
				r.Width -= 1;
				r.Height -= 1;
				using (Pen pen = new Pen(System.Drawing.Color.FromArgb(219, 44, 39)))
					gxOff.DrawRectangle(pen, r);
			}

			// Centres the text across the width. Width / 2 is integer division, so a 115-wide
			// button with 60-pixel text gives 57 - 30 = 27.
			float strLen = (gxOff.MeasureString(Text,myFont)).Width;
			float offset = (this.Width / 2) - (strLen / 2);
			// The text colour is the opposite of the fill in both states, and the text box starts
			// 4 pixels down.
			using (SolidBrush textBrush = new SolidBrush(bPushed ? System.Drawing.Color.FromArgb(219, 44, 39) : System.Drawing.Color.White))
				gxOff.DrawString(this.Text, myFont, textBrush, new RectangleF(offset, 4, Width - 1, Height - 1));

			// Corner pixels take cornerBrush's colour, which is the fill colour of the other
			// state.
			gxOff.FillRectangle(this.cornerBrush, 0, 0, 1, 1);
			gxOff.FillRectangle(this.cornerBrush, 0, Height - 1, 1, Height - 1);
			gxOff.FillRectangle(this.cornerBrush, Width - 1, Height - 1, Width, Height - 1);
			gxOff.FillRectangle(this.cornerBrush, Width - 1, 0, Width, 1);
			// Both brushes are made again on every paint, so they are disposed here each time.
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
			Bitmap i = new Bitmap(img);
			return i.GetPixel(0, 0);
		}
	}
}
