/*
 * Writes two texture packs under a fresh temporary folder, scans them through App.OpenProject and
 * deletes the folder in Dispose. xUnit builds a new instance for each test, so each test gets its
 * own folder and a new scan into App's static project.
 */
using System;
using System.IO;
using TexturePicker;
using Xunit;

namespace TexturePicker.Tests
{
	/// <summary>
	/// New Project's scan and Export Textures, on packs written to a temporary folder.
	/// </summary>
	public class ProjectTests : IDisposable
	{
		private string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public ProjectTests()
		{
			// Names are cut at the last '_': PackA offers brick twice, and PackB offers brick and
			// grass.
			this.Write("packs/PackA/brick_rgb.png");
			this.Write("packs/PackA/brick_a.png");
			this.Write("packs/PackB/brick_all.png");
			this.Write("packs/PackB/grass_rgb.png");
			// The target folder is created here because export copies into it and does not create
			// it.
			Directory.CreateDirectory(Path.Combine(this.root, "out"));
			App.OpenProject(Path.Combine(this.root, "packs"), Path.Combine(this.root, "out"));
		}

		public void Dispose()
		{
			Directory.Delete(this.root, true);
		}

		private void Write(string name)
		{
			string path = Path.Combine(this.root, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// Each file holds its own relative path as text, so a copy shows which pack it came
			// from.
			File.WriteAllText(path, name);
		}

		private Texture Find(string name)
		{
			foreach(Texture texture in App.Textures)
				if(texture.Name == name) return texture;
			return null;
		}

		[Fact]
		public void ScanGroupsPackFilesByTextureName()
		{
			Assert.Equal(2, App.Textures.Count);
			Texture brick = this.Find("brick");
			Assert.Equal(2, brick.Sources.Count);
			Assert.Equal(TextureComponents.RGB | TextureComponents.AlphaMask, brick.Sources["PackA"].Components);
			Assert.Equal("brick_rgb.png", brick.Sources["PackA"].MainFile.Name);
			Assert.Equal(TextureComponents.Combined, brick.Sources["PackB"].Components);
			Assert.Equal("brick_all.png", brick.Sources["PackB"].MainFile.Name);
			// Packs and files are scanned in sorted order and the first source found is selected,
			// so PackA wins over PackB.
			Assert.Same(brick.Sources["PackA"], brick.SelectedSource);
			Assert.Single(this.Find("grass").Sources);
		}

		[Fact]
		public void ExportCopiesTheSelectedSourcesFiles()
		{
			string target = Path.Combine(this.root, "out");
			App.ExportTextures();
			// brick_all.png is not copied while PackA is the selected source for brick.
			Assert.Equal(new string[] {"brick_a.png", "brick_rgb.png", "grass_rgb.png"}, this.Listed(target));

			Texture brick = this.Find("brick");
			brick.SelectedSource = brick.Sources["PackB"];
			App.ExportTextures();
			Assert.Contains("brick_all.png", this.Listed(target));
			// The files from the first export stay, because export only copies and overwrites.
			Assert.Equal("packs/PackB/brick_all.png", File.ReadAllText(Path.Combine(target, "brick_all.png")));
		}

		private string[] Listed(string folder)
		{
			string[] files = Directory.GetFiles(folder);
			for(int i = 0; i < files.Length; i++)
				files[i] = Path.GetFileName(files[i]);
			// Sorted so the comparison does not depend on the order GetFiles returns.
			Array.Sort(files);
			return files;
		}
	}
}
