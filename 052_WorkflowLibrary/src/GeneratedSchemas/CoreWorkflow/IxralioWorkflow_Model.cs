/*
 * Typed wrappers over a parsed CompositeInstance tree for a workflow schema. IxralioWorkflow is
 * the root: its children under the fields "when", "function" and "define" are read as typed
 * sequences and can be added or cleared. Define reads and writes a symbol "name" and a string
 * "value". Roots come from parsing text or a file against IxralioWorkflowModel.TheSchema. Each
 * wrapper holds the instance directly, so every read and write acts on the tree itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Numerics;
using ParseLibrary;
using ParseLibrary.Utilities;



namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
	#region Start Of Schema Section

	public class IxralioWorkflow : IxralioWorkflowBaseObject
	{
		#region Factory Section

		public static IxralioWorkflow Make(CompositeInstance instance)
		{
			return new IxralioWorkflow(instance);
		}

		public static IxralioWorkflow Make(IxralioWorkflowBaseObject obj)
		{
			// Reuses obj's field but sets the class to "ixralio_workflow" from obj.Schema.Classes,
			// so that key must exist in obj's schema.
			CompositeInstance instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["ixralio_workflow"];
			instance.Name = "ixralio_workflow";
			return Make(instance);
		}

		protected IxralioWorkflow(CompositeInstance instance)
			: base(instance)
		{
		}

		public IxralioWorkflow Clone()
		{
			// The cast assumes the instance's Clone returns a CompositeInstance; the new wrapper
			// owns the copy, not the original tree.
			return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
		}

		public void Assign(IxralioWorkflow rhs)
		{
			_Instance.Assign(rhs._Instance);
		}

		protected static string N(string s)
		{
			return Translation.ToPascal(s);
		}

		public static IxralioWorkflow CreateFromFile(string fileName)
		{
			return CreateFromText(System.IO.File.ReadAllText(fileName), fileName);
		}

		public static IxralioWorkflow CreateFromText(string text, string optionalFileName = "")
		{
			var instance = Parser.Parse(text, optionalFileName, IxralioWorkflowModel.TheSchema);
			return new IxralioWorkflow(instance);
		}

		public static IxralioWorkflow Create()
		{
			var m = new Parser(IxralioWorkflowModel.TheSchema);
			// Parse reports failure by returning an exception rather than throwing, so it is
			// rethrown here; on success m.RootInstance holds the root produced from empty input.
			var ex = m.Parse(string.Empty, string.Empty);
			if (ex != null)
				throw ex;

			var obj = new IxralioWorkflow(m.RootInstance);
			return obj;
		}

		#endregion

		/// <summary>
		/// The query is lazy, so it runs again on each enumeration and reflects later adds or
		/// clears. Both switch arms call When.Make, so any class name yields a When. Children that
		/// are not CompositeInstance are skipped.
		/// </summary>
		public IEnumerable<When> When { get => _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "when").Select(x => { switch (x.OfSpecificClass.Name) { case "when": return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.When.Make(x); default: return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.When.Make(x); } }); }
		public void ClearAllWhen()
		{
			// Matches every child with this field name, including ones the When getter would skip
			// because they are not CompositeInstance.
			_Instance.Children.RemoveAll(x => x.Field.Name == "when");
		}

		public When AddWhen()
		{
			// The new child is created under the "when" field, so it shows up in the When sequence
			// on its next enumeration.
			return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.When.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("when"));
		}

		public IEnumerable<Function> Function { get => _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "function").Select(x => { switch (x.OfSpecificClass.Name) { case "function": return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Function.Make(x); default: return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Function.Make(x); } }); }
		public void ClearAllFunction()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "function");
		}

		public Function AddFunction()
		{
			return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Function.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("function"));
		}

		public IEnumerable<Define> Define { get => _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "define").Select(x => { switch (x.OfSpecificClass.Name) { case "define": return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Define.Make(x); default: return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Define.Make(x); } }); }
		public void ClearAllDefine()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "define");
		}

		public Define AddDefine()
		{
			return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Define.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("define"));
		}

		public virtual void Accept(IIxralioWorkflowVisitor visitor)
		{
		}

	}
	#endregion // Start Of Schema Section


	#region Start Of Class Define Section

	public class Define : IxralioWorkflowBaseObject
	{
		#region Factory Section

		public static Define Make(CompositeInstance instance)
		{
			return new Define(instance);
		}

		public static Define Make(IxralioWorkflowBaseObject obj)
		{
			CompositeInstance instance = new CompositeInstance(obj._Instance.Field);
			// Same as the root's Make(obj): the "define" class must exist in obj.Schema.Classes.
			instance.OfSpecificClass = obj.Schema.Classes["define"];
			instance.Name = "define";
			return Make(instance);
		}

		protected Define(CompositeInstance instance)
			: base(instance)
		{
		}

		public Define Clone()
		{
			return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
		}

		public void Assign(Define rhs)
		{
			_Instance.Assign(rhs._Instance);
		}

		protected static string N(string s)
		{
			return Translation.ToPascal(s);
		}

		#endregion


		/// <summary>
		/// Name goes through the symbol accessors and Value through the string accessors.
		/// </summary>
		public string Name { get => _Instance.GetSymbol("name"); set => _Instance.SetSymbol("name", value); }
		/// <summary>
		/// Presence is tested with Find, so a caller can tell an absent "name" apart from whatever
		/// GetSymbol returns for it.
		/// </summary>
		public bool Name_HasValue => _Instance.Find("name") != null;
		public string Value { get => _Instance.GetString("value"); set => _Instance.SetString("value", value); }
		public bool Value_HasValue => _Instance.Find("value") != null;

		public virtual void Accept(IDefineVisitor visitor)
		{
		}
	}

	#endregion // Start Of Class Define Section

}
