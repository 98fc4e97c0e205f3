using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Helpers for the product's scheduled tasks: registration stamps, trigger fixes, and the COM
	/// handler command that the scheduler service's task handler runs.
	/// </summary>
	/// <remarks>
	/// The command is the handler's Data: &lt;task&gt;&lt;method type="Type,Assembly" name="Method"
	/// a1="..." a2null=""/&gt;&lt;/task&gt;. The handler calls the public static method that takes the
	/// arguments in order plus a CancellationToken and returns Task&lt;int&gt;.
	/// </remarks>
	public static class ProtectTaskScheduler
	{
		/// <summary>The class identifier of the scheduler service's COM task handler.</summary>
		public static readonly Guid TaskHandlerClassId = new Guid("E0AD57F1-8F17-4CC1-A67A-FC24E2BE5777");

		public static void ApplyWindows2012Fix(Trigger trigger)
		{
			if (trigger == null)
				throw new ArgumentNullException(nameof(trigger));
			trigger.ApplyWindows2012Fix();
		}

		/// <summary>Returns the arguments of the command, in order; a null argument is <see langword="null"/>.</summary>
		public static string[] ExtractComHandlerCommandArguments(this ComHandlerAction action)
		{
			if (action == null)
				throw new ArgumentNullException(nameof(action));

			var arguments = new List<string>();
			using (var textReader = new StringReader(action.Data ?? string.Empty))
			using (XmlReader reader = XmlReader.Create(textReader))
			{
				reader.MoveToContent();
				if (reader.Name != "task" || !reader.Read() || reader.NodeType != XmlNodeType.Element || reader.Name != "method")
					throw new InvalidOperationException(Properties.Resources.InvalidData);

				// The first two attributes are the type and the method name.
				if (reader.MoveToFirstAttribute() && reader.MoveToNextAttribute())
				{
					while (reader.MoveToNextAttribute())
						arguments.Add(reader.Name.EndsWith("null", StringComparison.Ordinal) ? null : reader.Value);
				}
			}
			return arguments.ToArray();
		}

		public static void SetComHandlerCommand(this ComHandlerAction action, Type type, string methodName, params object[] arguments)
		{
			if (type == null)
				throw new ArgumentNullException(nameof(type));
			SetComHandlerCommand(action, type.FullName + "," + type.Assembly.GetName().Name, methodName, arguments);
		}

		/// <summary>Points the action at the task handler, with a command naming the static method <paramref name="methodName"/> of <paramref name="typeName"/>.</summary>
		public static void SetComHandlerCommand(this ComHandlerAction action, string typeName, string methodName, params object[] arguments)
		{
			if (action == null)
				throw new ArgumentNullException(nameof(action));
			if (string.IsNullOrEmpty(typeName))
				throw new ArgumentNullException(nameof(typeName));
			if (string.IsNullOrEmpty(methodName))
				throw new ArgumentNullException(nameof(methodName));

			var output = new StringBuilder(256);
			var settings = new XmlWriterSettings { OmitXmlDeclaration = true, NewLineHandling = NewLineHandling.None };
			using (XmlWriter writer = XmlWriter.Create(output, settings))
			{
				writer.WriteStartElement("task");
				writer.WriteStartElement("method");
				writer.WriteAttributeString("type", typeName);
				writer.WriteAttributeString("name", methodName);
				for (int i = 0; arguments != null && i < arguments.Length; i++)
				{
					string name = "a" + (i + 1).ToString(CultureInfo.InvariantCulture);
					if (arguments[i] == null)
						writer.WriteAttributeString(name + "null", string.Empty);
					else
						writer.WriteAttributeString(name, ToText(arguments[i]));
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}

			action.ClassId = TaskHandlerClassId;
			action.Data = output.ToString();
		}

		/// <summary>Stamps the task with the current user as author and the time of registration.</summary>
		public static void SetRegistrationInfo(RegistrationInfo registrationInfo)
		{
			SetRegistrationInfo(registrationInfo, null);
		}

		public static void SetRegistrationInfo(RegistrationInfo registrationInfo, string author)
		{
			if (registrationInfo == null)
				throw new ArgumentNullException(nameof(registrationInfo));
			registrationInfo.SetRegistrationInfo(author);
		}

		/// <summary>Dates are written in round-trip form and numbers in the invariant culture, as the handler reads them.</summary>
		private static string ToText(object value)
		{
			if (value is DateTime dateTime)
				return XmlConvert.ToString(dateTime, XmlDateTimeSerializationMode.RoundtripKind);
			if (value is bool flag)
				return flag ? bool.TrueString : bool.FalseString;
			if (value is IFormattable formattable)
				return formattable.ToString(null, CultureInfo.InvariantCulture);
			return value.ToString();
		}
	}
}
