/*
 * Presents a ParseLibrary CompositeInstance of schema class "su_operations" as a typed object
 * whose children are reached through wrapper types. One optional single child, su_invert_result,
 * is read, created or removed through a private lookup helper. Each other child field name gets
 * three members: a lazily filtered sequence, a clear method and an add method. Every accessor
 * works directly on the underlying instance held by the base class, so the wrappers returned here
 * read and change the same tree as this object. Instances come from the two Make factories, since
 * the constructor is protected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;
namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
	/// <summary>
	/// Typed view of one su_operations composite; it declares no fields of its own and keeps all
	/// state in the instance held by the base class.
	/// </summary>
	public class SuOperations : IxralioComponentBaseObject
	{
		/// <summary>
		/// Wraps the given composite as it is; this overload does no class check of its own before
		/// calling the constructor.
		/// </summary>
		public static SuOperations Make(ParseLibrary.CompositeInstance instance)
		{
			return new SuOperations(instance);
		}
		/// <summary>
		/// Builds a new su_operations composite that takes only obj's Field and looks the class up
		/// in obj's Schema. None of obj's children are passed to the new CompositeInstance, so the
		/// result does not start from obj's data.
		/// </summary>
		public static SuOperations Make(IxralioComponentBaseObject obj)
		{
			// The second constructor argument is null. The class and name are set on the next two
			// lines, before wrapping, so Make receives a composite that is already typed and
			// named.
			CompositeInstance composite = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
			composite.OfSpecificClass = obj.Schema.Classes["su_operations"];
			composite.Name = "su_operations";
			return SuOperations.Make(composite);
		}
		/// <summary>
		/// Protected, so outside code creates instances through Make, while subclasses can still
		/// chain to it through base(instance).
		/// </summary>
		protected SuOperations(ParseLibrary.CompositeInstance instance)
			: base(instance)
		{
		}
		/// <summary>
		/// Clones the underlying instance and wraps the clone in a new SuOperations. How deep the
		/// copy goes is decided by CompositeInstance.Clone.
		/// </summary>
		public SuOperations Clone()
		{
			return SuOperations.Make((CompositeInstance)(_Instance.Clone()));
		}

		/// <summary>
		/// This wrapper keeps pointing at its own instance, and that instance receives rhs's
		/// instance through Assign. A null rhs throws NullReferenceException when rhs._Instance is
		/// read.
		/// </summary>
		public void Assign(SuOperations rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
		/// <summary>
		/// Static helper for subclasses; it returns whatever the ToPascal extension from
		/// ParseLibrary.Utilities gives for s.
		/// </summary>
		protected static string N(string s)
		{
			return s.ToPascal();
		}

		/// <summary>
		/// Write-only. Reads go through the NullIfMissing, CreateIfMissing and ThrowIfMissing
		/// members below.
		/// </summary>
		public SuInvertResult SuInvertResult
		{
			set
			{
		// Null clears the slot by removing the su_invert_result child instead of storing an empty
		// one.
		if (value==null)
		{
			_Instance.Remove("su_invert_result");
		}
				else { _Instance.GetComposite("su_invert_result", true).Assign(value._Instance); }
			}
		}
		/// <summary>
		/// Shared by the three public readers: createIfMissing false only looks the child up, and
		/// true asks GetComposite to create it when absent. The `as` cast also turns a
		/// non-composite result into null, so null here means either missing or not a composite.
		/// </summary>
		private SuInvertResult _GetSuInvertResult(bool createIfMissing)
		{
			CompositeInstance o = _Instance.GetComposite("su_invert_result",createIfMissing) as ParseLibrary.CompositeInstance;
			if (o == null) return null;
			// The case and the default both wrap with SuInvertResult.Make, so any specific class
			// name on the child, including an unlisted one, yields the same wrapper type.
			switch (o.OfSpecificClass.Name)
			{
				case "su_invert_result": return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuInvertResult.Make(o);
				default:  return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuInvertResult.Make(o);
			}
		}

		/// <summary>
		/// Returns null instead of throwing when no su_invert_result child exists, and never adds
		/// one.
		/// </summary>
		public SuInvertResult SuInvertResult_NullIfMissing { get { return _GetSuInvertResult(false); } }
		/// <summary>
		/// A method rather than a property because it may add a child to the tree. It throws
		/// ApplicationException only if the lookup still yields null after creation was requested.
		/// </summary>
		public SuInvertResult SuInvertResult_CreateIfMissing()
		{
			var r = _GetSuInvertResult(true);
			if (r == null) throw new ApplicationException("Failed to create " + "SuInvertResult");
			return r;
		}
		/// <summary>
		/// For callers that need the child to exist: it throws ApplicationException with a
		/// "Missing" message instead of returning null, and never creates the child.
		/// </summary>
		public SuInvertResult SuInvertResult_ThrowIfMissing
		{
			get
			{
				var r = _GetSuInvertResult(false);
				if (r == null) throw new ApplicationException("Missing " + "SuInvertResult");
				return r;
			}
		}

	/// <summary>
	/// Lazy iterator: the filter runs over _Instance.Children each time the sequence is enumerated,
	/// not when the property is read, and each pass creates new wrappers over the same child
	/// instances. For example, children named su_set_bool, su_map_int, su_set_bool in that order
	/// yield two SuSetBool wrappers, for the first and third child.
	/// </summary>
	public IEnumerable<SuSetBool> SuSetBool
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_set_bool"))
			{
				// As in _GetSuInvertResult, the case and the default build the same wrapper, so a
				// child's class name never changes the result type.
				switch (x.OfSpecificClass.Name)
				{
					case "su_set_bool":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSetBool.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSetBool.Make(x);
						break;
				}
			}
		}
	}
		/// <summary>
		/// Removes every child whose field name is "su_set_bool", whether or not it is a
		/// CompositeInstance. This is wider than what the SuSetBool sequence yields. When nothing
		/// matches, nothing is removed.
		/// </summary>
		public void ClearAllSuSetBool()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_set_bool");
		}
		/// <summary>
		/// Appends a new "su_set_bool" child through AddNewChild and wraps it. The `as` cast hands
		/// null to Make if the new child is not a CompositeInstance.
		/// </summary>
		public SuSetBool AddSuSetBool()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSetBool.Make(_Instance.AddNewChild("su_set_bool") as CompositeInstance);
		}
	/// <summary>
	/// Same lazy pattern for "su_set_enum": each enumeration re-scans Children and yields a fresh
	/// SuSetEnum for each matching composite child, in Children order.
	/// </summary>
	public IEnumerable<SuSetEnum> SuSetEnum
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_set_enum"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_set_enum":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSetEnum.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSetEnum.Make(x);
						break;
				}
			}
		}
	}
		/// <summary>
		/// Like the other ClearAll methods, this matches on field name only, so non-composite
		/// "su_set_enum" children are removed too.
		/// </summary>
		public void ClearAllSuSetEnum()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_set_enum");
		}
		public SuSetEnum AddSuSetEnum()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSetEnum.Make(_Instance.AddNewChild("su_set_enum") as CompositeInstance);
		}
	/// <summary>
	/// "su_set_string" children, filtered and wrapped on each enumeration. An object with no such
	/// children yields an empty sequence, not null.
	/// </summary>
	public IEnumerable<SuSetString> SuSetString
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_set_string"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_set_string":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSetString.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSetString.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuSetString()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_set_string");
		}
		public SuSetString AddSuSetString()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSetString.Make(_Instance.AddNewChild("su_set_string") as CompositeInstance);
		}
	/// <summary>
	/// Sequence of "su_map_bool" composites. Repeated entries are all yielded, since nothing here
	/// limits a field name to one child.
	/// </summary>
	public IEnumerable<SuMapBool> SuMapBool
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_bool"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_bool":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapBool.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapBool.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapBool()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_bool");
		}
		/// <summary>
		/// Each call appends another "su_map_bool" child, so calling it twice adds two entries to
		/// the sequence above.
		/// </summary>
		public SuMapBool AddSuMapBool()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapBool.Make(_Instance.AddNewChild("su_map_bool") as CompositeInstance);
		}
	/// <summary>
	/// "su_map_enum" children, lazily filtered and wrapped with SuMapEnum.Make whatever their
	/// specific class.
	/// </summary>
	public IEnumerable<SuMapEnum> SuMapEnum
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_enum"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_enum":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapEnum.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapEnum.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapEnum()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_enum");
		}
		public SuMapEnum AddSuMapEnum()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapEnum.Make(_Instance.AddNewChild("su_map_enum") as CompositeInstance);
		}
	/// <summary>
	/// "su_dec_int" children. The dec, inc and map groups that follow share this shape and differ
	/// only in field name and wrapper type.
	/// </summary>
	public IEnumerable<SuDecInt> SuDecInt
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_dec_int"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_dec_int":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecInt.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecInt.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuDecInt()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_dec_int");
		}
		public SuDecInt AddSuDecInt()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecInt.Make(_Instance.AddNewChild("su_dec_int") as CompositeInstance);
		}
	/// <summary>
	/// "su_inc_int" children, yielded as SuIncInt wrappers in the order they appear in Children.
	/// </summary>
	public IEnumerable<SuIncInt> SuIncInt
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_inc_int"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_inc_int":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncInt.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncInt.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuIncInt()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_inc_int");
		}
		public SuIncInt AddSuIncInt()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncInt.Make(_Instance.AddNewChild("su_inc_int") as CompositeInstance);
		}
	/// <summary>
	/// "su_map_int" children. For example, three composites with this field name give three
	/// SuMapInt wrappers over those same instances.
	/// </summary>
	public IEnumerable<SuMapInt> SuMapInt
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_int"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_int":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapInt.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapInt.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapInt()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_int");
		}
		public SuMapInt AddSuMapInt()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapInt.Make(_Instance.AddNewChild("su_map_int") as CompositeInstance);
		}
	/// <summary>
	/// "su_dec_date_time" children. Matching is exact on the whole Field.Name, so
	/// "su_dec_universal_date_time" children are not picked up here.
	/// </summary>
	public IEnumerable<SuDecDateTime> SuDecDateTime
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_dec_date_time"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_dec_date_time":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecDateTime.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecDateTime.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuDecDateTime()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_dec_date_time");
		}
		public SuDecDateTime AddSuDecDateTime()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecDateTime.Make(_Instance.AddNewChild("su_dec_date_time") as CompositeInstance);
		}
	/// <summary>
	/// "su_inc_date_time" children. The same whole-name match keeps the universal variant below out
	/// of this sequence.
	/// </summary>
	public IEnumerable<SuIncDateTime> SuIncDateTime
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_inc_date_time"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_inc_date_time":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncDateTime.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncDateTime.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuIncDateTime()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_inc_date_time");
		}
		public SuIncDateTime AddSuIncDateTime()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncDateTime.Make(_Instance.AddNewChild("su_inc_date_time") as CompositeInstance);
		}
	/// <summary>
	/// "su_map_date_time" children, wrapped as SuMapDateTime on every enumeration.
	/// </summary>
	public IEnumerable<SuMapDateTime> SuMapDateTime
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_date_time"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_date_time":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapDateTime.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapDateTime.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapDateTime()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_date_time");
		}
		public SuMapDateTime AddSuMapDateTime()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapDateTime.Make(_Instance.AddNewChild("su_map_date_time") as CompositeInstance);
		}
	/// <summary>
	/// "su_dec_universal_date_time" children. This is a separate field from su_dec_date_time, with
	/// its own clear and add methods.
	/// </summary>
	public IEnumerable<SuDecUniversalDateTime> SuDecUniversalDateTime
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_dec_universal_date_time"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_dec_universal_date_time":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecUniversalDateTime.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecUniversalDateTime.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuDecUniversalDateTime()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_dec_universal_date_time");
		}
		public SuDecUniversalDateTime AddSuDecUniversalDateTime()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecUniversalDateTime.Make(_Instance.AddNewChild("su_dec_universal_date_time") as CompositeInstance);
		}
	/// <summary>
	/// "su_inc_universal_date_time" children, filtered by exact field name and wrapped as
	/// SuIncUniversalDateTime.
	/// </summary>
	public IEnumerable<SuIncUniversalDateTime> SuIncUniversalDateTime
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_inc_universal_date_time"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_inc_universal_date_time":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncUniversalDateTime.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncUniversalDateTime.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuIncUniversalDateTime()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_inc_universal_date_time");
		}
		public SuIncUniversalDateTime AddSuIncUniversalDateTime()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncUniversalDateTime.Make(_Instance.AddNewChild("su_inc_universal_date_time") as CompositeInstance);
		}
	/// <summary>
	/// "su_map_universal_date_time" children. Clearing these leaves su_map_date_time children
	/// untouched, because both members compare the whole name.
	/// </summary>
	public IEnumerable<SuMapUniversalDateTime> SuMapUniversalDateTime
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_universal_date_time"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_universal_date_time":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapUniversalDateTime.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapUniversalDateTime.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapUniversalDateTime()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_universal_date_time");
		}
		public SuMapUniversalDateTime AddSuMapUniversalDateTime()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapUniversalDateTime.Make(_Instance.AddNewChild("su_map_universal_date_time") as CompositeInstance);
		}
	/// <summary>
	/// "su_dec_date" children. "su_dec_date_time" children do not match, because the comparison is
	/// on the whole name, not a prefix.
	/// </summary>
	public IEnumerable<SuDecDate> SuDecDate
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_dec_date"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_dec_date":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecDate.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecDate.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuDecDate()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_dec_date");
		}
		public SuDecDate AddSuDecDate()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecDate.Make(_Instance.AddNewChild("su_dec_date") as CompositeInstance);
		}
	/// <summary>
	/// "su_inc_date" children, yielded lazily as SuIncDate wrappers.
	/// </summary>
	public IEnumerable<SuIncDate> SuIncDate
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_inc_date"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_inc_date":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncDate.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncDate.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuIncDate()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_inc_date");
		}
		public SuIncDate AddSuIncDate()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncDate.Make(_Instance.AddNewChild("su_inc_date") as CompositeInstance);
		}
	/// <summary>
	/// "su_map_date" children, yielded lazily as SuMapDate wrappers.
	/// </summary>
	public IEnumerable<SuMapDate> SuMapDate
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_date"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_date":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapDate.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapDate.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapDate()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_date");
		}
		public SuMapDate AddSuMapDate()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapDate.Make(_Instance.AddNewChild("su_map_date") as CompositeInstance);
		}
	/// <summary>
	/// "su_dec_time" children. The same whole-name match keeps "su_dec_time_locale" children apart.
	/// </summary>
	public IEnumerable<SuDecTime> SuDecTime
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_dec_time"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_dec_time":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecTime.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecTime.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuDecTime()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_dec_time");
		}
		public SuDecTime AddSuDecTime()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecTime.Make(_Instance.AddNewChild("su_dec_time") as CompositeInstance);
		}
	/// <summary>
	/// "su_inc_time" children. Locale variants are read through SuIncTimeLocale, not here.
	/// </summary>
	public IEnumerable<SuIncTime> SuIncTime
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_inc_time"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_inc_time":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncTime.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncTime.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuIncTime()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_inc_time");
		}
		public SuIncTime AddSuIncTime()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncTime.Make(_Instance.AddNewChild("su_inc_time") as CompositeInstance);
		}
	/// <summary>
	/// "su_map_time" children, wrapped as SuMapTime.
	/// </summary>
	public IEnumerable<SuMapTime> SuMapTime
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_time"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_time":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapTime.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapTime.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapTime()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_time");
		}
		public SuMapTime AddSuMapTime()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapTime.Make(_Instance.AddNewChild("su_map_time") as CompositeInstance);
		}
	/// <summary>
	/// "su_map_string" children. su_map_string_replace and su_map_string_list below are separate
	/// fields and are not matched here.
	/// </summary>
	public IEnumerable<SuMapString> SuMapString
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_string"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_string":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapString.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapString.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapString()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_string");
		}
		public SuMapString AddSuMapString()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapString.Make(_Instance.AddNewChild("su_map_string") as CompositeInstance);
		}
	/// <summary>
	/// "su_map_string_replace" children, each wrapped with SuMapStringReplace.Make.
	/// </summary>
	public IEnumerable<SuMapStringReplace> SuMapStringReplace
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_string_replace"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_string_replace":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapStringReplace.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapStringReplace.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapStringReplace()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_string_replace");
		}
		public SuMapStringReplace AddSuMapStringReplace()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapStringReplace.Make(_Instance.AddNewChild("su_map_string_replace") as CompositeInstance);
		}
	/// <summary>
	/// "su_map_string_list" children, each wrapped with SuMapStringList.Make.
	/// </summary>
	public IEnumerable<SuMapStringList> SuMapStringList
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_string_list"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_string_list":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapStringList.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapStringList.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapStringList()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_string_list");
		}
		public SuMapStringList AddSuMapStringList()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapStringList.Make(_Instance.AddNewChild("su_map_string_list") as CompositeInstance);
		}
	/// <summary>
	/// "su_switch" children. "su_switch_csv" children are a separate field, handled by the next
	/// group.
	/// </summary>
	public IEnumerable<SuSwitch> SuSwitch
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_switch"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_switch":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSwitch.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSwitch.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuSwitch()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_switch");
		}
		public SuSwitch AddSuSwitch()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSwitch.Make(_Instance.AddNewChild("su_switch") as CompositeInstance);
		}
	/// <summary>
	/// "su_switch_csv" children, wrapped as SuSwitchCsv.
	/// </summary>
	public IEnumerable<SuSwitchCsv> SuSwitchCsv
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_switch_csv"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_switch_csv":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSwitchCsv.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSwitchCsv.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuSwitchCsv()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_switch_csv");
		}
		public SuSwitchCsv AddSuSwitchCsv()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuSwitchCsv.Make(_Instance.AddNewChild("su_switch_csv") as CompositeInstance);
		}
	/// <summary>
	/// "su_create_task" children, yielded in Children order as SuCreateTask wrappers.
	/// </summary>
	public IEnumerable<SuCreateTask> SuCreateTask
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_create_task"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_create_task":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuCreateTask.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuCreateTask.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuCreateTask()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_create_task");
		}
		public SuCreateTask AddSuCreateTask()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuCreateTask.Make(_Instance.AddNewChild("su_create_task") as CompositeInstance);
		}
	/// <summary>
	/// "su_dec_time_locale" children, kept apart from su_dec_time by the exact name match.
	/// </summary>
	public IEnumerable<SuDecTimeLocale> SuDecTimeLocale
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_dec_time_locale"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_dec_time_locale":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecTimeLocale.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecTimeLocale.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuDecTimeLocale()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_dec_time_locale");
		}
		public SuDecTimeLocale AddSuDecTimeLocale()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuDecTimeLocale.Make(_Instance.AddNewChild("su_dec_time_locale") as CompositeInstance);
		}
	/// <summary>
	/// "su_inc_time_locale" children, wrapped as SuIncTimeLocale.
	/// </summary>
	public IEnumerable<SuIncTimeLocale> SuIncTimeLocale
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_inc_time_locale"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_inc_time_locale":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncTimeLocale.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncTimeLocale.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuIncTimeLocale()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_inc_time_locale");
		}
		public SuIncTimeLocale AddSuIncTimeLocale()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuIncTimeLocale.Make(_Instance.AddNewChild("su_inc_time_locale") as CompositeInstance);
		}
	/// <summary>
	/// "su_map_time_locale" children, wrapped as SuMapTimeLocale.
	/// </summary>
	public IEnumerable<SuMapTimeLocale> SuMapTimeLocale
	{
		get
		{
			foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_map_time_locale"))
			{
				switch (x.OfSpecificClass.Name)
				{
					case "su_map_time_locale":
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapTimeLocale.Make(x);
						break;
					default:
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapTimeLocale.Make(x);
						break;
				}
			}
		}
	}
		public void ClearAllSuMapTimeLocale()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_map_time_locale");
		}
		/// <summary>
		/// Appends a new su_map_time_locale child. Like every Add method here, it does not look for
		/// existing entries first.
		/// </summary>
		public SuMapTimeLocale AddSuMapTimeLocale()
		{
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuMapTimeLocale.Make(_Instance.AddNewChild("su_map_time_locale") as CompositeInstance);
		}
		/// <summary>
		/// Empty and virtual: a plain SuOperations does nothing with the visitor, and only an
		/// overriding subclass passes anything to it.
		/// </summary>
		public virtual void Accept(ISuOperationsVisitor visitor)
		{
		}
	}
}
