/*
 * Drives the colour-depth dialog page. CreateView builds the view only after Properties is set.
 * BindControls then makes sure the Operator, ColourDepth and EndColourDepth properties exist,
 * fills the operator combo and data-binds the two depth text boxes to those properties. A
 * single-value trackbar is used for most operators and a range trackbar for "Between". Moving a
 * trackbar writes the matching string from m_sColourDepth into the text boxes, and the bindings
 * carry it into the action. Changing the operator stores the chosen operator on the first action
 * and repositions the visible trackbar from the stored depth strings.
 */
using System;
using CommonClasses;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using EMConditions.CommonController;
using EMConditions.Helpers;
using EMConditions.Session.Views;
using PlugInActions;
using PlugInActions.Interfaces;
using PlugInActions.Controllers;
using UEM;
using System.Windows.Forms;
using PropertyHelper = CommonClasses.PropertyHelper; 
using Action = UEM.Action;

namespace EMConditions.Session.Controllers
{
	class ClientScreenDepthController : IPlugInActionPage
	{
        private readonly ParentConsole m_parentConsole;
        /// <summary>
        /// Trackbar positions map to these strings by index, from 0 ("16 Colors") to 4 ("16 Million
        /// Colors"), so their order is the scale shown on both trackbars.
        /// </summary>
        private readonly string[] m_sColourDepth = {"16 Colors", "256 Colors", "32768 Colors", "65536 Colors", "16 Million Colors"};
		IsCachedController m_IsCachedController;
		object _Properties = null;
		ClientScreenDepthView _View = null;

        public ClientScreenDepthController( ParentConsole parentConsole)
        {
            m_parentConsole = parentConsole;
        }

		public void CreateView()
		{
			// With no properties set no view is created, and View then returns null.
			if (_Properties != null)
			{
				_View = new ClientScreenDepthView();
				BindControls();
				_View.TypeLabel.Text = Session.ClientColourScreenDepthActionTitle;
				_View.DescriptionLabel.Text = Session.ClientColourScreenDepthDescription;
				_View.Load += new EventHandler(_View_Load);
			}
		}

		public void DestroyView()
		{
            // Requires a view built by CreateView; the Load handler is detached before the view is
            // disposed.
            _View.Load -= _View_Load;
			_View.Dispose();
			_View = null;
		}

		public string PageName
		{
			get
			{
				return Session.ClientColourScreenDepthPageName;
			}
		}

		public object Properties
		{
			set
			{
				_Properties = value;
			}
		}

		public System.Windows.Forms.UserControl View
		{
			get
			{
				return _View;
			}
		}


		/// <summary>
		/// Handle changing the Operator type
		/// </summary>
		protected void Operator_EditValueChanged(object sender, EventArgs param )
		{
			// For a collection only its first element is read and written. With no action, min and
			// max stay 0, so the trackbar goes to the first position.
			Action theAction = null;
			int min = 0;
			int max = 0;

			if (_Properties is ActionBaseCollection)
			{
				theAction = (_Properties as ActionBaseCollection)[0] as Action;
			}
			else
			{
				theAction = _Properties as Action;
			}

			// If we have an action, we use this to set up the values in the parameters
			if (theAction != null)
			{
				ActionProperty colorDepthProperty = null;
				ActionProperty endColorDepthProperty = null;

				// The displayed description is turned back into a ConditionChoices value, and its
				// name is what gets stored in the property.
				theAction.ActionProperties["Operator"].Value = ConfigurationChoicesStrings.ChoiceFromDescription(_View.Operator.Text).ToString();
				colorDepthProperty = theAction.ActionProperties["ColourDepth"];
				endColorDepthProperty = theAction.ActionProperties["EndColourDepth"];
				// Converts the stored strings to trackbar positions; for example, "256 Colors"
				// gives 1 and "65536 Colors" gives 3.
				min = StringToOffset( colorDepthProperty.Value );
				max = StringToOffset( endColorDepthProperty.Value );
			}

			// This compares the displayed combo text with the literal "Between", not the stored
			// enum name.
			if ( _View.Operator.Text == "Between" )
			{
                _View.ShowEndColourDepth = true;
				_View.ColourDepthTrackBar2.Visible = true;
				_View.ColourDepthTrackBar1.Visible = false;
                // Assigning the range makes the range trackbar's ValueChanged handler write both
                // the start and end text boxes.
                TrackBarRange range = new TrackBarRange(min, max);
				_View.ColourDepthTrackBar2.Value = range;
			}	
			else
			{
                _View.ShowEndColourDepth = false;
				_View.ColourDepthTrackBar1.Visible = true;
				_View.ColourDepthTrackBar2.Visible = false;
				_View.ColourDepthTrackBar1.Value = min;
			}
		}


		private void BindControls()
		{
			Action theAction = PropertyHelper.GetActionFromProperties(_Properties, true);
			ActionProperty operatorProperty = null;
			ActionProperty colorDepthProperty = null;
			ActionProperty endColorDepthProperty = null;
            _View.ShowEndColourDepth = false;

            // Only the notification console replaces the two operand labels.
            if (m_parentConsole == ParentConsole.Notification)
            {
                _View.Operand1Label.Text = AMResources.ColorDepthLabel1Text;
                _View.Operand2Label.Text = AMResources.ColorDepthLabel2Text;
            }

            m_IsCachedController = new IsCachedController(_View.IsCached, theAction);

			// Each property is looked up or created with a default value: "Equal" for the operator
			// and "16 Colors" for both depths.
			operatorProperty = PropertyHelper.CreateProperty( theAction.ActionProperties, "Operator", "Equal" );	
			colorDepthProperty = PropertyHelper.CreateProperty( theAction.ActionProperties, "ColourDepth", "16 Colors" );
			endColorDepthProperty = PropertyHelper.CreateProperty( theAction.ActionProperties, "EndColourDepth", "16 Colors" ); 

			// These handlers are subscribed before the initial EditValue assignment below, so that
			// assignment can drive the trackbar and text updates.
			_View.ColourDepthTrackBar1.ValueChanged += new EventHandler(ColourDepthTrackBar1_ValueChanged);
			_View.ColourDepthTrackBar2.ValueChanged += new EventHandler(ColourDepthTrackBar2_ValueChanged);
            _View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
            _View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
            _View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Between));
            _View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.From));

            _View.Operator.EditValueChanged += Operator_EditValueChanged;

            // The stored operator name is converted to its id and then to the description that the
            // combo lists.
            _View.Operator.EditValue = ConfigurationChoicesStrings.Description(operatorProperty.Value.ConvertConditionChoicesStringToId());

			// OnPropertyChanged pushes every text change into the property right away, so text
			// written by the trackbar handlers reaches the action.
			_View.ColourDepth.DataBindings.Add("Text", colorDepthProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			_View.EndColourDepth.DataBindings.Add("Text", endColorDepthProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
		}

        
		private void ColourDepthTrackBar1_ValueChanged(object sender, EventArgs e)
		{
			// The trackbar position selects the string; for example, position 2 writes "32768
			// Colors".
			_View.ColourDepth.Text = m_sColourDepth[ _View.ColourDepthTrackBar1.Value ];
		}
		
		private void ColourDepthTrackBar2_ValueChanged(object sender, EventArgs e)
		{
            // The lower end of the range sets the start depth and the upper end sets the end
            // depth.
            _View.ColourDepth.Text = m_sColourDepth[_View.ColourDepthTrackBar2.Value.Minimum];
            _View.EndColourDepth.Text = m_sColourDepth[_View.ColourDepthTrackBar2.Value.Maximum];                           
		}

		void _View_Load(object sender, EventArgs e)
		{
			_View.ShowEndColourDepth = false;
		}

		/// <summary>
		/// find the array index based on the input string
		/// </summary>
		private int StringToOffset( string sValue )
		{
			// Only indices 0 to 3 are compared, and the loop leaves i at 4 when none of them
			// match. So "16 Million Colors" and any unlisted string both give 4; for example,
			// "foo" runs i through 0, 1, 2 and 3 and returns 4.
			int i =0;
			do
			{
				if ( sValue == m_sColourDepth[i])
					break;
			} while( ++i < 4);

            return i;
		}
	}
}
