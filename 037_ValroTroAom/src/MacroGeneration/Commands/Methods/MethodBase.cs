namespace ValroTro.Aom.MacroGeneration.Commands.Methods
{
	using System.Collections.Generic;
	using ValroTro.Aom.MacroGeneration.Commands;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Tasks;
	using ValroTro.Aom.Schema.Structures;

	#region MethodBase

    public class MethodBase : CommandBase
    {
		#region Public Data

		// A map of parameter names to parameter values.
		public readonly Dictionary<string, string> NamedParameterMap;

		// A list of the values of passed parameters
		public readonly List<string> ParameterList;

		// The task monitor for invocations performed via this method.
		public readonly TaskMonitor TaskMonitor;

		// The definition of the method which corresponds to this invocation. This is derived from calling 
		// MethodArgs.Source.AomSchemaDefinition.GetStaticSchema().Classes[MethodArgs.Source.AomSchemaClassName].AllMethods[MethodArgs.MethodName]
		public readonly AomMethod AomMethod;

		// The arguments for the method invocation
		public readonly MethodArgs MethodArgs;

		#endregion // Public Data

		#region Constructors

		/// <summary>
		/// No null checks: a null methodArgs or Source throws NullReferenceException, and a class
		/// or method name missing from the schema makes the lookups throw.
		/// </summary>
		public MethodBase(MethodArgs methodArgs)
		{
			this.NamedParameterMap = methodArgs.NamedParameters;
			this.ParameterList = methodArgs.ParameterList;
			this.TaskMonitor = methodArgs.TaskMonitor;
			this.AomMethod = methodArgs.Source.AomSchemaDefinition.GetStaticSchema().Classes[
				methodArgs.Source.AomSchemaClassName].AllMethods[methodArgs.MethodName];
			this.MethodArgs = methodArgs;
		}

		#endregion // Constructors
	}

	#endregion // MethodBase

	#region LocalMethod

	public class LocalMethod : MethodBase
	{
		#region Constructors

		public LocalMethod(MethodArgs methodArgs) :
			base(methodArgs)
		{
		}

		#endregion // Constructors
	}

	#endregion // LocalMethod

	#region RemoteMethod

	public class RemoteMethod : MethodBase
	{
		#region Constructors

		public RemoteMethod(MethodArgs methodArgs) :
			base(methodArgs)
		{
		}

		#endregion // Constructors
	}

	#endregion // RemoteMethod
}
