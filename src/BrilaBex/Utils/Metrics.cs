using System.Drawing;

namespace BrilaBex.Utils
{
	public class Metrics
	{
		/// <summary>
		/// Offsets by half the spare space, which comes out negative when rect is larger than over.
		/// The result is relative to over's origin only when rect starts at zero.
		/// </summary>
		public static void Center(ref Rectangle rect, Rectangle over)
		{
			int left = (over.Width - rect.Width) / 2;
			int top = (over.Height - rect.Height) / 2;

			rect.Offset(left, top);
		}

		/// <summary>
		/// Scales first, then centres, because centring uses the scaled width and height; the other
		/// order would centre the unscaled size.
		/// </summary>
		public static void CenterScale(ref Rectangle source, Rectangle target, bool expand, bool contract)
		{
			Scale(ref source, target, expand, contract);
			Center(ref source, target);
		}

		/// <summary>
		/// Fits the side whose ratio to the target's side is the larger and keeps the aspect ratio,
		/// so the result lies within the target. A 400x200 source in a 100x300 target becomes 100x50.
		/// </summary>
		public static void Scale(ref Rectangle source, Rectangle target, bool expand, bool contract)
		{
			// Landscape relative to the target's shape; with equal ratios the height decides.
			bool isLandscape = (float)source.Width / target.Width > (float)source.Height / target.Height;
			bool isUndersized = false;
			bool isOversized = false;

			if (isLandscape)
			{
				isUndersized = (source.Width < target.Width);
				isOversized = (source.Width > target.Width);
			}
			else
			{
				isUndersized = (source.Height < target.Height);
				isOversized = (source.Height > target.Height);
			}

			// Do we need to scale?
			if((isUndersized && expand) || (isOversized && contract))
			{
				// Calculate the scaling ratios;
				float heightRatio = (float)target.Height / source.Height;
				float widthRatio = (float)target.Width / source.Width;

				// Calculate the new image's width/height
				if(isLandscape)
				{
					source.Width = target.Width;
					source.Height = (int)(widthRatio * source.Height);
				}
				else
				{
					source.Height = target.Height;
					source.Width = (int)(heightRatio * source.Width);
				}
			}
		}

		/// <summary>
		/// Shrinks a size to fit inside within while keeping its aspect ratio and never enlarges.
		/// An 800x400 size in 200x200 gives ratios 0.5 and 0.25, so the smaller one is used and the
		/// result is 200x100.
		/// </summary>
		public static void Scale(ref Size size, Size within)
		{
			// We won't re-scale images that are already small.
			if(size.Width <= within.Width && size.Height <= within.Height)
				return;
		
			// Calculate the scaling ratios;
			float heightRatio = (float)within.Height / size.Height;
			float widthRatio = (float)within.Width / size.Width;

			// Calculate the new image's width/height
			if(heightRatio < widthRatio) // Use the smaller ratio
			{
				size.Height = within.Height;
				size.Width = (int)(heightRatio * size.Width);
			}
			else
			{
				size.Width = within.Width;
				size.Height = (int)(widthRatio * size.Height);
			}
		}

		public static void Rotate(ref Size size)
		{
			int temp = size.Height;
			size.Height = size.Width;
			size.Width = temp;
		}

	}
}
