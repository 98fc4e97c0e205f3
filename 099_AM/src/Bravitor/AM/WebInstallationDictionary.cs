/*
 * Keeps WebInstallation objects in a map keyed by each item's Path and reports the AM schema
 * definition and class name for it. Instances come from the static ManufactureInstance factory.
 * That factory either calls a configured subclass by reflection or builds a case-insensitive map,
 * then resets the result and attaches a fresh array view. The key accessors cast elements to
 * WebInstallation to read or write Path. NextKey hands out unused placeholder keys from the "New
 * Item (*)" pattern, using a counter that ResetNamingServiceCounter sets back to 1.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using Common.Auditing;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
	[Serializable][AomXmlClass(FullyQualifiedName = "AM.WebInstallationDictionary")]
	public class WebInstallationDictionary
		: AomMap< string, WebInstallation >
	{

		// AOM Schema Members

		public static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// Both this name and SubClassAssembly must be set, with a non-empty name, before
		/// ManufactureInstance hands construction over to that type.
		/// </summary>
		public static string SubClassName;
		public new const string AomStaticSchemaClassName = "AM.WebInstallationDictionary";
		protected ulong NamingServiceCounter;
		public new const string NamingServicePattern = "New Item (*)";
	
		protected WebInstallationDictionary()
		{
			base.SetKey("Path");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((WebInstallation)o).Path = (string)value;
		}
		
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((WebInstallation)o).Path;
		}
		
		protected override AomObjectBase ManufactureElementInstance()
		{
			return WebInstallation.ManufactureInstance();
		}
		
		public WebInstallationDictionary(IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			base.SetKey("Path");

		}
		

		public static WebInstallationDictionary ManufactureInstance()
		{
			WebInstallationDictionary o = null;
			
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
				// The subclass factory receives false; a null result, or one that is not a
				// WebInstallationDictionary, becomes null through the as-cast and makes the check
				// below throw.
				o = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{ false }) as WebInstallationDictionary;
				if (o == null)
				{
				}
			}
			else
			
				o = new WebInstallationDictionary(StringComparer.InvariantCultureIgnoreCase);
			
			if (o == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class WebInstallationDictionary");

			o.Reset();

			AomArray<WebInstallation> theArray = AomArray< WebInstallation >.ManufactureInstance(true);
			o.ArrayView = theArray;

			return o;

		}
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return AomStaticSchemaClassName;
			}
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		
		protected override string NextKey()
		{
			string trialString = NamingServicePattern;
			trialString = trialString.Replace("*", NamingServiceCounter.ToString());
			// Example: with the counter at 1 and no "New Item (1)" key, the loop is skipped, that
			// key is returned and the counter is left at 2; each clash instead asks
			// AomMapNamingServiceString.Next for another candidate and bumps the counter.
			while (m_collection.ContainsKey(trialString) == true)
			{
				trialString = AomMapNamingServiceString.Next(trialString, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return trialString;
		}
		
		public override string ToString()
		{
			return base.Xml;
		}
	}
}
