/*
 * Stores EndpointCommandParameter elements in a List and exposes them through an integer indexer.
 * Two factories build it: the parameterless one always passes false for isViewArray, and the other
 * forwards its argument. Each can hand construction to a configured subclass whose
 * ManufactureInstance takes one bool, and each resets the result. New elements come from
 * ManufactureElementInstance, which goes through EndpointCommandParameter.ManufactureInstance, so
 * that class's own subclass redirection applies to elements too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;

namespace Bravitor.AM
{
	//
	// Class EndpointCommandParameterCollection
	//
	// This class is an array of EndpointCommandParameter objects. This collection is strongly-typed
	// for the EndpointCommandParameter object type.
	// 
	[AomXmlClass(FullyQualifiedName="AM.EndpointCommandParameterCollection")]
	[Serializable()]
	public class EndpointCommandParameterCollection : AomArray<EndpointCommandParameter>
	{
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		protected EndpointCommandParameterCollection(bool isViewArray) : base(isViewArray)
		{
			// The backing store is set after the base constructor runs, so every instance starts
			// with its own empty list.
			m_collection = new List<EndpointCommandParameter>();
		}

		public static EndpointCommandParameterCollection ManufactureInstance()
		{
			EndpointCommandParameterCollection anInstance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type theType = SubClassAssembly.GetType(SubClassName);
				// Even the parameterless factory calls the subclass with one false argument,
				// matching the bool overload rather than itself.
				anInstance = 
					theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, 
					null, null, new object[]{false}) as EndpointCommandParameterCollection;
			}
			else
			{
				anInstance = new EndpointCommandParameterCollection(false);
			}
			if (anInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection");
			}
			anInstance.Reset();
			return anInstance;
		}

		public static EndpointCommandParameterCollection ManufactureInstance(bool isViewArray)
		{
			EndpointCommandParameterCollection anInstance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type theType = SubClassAssembly.GetType(SubClassName);
				anInstance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as EndpointCommandParameterCollection;
			}
			else
			{
				anInstance = new EndpointCommandParameterCollection(isViewArray);
			}
			if (anInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection");
			}
			// Reset runs after construction on both paths, as in the parameterless factory.
			anInstance.Reset();
			return anInstance;
		}

		// Manufacture a new element.
		protected override AomObjectBase ManufactureElementInstance()
		{
			return EndpointCommandParameter.ManufactureInstance();
		}

		#region Aom Schema Definition
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "AM.EndpointCommandParameterCollection";
			}
		}
		#endregion

		#region Aom Schema Definition
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion

		public static string AomStaticSchemaClassName = "AM.EndpointCommandParameterCollection";

		/// <summary>
		/// Reads and writes go straight to the backing list. An index outside 0 to Count - 1 throws
		/// ArgumentOutOfRangeException, and this setter raises no change events itself.
		/// </summary>
		public EndpointCommandParameter this[int index]
		{
			get 
			{
				return (EndpointCommandParameter) m_collection[index];
			}
			set
			{
				m_collection[index] = value;
			}
		}

		public override string ToString()
		{
			return base.Xml;
		}
	}
}
