using System;
using System.Collections;
using System.IO;

namespace TexturePicker
{
	/// <summary>
	/// Keeps the files of one Source. The owner decides on each insert whether a file is taken and
	/// is told of each removal. Clear tells the owner nothing.
	/// </summary>
	public class SourceFileCollection : CollectionBase
	{
		private Source owner;

		public SourceFileCollection(Source owner)
		{
			this.owner = owner;
		}

		#region Overridden protected methods
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			this.owner.OnFileRemoved((FileInfo)value);
		}
		#endregion

		#region Public routines
		/// <summary>
		/// Returns the index of the file, or -1 when the owner refuses it.
		/// </summary>
		public int Add(FileInfo value)
		{
			if(!this.owner.OnFileInsert(value))
				return -1;
			return this.List.Add(value);
		}
		#endregion
	}
}
