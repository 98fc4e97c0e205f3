/*
 * Overrides the Seldavo SignatureFile's hash and arguments properties so that setting either
 * refreshes CommandLine, giving the hash alone when the trimmed arguments are empty and hash,
 * space and arguments otherwise. Construction goes through ManufactureInstance, which resets the
 * new instance.
 */
using System;

using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace AM.ObjectModel
{
	public class SeldavoSignatureFileCustom : global::Seldavo.AM.SignatureFile
	{
		protected SeldavoSignatureFileCustom()
		{}

		public static global::Seldavo.AM.SignatureFile ManufactureInstance()
		{
			SeldavoSignatureFileCustom instance = new SeldavoSignatureFileCustom();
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
				// Trimming before the length check turns "   " into empty Arguments and a
				// CommandLine equal to the hash; for hash "h1" and " /s" the result is "h1 /s".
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
