namespace MELRERO.Engines.HypervisorPatch.Data
{
   using System;
   using System.Globalization;
   using System.Text;
   using System.Xml;
   using System.Xml.Schema;
   using System.Xml.Serialization;
   using MELRERO.Core;
   using MELRERO.Engines.HypervisorPatch.Data.Properties;

   /// <summary>
   /// A hypervisor error description.
   /// </summary>
   public sealed class HypervisorError :
      IXmlSerializable
   {
      /// <summary>
      /// The errorClass attribute is written back unchanged. It is null when the source had none.
      /// </summary>
      private readonly string _class;

      /// <summary>
      /// The code of the error.
      /// </summary>
      private readonly HypervisorOperationStatusCode _code;

      /// <summary>
      /// The description of the error.
      /// </summary>
      private readonly string _description;

      /// <summary>
      /// The message of the error.
      /// </summary>
      private readonly string _message;

      /// <summary>
      /// Additional properties of the error.
      /// </summary>
      private readonly PropertyBag _properties;

      /// <summary>
      /// Initializes a new instance of the <see cref="HypervisorError" /> class.
      /// </summary>
      /// <param name="errorClass">The error class.</param>
      /// <param name="code">The error code.</param>
      /// <param name="description">The description.</param>
      /// <param name="message">The message.</param>
      public HypervisorError(
         string errorClass,
         HypervisorOperationStatusCode code,
         string description,
         string message)
      {
         _class = errorClass;
         _code = code;
         _description = description;
         _message = message;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="HypervisorError" /> class from xml.
      /// </summary>
      /// <param name="reader">The xml reader.</param>
      /// <exception cref="System.ArgumentNullException">reader</exception>
      public HypervisorError(XmlReader reader)
      {
         Argument.NotNull(reader, "reader");

         try
         {
            // This reads until the end of the supplied reader, so the caller should pass a subtree
            // reader scoped to a single error.
            bool advanced = false;
            while (advanced || reader.Read())
            {
               advanced = false;
               if (reader.NodeType == XmlNodeType.Element)
               {
                  string itemName = reader.Name;
                  if (string.CompareOrdinal(itemName, "error") == 0)
                  {
                     _class = reader.GetAttribute("errorClass");
                  }
                  else if (string.CompareOrdinal(itemName, "errorCode") == 0)
                  {
                     _code = ParseStatusCode(reader);
                     advanced = true;
                  }
                  else if (string.CompareOrdinal(itemName, "errorDesc") == 0)
                  {
                     _description = reader.ReadElementString();
                     advanced = true;
                  }
                  else if (string.CompareOrdinal(itemName, "msg") == 0)
                  {
                     _message = reader.ReadElementString();
                     advanced = true;
                  }
                  else if (string.CompareOrdinal(itemName, "problemset") == 0)
                  {
                     // The problemset element only replaces the message. Its children are then
                     // visited as ordinary elements.
                     _message = Resources.ProblemSet;
                  }
                  else if (string.CompareOrdinal(itemName, "problem") == 0)
                  {
                     if (_properties == null)
                     {
                        _properties = new PropertyBag();
                     }

                     // The property key is always "problem", so when there are several problems
                     // only the last one is kept.
                     _properties.AddOrUpdate(itemName, reader.ReadElementString());
                     advanced = true;
                  }
                  else
                  {
                     if (_properties == null)
                     {
                        _properties = new PropertyBag();
                     }

                     _properties.AddOrUpdate(itemName, reader.ReadElementString());
                     advanced = true;
                  }
               }
            }
         }
         catch (XmlException)
         {
            _code = HypervisorOperationStatusCode.ParsingError;
            _description = Resources.ParsingError;
            _message = Resources.ParsingError;
         }
      }

      /// <summary>
      /// Gets the code of the error.
      /// </summary>
      public HypervisorOperationStatusCode Code
      {
         get { return _code; }
      }

      /// <summary>
      /// Gets the description of the error.
      /// </summary>
      public string Description
      {
         get { return _description; }
      }

      /// <summary>
      /// Gets the message of the error.
      /// </summary>
      public string Message
      {
         get { return _message; }
      }

      /// <summary>
      /// Gets additional properties of the error.
      /// </summary>
      public PropertyBag Properties
      {
         get { return _properties; }
      }

      /// <summary>
      /// Returns a string that represents the error description, message and additional information.
      /// </summary>
      /// <returns>
      /// A string that represents the current object.
      /// </returns>
      public string Details()
      {
         // This still formats when Description or Message is null, producing empty text.
         var builder = new StringBuilder(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Description, Message));
         if (Properties != null)
         {
            foreach (var property in Properties)
            {
               builder.AppendFormat(CultureInfo.CurrentCulture, "{0}  {1}: {2}", Environment.NewLine, property.Key, property.Value);
            }
         }

         return builder.ToString();
      }

      /// <summary>
      /// Returns a <see cref="String" /> that represents this instance.
      /// </summary>
      /// <returns>
      /// A <see cref="String" /> that represents this instance.
      /// </returns>
      public override string ToString()
      {
         return Description;
      }

      /// <summary>
      /// Parses the status code.
      /// </summary>
      /// <param name="reader">The reader.</param>
      /// <returns>The status code value.</returns>
      private static HypervisorOperationStatusCode ParseStatusCode(XmlReader reader)
      {
         int exitCode;
         // This parses with the current culture. A numeric value that does not match any defined
         // status code is cast through anyway, without validation.
         if (!int.TryParse(reader.ReadElementString(), out exitCode))
         {
            return HypervisorOperationStatusCode.UnknownError;
         }

         return (HypervisorOperationStatusCode)exitCode;
      }

      #region IXmlSerializable Members

      /// <summary>
      /// Schema retrieval is not supported.
      /// </summary>
      /// <returns>Never returns.</returns>
      public XmlSchema GetSchema()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Reading into an existing instance is not supported.
      /// </summary>
      /// <param name="reader">The reader.</param>
      public void ReadXml(XmlReader reader)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Writes the xml representation for this instance of HypervisorOperationError.
      /// </summary>
      /// <param name="writer">The writer.</param>
      public void WriteXml(XmlWriter writer)
      {
         Argument.NotNull(writer, "writer");

         writer.WriteStartElement("error");
         writer.WriteAttributeString("errorClass", _class);
         writer.WriteElementString("errorCode", XmlConvert.ToString((int)_code));
         writer.WriteElementString("errorDesc", _description);
         // Properties are written between errorDesc and msg. Keys must be valid XML names, as they
         // are when they come from the parsed element names.
         if (_properties != null)
         {
            foreach (var property in _properties)
            {
               writer.WriteElementString(property.Key, property.Value.ToString());
            }
         }

         writer.WriteElementString("msg", _message);

         writer.WriteEndElement(); // error
      }

      #endregion IXmlSerializable Members
   }
}
