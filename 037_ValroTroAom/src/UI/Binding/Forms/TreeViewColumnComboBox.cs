using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValroTro.Aom.Schema.Structures;

namespace ValroTro.Aom.UI.Binding.Forms
{
	/// <summary>
	/// Static helpers that fill a grid combo-box column from an enumeration in the static schema.
	/// </summary>
	public class TreeViewColumnComboBox
	{
		/// <summary>
		/// Binds a <see cref="DataGridViewComboBoxColumn"/> to an <see cref="AomEnumeration"/>
		/// so that its value members correspond to the keys of the enumeration's identifiers,
		/// and its display members correspond to the <see cref="AomEnumerationIdentifier.Value"/>
		/// of its members.
		/// </summary>
		/// <param name="enumerationSchemaName">The <see cref="AomEnumeration.SchemaName"/> of the <see cref="AomEnumeration"/> to bind to.</param>
		/// <param name="comboColumn">The <see cref="DataGridViewComboBoxColumn"/> to bind to the enumeration.</param>
		public static void BindDataSourceToStringEnumerationHelper(
			ValroTro.Aom.Schema.Definition schema,
			string enumerationSchemaName, DataGridViewComboBoxColumn comboColumn)
		{
			if (schema == null) { throw new ArgumentNullException("schema"); }
			if (enumerationSchemaName == null) { throw new ArgumentNullException("enumerationSchemaName"); }
			if (comboColumn == null) { throw new ArgumentNullException("comboColumn"); }

			AomEnumeration aomEnum;
			// An unknown enumeration name gives ArgumentOutOfRangeException here, not
			// KeyNotFoundException.
			if (!schema.GetStaticSchema().Enumerations.TryGetValue(enumerationSchemaName, out aomEnum))
			{
				throw new ArgumentOutOfRangeException("enumerationName");
			}

			// Each pair's Key is the identifier key and its Value is the identifier's Value text.
			// DisplayMember and ValueMember below name these pair properties.
			List<KeyValuePair<string, string>> valueDescriptionMap = new List<KeyValuePair<string, string>>();

			foreach (var kvp in aomEnum.Identifiers)
			{
				valueDescriptionMap.Add(new KeyValuePair<string, string>(kvp.Key, kvp.Value.Value));
			}

			// The members are set before DataSource, so the column already has them when the list
			// is attached.
			comboColumn.DisplayMember = "Value";
			comboColumn.ValueMember = "Key";
			comboColumn.DataSource = valueDescriptionMap;
		}

		/// <summary>
		/// Binds a <see cref="DataGridViewComboBoxColumn"/> to an <see cref="AomEnumeration"/>
		/// so that its value members correspond to the values of the given enum type,
		/// and its display members correspond to the <see cref="AomEnumerationIdentifier.Description"/>
		/// of its members.
		/// </summary>
		/// <param name="enumerationSchemaName">The <see cref="AomEnumeration.SchemaName"/> of the <see cref="AomEnumeration"/> to bind to.</param>
		/// <param name="comboColumn">The <see cref="DataGridViewComboBoxColumn"/> to bind to the enumeration.</param>
		public static void BindDataSourceToIntegerEnumerationHelper(
			ValroTro.Aom.Schema.Definition schema,
			string enumerationSchemaName,
			Type enumType, DataGridViewComboBoxColumn comboColumn)
		{
			if (schema == null) { throw new ArgumentNullException("schema"); }
			if (enumerationSchemaName == null) { throw new ArgumentNullException("enumerationSchemaName"); }
			if (enumType == null) { throw new ArgumentNullException("enumType"); }
			if (comboColumn == null) { throw new ArgumentNullException("comboColumn"); }

			// This indexer throws for an unknown enumeration name, unlike the TryGetValue check in
			// the string helper.
			AomEnumerationIdentifiersMap identifiersMap = schema.GetStaticSchema().Enumerations[enumerationSchemaName].Identifiers;

			// Entries follow Enum.GetNames order, which sorts by underlying value.
			string[] names = Enum.GetNames(enumType);
			List<KeyValuePair<string, object>> valueDescriptionMap = new List<KeyValuePair<string, object>>();

			for (int i = 0; i < names.Length; ++i)
			{
				string name = names[i];

				// Every name of enumType must exist as an identifier key, with the same spelling,
				// or this indexer throws.
				AomEnumerationIdentifier identifier = identifiersMap[name];

				// The pair roles are reversed compared with the string helper. Key holds the
				// description shown to the user, and Value holds the boxed enum value. For a
				// member Red, Key is the description of identifier "Red" and Value is the enum
				// value Red.
				valueDescriptionMap.Add(new KeyValuePair<string, object>(identifier.Description, Enum.Parse(enumType, name)));
			}
			comboColumn.DisplayMember = "Key";
			comboColumn.ValueMember = "Value";
			comboColumn.DataSource = valueDescriptionMap;
		}
	}
}
