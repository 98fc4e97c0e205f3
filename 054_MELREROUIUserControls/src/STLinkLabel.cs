/*
 * A read-only, borderless hyperlink editor that is also its own UI Automation provider and exposes
 * the Value and Invoke patterns. The constructor strips the editor look. CreateRepositoryItem
 * installs a subclassed repository item so the protected OpenLink raise can be reached, and
 * WndProc gives each message to AutomationProvider first. An automation Invoke checks IsEnabled
 * through GetPropertyValue, raises the Invoked event and then posts PerformLinkClick, which fires
 * OpenLink with the label text. The Space key goes through OnClick instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
	[ToolboxItem(true)]
	public sealed class STLinkLabel : HyperLinkEdit, IValueProvider, IInvokeProvider, IRawElementProviderSimple
	{
		public STLinkLabel()
		{
			AutoSizeInLayoutControl = true;
			BackColor = System.Drawing.Color.Transparent;
			BorderStyle = BorderStyles.NoBorder;
			Properties.BorderStyle = BorderStyles.NoBorder;
			Properties.ReadOnly = true;
			Properties.TextEditStyle = TextEditStyles.HideTextEditor;
		}

		protected override void CreateRepositoryItem()
		{
			// If wiring the new item to this edit throws, the item is disposed before the
			// exception is rethrown, so it is not left half attached.
			STRepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit = new STRepositoryItemHyperLinkEdit();

			try
			{
				fProperties = repositoryItemHyperLinkEdit;
				repositoryItemHyperLinkEdit.SetOwnerEditInternal(this);
			}
			catch (Exception)
			{
				repositoryItemHyperLinkEdit.Dispose();
				throw;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			Argument.NotNull(e, "e");

			// Space runs the same click handling as the mouse before the base key processing.
			if (e.KeyCode == Keys.Space)
			{
				OnClick(e);
			}

			base.OnKeyDown(e);
		}

		protected override void WndProc(ref Message msg)
		{
			// Messages that the automation helper reports as handled never reach the base
			// procedure.
			if (!AutomationProvider.AutomationProviderWndProc(this, ref msg))
			{
				base.WndProc(ref msg);
			}
		}

		#region IInvokeProvider Members

		public void Invoke()
		{
			if (!((bool)((IRawElementProviderSimple)this).GetPropertyValue(AutomationElementIdentifiers.IsEnabledProperty.Id)))
			{
				throw new ElementNotEnabledException();
			}

			RaiseAutomationEvent();

			// BeginInvoke queues the click on the control's thread, so the automation call returns
			// before any OpenLink handler runs.
			Action performLinkClick = PerformLinkClick;
			BeginInvoke(performLinkClick);
		}

		#endregion

		#region IRawElementProviderSimple Members

		public object GetPatternProvider(int patternId)
		{
			if (patternId == ValuePatternIdentifiers.Pattern.Id)
			{
				return this;
			}

			if (patternId == InvokePatternIdentifiers.Pattern.Id)
			{
				return this;
			}

			return null;
		}

		public object GetPropertyValue(int propertyId)
		{
			if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
			{
				return GetType().Name;
			}
			else if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
			{
				return ControlType.Hyperlink;
			}
			else if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
			{
				return Enabled;
			}
			else if (propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id)
			{
				return Name;
			}
			else if (propertyId == AutomationElementIdentifiers.BoundingRectangleProperty.Id)
			{
				// Bounds are relative to the parent, so they are mapped to screen coordinates; a
				// control with no parent returns its raw Bounds.
				return Parent != null ? Parent.RectangleToScreen(Bounds) : Bounds;
			}
			else if (propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id)
			{
				return true;
			}
			else if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
			{
				return Text;
			}
			else if (propertyId == AutomationElementIdentifiers.LocalizedControlTypeProperty.Id)
			{
				return ControlType.Hyperlink.LocalizedControlType;
			}
			else if (propertyId == AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id)
			{
				return true;
			}
			else if (propertyId == AutomationElementIdentifiers.IsControlElementProperty.Id)
			{
				return true;
			}
			else if (propertyId == AutomationElementIdentifiers.IsValuePatternAvailableProperty.Id)
			{
				return true;
			}
			else if (propertyId == AutomationElementIdentifiers.IsInvokePatternAvailableProperty.Id)
			{
				return true;
			}

			return null;
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IRawElementProviderSimple HostRawElementProvider
		{
			// Once a window handle exists, the host provider comes from that handle; before then
			// the control answers for itself.
			get { return (IsHandleCreated ? AutomationInteropProvider.HostProviderFromHandle(Handle) : this); }
		}

		public ProviderOptions ProviderOptions
		{
			get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
		}

		#endregion IRawElementProviderSimple Members

		#region IValueProvider Members

		public bool IsReadOnly
		{
			get { return true; }
		}

		public void SetValue(string value)
		{
			Text = value;
		}

		public string Value
		{
			get { return Text; }
		}

		#endregion IValueProvider Members

		private void PerformLinkClick()
		{
			// A control that cannot take selection, such as a disabled or hidden one, raises no
			// OpenLink.
			if (CanSelect)
			{
				((STRepositoryItemHyperLinkEdit)Properties).RaiseOpenLinkInternal(new OpenLinkEventArgs(Text));
			}
		}

		private void RaiseAutomationEvent()
		{
			// No event is raised without a handle, and the event is only built when some
			// automation client is listening.
			if (!IsHandleCreated)
			{
				return;
			}

			if (AutomationInteropProvider.ClientsAreListening)
			{
				AutomationEventArgs automationEventArgs = new AutomationEventArgs(InvokePatternIdentifiers.InvokedEvent);
				AutomationInteropProvider.RaiseAutomationEvent(InvokePatternIdentifiers.InvokedEvent, this, automationEventArgs);
			}
		}
	}

	internal sealed class STRepositoryItemHyperLinkEdit : RepositoryItemHyperLinkEdit
	{
		/// <summary>
		/// These wrappers let STLinkLabel, inside this assembly, reach the protected base members
		/// RaiseOpenLink and SetOwnerEdit.
		/// </summary>
		internal void RaiseOpenLinkInternal(OpenLinkEventArgs e)
		{
			RaiseOpenLink(e);
		}

		internal void SetOwnerEditInternal(BaseEdit edit)
		{
			base.SetOwnerEdit(edit);
		}
	}
}
