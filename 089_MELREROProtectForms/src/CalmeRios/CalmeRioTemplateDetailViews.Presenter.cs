/*
 * Converts script template parameters between XML text and parameter lists, and shows a modal
 * editor for one template. SerializeParameters writes a "parameters" root containing each item's
 * XML. ParseTemplateParameters reads "parameter" elements back out of such text.
 */
using DevExpress.XtraEditors;
using MELRERO.Core;
using MELRERO.UI.Controllers.CalmeRios;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MELRERO.Protect.Forms.CalmeRios
{
	/// <summary>Handles templates for scripts.</summary>
	internal static class CalmeRioTemplatePresenter
	{
		/// <summary>Presents the editor for a script.</summary>
		internal static void EditCalmeRioTemplate(IWin32Window owner, CalmeRioTemplateDetails details)
		{
			using var editor = new CalmeRioTemplateEditor(details);
			editor.ShowDialog(owner);
			editor.Close();
		}

		/// <summary>Parses the template parameters, if any.</summary>
		internal static List<MELRERO.Engines.PowerShell.ScriptParameter> ParseTemplateParameters(CalmeRioTemplateDetails template)
		{
			var parameters = new List<MELRERO.Engines.PowerShell.ScriptParameter>();
			// Null or empty text yields an empty list without any XML parsing.
			if (string.IsNullOrEmpty(template.Parameters))
			{
				return parameters;
			}
			
			try
			{
				using var stream = new MemoryStream(Encoding.UTF8.GetBytes(template.Parameters));
				using var reader = XmlReader.Create(stream);
				// The first "parameter" is found at any depth, but after that only its siblings
				// are read.
				if (reader.ReadToDescendant("parameter"))
				{
					do
					{
						var parameter = new MELRERO.Engines.PowerShell.ScriptParameter();
						parameter.ReadXml(reader);
						parameters.Add(parameter);
					} while (reader.ReadToNextSibling("parameter"));
				}
			}
			catch (XmlException ex)
			{
				// The parameters read before the bad XML are kept and returned. For example, two
				// valid elements followed by broken markup give a two-item list.
				Trace.Out().Error(ex, "Invalid parameter XML stored in template record");
			}

			return parameters;
		}

		internal static string SerializeParameters(ICollection<ScriptParameterViewItem> parameters)
		{
			if (parameters.Count == 0)
			{
				// An empty string is what ParseTemplateParameters treats as having no parameters.
				return string.Empty;
			}
			
			var parameterBuilder = new StringBuilder();
			// Leaving the writer's using block flushes it, so the builder is complete before
			// ToString.
			using (var writer = XmlWriter.Create(parameterBuilder, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				writer.WriteStartElement("parameters");
				foreach (var param in parameters)
				{
					var to = new MELRERO.Engines.PowerShell.ScriptParameter(param.Parameter, param.Description, param.DefaultValue);
					// Value is set separately because the constructor takes only the name,
					// description and default value.
					to.Value = param.Value;
					to.WriteXml(writer);
				}
				writer.WriteEndElement();
			}

			return parameterBuilder.ToString();
		}
	}
}
