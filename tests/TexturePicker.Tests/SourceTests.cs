/*
 * Drives Source only through AssociatedFiles.Add and RemoveAt and reads back Components and
 * MainFile, so these tests fix how Source answers its insert and removal hooks.
 */
using System;
using System.IO;
using TexturePicker;
using Xunit;

namespace TexturePicker.Tests
{
	/// <summary>
	/// Source's rules for the files handed to it through its SourceFileCollection, and the name
	/// lookup of SourceCollection. The files need not exist: only their names count.
	/// </summary>
	public class SourceTests
	{
		[Fact]
		public void CombinedFileReplacesThePartsAndRefusesLaterFiles()
		{
			Source source = new Source("Pack");
			source.AssociatedFiles.Add(new FileInfo("brick_rgb.png"));
			FileInfo combined = new FileInfo("brick_all.png");

			// Add returns the new index, or -1 on refusal; taking the combined file drops the
			// earlier colour file, leaving one.
			Assert.True(source.AssociatedFiles.Add(combined) > -1);
			Assert.Equal(TextureComponents.Combined, source.Components);
			Assert.Same(combined, source.MainFile);
			Assert.Single(source.AssociatedFiles);

			// While a combined file is held, a part file is refused and the collection stays
			// unchanged.
			Assert.Equal(-1, source.AssociatedFiles.Add(new FileInfo("brick_a.png")));
			Assert.Single(source.AssociatedFiles);
		}

		[Fact]
		public void AlphaMaskIsMainFileOnlyUntilAColourPartComes()
		{
			Source source = new Source("Pack");
			FileInfo alpha = new FileInfo("brick_a.png");
			FileInfo colour = new FileInfo("brick_rgb.png");

			source.AssociatedFiles.Add(alpha);
			Assert.Same(alpha, source.MainFile);
			source.AssociatedFiles.Add(colour);
			Assert.Same(colour, source.MainFile);
			// A second alpha mask does not take MainFile back from the colour file.
			source.AssociatedFiles.Add(new FileInfo("brick2_a.png"));
			Assert.Same(colour, source.MainFile);
		}

		[Fact]
		public void RemovingAFileTakesItsComponentAway()
		{
			Source source = new Source("Pack");
			source.AssociatedFiles.Add(new FileInfo("brick_rgb.png"));
			source.AssociatedFiles.Add(new FileInfo("brick_a.png"));
			FileInfo colour = new FileInfo("brick2_rgb.png");
			source.AssociatedFiles.Add(colour);

			// Index 1 is brick_a; the removal reaches the owner through OnRemoveComplete and the
			// AlphaMask bit drops.
			source.AssociatedFiles.RemoveAt(1);
			Assert.Equal(TextureComponents.RGB, source.Components);

			// The main file goes, and another colour file still holds the component.
			source.AssociatedFiles.RemoveAt(0);
			Assert.Equal(TextureComponents.RGB, source.Components);
			Assert.Same(colour, source.MainFile);
		}

		[Fact]
		public void ReplacingASourceByIndexMovesItsName()
		{
			SourceCollection sources = new SourceCollection();
			sources.Add(new Source("PackA"));
			Source replacement = new Source("PackB");

			// Setting by index must update the name lookup as well: the old name finds nothing and
			// the new one finds the replacement.
			sources[0] = replacement;
			Assert.Null(sources["PackA"]);
			Assert.Same(replacement, sources["PackB"]);
		}
	}
}
