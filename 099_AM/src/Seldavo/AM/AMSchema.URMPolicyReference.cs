using System;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.ComponentModel;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Validation;

using Seldavo.AM;

namespace Seldavo.AM
{
	/**<summary>
	Reference to a User Privileges Policy.
	</summary>**/
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.URMPolicyReference" )]
	public class URMPolicyReference : AomObject
	{
		#region Subclass Macros

		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
    	
		#endregion
		
		#region Attribute Name Declarations

		/// <summary>
		/// This attribute holds the referenced policy's name and is also the key in
		/// URMPolicyReferenceDictionary.
		/// </summary>
		public const string PolicySchemaName = "Policy";

		#endregion

		#region Construction and ManufactureInstance

		/**<summary>
		Protected constructor, instances should be created using 
		the <see cref="ManufactureInstance">ManufactureInstance</see> static method.
		</summary>**/
		protected URMPolicyReference()
		{
		}
		/**<summary>
		Constructs a new instance of <see cref="URMPolicyReference">URMPolicyReference</see> and returns it. Note the object is owned by the caller.
		</summary>**/
		public static URMPolicyReference ManufactureInstance()
		{
			URMPolicyReference instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{	
				System.Type type = SubClassAssembly.GetType( SubClassName );
				// Takes no arguments, unlike the dictionary factories; a result of the wrong type
				// becomes null and throws below.
				instance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as URMPolicyReference;        	
				if (instance == null)
				{
				}
			}
			else
			{
					instance = new URMPolicyReference();
			}
			if (instance == null)
				throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class URMPolicyReference" );

			// Reset runs on every new reference, whichever path created it.
			instance.Reset();
			return instance;
		}

		#endregion

		#region Metadata properties

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get { return "AM.URMPolicyReference"; }
		}
		
		public static string AomStaticSchemaClassName = "AM.URMPolicyReference";
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get { return AMSchema.Definition; }
		}

		#endregion

		//<summary>Attribute Policy.<br/>
		// <b>Description:</b><br/>
		// Reference to a policy.<br/>
		// <b>Graphical user interface values for the two space constrained attributes in the specification:</b><br/>
		// <br/><b>English (United Kingdom)</b><br/>
		// Caption: <b>Policy</b><br/>
		// Tooltip: <b>Reference to a policy.</b><br/>
		// <br/><b>Industry standard name:</b><br/>
		// Assigned Policy
		// </summary>
		[AomXmlAttribute]
		public string Policy
		{
			get
			{
				object temp;
				// An unset reference reads as the schema default for Policy, not null.
				if ( m_attributes.TryGetValue( PolicySchemaName, out temp ) == true )
					return Convert.ToString( temp );
				else
				{
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicyReference.Policy", out aomAttribute) )
						return System.Convert.ToString( aomAttribute.Default );	
					else
						throw new System.ApplicationException ("ERROR: The attribute 'AM.URMPolicyReference.Policy' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}	
			}
			set
			{
				object oldValue;
				bool isOldNull = false;

				// Uses the same event, store and transaction order as URMPolicy.Name.
				if ( m_attributes.TryGetValue( PolicySchemaName, out oldValue ) == false )
				{
  	      		    AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicyReference.Policy", out aomAttribute) )
					{
						oldValue = System.Convert.ToString( aomAttribute.Default );	// No existing value, must be transient - get default
						isOldNull = true;
					}		
				}	
				PropertyArgs args = new PropertyArgs( this, PolicySchemaName, true, value, oldValue, isOldNull );
				OnChanging( this, args );
				// The name is stored before the events fire, so resolving PolicyObject inside a
				// Changed handler already sees the new name.
				m_attributes[ PolicySchemaName ] = value;	// set on change, else OnChanging will go straigh to xml, omitting new values from transaction logs
				
				
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged( this, args );
					OnPropertyChanged( PolicySchemaName );				
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)	//#8.4 Business rule violation, rollback transaction
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
						
					throw ex;
				}
			}
		}

		//<summary>Resolved reference to AM.URMPolicy<br/>
		// <b>Description:</b><br/>
		// Resolved reference to AM.URMPolicy<br/>
		// </summary>
		[AomObjectReference( ReferenceResolver="AM.URMPolicies.Resolver", ReferenceType="AM.URMPolicy", AttributeName=PolicySchemaName )]
		[Browsable(false)]
		public AM.URMPolicy PolicyObject
		{
		    get
		    {
				// The reference is resolved on every read through the transaction manager, by
				// Policy name, using the named resolver; a name with no matching policy, or a
				// result of another type, comes back as null.
				AM.URMPolicy tmp = m_transactionManager.ResolveReference ( "AM.URMPolicies.Resolver", PolicySchemaName, this ) as AM.URMPolicy;
				return tmp;
			}
		    // Assignments are ignored; the target is changed by setting Policy.
		    set
		    {
			}
        }
	
		public override string ToString()
		{
			return Xml;
		}
	}
}
