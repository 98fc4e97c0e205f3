/*
 * Holds one group description string and raises PropertyChanged when it changes, so a text box
 * bound to it and the code reading it stay in step.
 */
using System.ComponentModel;

namespace EMConditions.IfCondition.Controllers
{
    /// <summary>
    /// The description of the If/Else group being edited, bindable to the description panel.
    /// </summary>
    public class GroupDescriptionDataController : INotifyPropertyChanged
    {
        private string _GroupDescription;

        public GroupDescriptionDataController(string groupDescription)
        {
            // Null becomes empty, so the property never starts as null.
            _GroupDescription = groupDescription ?? string.Empty;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string GroupDescription
        {
            get { return _GroupDescription; }
            set
            {
                // Equal text raises nothing, so a two-way binding does not react to its own write.
                if (_GroupDescription == value)
                {
                    return;
                }

                _GroupDescription = value ?? string.Empty;
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs("GroupDescription"));
                }
            }
        }
    }
}
