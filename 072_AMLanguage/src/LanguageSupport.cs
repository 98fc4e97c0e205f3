/*
 * Looks up localized strings in the assembly's embedded resource set and replaces branding
 * placeholders before returning them. A static instance serves the internal Get helper, and its
 * construction sets the shared build tag that the branding step appends to full product names.
 * Unknown keys come back marked rather than null.
 */
using System.IO;
using System.Resources;
using System.Reflection;

namespace AM.Language
{
    public class LanguageSupport
    {

	private readonly ResourceManager m_resources;

        public LanguageSupport()
        {
            m_resources = new ResourceManager("AM.Language.Resources", Assembly.GetExecutingAssembly());
            // The tag is computed once; the empty string marks it as done even when no tag is
            // found.
            if (_buildTag == null)
	    {
                _buildTag = string.Empty;
	    	string productName = GetAssemblyAttribute<System.Reflection.AssemblyProductAttribute>(a => a.Product);
    		if (productName.EndsWith(")", System.StringComparison.Ordinal))
		{
	 	    // For a product named "Tool (Beta)", pos is the index of '(', so the tag becomes "
	 	    // (Beta)".
	 	    int pos = productName.LastIndexOf('(');
		    if (pos != -1)
		      {
			_buildTag = productName.Substring(pos, (productName.Length - pos));
			_buildTag = " " + _buildTag;
		      }
		}
	    }
        }

        public Stream GetStream(string objName)
        {
            return typeof(LanguageSupport).Assembly.GetManifestResourceStream(objName);
	    }

        public string GetString(string placeholder)
        {
            return FindTranslation(placeholder);
	    }

        private static readonly LanguageSupport _instance = new LanguageSupport();

        internal static string Get(string placeholder)
        {
            return _instance.GetString(placeholder);

	}
    	private static string GetAssemblyAttribute<T>(System.Func<T, string> value) where T : System.Attribute
    	{
	    T attribute = (T)System.Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
	    return value.Invoke(attribute);
	}

        private string FindTranslation(string placeholder)
        {
	    string value = m_resources.GetString(placeholder);
	    if (value == null)
	    {
		     // A missing key such as "Title" returns "!Title!", so gaps show up in the UI.
		     value = "!" + placeholder + "!";
		    }
	    else
	    {
		value = TranslateBranding(value);
	    }

	    return value;
    	}
	
	private static string _buildTag;

	private string TranslateBranding(string s)
    	{
	     s = s.Replace("{OldProductNameShort}", "Application Manager");
	     // Only the full-name placeholders get the build tag; the short forms stay bare.
	     s = s.Replace("{OldProductName}", "Application Manager" + _buildTag);
	     s = s.Replace("{OldCompanyName}", "ValroTro");
	     s = s.Replace("{ProductNameShort}", "Application Control");
	     s = s.Replace("{ProductName}", "Application Control" + _buildTag);
	     s = s.Replace("{CompanyName}", "Quamenia");

	     return s;
	}
    }
}
