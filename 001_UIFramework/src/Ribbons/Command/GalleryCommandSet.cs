using System.Collections;

namespace UIFramework.Ribbons.Command
{
	public class GalleryCommandSet : CommandSet
	{
		private readonly EnumeratorCallback _enumeratorCallback;

		private readonly EnumeratorObjectCallback _enumeratorObjectCallback;

		public GalleryCommandSet(string commandName, EnumeratorCallback enumeratorCallback) : this(commandName, enumeratorCallback, true)
		{
		}

		public GalleryCommandSet(string commandName, EnumeratorCallback enumeratorCallback, bool enabled) : base(commandName, enabled)
		{
			this._enumeratorCallback = enumeratorCallback;
		}

		public GalleryCommandSet(string commandName, EnumeratorObjectCallback enumeratorObjectCallback, bool enabled, object tag) : base(commandName, enabled, tag)
		{
			this._enumeratorObjectCallback = enumeratorObjectCallback;
		}

		/// <summary>
		/// Only stored here; nothing in this class reads it.
		/// </summary>
		public virtual int? RowCount
		{
			get;
			set;
		}

		/// <summary>
		/// Only one callback is set, depending on the constructor used. The plain callback is used
		/// when no object callback was given; otherwise the object callback is called with the Tag.
		/// </summary>
		public override IEnumerator GetEnumerator()
		{
			if (this._enumeratorObjectCallback == null)
			{
				return this._enumeratorCallback();
			}
			return this._enumeratorObjectCallback(this.Tag);
		}
	}
}
