/*
 * Carries the options and running state for one parse. The deltas are fixed at construction, while
 * the counters and stage are updated by Serializer.Read, which raises Progress before, during and
 * after reading. The shorter constructors set every delta to zero and use the Destroy verb without
 * a transaction.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom.Schema;

namespace ValroTro.Aom.Xml.Serialization
{
	public class Directives
	{
		/// <summary>
		/// When positive, Read reports progress once the reader has advanced at least this many
		/// lines since the last report. Zero turns those reports off.
		/// </summary>
		public readonly long LineDelta;
		public readonly long ValidationDelta;
		public readonly long ConstructionDelta;
		/// <summary>
		/// Read resets this to zero and sets it to ReadElementCount after the final report.
		/// </summary>
		public long Maximum;
		public long Current;
		public readonly Dictionary<string, object> UserData = new Dictionary<string, object>();
		public StageType StageType = StageType.None;

		public long ReadElementCount;
		public long PrivateCounter;
		public Definition CurrentSchema;	// a pointer to the schema being parsed
		public Definition TargetSchema; // A pointer to the schema to upgrade the data read to.
		public AomParseVerb Verb;
		public bool IncludeTransaction;


		public Directives() : this(0,0,0, AomParseVerb.Destroy, false)
		{
		}

		public Directives(AomParseVerb verb) : this(0,0,0, verb, false)
		{
		}

		public Directives(AomParseVerb verb, bool includeTransaction) : this(0,0,0, verb, includeTransaction)
		{
		}
		
		public Directives(long lineDelta, long validationDelta, long constructionDelta, AomParseVerb verb, bool includeTransaction)
		{
			LineDelta = lineDelta;
			ValidationDelta = validationDelta;
			ConstructionDelta = constructionDelta;
			Verb = verb;
			IncludeTransaction = includeTransaction;
		}

		public void OnProgress(object sender, ProgressArgs args)
		{
			// With no handler attached, raising progress does nothing.
			if ( Progress != null )
				Progress(sender, args);
		}
		
		public event onProgress Progress;
	}
}
