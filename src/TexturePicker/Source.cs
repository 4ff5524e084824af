/*
 * Collects the image files that make up one named texture and tracks, as combined flags, which
 * components they supply and which file is the main one. OnFileInsert decides whether a file may
 * join and updates the flags and the main file. OnFileRemoved rebuilds both from the files still
 * held in AssociatedFiles. A combined file takes over the whole texture: it empties the file list
 * and blocks every later insert until it is removed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TexturePicker
{
	public class Source
	{
		private TextureComponents components;
		private bool haveCombined;
		private System.IO.FileInfo mainFile;
		private string name;
		private SourceFileCollection associatedFiles;

		public Source(string name)
		{
			if(name == null) throw new ArgumentNullException("name");
			if(name == string.Empty) throw new ArgumentException("name");

			this.associatedFiles = new SourceFileCollection(this);
			this.name = name;
		}

		private static TextureComponents GetTextureComponents(FileInfo file)
		{
			TextureComponents component = TextureComponents.Unknown;
			string fileName = file.Name.ToLower();

			// The substring checks run in this order because "_all" also contains "_a". For
			// example, "wall_all.png" yields Combined, "x_rgb_a.png" yields RGB, and a name with
			// none of the three tags yields Unknown.
			if(fileName.IndexOf("_all") > -1)
				component = TextureComponents.Combined;
			else if(fileName.IndexOf("_rgb") > -1)
				component = TextureComponents.RGB;
			else if(fileName.IndexOf("_a") > -1)
				component = TextureComponents.AlphaMask;
			
			return component;
		}

		internal bool OnFileInsert(FileInfo file)
		{
			if(this.haveCombined)
				return false;

			TextureComponents tc = GetTextureComponents(file);
			if(tc == TextureComponents.Combined)
			{
				this.haveCombined = true;
				// Assigning rather than OR-ing drops any RGB or alpha flags gathered earlier.
				this.components = tc;
				this.associatedFiles.Clear();
				this.mainFile = file;
			}
			else if(tc == TextureComponents.RGB)
			{
				// Only the first colour file becomes main; later ones add nothing but the flag.
				if((this.components & TextureComponents.RGB) != TextureComponents.RGB)
					this.mainFile = file;
				this.components |= TextureComponents.RGB;
			}
			else if(tc == TextureComponents.AlphaMask)
			{
				// An alpha mask becomes main only while no colour file is present, so the last
				// mask inserted stays main until a colour file arrives.
				if((this.components & TextureComponents.RGB) != TextureComponents.RGB)
					this.mainFile = file;
				this.components |= TextureComponents.AlphaMask;
			}
			else
			{
				MessageBox.Show(string.Format("Unknown texture component '{0}', ignored.", file.FullName));
				return false;
			}

			return true;
		}

		internal void OnFileRemoved(FileInfo file)
		{
			// Expects the file to be gone from AssociatedFiles already; otherwise the loop below
			// sets its flag again.
			TextureComponents tc = GetTextureComponents(file);

			// The flag is cleared only when none of the remaining files holds that component.
			this.components &= ~tc;
			foreach(FileInfo held in this.associatedFiles)
				this.components |= GetTextureComponents(held);
			
			if(tc == TextureComponents.Combined)
				haveCombined = false;

			// The main file is chosen again among the remaining files as on insert: the first
			// colour file, else the last alpha mask.
			if(this.mainFile == file)
			{
				this.mainFile = null;
				foreach(FileInfo held in this.associatedFiles)
					if(this.mainFile == null || GetTextureComponents(this.mainFile) != TextureComponents.RGB)
						this.mainFile = held;
			}
		}

		#region Public properties

		public TextureComponents Components
		{
			get{return this.components;}
		}

		public SourceFileCollection AssociatedFiles
		{
			get{return this.associatedFiles;}
			set{this.associatedFiles = value;}
		}


		public FileInfo MainFile
		{
			// Use this fileinfo to get the extension
			get{return this.mainFile;}
		}

		public string Name
		{
			get{return this.name;}
			set
			{
				if(value == null) throw new ArgumentNullException("value");
				if(value == string.Empty) throw new ArgumentException("value");
				this.name = value;
			}
		}

		#endregion

	}
}
