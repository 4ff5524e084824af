/*
 * Checks Metrics only by its results: CenterScale shrinks a larger rectangle into the target and
 * centres it but leaves a smaller one as it is.
 */
using System;
using System.Drawing;
using BrilaBex.Utils;
using Xunit;

namespace TexturePicker.Tests
{
	/// <summary>
	/// The fit that the preview uses.
	/// </summary>
	public class MetricsTests
	{
		[Fact]
		public void CenterScaleShrinksIntoTheTargetAndCentres()
		{
			Rectangle target = new Rectangle(0, 0, 471, 316);
			Rectangle rect = new Rectangle(0, 0, 640, 480);
			Metrics.CenterScale(ref rect, target, false, true);

			Assert.True(target.Contains(rect));
			Assert.Equal(316, rect.Height);
			// 640×480 fitted to height 316 is about 421 wide, leaving about 25 on each side of
			// 471.
			Assert.Equal(rect.Left, target.Right - rect.Right);
		}

		[Fact]
		public void CenterScaleNeverEnlargesWithoutExpand()
		{
			Rectangle rect = new Rectangle(0, 0, 100, 50);
			Metrics.CenterScale(ref rect, new Rectangle(0, 0, 471, 316), false, true);

			Assert.Equal(new Size(100, 50), rect.Size);
		}

		[Fact]
		public void ScaleSizeUsesTheSmallerRatio()
		{
			Size size = new Size(800, 400);
			Metrics.Scale(ref size, new Size(200, 200));

			// 200/800 is smaller than 200/400, so both sides scale by a quarter.
			Assert.Equal(new Size(200, 100), size);
		}
	}
}
