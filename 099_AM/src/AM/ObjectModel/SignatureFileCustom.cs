/*
 * Extends the AM SignatureFile so CommandLine tracks SHA1Hash and Arguments: each setter, and
 * SetCommandLine for both at once, stores the base value and rebuilds CommandLine. Outside code
 * creates instances through ManufactureInstance, which calls Reset before returning.
 */
using System;

using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace AM.ObjectModel
{
	public class SignatureFileCustom : global::AM.SignatureFile
	{
		protected SignatureFileCustom()
		{}

		public static global::AM.SignatureFile ManufactureInstance()
		{
			SignatureFileCustom instance = new SignatureFileCustom();
			instance.Reset();
			return instance;
		}

		[AomXmlAttribute()]
		public override string SHA1Hash
		{
			get { return base.SHA1Hash; }
			set
			{
				base.SHA1Hash = value;
				// While Arguments is empty, CommandLine is the hash by itself; with Arguments
				// "-r", setting hash "x9" gives "x9 -r".
				if (base.Arguments.Length > 0)
				{
					CommandLine = string.Format("{0} {1}", value, base.Arguments);
				}
				else
				{
					CommandLine = base.SHA1Hash;
				}
			}
		}

		[AomXmlAttribute()]
		public override string Arguments
		{
			get { return base.Arguments; }
			set
			{
				base.Arguments = value.Trim();
				if (base.Arguments.Length > 0)
				{
					CommandLine = string.Format("{0} {1}", base.SHA1Hash, base.Arguments);
				}
				else
				{
					CommandLine = base.SHA1Hash;
				}
			}
		}

		public void SetCommandLine(string hash, string args)
		{
			base.SHA1Hash = hash;
			base.Arguments = args.Trim();
			if (base.Arguments.Length > 0)
			{
				CommandLine = string.Format("{0} {1}", base.SHA1Hash, base.Arguments);
			}
			else
			{
				CommandLine = base.SHA1Hash;
			}
		}
	}
}
