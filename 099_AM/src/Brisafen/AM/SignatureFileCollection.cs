/*
 * Keeps SignatureFile items in a map keyed by each item's CommandLine value. Both constructors
 * register that key, and SetKeyProperty and GetKeyProperty move it in and out of the element. The
 * default factory compares keys ignoring case, then resets the map and attaches a fresh array
 * view. NextKey builds unused keys from a numbered pattern, driven by a per-instance counter.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Common.Auditing;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;


namespace Brisafen.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.SignatureFileCollection")]
	public class SignatureFileCollection : AomMap<string, SignatureFile>
	{
		protected ulong NamingServiceCounter;
		/// <summary>
		/// This pattern is a static shared by all collections, so changing it affects every
		/// instance. The asterisk marks where the counter goes.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";

		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.SignatureFileCollection";

		protected SignatureFileCollection():base()
		{
			this.SetKey("CommandLine");			
		}

		/// <summary>
		/// Both key accessors cast straight to SignatureFile, so any other element type throws
		/// InvalidCastException.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((SignatureFile)o).CommandLine = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((SignatureFile)o).CommandLine;
		}

		protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
		{
			return Brisafen.AM.SignatureFile.ManufactureInstance();
		}

		public SignatureFileCollection(IEqualityComparer<string> theComparer)
			:base(theComparer)
		{
			this.SetKey("CommandLine");									
		}

		new 		
		public static SignatureFileCollection ManufactureInstance()
		{
			SignatureFileCollection instance = null;

			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The subclass factory is invoked with a single false argument, unlike the
				// parameterless call used for SignatureFile.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as SignatureFileCollection;
			}
			else
			{
				// InvariantCultureIgnoreCase makes "a.exe" and "A.EXE" the same key.
				instance = new SignatureFileCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureFileCollection");
			}

			instance.Reset();
			// ArrayView is assigned after Reset, on instances from both paths.
			instance.ArrayView = AomArray<SignatureFile>.ManufactureInstance(true);			
			return instance;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.SignatureFileCollection";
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

		/// <summary>
		/// With the counter at 1 and "New Item (1)" free, this returns that key and leaves the
		/// counter at 2. Each collision advances both the string and the counter once, and the
		/// final increment runs on every call.
		/// </summary>
		protected override string NextKey()
		{	
			string s = NamingServicePattern;

			s = s.Replace("*", this.NamingServiceCounter.ToString());

			while(m_collection.ContainsKey(s))
			{
				s = AomMapNamingServiceString.Next(s, NamingServicePattern);
				this.NamingServiceCounter++;
			}

			this.NamingServiceCounter++;
			return s;
		}

		public override string ToString()
		{
			return this.Xml;
		}
	}
}
