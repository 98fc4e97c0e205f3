using System;
using System.Globalization;
using System.Text;
using MELRERO.Data.Protect.Patches;

namespace MELRERO.Protect.Reports
{
	/// <summary>
	/// A helper object used for formatting SQL queries.
	/// </summary>
	internal sealed class SqlBuilder
	{
		/// <summary>
		/// Instantiates a new instance of this type.
		/// </summary>
		public SqlBuilder()
		{
		}

		/// <summary>
		/// The access denied label closure.
		/// </summary>
		public const string LabelAccessDenied = "AccessDenied";

		/// <summary>
		/// The admin rights label closure.
		/// </summary>
		public const string LabelAdminRights = "AdminRights";

		/// <summary>
		/// The invalid operating system label closure.
		/// </summary>
		public const string LabelInvalidOperatingSystem = "InvalidOperatingSystem";

		/// <summary>
		/// The item information label closure.
		/// </summary>
		public const string LabelItemInformation = "ItemInformation";

		/// <summary>
		/// The item information or note label closure.
		/// </summary>
		public const string LabelItemInformationOrNote = "ItemInformationOrNote";

		/// <summary>
		/// The item warning label closure.
		/// </summary>
		public const string LabelItemWarning = "ItemWarning";

		/// <summary>
		/// The machine deleted label closure.
		/// </summary>
		public const string LabelMachineDeleted = "MachineDeleted";

		/// <summary>
		/// The machine not found label closure.
		/// </summary>
		public const string LabelMachineNotFound = "MachineNotFound";

		/// <summary>
		/// The machine scanned label closure.
		/// </summary>
		public const string LabelMachineScanned = "MachineScanned";

		/// <summary>
		/// The machine unavailable label closure.
		/// </summary>
		public const string LabelMachineUnavailable = "MachineUnavailable";

		/// <summary>
		/// The patch found label closure.
		/// </summary>
		public const string LabelPatchFound = "PatchFound";

		/// <summary>
		/// The patch found or installed label closure.
		/// </summary>
		public const string LabelPatchFoundOrInstalled = "PatchFoundOrInstalled";

		/// <summary>
		/// The patch installed label closure.
		/// </summary>
		public const string LabelPatchInstalled = "PatchInstalled";

		/// <summary>
		/// The patch missing label closure.
		/// </summary>
		public const string LabelPatchMissing = "PatchMissing";

		/// <summary>
		/// The ports unavailable label closure.
		/// </summary>
		public const string LabelPortsUnavailable = "PortsUnavailable";

		/// <summary>
		/// The product level missing label closure.
		/// </summary>
		public const string LabelProductLevelMissing = "ProductLevelMissing";

		/// <summary>
		/// The scan license exceeded label closure.
		/// </summary>
		public const string LabelScanLicenseExceeded = "ScanLicenseExceeded";

		/// <summary>
		/// The service pack missing label closure.
		/// </summary>
		public const string LabelServicePackMissing = "ServicePackMissing";

		/// <summary>
		/// The system not found label closure.
		/// </summary>
		public const string LabelSystemNotFound = "SystemNotFound";

		/// <summary>
		/// The system root denied label closure.
		/// </summary>
		public const string LabelSystemRootDenied = "SystemRootDenied";

		/// <summary>
		/// The unable to read registry label closure.
		/// </summary>
		public const string LabelUnableToReadRegistry = "UnableToReadRegistry";

		/// <summary>
		/// Constructs a SQL part for <see cref="ScanResultShort.ItemInformation"/>.
		/// </summary>
		internal static string ExpressionItemInformationOrNote
		{
			get
			{
				// Note and information rows count here only if their patch level is not Missing.
				// Enum values go in as numbers formatted with the invariant culture.
				return string.Format(CultureInfo.InvariantCulture, "(itemType={0} OR itemType={1}) AND patchLevel <> " + (short)ItemPatchLevel.Missing,
					(short)ItemType.Note, (short)ItemType.Information);
			}
		}

		/// <summary>
		/// Constructs a SQL part for <see cref="ScanResultShort.ItemWarning"/>.
		/// </summary>
		internal static string ExpressionItemWarning
		{
			get
			{
				return "itemType=" + (short)ItemType.Warning + " and " + "patchLevel <> " + ((short)ItemPatchLevel.Missing);
			}
		}

		/// <summary>
		/// Constructs a SQL part for <see cref="ScanResultShort.PatchFound"/>.
		/// </summary>
		internal static string ExpressionPatchFound
		{
			get
			{
				return "itemType=" + (short)ItemType.Found;
			}
		}

		/// <summary>
		/// Constructs a SQL part for <see cref="ScanResultShort.PatchFoundOrInstalled"/>.
		/// </summary>
		internal static string ExpressionPatchFoundOrInstalled
		{
			get
			{
				return "(itemType=" + (short)ItemType.Found + " OR itemType=" + (short)ItemType.Installed + ")";
			}
		}

		/// <summary>
		/// Constructs a SQL part for <see cref="ScanResultShort.PatchInstalled"/>.
		/// </summary>
		internal static string ExpressionPatchInstalled
		{
			get
			{
				return "itemType=" + (short)ItemType.Installed;
			}
		}

		/// <summary>
		/// Constructs a SQL part for <see cref="ScanResultShort.PatchMissing"/>.
		/// </summary>
		internal static string ExpressionPatchMissing
		{
			get
			{
				return "itemType=" + (short)ItemType.Missing;
			}
		}

		/// <summary>
		/// Constructs a SQL part for <see cref="ScanResultShort.ServicePackMissing"/>.
		/// </summary>
		internal static string ExpressionServicePackMissing
		{
			get
			{
				return "itemType=" + (short)ItemType.Warning + " and " + "patchLevel = " + ((short)ItemPatchLevel.Missing);
			}
		}

		/// <summary>
		/// Appends a part to the current SQL.
		/// </summary>
		/// <param name="value">The part to append.</param>
		internal void Append(string value)
		{
			_sql.Append(value);
		}

		/// <summary>
		/// Appends a part to the current SQL, formatted through <see cref="string.Format(string, object[])"/>.
		/// </summary>
		/// <param name="format">
		/// A <see cref="String"/> that contains zero or more format items.
		/// </param>
		/// <param name="args">
		/// An array of <see cref="Object"/>s that contains zero or more objects to format and insert into the current SQL.
		/// </param>
		internal void AppendFormat(string format, params object[] args)
		{
			// The invariant culture keeps numbers in the SQL free of culture-specific decimal and
			// group separators.
			_sql.AppendFormat(CultureInfo.InvariantCulture, format, args);
		}

		/// <summary>
		/// Appends a sum calculation field to the current SQL.
		/// </summary>
		/// <param name="expression">The sum calculation expression to use.</param>
		/// <param name="fieldName">The name of the field to calculate the sum for.</param>
		internal void AppendSumField(string expression, string fieldName)
		{
			// The trailing "   " marks a line break that FormattingClean inserts later, and a
			// leading "\t" marks an indent. The trailing comma is left for the next field, or for
			// RemoveLastComma to strip after the last one. CASE with 1 or 0 inside Sum gives the
			// number of rows that match expression.
			_sql.AppendFormat(CultureInfo.InvariantCulture,
				"\tSum(CASE WHEN({0}) THEN 1 ELSE 0 END) AS [{1}],   ", expression, fieldName);
		}

		/// <summary>
		/// Appends a sum calculation field for <see cref="ScanResultShort.ItemInformation"/> to the current SQL.
		/// </summary>
		internal void AppendSumFieldInformationOrNote()
		{
			// The column is named with LabelItemInformation, not LabelItemInformationOrNote, even
			// though the expression also matches notes.
			AppendSumField(ExpressionItemInformationOrNote, LabelItemInformation);
		}

		/// <summary>
		/// Appends a sum calculation field for <see cref="ScanResultShort.PatchFound"/> to the current SQL.
		/// </summary>
		internal void AppendSumFieldPatchFound()
		{
			AppendSumField(ExpressionPatchFound, LabelPatchFound);
		}

		/// <summary>
		/// Appends a sum calculation field for <see cref="ScanResultShort.PatchFoundOrInstalled"/> to the current SQL.
		/// </summary>
		internal void AppendSumFieldPatchFoundOrInstalled()
		{
			AppendSumField(ExpressionPatchFoundOrInstalled, LabelPatchFoundOrInstalled);
		}

		/// <summary>
		/// Appends a sum calculation field for <see cref="ScanResultShort.PatchInstalled"/> to the current SQL.
		/// </summary>
		internal void AppendSumFieldPatchInstalled()
		{
			AppendSumField(ExpressionPatchInstalled, LabelPatchInstalled);
		}

		/// <summary>
		/// Appends a sum calculation field for <see cref="ScanResultShort.PatchMissing"/> to the current SQL.
		/// </summary>
		internal void AppendSumFieldPatchMissing()
		{
			AppendSumField(ExpressionPatchMissing, LabelPatchMissing);
		}

		/// <summary>
		/// Appends a sum calculation field for <see cref="ScanResultShort.ServicePackMissing"/> to the current SQL.
		/// </summary>
		internal void AppendSumFieldServicePackMissing()
		{
			AppendSumField(ExpressionServicePackMissing, LabelServicePackMissing);
		}

		/// <summary>
		/// Appends all sum calculation fields for item types to the current SQL.
		/// </summary>
		/// <param name="includeAllItemTypes">
		/// When true, the complete <see cref="ScanResultShort.PatchFound"/>, <see cref="ScanResultShort.PatchInstalled"/>, <see cref="ScanResultShort.ItemWarning"/> and <see cref="ScanResultShort.ItemInformation"/> will always be included in the SQL;
		/// otherwise only <see cref="ScanResultShort.PatchFoundOrInstalled"/> will be included.
		/// </param>
		internal void AppendSumFieldsItemTypes(bool includeAllItemTypes)
		{
			// Columns are always appended in this order: missing, service pack, then installed and
			// found (or the combined found-or-installed column), then warning and information. The
			// column order of the query depends on it.
			AppendSumFieldPatchMissing();
			AppendSumFieldServicePackMissing();

			if (includeAllItemTypes)
			{
				AppendSumFieldPatchInstalled();
				AppendSumFieldPatchFound();
			}
			else
			{
				AppendSumFieldPatchFoundOrInstalled();
			}

			// Warning and information columns exist only in the full form. The short form ends
			// with the combined found-or-installed column.
			if (includeAllItemTypes)
			{
				AppendSumFieldWarning();
				AppendSumFieldInformationOrNote();
			}
		}

		/// <summary>
		/// Appends a sum calculation field for <see cref="ScanResultShort.ItemWarning"/> to the current SQL.
		/// </summary>
		internal void AppendSumFieldWarning()
		{
			AppendSumField(ExpressionItemWarning, LabelItemWarning);
		}

		/// <summary>
		/// Appends a switch portion to the current SQL using specified <see cref="SwitchFieldCollection"/>.
		/// </summary>
		/// <param name="switchFields">The switch portion to append.</param>
		internal void AppendSwitchField(SwitchFieldCollection switchFields)
		{
			AppendSwitchField(switchFields, null, null);
		}

		/// <summary>
		/// Appends a switch portion to the current SQL using specified <see cref="SwitchFieldCollection"/> and labels.
		/// </summary>
		/// <param name="switchFields">The switch portion to append.</param>
		/// <param name="columnNameSwitched">The column name that is switched.</param>
		/// <param name="columnNameResult">The column name for the result of the switch. When null the switch is appended without a column name.</param>
		internal void AppendSwitchField(SwitchFieldCollection switchFields, string columnNameSwitched, string columnNameResult)
		{
			MELRERO.Core.Argument.NotNull(switchFields, "switchFields");

			// An empty collection appends nothing, so no bare CASE with only an ELSE is written.
			if (switchFields.Count == 0)
				return;

			StringBuilder whens = new StringBuilder();

			foreach (SwitchField field in switchFields)
			{
				// Key and Value are written into the SQL as they are, with no quoting. Each one
				// must already be a valid SQL literal or expression.
				whens.Append(string.Format(CultureInfo.InvariantCulture,
					"\t\tWHEN {0} THEN {1}   ", field.Key, field.Value));
			}

			StringBuilder caseBuilder = new StringBuilder();
			// When columnNameSwitched is null, the concatenation gives an empty string and leaves
			// a bare "CASE", so each Key must then be a full condition.
			caseBuilder.Append("\tCASE " + columnNameSwitched + "   ");
			caseBuilder.Append(whens);
			// Any value that no WHEN matches gives null.
			caseBuilder.Append("\t\tELSE null   ");
			caseBuilder.Append("\tEND");
			string caseExpression = caseBuilder.ToString();

			// Always true here, because caseBuilder always holds the CASE and END text.
			if (caseExpression.Length > 0)
			{
				if (columnNameResult != null)
				{
					// Like the sum fields, this ends with a comma and the "   " line marker, so
					// RemoveLastComma can strip it if it is the last column.
					AppendFormat("{0} as [{1}],   ", caseExpression, columnNameResult);
				}
				else
				{
					Append(caseExpression + ",   ");
				}
			}
		}

		/// <summary>
		/// Formats the current SQL to look nice.
		/// </summary>
		internal void FormattingClean()
		{
			// Each "   " marker (three spaces) left by the Append methods becomes a line break,
			// and only then does each tab become three spaces. The order matters: with the two
			// steps reversed, the spaces from an indent tab would also turn into line breaks.
			_sql.Replace("   ", "\n");
			_sql.Replace("\t", "   ");
		}

		/// <summary>
		/// Removes a trailing comma from the current SQL.
		/// </summary>
		internal void RemoveLastComma()
		{
			// Each step looks at a fixed window at the end of the text and only changes a comma
			// found there, so text without a trailing comma is left as is. The "   " suffix used
			// by AppendSumField and AppendSwitchField is caught by the last step. For example,
			// "...AS [PatchFound],   " ends up as "...AS [PatchFound]   ", which FormattingClean
			// then turns into a final line break. On text shorter than a window, the negative
			// start index throws.
			_sql.Replace(",", " ", _sql.Length - 1, 1);
			_sql.Replace(",\t", " ", _sql.Length - 2, 2);
			// Runs after the step before it on the new, possibly shorter text. A ",\t" that the
			// previous step already replaced is no longer there to match.
			_sql.Replace(",\t", "\t", _sql.Length - 2, 2);
			_sql.Replace(",   ", "   ", _sql.Length - 4, 4);
		}

		/// <summary>
		/// Returns the current SQL.
		/// </summary>
		/// <returns>The current SQL.</returns>
		public override string ToString()
		{
			return _sql.ToString();
		}

		/// <summary>
		/// The current SQL.
		/// </summary>
		private readonly StringBuilder _sql = new StringBuilder();
	}
}
