using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments
{
	/// <summary>
	/// The CustomAction class.
	/// </summary>
	public sealed class CustomAction : IXmlSerializable
	{
		readonly CustomActionAccessor _accessor;

		internal CustomAction(CustomActionAccessor accessor) {
			_accessor = accessor;
		}

		internal CustomAction(string patchActedOn, CustomDeploymentAction actionType, string command) {
			// An id of -1 marks the action as not yet stored, so Save inserts it; the template id
			// -1 likewise means no template yet.
			_accessor = new CustomActionAccessor {
				CaActionID = -1,
				CaDeployTemplateID = -1,
				CaSFN = patchActedOn,

				CaActionType = (int)actionType,
				CaCommand = command
			};
		}

		/// <summary>
		/// Indicates which (pre-/post-) <see cref="CustomDeploymentAction"/> this instance represents.
		/// </summary>
		public CustomDeploymentAction ActionType {
			get { return (CustomDeploymentAction)_accessor.CaActionType; }
			set { _accessor.CaActionType = (int)value; }
		}
		/// <summary>
		/// Gets or sets the command.
		/// </summary>
		public string Command {
			get { return _accessor.CaCommand; }
			set { _accessor.CaCommand = value; }
		}
		/// <summary>
		/// Indicates with which DeploymentTemplate this instance is associated.
		/// </summary>
		public int DeploymentTemplateId {
			get { return _accessor.CaDeployTemplateID; }
			internal set { _accessor.CaDeployTemplateID = value; }
		}
		/// <summary>
		/// Identifies this CustomAction within the persistent data store.
		/// </summary>
		public int Id {
			get { return _accessor.CaActionID; }
		}
		/// <summary>
		/// Indicates if any data has been modified since instance was initialized
		/// with data.
		/// </summary>
		internal bool IsDirty {
			get { return _accessor.IsDirty(); }
		}

		/// <summary>
		/// Indicates which Microsoft Update or Third Party patch owns this action or, if
		/// <see cref="DeploymentTemplateId"/> is not Zero, this or a different patch within
		/// the same deployment template.
		/// </summary>
		public string PatchActedOn {
			get { return _accessor.CaSFN; }
			set { _accessor.CaSFN = value; }
		}

		/// <summary>
		/// No XML schema is provided; always returns null.
		/// </summary>
		public XmlSchema GetSchema() { return null; }

		/// <summary>
		/// Construct an instance of this type from an XML data source.
		/// </summary>
		public void ReadXml(XmlReader reader) {
			Argument.NotNull(reader, nameof(reader));
			_accessor.CaActionID = reader.GetAttributeAsInt32("id");
			_accessor.CaDeployTemplateID = reader.GetAttributeAsInt32("deployTemplateId");
			// A missing type attribute reads as 0.
			_accessor.CaActionType = reader.GetOptionalAttributeAsInt32("type") ?? 0;
			_accessor.CaSFN = reader.GetOptionalAttributeAsString("calvavexFileName");
			// The reader is returned to the element so ReadToDescendant searches its children
			// rather than starting from an attribute.
			reader.MoveToElement();  // in case we're on an attribute, move back
			reader.ReadToDescendant("command");
			// ReadElementContentAsString consumes the command element, leaving the reader on the
			// enclosing end tag that the next line reads past.
			_accessor.CaCommand = reader.ReadElementContentAsString();
			reader.ReadEndElement();
		}

		/// <summary>
		/// Serialize this instance to an XML writer.
		/// </summary>
		public void WriteXml(XmlWriter writer) {
			Argument.NotNull(writer, nameof(writer));
			writer.WriteAttributeString("id", XmlConvert.ToString(_accessor.CaActionID));
			writer.WriteAttributeString("deployTemplateId", XmlConvert.ToString(_accessor.CaDeployTemplateID));
			writer.WriteAttributeString("type", XmlConvert.ToString(_accessor.CaActionType));
			// The attribute is written only when set; ReadXml then reads it back as null.
			if (_accessor.CaSFN != null) writer.WriteAttributeString("calvavexFileName", _accessor.CaSFN);
			writer.WriteStartElement("command");
			// CDATA keeps the command text unescaped.
			writer.WriteCData(_accessor.CaCommand);
			writer.WriteEndElement();
		}

		static internal List<CustomAction> Bind(IList<CustomActionAccessor> accessors) {
			return accessors.Select(accessor => new CustomAction(accessor)).ToList();
		}

		internal void Delete(Connection connection) {
			// Only stored actions (positive id) are deleted; an unsaved one is a no-op.
			if (_accessor.CaActionID > 0) {
				var ca = new CustomActionPersistManager(connection);
				ca.DeleteObject(new CustomActionKey(_accessor.CaActionID));
			}
		}

		internal void Save(Connection connection) {
			// Any id below 1 is treated as new and inserted; a stored action is updated only when
			// its data changed, otherwise nothing is written.
			if (_accessor.CaActionID < 1) {
				var ca = new CustomActionPersistManager(connection);
				ca.InsertObject(_accessor);
			} else if(_accessor.IsDirty()) {
				var ca = new CustomActionPersistManager(connection);
				ca.UpdateObject(new CustomActionKey(_accessor.CaActionID), _accessor);
			}
		}
	}
}
