/*
 * Provides one named trace source for this assembly. Each Out call wraps that source with the
 * caller's file path and line number, which the caller-info attributes fill in at each call site.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;

namespace MELRERO.AgentSupport
{
	/// <summary>
	/// Support service trace.
	/// </summary>
	internal static class Trace
	{
		private static readonly TraceSource2 _source = new TraceSource2( "MELRERO.AgentSupport" );

		internal static TraceInfo Out( [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0 )
		{
			return new TraceInfo( _source, filePath, lineNumber );
		}
	}
}
