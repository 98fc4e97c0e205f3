using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics.CodeAnalysis;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

namespace ValroTro.Aom.CodeGeneration
{
	/// <summary>
	/// Two entry points: one for a whole set of transaction records, one for a single event at a
	/// path. Both return text through Result.
	/// </summary>
	public interface ICodeGenerator
	{
		/// <summary>
		/// Generate code against a definable context from an entire object-model in from the Records of a <see cref="ValroTro.Aom.Transactions.Transaction"/>.
		/// </summary>
		void Generate(IContext theContext, Records theTransactions, string rootObjectName, out string Result);
		/// <summary>
		/// Generate code against a definable template or scripting enviromnent from a single event that has triggered.
		/// </summary>
		void Generate(IContext theContext, AomEventArgsBase theEvent, string rootObjectName, string path, out string Result);
	}
}
