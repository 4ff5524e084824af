using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrilaBex.Utils
{
	/// <summary>
	/// A form that is moved by dragging its surface, or a label or picture box on it, with the left
	/// mouse button. Other controls behave as usual.
	/// </summary>
	public class MoveAnywhereForm : Form
	{
		private Size grabOffset;

		public MoveAnywhereForm()
		{
			this.MouseDown += new MouseEventHandler(this.Surface_MouseDown);
			this.MouseMove += new MouseEventHandler(this.Surface_MouseMove);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if(e.Control is Label || e.Control is PictureBox)
			{
				e.Control.MouseDown += new MouseEventHandler(this.Surface_MouseDown);
				e.Control.MouseMove += new MouseEventHandler(this.Surface_MouseMove);
			}
		}

		private void Surface_MouseDown(object sender, MouseEventArgs e)
		{
			// Keeps where the cursor grabbed the form, so the form follows without jumping.
			if(e.Button == MouseButtons.Left)
				this.grabOffset = new Size(Control.MousePosition.X - this.Left, Control.MousePosition.Y - this.Top);
		}

		private void Surface_MouseMove(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
				this.Location = Control.MousePosition - this.grabOffset;
		}
	}
}
