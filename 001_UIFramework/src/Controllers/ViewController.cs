using System;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using UIFramework.Interfaces;

namespace UIFramework.Controllers
{
	/// <summary>
	/// Base class for view controllers.
	/// </summary>
	public abstract class ViewController : ContextBaseController, IViewController
	{
		#region IViewController Members

		/// <summary>
		/// Abstract property used to return a UserControl.
		/// </summary>
		public abstract UserControl View { get; }

		void IViewController.Dispose()
		{
			Dispose();
		}

		/// <summary>
		/// Virtual event called when a view is being exited.
		/// return true if the view can be closed.
		/// </summary>
		public virtual bool OnLeaveView()
		{
			return true;
		}

		/// <summary>
		/// Event called when a view is loaded.
		/// </summary>
		public abstract void OnLoadView(object sender, EventArgs e);

		/// <summary>
		/// Load is hooked only when CreateView returns a view, and it is hooked on View rather than
		/// on the returned object.
		/// </summary>
		public new object Create(object obj)
		{
			object view = CreateView(obj);
			if (view != null)
			{
				View.Load += OnLoadView;
			}
			return view;
		}

		public void Destroy()
		{
			try
			{
				// Any exception while committing edits is swallowed so that DestroyView always
				// runs.
				if (View != null)
				{
					View.Load -= OnLoadView;
					EndEditor(View.Controls);		// Safe to call EndEditor on closing view
				}
			}
			catch (Exception)
			{
                // empty out errors.
			}
			DestroyView();
		}

		public abstract string AutomationName { get; }

		/// <summary>
		/// Must implement a CreateView
		/// </summary>
		/// <param name="obj">Used to pass an object into a View</param>
		/// <returns>Returns the created user control view.</returns>
		public abstract object CreateView(object obj);

		/// <summary>
		/// Destroy the view.
		/// </summary>
		public abstract void DestroyView();

		/// <summary>
		/// Calls EndEditor of all data bound editors on the View
		/// </summary>
		public void EndEditor()
		{
			EndEditor(View.Controls);
		}

		public bool InternalAlwaysScrollActiveControlIntoView
		{
			get { return AlwaysScrollActiveControlIntoView; }
		}

		#endregion

		/// <summary>
		/// ScrollActiveControlIntoView - specified weather the focus is caught and transfered to the control.
		/// </summary>
		protected virtual bool AlwaysScrollActiveControlIntoView
		{
			get { return true; }
		}

		/// <summary>
		/// Recursively walk the control hosting tree looking for DevExpress.XtraGrid.GridControl and data bound TextEdit controls.
		/// Pending edits in the grid's FocusedView and in bound editors are committed.
		/// </summary>
		protected void EndEditor(Control.ControlCollection col)
		{
			if (col == null)
				throw new ArgumentNullException("col");
			foreach (Control c in col)
			{
				// Children are handled before the control itself, so nested editors commit first.
				if (c.HasChildren)
					EndEditor(c.Controls);
				GridControl gc = c as GridControl;
				if (gc != null)
				{
					ColumnView v = gc.FocusedView as ColumnView;
					if (v != null)
					{
						// Closes the active cell editor, then pushes the current row's values to
						// the data source.
						v.CloseEditor();
						v.UpdateCurrentRow();
					}
				}
                else
                {
                    TextEdit textBox = c as TextEdit;
                    if (textBox != null)
                    {
                        try
                        {
                            // Only a binding on EditValue is committed; other bound properties are
                            // ignored.
                            Binding binding = textBox.DataBindings["EditValue"];
                            if (binding != null)
                            {
                                // CurrencyManager serves list sources and PropertyManager single
                                // objects; both commit through EndCurrentEdit.
                                object b = textBox.BindingContext[binding.DataSource];
                                CurrencyManager currency = b as CurrencyManager;
                                if (currency != null)
                                    currency.EndCurrentEdit();
                                else
                                {
                                    PropertyManager prop = b as PropertyManager;
                                    if (prop != null)
                                        prop.EndCurrentEdit();
                                }
                            }
                        }
                        catch (NullReferenceException)
                        {
                            // Catch the exception and ignore.
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Hooks a Control instance up to a Manager
		/// </summary>
		/// <param name="control">Control to assosiate</param>
		protected void SetMenuManager(Control control)
		{
			SetMenuManager(new Control[] {control});
		}

		/// <summary>
		/// Hooks various Control instances up to a Manager
		/// </summary>
		/// <param name="controls">Controls to assosiate</param>
		protected void SetMenuManager(Control[] controls)
		{
			if (controls == null)
				throw new ArgumentNullException("controls");
			if (View == null)
				throw new ArgumentException("View base property cannot be NULL");
			if (View.Site == null)
				throw new ArgumentException("View.Site base property cannot be NULL");

			// Menu managers are set only when the view's site provides an IRibbonController;
			// otherwise this does nothing.
			IRibbonController ribbonController = View.Site.GetService(typeof(IRibbonController)) as IRibbonController;

			if (ribbonController != null)
            {
                foreach (Control control in controls)
                {
                    // EditorContainer is tested before BaseEdit, so each control gets exactly one
                    // assignment.
                    EditorContainer container = control as EditorContainer;
                    if (container != null)
                    {
                        container.MenuManager = ribbonController.BarManager;
                    }
                    else
                    {
                        BaseEdit edit = control as BaseEdit;
                        if (edit != null)
                        {
                            edit.MenuManager = ribbonController.BarManager;
                        }
                    }
                }
            }
		}
	}
}
