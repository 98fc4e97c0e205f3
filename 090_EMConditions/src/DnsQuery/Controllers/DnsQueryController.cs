/*
 * Lets a page offer the domain name query types in a combo box and keep the chosen one in the
 * action property "NameResolutionType". ConfigureDnsQueryControl fills the list and binds the
 * combo to a private notifying object. It then creates or reads the property and subscribes, so
 * each later change of CurrentQuery writes its enum name back. RemoveEvents drops that
 * subscription. GetDomianName separately converts a dotted domain name to another name form
 * through the ADSI name translation object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EMConditions.DnsQuery.Helpers;
using EMConditions.DnsQuery.Interfaces;
using PlugInActions.Controllers;
using UEM;
using activedstypelib;
using CommonClasses;

namespace EMConditions.DnsQuery.Controllers
{
    public class DnsQueryController : ValidPage
    {
        private DnsQueryConfiguration _dnsQueryConfig;
        private ActionProperty _dnsQueryConfiguration;

        protected DomainNameQuery CurrentQuery => _dnsQueryConfig.CurrentQuery;

        public string GetDomianName(string path)
        {
            IADsNameTranslate nameTranslate = new NameTranslateClass();
            nameTranslate.Init(1, path);
            var splitting = path.Split('.');
            var finalString = "";
            // Builds a distinguished name from the dotted parts; "corp.example.com" becomes
            // "DC=corp,DC=example,DC=com," and the trailing comma is cut off below.
            foreach (var str in splitting)
            {
                finalString += "DC=" + str + ",";
            }

            nameTranslate.Set(8, finalString.Remove(finalString.Length - 1));
            // Backslashes are removed from the translated name before it is returned.
            return nameTranslate.Get(3).Replace("\\", "");
        }

        protected void ConfigureDnsQueryControl(IDnsQueryView view, UEM.Action action)
        {
            _dnsQueryConfig = new DnsQueryConfiguration();

            BuildDnsQuery(view);
            BindDnsQueryCombo(view);

            // The default passed in is the name of the enum's zero value, because _dnsQueryConfig
            // was just created and CurrentQuery is unset.
            _dnsQueryConfiguration = PropertyHelper.CreateProperty(action.ActionProperties, "NameResolutionType", _dnsQueryConfig.CurrentQuery.ToString());
            // Unknown or unparsable stored text falls back to DNS; this assignment fires
            // PropertyChanged before the handler is attached, so loading does not rewrite the
            // property.
            _dnsQueryConfig.CurrentQuery = DomainNameQueryOptions.ParseDomainNameQuery(_dnsQueryConfiguration.Value);
            _dnsQueryConfig.PropertyChanged += OnPropertyChanged;
        }

        protected void RemoveEvents()
        {
            _dnsQueryConfig.PropertyChanged -= OnPropertyChanged;
        }

        private void BindDnsQueryCombo(IDnsQueryView view)
        {
            view.DnsQueryDataBindings.Add(new QueryBinding("EditValue", _dnsQueryConfig, "CurrentQuery", true, DataSourceUpdateMode.OnPropertyChanged));
        }

        private void BuildDnsQuery(IDnsQueryView view)
        {
            var query = new System.Collections.Generic.List<DnsQueryComboData>();
            foreach (var type in Enum.GetValues(typeof(DomainNameQuery)))
            {
                query.Add(new DnsQueryComboData((DomainNameQuery)type));
            }

            view.AddDnsQueryOptionsItems(query.ToArray());
        }

        /// <summary>
        /// Stores the enum name, for example "Windows", which ParseDomainNameQuery can read back.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _dnsQueryConfiguration.Value = _dnsQueryConfig.CurrentQuery.ToString();
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged, which lets the
        /// binding and the controller's handler react.
        /// </summary>
        private class DnsQueryConfiguration : INotifyPropertyChanged
        {
            private DomainNameQuery _CurrentQuery;

            public event PropertyChangedEventHandler PropertyChanged;

            public DomainNameQuery CurrentQuery
            {
                get => _CurrentQuery;

                set
                {
                    _CurrentQuery = value;
                    NotifyPropertyChanged("CurrentQuery");
                }
            }

            private void NotifyPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = PropertyChanged;

                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }
    }
}
