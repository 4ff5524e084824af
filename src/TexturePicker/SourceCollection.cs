using System;
using System.Collections;

namespace TexturePicker
{
	/// <summary>
	/// Keeps a list of Source objects plus a name lookup table. The table is updated only on
	/// insert, remove, set and clear, so renaming a Source after adding it leaves the old key in
	/// place.
	/// </summary>
	public class SourceCollection : CollectionBase
	{
		private Hashtable sourceByName;

		public SourceCollection()
		{
			this.sourceByName = new Hashtable();
		}

		#region Overridden protected methods
		protected override void OnClear()
		{
			base.OnClear();
			this.sourceByName.Clear();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete (index, value);
			Source source = (Source)value;
			// With a duplicate name, the lookup points to the latest Source, while the list keeps
			// both.
			this.sourceByName[source.Name] = source;
		}
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			Source source = (Source)value;
			// A name that another Source still holds goes to the last such Source in the list.
			if(this.sourceByName[source.Name] == source)
			{
				this.sourceByName.Remove(source.Name);
				foreach(Source other in this.List)
					if(other.Name == source.Name) this.sourceByName[other.Name] = other;
			}
		}
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete (index, oldValue, newValue);
			this.OnRemoveComplete(index, oldValue);
			this.OnInsertComplete(index, newValue);
		}
		protected override void OnValidate(object value)
		{
			base.OnValidate (value);
			if(!(value is Source)) throw new ArgumentException("Object must be of type Source.");
		}
		#endregion
		
		#region Public routines
		public int Add(Source value)
		{
			return this.List.Add(value);
		}

		public bool Contains(Source value)
		{
			return this.IndexOf(value) > -1;
		}

		public int IndexOf(Source value)
		{
			return this.List.IndexOf(value);
		}

		public void Remove(Source value)
		{
			this.List.Remove(value);
		}
		#endregion

		#region Indexers

		public Source this[int index]
		{
			get{return ((Source)(this.List[index]));}
			set{this.List[index] = value;}
		}

		public Source this[string name]
		{
			// Returns null for a name that is not present.
			get{return (Source)this.sourceByName[name];}
		}

		#endregion
	}
}
