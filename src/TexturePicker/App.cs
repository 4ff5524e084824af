using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace TexturePicker
{
	/// <summary>
	/// Starts the program and holds the open project: its textures, the source folder they were
	/// scanned from and the folder they are exported to.
	/// </summary>
	public class App
	{
		private static ArrayList textures = new ArrayList();
		private static string sourcePath;
		private static string targetPath;

		private App()
		{
		}

		[STAThread]
		public static void Main()
		{
			Application.Run(new MainUI());
		}

		/// <summary>
		/// Asks for the folders and scans them. Returns false when the user cancels; the open
		/// project then stays.
		/// </summary>
		public static bool NewProject()
		{
			using(SelectFolders dlg = new SelectFolders())
			{
				if(sourcePath != null)
				{
					dlg.SourcePath = sourcePath;
					dlg.TargetPath = targetPath;
				}
				if(dlg.ShowDialog() != DialogResult.OK)
					return false;
				OpenProject(dlg.SourcePath, dlg.TargetPath);
			}
			return true;
		}

		/// <summary>
		/// Each sub-folder of sourcePath is a texture pack. A file belongs to the texture named by
		/// its name without extension, cut at the last '_', and to the Source named after its pack.
		/// A texture starts with the first source found selected.
		/// </summary>
		public static void OpenProject(string sourcePath, string targetPath)
		{
			Hashtable textureByName = new Hashtable();
			ArrayList found = new ArrayList();

			string[] packs = Directory.GetDirectories(sourcePath);
			Array.Sort(packs);
			foreach(string pack in packs)
			{
				string[] files = Directory.GetFiles(pack);
				Array.Sort(files);
				foreach(string path in files)
				{
					FileInfo file = new FileInfo(path);
					string name = Path.GetFileNameWithoutExtension(file.Name);
					if(name.LastIndexOf('_') > -1)
						name = name.Substring(0, name.LastIndexOf('_'));

					Texture texture = (Texture)textureByName[name];
					if(texture == null)
						texture = new Texture(name);
					Source source = texture.Sources[Path.GetFileName(pack)];
					if(source == null)
						source = new Source(Path.GetFileName(pack));

					// A refused file leaves no texture or source behind.
					if(source.AssociatedFiles.Add(file) < 0)
						continue;

					if(!texture.Sources.Contains(source))
						texture.Sources.Add(source);
					if(texture.SelectedSource == null)
						texture.SelectedSource = source;
					if(!textureByName.Contains(name))
					{
						textureByName[name] = texture;
						found.Add(texture);
					}
				}
			}

			App.textures = found;
			App.sourcePath = sourcePath;
			App.targetPath = targetPath;
		}

		/// <summary>
		/// Copies the files of each texture's selected source straight into the target folder,
		/// overwriting files of the same name.
		/// </summary>
		public static void ExportTextures()
		{
			foreach(Texture texture in textures)
			{
				foreach(FileInfo file in texture.SelectedSource.AssociatedFiles)
					file.CopyTo(Path.Combine(targetPath, file.Name), true);
			}
		}

		#region Public properties
		public static ArrayList Textures
		{
			get{return textures;}
		}
		#endregion
	}
}
