/*
 * A named options record with a default, a file name and the current options text. Changed is
 * raised only when that text actually changes.
 */
namespace ParseLibrary.Interfaces
{
    public class ConfigurableOptions : IConfigurableOptions
    {
        public string DefaultOptions
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }
        private string options;
        public string Options
        {
            get
            {
                return options;
            }
            set
            {
                // String inequality is ordinal, so assigning an equal string again raises no
                // event.
                if(options != value )
                {
                    options = value;
                    Changed?.Invoke(this);
                }
            }
        }

        public event OptionsChangedDelegate Changed;
    }
}
