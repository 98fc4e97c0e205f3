using System;
using System.Globalization;
using System.CodeDom.Compiler;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Machines.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class ManagedGroupsKey : KeyBase
	{
		private readonly int _grpID;

		internal ManagedGroupsKey(int grpID)
		{
			_grpID = grpID;
		}

		internal int GrpID
		{
			get { return _grpID; }
		}

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "GrpID='{0}'", _grpID);
		}
	}
}
