/*
 * Hosts a grid of rule items under a banner and a description box, and passes user actions to
 * outside code through events and an injected handler. A drop onto the grid takes one of two
 * paths: an ACEventDataModelSelection payload goes, deferred through BeginInvoke, to the handler
 * set by SetACEventDragDropHandler, while a list of files is raised through OnFileDropped with the
 * cursor position. DragEnter picks the displayed effect and, for file drags, records the mouse
 * button, which DragMouseButton exposes later. The description is length-checked on validation and
 * is reported through OnDescriptionChanged only when it passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AM.Language;
using AMConsole.Models;
using AMConsole.Views;
using AMConsole.Helper_Classes;
using AM.Utilities;
using DevExpress.Utils;

namespace AMConsole.Views 
{
	/// <summary>
	/// Carries the description text that passed validation to OnDescriptionChanged subscribers.
	/// </summary>
	public class DescriptionChangedArgs
	{
		private readonly string m_description = string.Empty;

		public DescriptionChangedArgs(string description)
		{
			m_description = description;
		}

		public string Description => m_description;
	}

    public partial class AMConfigIndividualAppGroupDataView : DevExpress.XtraEditors.XtraUserControl
    {
		internal delegate void DescriptionChangedHandler(object sender, DescriptionChangedArgs args);

		/// <summary>
		/// Raised only from textEditDescription_Validating, and only when the text is within the
		/// length limit.
		/// </summary>
		internal event DescriptionChangedHandler OnDescriptionChanged;
		public event EventHandler<FileDroppedEventArgs> OnFileDropped;
		/// <summary>
		/// Plain repository item that the constructor registers in the grid's RepositoryItems.
		/// </summary>
		DevExpress.XtraEditors.Repository.RepositoryItem EmptyEditor;
		LanguageSupport m_language = new LanguageSupport();
		private string bannerCaption = string.Empty;
		/// <summary>
		/// Optional; while it is null, event-data drags show no effect and deferred drops do
		/// nothing.
		/// </summary>
		IACEventDragDropHandler m_acEventDragDropHandler;
		/// <summary>
		/// Overwritten from Control.MouseButtons on each file DragEnter; it stays Left until the
		/// first file drag.
		/// </summary>
		private MouseButtons m_dragMouseButton = MouseButtons.Left;

		/// <summary>
		/// Initializes a new instance of the <see cref="AMConfigIndividualAppGroupDataView"/> class.
		/// </summary>
		public AMConfigIndividualAppGroupDataView()
		{
			InitializeComponent();

			EmptyEditor = new DevExpress.XtraEditors.Repository.RepositoryItem();
			gridControl.RepositoryItems.Add(EmptyEditor);
			viewBanner.LeftImage = Properties.Resources.Active_AppGroup_Individual_48;
            gridControl.MouseDown += gridControl_MouseDown;
            gridControl.MouseUp += gridControl_MouseUp;
            gridControl.MouseMove += gridControl_MouseMove;
        }

        #region Event Handlers
        /// <summary>
        /// Forwards subscriptions to the tooltip controller, which the grid uses, so handlers
        /// supply the tooltip content for each hover.
        /// </summary>
        public new event ToolTipControllerGetActiveObjectInfoEventHandler TooltipGetActiveObject
        {
            add => toolTipController.GetActiveObjectInfo += value;
            remove => toolTipController.GetActiveObjectInfo -= value;
        }

        public String BannerCaption
        {
            get => this.bannerCaption;
            set
            {
                this.bannerCaption = value;
                viewBanner.Title = bannerCaption;
            }
        }

        /// <summary>
        /// Write-only; setting the text does not raise OnDescriptionChanged, because that fires
        /// only from validation.
        /// </summary>
        public string DescriptionText
        {
            set => textEditDescription.Text = value;
        }

        /// <summary>
        /// Holds the button captured at the last file DragEnter, so consumers can tell a right-drag
        /// from a left-drag.
        /// </summary>
        public System.Windows.Forms.MouseButtons DragMouseButton => m_dragMouseButton;

        public DevExpress.XtraGrid.Views.Grid.GridView GridView => mainView;

        public DevExpress.XtraGrid.GridControl GridViewControl => gridControl;

        #endregion

        #region Public Methods

        public void SetACEventDragDropHandler( IACEventDragDropHandler acEventDragDropHandler )
        {
            m_acEventDragDropHandler = acEventDragDropHandler;
        }

        #endregion
        #region Private Methods

        private void gridControl_DragDrop(object sender, DragEventArgs e)
        {
            // The payload is looked up with the type's full name as the format; when it is absent,
            // GetData yields null and control passes to the file branch.
            ACEventDataModelSelection eventData = (ACEventDataModelSelection)e.Data.GetData(typeof(ACEventDataModelSelection).ToString());
            if (eventData != null)
            {
                // Deferred so the handler runs after DragDrop has returned and the drag-drop
                // operation has finished.
                this.BeginInvoke(new MethodInvoker(() => HandleACEventDataModelDrop(eventData)));

            }
            else
            {
                // An empty array or a payload that is not a file list is ignored.
                if (e.Data.GetData(DataFormats.FileDrop) is string[] droppedFiles && droppedFiles.Length > 0)
                {
                    List<string> files = new List<string>();
                    files.AddRange(droppedFiles);

                    // Control.MousePosition gives screen coordinates.
                    OnFileDropped?.Invoke(this, new FileDroppedEventArgs(files, Control.MousePosition.X, Control.MousePosition.Y));
                }
            }
        }

        private void gridControl_DragEnter( object sender, System.Windows.Forms.DragEventArgs e )
        {
            // Event-data drags are accepted only when a handler exists and agrees; otherwise the
            // effect is None and no drop follows.
            if (e.Data.GetData(typeof(ACEventDataModelSelection).ToString()) is ACEventDataModelSelection)
            {
                e.Effect = (m_acEventDragDropHandler!= null && m_acEventDragDropHandler.ACEventDataDropAllowed()) ?
                    DragDropEffects.Copy : DragDropEffects.None;
            }
            else if (e.Data.GetData(DataFormats.FileDrop) is string[])
            {
                // Only Ctrl alone gives Copy; no key, or Ctrl combined with Shift or Alt, gives
                // Move.
                if (ModifierKeys == Keys.Control)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                }
                m_dragMouseButton = Control.MouseButtons;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
	}

        private void HandleACEventDataModelDrop( ACEventDataModelSelection eventData )
        {
            // Activates the owning form, if there is one, before the handler acts.
            FindForm()?.Activate();
            m_acEventDragDropHandler?.ACEventDataDropped( eventData );
        }

        #endregion

        private void textEditDescription_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int MaxAppGroupDescriptionLength = Settings.MAX_DESCRIPTION_LENGTH;
			var textBox = sender as DevExpress.XtraEditors.TextEdit;
			if (textBox != null)
			{
                // With a limit of N, a text of N characters passes and N+1 fails.
                if (textBox.Text.Length > MaxAppGroupDescriptionLength)
				{
					// The localized template is filled with the limit, and Cancel keeps focus in
					// the editor until the text is shortened.
					textBox.ErrorText = string.Format(System.Globalization.CultureInfo.CurrentCulture, m_language.GetString("GroupDescriptionTooLong"), MaxAppGroupDescriptionLength);
					e.Cancel = true;
				}
				else
				{
					textBox.ErrorText = String.Empty;

					// Sends textEditDescription.Text, which is the sender as the designer wires
					// this handler.
					if (this.OnDescriptionChanged != null)
					{
						this.OnDescriptionChanged(this, new DescriptionChangedArgs(textEditDescription.Text));
					}
				}
			}
        }

        /// <summary>
        /// These events are re-raised with the grid as sender and the original arguments, so
        /// subscribers can hit-test through GridView.
        /// </summary>
        public event MouseEventHandler OnGridControlMouseDown;
        public event MouseEventHandler OnGridControlMouseMove;
        public event MouseEventHandler OnGridControlMouseUp;

        private void gridControl_MouseDown(object sender, MouseEventArgs e)
        {
            OnGridControlMouseDown?.Invoke(sender, e);
        }

        private void gridControl_MouseUp(object sender, MouseEventArgs e)
        {
            OnGridControlMouseUp?.Invoke(sender, e);
        }

        private void gridControl_MouseMove(object sender, MouseEventArgs e)
        {
            OnGridControlMouseMove?.Invoke(sender, e);
        }
    }
}
