using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CommonDialogs.ExceptionHandling;
using UIFramework.Help;

namespace PlugInActions.HelpLinks
{
    /// <summary>
    /// Help links are read once from the embedded HelpLinks.xml. Each value must have the form
    /// file::topic.
    /// </summary>
    [HelpLink("\\Base")]
    public static class HelpLink
    {
        private static bool m_initialised;
        private static Dictionary<string, string> m_links;
        private static string m_DefaultLink;
        private static readonly string DocsIndividualFileNotFound = "Environment Manager was unable to open the following help file: \r\n{0}\r\nPlease ensure the file exists and a web browser is installed. Reinstalling the latest Environment Manager documentation may resolve this problem.";
        private static readonly string EmProductNameShort = "Environment Manager"; 
        private static readonly object m_LockObject = new object();
        private static string _helpFileDirectory = string.Empty;
        private static string _helpFilePath = string.Empty;

        /// <summary>
        /// Gets or sets the default link name.
        /// </summary>
        public static string DefaultLink
        {
            get
            {
                return m_DefaultLink;
            }
            set
            {
                lock (m_LockObject)
                {
                    m_DefaultLink = value;
                }
            }
        }

        /// <summary>
        /// Look up an element using the specified friendly element name, and return the corresponding topic and 
        /// help file name.
        /// </summary>
        /// <param name="elementName">The friendly element name to search for. This name must be unique within the application.</param>
        /// <param name="topic">The topic to return as a result of the friendly name look-up</param>
        /// <param name="helpFile">The help file to which the comparable topic refers</param>
        /// <returns>True if the topic was found and the associated details returned; otherwise false</returns>
        public static bool LookUpLink(string elementName, out string topic, out string helpFile)
        {
            bool result = false;
            topic = string.Empty;
            helpFile = string.Empty;

            // The first call loads the table. Later calls reuse it, even if the resource was
            // missing.
            if (!m_initialised)
            {
                LoadLinks();
            }

            string linkName;
            // An unknown name, or a LinkItem with no LinkName attribute, falls back to the
            // \Default entry.
            m_links .TryGetValue(elementName, out linkName);
            if (string.IsNullOrEmpty(linkName))
            {
                m_links.TryGetValue(@"\Default", out linkName);
            }

            // if a match was found in our links, extract the file and topic name and return them
            if (!string.IsNullOrEmpty(linkName))
            {
                string[] splits = { "::" };
                // Exactly one "::" is required. "Guide.chm::start.htm" gives helpFile "Guide.chm"
                // and topic "start.htm". Zero or two separators return false and leave both
                // outputs empty.
                string[] fileAndTopic = linkName.Split(splits, StringSplitOptions.None);
                if (fileAndTopic.Length == 2)
                {
                    helpFile = fileAndTopic[0];
                    topic = fileAndTopic[1];
                    result = true;
                }
            }
            return result;
        }

        public static bool DisplayHelpByLink(Control parent, string linkName)
        {
            string helpFile; // CHM File name
            string topic; // Topic within that file
            string webHelpDir; // Dir for a web help file

            // Load the base file
            LookUpLink(@"\Base", out webHelpDir, out helpFile);

            // now load the name 
            LookUpLink(linkName, out topic, out helpFile);

            // The topic part of the \Base entry serves as the folder and the topic part of the
            // named entry as the page. "Docs" and "a.htm" give "Docs/a.htm" in quotes. Lookup
            // results are ignored, so a missing entry leaves that part empty.
            string filePath = string.Format(@"""{0}/{1}""", webHelpDir, topic);
            try
            {
                // Only Win32Exception is caught and shown; any other exception reaches the caller.
                Process.Start(filePath);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                string msg = DocsIndividualFileNotFound;
                string caption = EmProductNameShort;                

                msg = string.Format(msg, filePath); 
                ExtendedMessageBoxController.Show(parent, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);               
            }
            // Returns true even when the error message was shown instead.
            return true;
        }

        public static bool InitFormHelpLinks(Control form, HelpProvider helpProvider)
        {
            // Keys are built as \FormName\ControlName for every control in the tree.
            return InitFormHelpHelper(form, helpProvider, form.Name);
        }

        private static void LoadLinks()
        {
            // The resource name is scoped by the namespace of HelpLink, giving
            // PlugInActions.HelpLinks.HelpLinks.xml.
            m_links = new System.Collections.Generic.Dictionary<string, string>()
            ;
            // get a stream to read the resource from the assembly
            using (Stream stream = typeof(HelpLink).Assembly.GetManifestResourceStream(typeof(HelpLink), "HelpLinks.xml"))
            {
                // Without the resource the table stays empty and every lookup returns false.
                if (stream != null)
                {
                    // read the manifest resource pointing to the help file
                    using (XmlTextReader reader = new XmlTextReader(stream))
                    {
                        // With no resolver, DTDs and external entities in the resource are not
                        // fetched.
                        reader.XmlResolver = null;
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                // Element and attribute names are matched case-sensitively.
                                if (string.Equals(reader.Name, "LinkItem"))
                                {
                                    string elementName = reader.GetAttribute("ElementName");
                                    string hrefAttrib = reader.GetAttribute("LinkName");
                                    if (!string.IsNullOrEmpty(elementName))
                                    {
                                        // A repeated ElementName makes Add throw
                                        // ArgumentException, so names must be unique in the file.
                                        m_links.Add(elementName, hrefAttrib);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Set even when no resource was found, so loading is never retried.
            m_initialised = true;
        }

        private static bool InitFormHelpHelper(Control ctl, HelpProvider helpProvider, string formName)
        {
            bool valid = true;
            bool showHelpForControl = false;
            string topic;
            string helpFile;

            // For example, "\MainForm\okButton".
            string controlHelpName = @"\" + formName + @"\" + ctl.Name;
            if (ctl.Name != string.Empty && LookUpLink(controlHelpName, out topic, out helpFile))
            {
                showHelpForControl = true;
                // The first matching control fixes HelpNamespace. A later control whose file part
                // differs gets no help and makes the result false.
                if (helpProvider.HelpNamespace == null)
                {
                    helpProvider.HelpNamespace = helpFile;
                }
                else if (helpProvider.HelpNamespace != helpFile)
                {
                    showHelpForControl = false;
                    valid = false;
                }

                if (showHelpForControl)
                {
                    // The part before "::" becomes the namespace and the part after it the
                    // keyword, with topic navigation.
                    helpProvider.SetHelpKeyword(ctl, topic);
                    helpProvider.SetShowHelp(ctl, true);
                    helpProvider.SetHelpNavigator(ctl, HelpNavigator.Topic);
                }
            }

            if (!showHelpForControl)
            {
                // Controls without a usable entry have any earlier help setting cleared.
                helpProvider.ResetShowHelp(ctl);
            }

            // Now iterate through all child controls (if any)
            foreach (Control child in ctl.Controls)
            {
                // Children are always visited, including those under unnamed controls. One
                // mismatch anywhere in the tree yields false.
                valid &= InitFormHelpHelper(child, helpProvider, formName);
            }

            return valid;
        }

        public static string LinkFromAttribute(object obj)
        {
            string linkName = string.Empty;

            // Inherited attributes count. Only the first one returned is used, and the result is
            // empty when there is none.
            object[] o = obj.GetType().GetCustomAttributes(typeof(HelpLinkAttribute), true);
            if (o.Length > 0)
            {
                linkName = (o[0] as HelpLinkAttribute).LinkName;
            }
            return linkName;
        }

        public static bool DisplayHelpByAttribute(Control parent)
        {
            return DisplayHelpByAttribute(parent, parent);
        }

        public static bool DisplayHelpByAttribute(Control parent, object obj)
        {
            bool result = false;
            string linkName = LinkFromAttribute(obj);
            // Without a HelpLinkAttribute no help is shown and false is returned.
            if (linkName != string.Empty)
            {
                result = DisplayHelpByLink(parent, linkName);
            }
            return result;
        }
    }
}
