using System;

namespace TexturePicker
{
	/// <summary>
	/// One texture name with the sources (texture packs) that offer it and the one chosen for export.
	/// </summary>
	public class Texture
	{
		private string name;
		private SourceCollection sources;
		private Source selectedSource;

		public Texture(string name)
		{
			this.name = name;
			this.sources = new SourceCollection();
		}

		#region Public properties

		public string Name
		{
			get{return this.name;}
		}

		public SourceCollection Sources
		{
			get{return this.sources;}
		}

		public Source SelectedSource
		{
			get{return this.selectedSource;}
			set{this.selectedSource = value;}
		}

		#endregion
	}
}
