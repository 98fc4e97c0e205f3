/*
 * A typed AOM array of UrlFilterIPAndPortToBlock items backed by a List held in the inherited
 * m_collection field. Two ManufactureInstance overloads create it as a normal or view array,
 * either directly or by invoking a subclass's factory through reflection, and call Reset before
 * returning it. The base array obtains new elements through ManufactureElementInstance, which
 * defers to the element class's own factory so that element-level subclass settings also apply.
 * The indexer exposes the list's items as the element type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Comparison;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
	[Serializable]
	[AomXmlClassAttribute( FullyQualifiedName="AM.UrlFilterIPAndPortToBlockCollection" )]
	public class UrlFilterIPAndPortToBlockCollection : AomArray<UrlFilterIPAndPortToBlock>
	{
		/// <summary>
		/// When set with a non-empty name, both factory overloads delegate to that type instead of
		/// constructing this class.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		#region "Aom Schema Definition"

		[Category("Aom Schema Definition")]
		override public string AomSchemaClassName 
		{ 
			get 
			{
				return "AM.UrlFilterIPAndPortToBlockCollection";
			}
		}
			
		[Category("Aom Schema Definition")]
		override public Definition AomSchemaDefinition 
		{ 
			get 
			{
				return AMSchema.Definition;
			}
		}
		
		/// <summary>
		/// The base constructor receives the view flag first; m_collection is then replaced with an
		/// empty list of the element type.
		/// </summary>
		protected UrlFilterIPAndPortToBlockCollection(bool isViewArray) : base(isViewArray) 
		{
			m_collection=new System.Collections.Generic.List< UrlFilterIPAndPortToBlock >();
		}

		public static UrlFilterIPAndPortToBlockCollection ManufactureInstance()
		{
			UrlFilterIPAndPortToBlockCollection instance=null;
			if (SubClassAssembly!=null && SubClassName!=null && SubClassName.Length>0)
			{
				Type type=SubClassAssembly.GetType(SubClassName);
				// Even the parameterless overload passes a one-element argument array holding
				// false, so the subclass must expose a static ManufactureInstance that accepts a
				// bool.
				instance=type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as UrlFilterIPAndPortToBlockCollection;
			}
			else
			{
				instance = new UrlFilterIPAndPortToBlockCollection (false);
				if(instance!=null)
				{
					string index_attribute=""; 
					if(index_attribute.Length>0)
					{
						AomCommonBase   objectFoundIn = null; 
						AMSchema.Definition.IsIndexInInheritanceHierarchy("Bravitor.AM.UrlFilterIPAndPortToBlock", "", out objectFoundIn );
						PropertyInfo property_attribute = typeof(UrlFilterIPAndPortToBlock).GetProperty("");
						instance.Indexes[""]= new AomIndex(""
							, property_attribute.PropertyType
							, instance
							, objectFoundIn);
						instance.m_indexProperty=index_attribute;
					}
				}
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterIPAndPortToBlockCollection");
			}
	
			// init the instance
			instance.Reset();

			return instance;
		}
		/// <summary>
		/// Same as the parameterless factory, but the caller chooses the view flag and the index
		/// setup block is not run.
		/// </summary>
		public static UrlFilterIPAndPortToBlockCollection ManufactureInstance(bool isViewArray)
		{
			UrlFilterIPAndPortToBlockCollection instance=null;
			if (SubClassAssembly!=null && SubClassName!=null && SubClassName.Length>0)
			{
				Type type=SubClassAssembly.GetType(SubClassName);
				instance=type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as UrlFilterIPAndPortToBlockCollection;
			}
			else
			{
				instance = new UrlFilterIPAndPortToBlockCollection (isViewArray);
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterIPAndPortToBlockCollection");
			}
	
			// init the instance
			instance.Reset();

			return instance;
		}
		
		/// <summary>
		/// Goes through UrlFilterIPAndPortToBlock.ManufactureInstance, so each new element is reset
		/// and honours that class's SubClassAssembly and SubClassName.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return UrlFilterIPAndPortToBlock.ManufactureInstance();
		}
		
		#endregion


		/// <summary>
		///		Gets/Sets an instance of type UrlFilterIPAndPortToBlock
		/// </summary>
		public new UrlFilterIPAndPortToBlock this [int index]
		{
			get { return m_collection[index]; }
			set 
			{
				// A plain list assignment: no changing or changed events are raised here, unlike
				// the element setters.
				m_collection[index] = value;
			}
		}
 
        #region "ToString"
		public override string ToString()
		{
			// The string form is the collection's Xml property.
			return Xml;	
		}
		#endregion
		
		public static string AomStaticSchemaClassName = "AM.UrlFilterIPAndPortToBlockCollection";
		
	}
}
