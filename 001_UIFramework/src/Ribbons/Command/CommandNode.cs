/*
 * Holds the state shared by ribbon command nodes: name, caption, small and large glyphs, enabled
 * flag and tag. Changes to the caption, the glyphs and the enabled flag are announced through
 * events. Each public event is virtual, and its add and remove accessors store handlers in a
 * private event. The property setters raise that private event.
 */
using System;
using System.Drawing;

namespace UIFramework.Ribbons.Command
{
	public abstract class CommandNode
	{
		protected string _caption = string.Empty;

		protected string _commandName = string.Empty;

		protected bool _enabled = true;

		protected Image _glyph;

		protected Image _largeGlyph;

		protected object _tag;

		/// <summary>
		/// Both shorter constructors chain to the three-argument one, giving enabled true and tag
		/// null by default. Caption starts empty and both glyphs start null.
		/// </summary>
		protected CommandNode(string commandName) : this(commandName, true, null)
		{
		}

		protected CommandNode(string commandName, bool enabled) : this(commandName, enabled, null)
		{
		}

		/// <summary>
		/// The name is stored as given, including null. CommandName has no setter, so the name is
		/// fixed once the node is constructed.
		/// </summary>
		protected CommandNode(string commandName, bool enabled, object tag)
		{
			this._commandName = commandName;
			this._enabled = enabled;
			this._tag = tag;
		}

		public virtual event EventHandler<EventArgs> OnChangeCaption
		{
			add
			{
				this.changeCaption += value;
			}
			remove
			{
				this.changeCaption -= value;
			}
		}

		public virtual event EventHandler<EventArgs> OnChangeGlyph
		{
			add
			{
				this.changeGlyph += value;
			}
			remove
			{
				this.changeGlyph -= value;
			}
		}

		public virtual event EventHandler<EventArgs> OnChangeLargeGlyph
		{
			add
			{
				this.changeLargeGlyph += value;
			}
			remove
			{
				this.changeLargeGlyph -= value;
			}
		}

		public virtual event EventHandler OnEnabledChanged
		{
			add
			{
				this.enabledChanged += value;
			}
			remove
			{
				this.enabledChanged -= value;
			}
		}

		private event EventHandler<EventArgs> changeCaption;

		private event EventHandler<EventArgs> changeGlyph;

		private event EventHandler<EventArgs> changeLargeGlyph;

		private event EventHandler enabledChanged;

		public virtual string Caption
		{
			get
			{
				return this._caption;
			}
			set
			{
				// The event fires on every assignment, even when the new caption equals the old
				// one. The handler is copied to a local first so that it cannot become null
				// between the check and the call.
				this._caption = value;
				EventHandler<EventArgs> eventHandler = this.changeCaption;
				if (eventHandler != null)
				{
					eventHandler(this, new EventArgs());
				}
			}
		}

		public string CommandName
		{
			get
			{
				return this._commandName;
			}
		}

		public virtual bool Enabled
		{
			get
			{
				return this._enabled;
			}
			set
			{
				this._enabled = value;
				EventHandler eventHandler = this.enabledChanged;
				if (eventHandler != null)
				{
					// Enabled-changed handlers receive null as their EventArgs, unlike the caption
					// and glyph events, which get a new EventArgs instance.
					eventHandler(this, null);
				}
			}
		}

		public virtual Image Glyph
		{
			get
			{
				return this._glyph;
			}
			set
			{
				this._glyph = value;
				EventHandler<EventArgs> eventHandler = this.changeGlyph;
				if (eventHandler != null)
				{
					eventHandler(this, new EventArgs());
				}
			}
		}

		public virtual Image LargeGlyph
		{
			get
			{
				return this._largeGlyph;
			}
			set
			{
				this._largeGlyph = value;
				EventHandler<EventArgs> eventHandler = this.changeLargeGlyph;
				if (eventHandler != null)
				{
					eventHandler(this, new EventArgs());
				}
			}
		}

		public object Tag
		{
			get
			{
				return this._tag;
			}
			set
			{
				// Unlike the other properties, setting Tag raises no event.
				this._tag = value;
			}
		}
	}
}
