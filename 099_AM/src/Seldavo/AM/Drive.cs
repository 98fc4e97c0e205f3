using System;
using System.Reflection;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

using Serialization = ValroTro.Aom.Serialization.Attributes;

namespace Seldavo.AM
{
	/// <summary>
	/// 
	/// </summary>
	[Serializable]
	[Serialization::AomXmlClass(FullyQualifiedName = "AM.Drive")]
	public  class Drive : RuleItem
	{
		/// <summary>
		/// 
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// 
		/// </summary>
		public static System.String SubClassName;
		/// <summary>
		/// 
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.Drive";
		
		/// <summary>
		/// Construct an instance of the Drive class.
		/// </summary>
		/// <remarks>
        /// Do not use this method in <b>application code</b>.<br/>
        /// Use the class IAM!
		/// </remarks>
		protected Drive() {}
		#region Static API
		/// <summary>
		/// Construct an instance of the Drive class. 
		/// </summary>
		/// <remarks>
		/// This method is only called internally or by a factory implementation. The application developer
		/// should not call it directly.<br/>
		/// Use the class IAM!
		/// </remarks>
		/// <returns>Returns an instance of the Drive class. </returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">
		/// Thrown if the factory method is used to create an instance based on a hidden or protected constructor.
		/// </exception>
		public static Drive ManufactureInstance()
		{
			// The factory follows the same sub class rule as DigitalCertificate, with no arguments
			// passed to the sub class factory.
			Drive instance = null;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// 
				// We have a 'sub class' to manufacture.
				//
				Type type = SubClassAssembly.GetType(SubClassName);
				
				// A result that is not a Drive becomes null and is rejected below.
				instance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as Drive;
			}
			else
			{
				instance = new Drive();
			}
			
			// A null here means the sub class factory did not produce a Drive.
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Drive");
			}
			
			// Both paths reset the instance before it is returned.
			instance.Reset();
			return instance;
		}
		#endregion
		#region Properties
		/// <summary>
        /// 
        /// </summary>
		[Category("Aom Schema Definition")] public override string AomSchemaClassName { get { return "AM.Drive"; } }

		/// <summary>
        /// 
        /// </summary>
		[Category("Aom Schema Definition")] public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
		#endregion
		#region Virtual Methods
		/// <summary>
		/// Returns a string that represents the current object. 
		/// </summary>
		/// <returns>A string that represents the current object. </returns>
		public override string ToString()
		{
			// ToString yields the XML form.
			return base.Xml;
		}
		#endregion
	}
}
