/*
 * Builds a small panel with the If description and group description text boxes and wires each to
 * its data. The group box binds two-way to the GroupDescriptionDataController. The description box
 * is handed to the general page, which supplies its binding, the error provider's data source and
 * a validity result that is passed on to the expression page. Description reads the box directly,
 * while GroupDescription reads the data controller.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

namespace EMConditions.IfCondition.Controllers
{
    /// <summary>
    /// The description panel of the If condition's expression page: the description of the If
    /// (bound through the general page, which checks it and tells the expression page whether it
    /// is valid) and the description of its If/Else group.
    /// </summary>
    public class IfDescriptionController : IDescriptionPanel
    {
        private readonly GroupDescriptionDataController _GroupData;
        private readonly UserControl _View;
        private readonly TextEdit _DescriptionEdit;
        private readonly TextEdit _GroupDescriptionEdit;
        private readonly DXErrorProvider _ErrorProvider;

        public IfDescriptionController(IGeneralPageDataBinding generalPage, IExpressionBuilderPage expressionBuilderPage, GroupDescriptionDataController groupData)
        {
            // groupData must not be null, because it is read when the group box is filled below.
            _GroupData = groupData;

            _View = new XtraUserControl { Name = "IfDescriptionView", Size = new Size(636, 70) };
            _DescriptionEdit = new TextEdit { Name = "descriptionEdit", Location = new Point(150, 6), Size = new Size(470, 22) };
            _DescriptionEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _GroupDescriptionEdit = new TextEdit { Name = "groupDescriptionEdit", Location = new Point(150, 36), Size = new Size(470, 22) };
            _GroupDescriptionEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _View.Controls.Add(new LabelControl { Name = "descriptionLabel", Text = Resource.DescriptionLabel, Location = new Point(8, 9), Size = new Size(140, 17) });
            _View.Controls.Add(_DescriptionEdit);
            _View.Controls.Add(new LabelControl { Name = "groupDescriptionLabel", Text = Resource.GroupDescriptionLabel, Location = new Point(8, 39), Size = new Size(140, 17) });
            _View.Controls.Add(_GroupDescriptionEdit);
            // The error provider is attached to the panel, so its marks show on the panel's
            // editors once the general page supplies a data source.
            _ErrorProvider = new DXErrorProvider(_View);

            // Copies the current text before binding. OnPropertyChanged then writes every edit
            // back at once, and the controller's PropertyChanged updates the box in the other
            // direction.
            _GroupDescriptionEdit.Text = _GroupData.GroupDescription;
            _GroupDescriptionEdit.DataBindings.Add("Text", _GroupData, "GroupDescription", false, DataSourceUpdateMode.OnPropertyChanged);

            // Without a general page the description box stays unbound, and the expression page
            // never receives a validity result.
            if (generalPage != null)
            {
                generalPage.DataBindDescription(
                    Resource.DescriptionError,
                    binding => _DescriptionEdit.DataBindings.Add(binding),
                    dataSource => _ErrorProvider.DataSource = dataSource,
                    valid =>
                    {
                        // The validity result is dropped when there is no expression page.
                        if (expressionBuilderPage != null)
                        {
                            expressionBuilderPage.DescriptionValid = valid;
                        }
                    });
            }
        }

        public string Description
        {
            get { return _DescriptionEdit.Text; }
        }

        public string GroupDescription
        {
            get { return _GroupData.GroupDescription; }
        }

        public UserControl View
        {
            get { return _View; }
        }
    }
}
