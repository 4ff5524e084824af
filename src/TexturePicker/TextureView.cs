using System;
using System.Drawing;
using System.Windows.Forms;
using BrilaBex.Utils;

namespace TexturePicker
{
	/// <summary>
	/// Shows an image shrunk to fit the client area and centred. The image is never enlarged.
	/// </summary>
	public class TextureView : Control
	{
		private Image image;

		public TextureView()
		{
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(this.image == null)
				return;

			Rectangle rect = new Rectangle(0, 0, this.image.Width, this.image.Height);
			Metrics.CenterScale(ref rect, this.ClientRectangle, false, true);
			e.Graphics.DrawImage(this.image, rect);
		}

		#region Public properties
		/// <summary>
		/// The image shown; null clears the view.
		/// </summary>
		public Image Image
		{
			get{return this.image;}
			set
			{
				this.image = value;
				this.Invalidate();
			}
		}
		#endregion
	}
}
