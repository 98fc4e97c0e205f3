/*
 * Immutable record of one validation failure: an error code, its message and the file it concerns.
 * All three are set once in the constructor and exposed through read-only properties. The
 * constructor checks the text and file name with Argument.NotNullOrEmpty before any field is
 * assigned.
 */
using MELRERO.Core;

namespace MELRERO.CustomPatch.Data
{
	/// <summary>
	/// Used to transport information about a validation error.
	/// </summary>
	public sealed class ValidationError
	{
		#region CONSTANTS
		/// <summary>
		/// The codes are negative and not contiguous: -9, -18 and -22 have no constant, and -27
		/// comes first, out of numeric order. Being static readonly rather than const, they cannot
		/// be used as switch case labels.
		/// </summary>
		public static readonly int BulletinButNoPatchDefined				= -27;
		public static readonly int BulletinNameEmpty						= -1;
		public static readonly int DuplicateBulletinInPatchDefinitions		= -2;
		public static readonly int DuplicateBulletinsDefinedInGroup			= -3;
		public static readonly int DuplicateProductIdInGroup				= -4;
		public static readonly int DuplicateProductIdInPatchDefinitions		= -5;
		public static readonly int DuplicateProductNameInGroup				= -6;
		public static readonly int DuplicateProductServicePackIdInPatchDefinitions = -7;
		public static readonly int DuplicateServicePackIdInGroup			= -8;
		public static readonly int PatchCommentTooLong						= -10;
		public static readonly int PatchEmptyName							= -11;
		public static readonly int PatchInvalidQNumber						= -12;
		public static readonly int PatchInvalidType							= -13;
		public static readonly int PatchMissingBulletin						= -14;
		public static readonly int PatchNameTooLong							= -15;
		public static readonly int PatchNoDetectionInformation				= -16;
		public static readonly int ProductDetectionInvalidRegistryKey		= -17;
		public static readonly int ProductMissingDetectionInformation		= -19;
		public static readonly int ProductNameEmpty							= -20;
		public static readonly int ProductNameTooLong						= -21;
		public static readonly int UndefinedBulletinReferencedInPatch		= -23;
		public static readonly int UndefinedProductIdReferencedInPatch		= -24;
		public static readonly int UndefinedProductNameReferencedInPatch	= -25;
		public static readonly int UndefinedServicePackIdReferencedInPatch	= -26;
		#endregion CONSTANTS
		private readonly int	_errorNumber;

		private readonly string	_errorText;

		private readonly string	_fileName;

		/// <summary>
		/// errorNumber is stored as given. It is not checked against the constants above, so any
		/// int is accepted.
		/// </summary>
		public ValidationError(int errorNumber, string errorText, string fileName)
		{
			Argument.NotNullOrEmpty(errorText, "errorText");
			Argument.NotNullOrEmpty(fileName, "fileName");

			_errorNumber	= errorNumber;
			_errorText		= errorText;
			_fileName		= fileName;
		}

		public int ErrorNumber
		{
			get
			{
				return (_errorNumber);
			}
		}

		public string ErrorText
		{
			get
			{
				return (_errorText);
			}
		}

		public string FileName
		{
			get
			{
				return (_fileName);
			}
		}
	}
}
