#region

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;

#endregion

namespace MELRERO.Data.Services.Machines.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Generated.")]
	[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Generated.")]
	[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Generated.")]
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Generated.")]
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Generated.")]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1126:PrefixCallsCorrectly", Justification = "Generated.")]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1127:GenericTypeConstraintsMustBeOnOwnLine", Justification = "Generated.")]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1200:UsingDirectivesMustBePlacedWithinNamespace", Justification = "Generated.")]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1204:StaticElementsMustAppearBeforeInstanceElements", Justification = "Generated.")]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1512:SingleLineCommentsMustNotBeFollowedByBlankLine", Justification = "Generated.")]
	public sealed class ManagedMachinesKey : KeyBase
	{
		private readonly int _mmKey;
		
		public ManagedMachinesKey(int mmKey)
		{
			_mmKey = mmKey;
		}
		
		public int MmKey { get { return _mmKey; } }
		
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "MmKey='{0}'", _mmKey);
		}
	}
}
