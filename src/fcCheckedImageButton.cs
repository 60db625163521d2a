/*
 * Draws a two-state image button that shows Image or ImageChecked, depending on Checked, centred
 * on a fill of the parent's colour. Painting goes to an offscreen bitmap that is copied to the
 * screen in one step. OnPaintBackground does nothing, so the control is not cleared before that
 * copy. Mouse down and mouse up set and clear a pushed state, which adds a grey fill, a one-pixel
 * image shift and a black border.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FaceProfiler
{
	public class fcCheckedImageButton : Control
	{
		private Image img;
		private Image imgChecked;
		private bool bChecked;
		private bool bPushed;
		private Bitmap m_bmpOffscreen = null;
		private int imageLeft;
		private int imageTop;
		private System.Drawing.Graphics gxOff;
		private Rectangle imgRect;
		private Brush backBrush;

		public fcCheckedImageButton()
		{
			bPushed = false;
			Size = new Size(16, 48);
		}

		public bool Checked
		{
			get { return bChecked; }
			// Setting Checked repaints at once; setting Image or ImageChecked does not, so a new
			// image appears only on the next paint.
			set { bChecked = value; Refresh(); }
		}

		public Image Image
		{
			get { return img; }
			set { img = value; }
		}

		public Image ImageChecked
		{
			get { return imgChecked; }
			set { imgChecked = value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Image imagePtr = bChecked ? this.imgChecked : this.img;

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

			this.gxOff.Clear(this.BackColor);

			// The unpushed fill reads Parent.BackColor, so the button must have a parent when it
			// paints.
			if (bPushed)
				this.backBrush = new SolidBrush(System.Drawing.Color.LightGray);
			else
				this.backBrush = new SolidBrush(Parent.BackColor);
			this.gxOff.FillRectangle(this.backBrush, this.ClientRectangle);
			this.backBrush.Dispose();

			if (imagePtr != null)
			{
				// Centres the image: a 16x48 button with a 16x16 image gives left 0 and top 16.
				imageLeft = (this.Width - imagePtr.Width) / 2;
				imageTop = (this.Height - imagePtr.Height) / 2;

				if (this.bPushed)
				{
					imgRect = new Rectangle(imageLeft + 1, imageTop + 1, imagePtr.Width, imagePtr.Height);
				}
				else
				{
					// The destination size is that of the image being drawn, the checked one or not.
					imgRect = new Rectangle(imageLeft, imageTop, imagePtr.Width, imagePtr.Height);
				}
				using (ImageAttributes att = new ImageAttributes())
				{
					// The colour of the image's top-left pixel is made transparent, so every pixel
					// of that colour shows the fill behind it.
					att.SetColorKey(BackgroundImageColor(imagePtr), BackgroundImageColor(imagePtr));
					gxOff.DrawImage(imagePtr, imgRect, 0, 0, imagePtr.Width, imagePtr.Height, GraphicsUnit.Pixel, att);
				}
			}

			if (bPushed)
			{
				Rectangle r = this.ClientRectangle;
				// Width and height are cut by one because DrawRectangle draws one pixel past them,
				// which would put the right and bottom edges outside the bitmap.
				r.Width -= 1;
				r.Height -= 1;
				using (Pen pen = new Pen(System.Drawing.Color.Black))
					gxOff.DrawRectangle(pen, r);
			}

			e.Graphics.DrawImage(m_bmpOffscreen, 0, 0);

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
			// Copies the image to a bitmap to read pixel (0,0); the copy is disposed after
			// reading.
			using (Bitmap i = new Bitmap(img))
				return i.GetPixel(0, 0);
		}
	}
}
