using System;

using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace UEM
{
	/// <summary>
	/// UEM::ReusableLibrary
	///
	/// 
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "UEM.ReusableLibrary")]
	public class ReusableLibrary : ValroTro.Aom.Generic.AomObject
	{
        #region Instance Factory Interfaces

        /// <summary>
        /// When set together with SubClassName, ManufactureInstance builds the named subclass
        /// instead of ReusableLibrary.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// CONSTRUCTORS (generated, interface, mandatory, ReusableLibrary): This constructor should NOT be used to create instances of ReusableLibrary objects directly but instead via the ReusableLibrary.ManufactureInstance() static method.
        /// </summary>	
        protected ReusableLibrary()
        {
		}

		/// <summary>
		/// ManufactureInstance is part of a set of static factory methods that allow new instances of objects of type UEM.ReusableLibrary to be created.
		/// This method can be used if sub-classing is not used, or if the optional corresponding constructor is not available.
		/// </summary>
		public static ReusableLibrary ManufactureInstance()
        {
			ReusableLibrary obj = null;

			// Both the assembly and a non-empty type name are needed; otherwise a plain
			// ReusableLibrary is built.
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type assemblyType = SubClassAssembly.GetType(SubClassName);
				
                obj = assemblyType.InvokeMember("ManufactureInstance",
                                                System.Reflection.BindingFlags.InvokeMethod,
                                                null,
                                                null,
                                                null) as ReusableLibrary;
			
                if (obj == null){}
			}
			else
			{
				obj = new ReusableLibrary();
			}

			if (obj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ReusableLibrary");
			}

			// Every instance is reset before being returned, including ones built by a subclass
			// factory.
			obj.Reset();

			return obj;
		}
		#endregion Instance Factory Interfaces

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "UEM.ReusableLibrary"; } }
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return UEMObjects.Schema.UEMObjectsSchema.Definition; }
		}

		/// <summary>
		/// UEM::ReusableLibrary::ReusableNodes.
		/// Description : No description
		/// File name   : Source\Api\ReusableLibrary.xml
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public UEM.ReusableNodesBase ReusableNodes
		{
			get
			{
                object obj;
				if (m_objects.TryGetValue(ReusableNodesSchemaName, out obj))
				{
					return (UEM.ReusableNodesBase)obj;
				}

				// Reading the property never returns null for a live library: the first read
				// creates, stores and subscribes to an empty child, and that creation raises no
				// change event.
				UEM.ReusableNodesBase newInstance = UEM.ReusableNodesBase.ManufactureInstance();
				if (newInstance != null)
				{
					m_objects[ReusableNodesSchemaName] = newInstance;
					// Subscribing lets changes inside the child reach this object's events.
					SubscribeToChildObject(ReusableNodesSchemaName, newInstance);
				}
				return newInstance;
			}
			set
			{
				// Check the object isn't already owned (passed by reference semantics).
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool wasNull = false;
				m_objects.TryGetValue(ReusableNodesSchemaName, out oldValue);
				// wasNull is taken from IsObjectNull rather than from whether an entry exists,
				// since a lazily created child is stored like an explicit one.
				wasNull = IsObjectNull(ReusableNodesSchemaName);
                var args = new PropertyArgs(this, ReusableNodesSchemaName, true, value, oldValue, wasNull);

                // OnChanging runs before the child is swapped, so a handler that throws leaves the
                // old child in place and still subscribed.
                OnChanging(this, args);
				
				    
                // unsubscribe to previous object (if we created it) to stop memory leaks
				if (oldValue != null)
				{
					// The old child must be unsubscribed before it is replaced, or it would keep
					// forwarding events to this object.
					UnsubscribeFromChildObject(ReusableNodesSchemaName);
				}

				m_objects[ReusableNodesSchemaName] = value;
		  
				if (value == null)
				{
				    // Assigning null removes the entry, so the next read builds a fresh empty
				    // child instead of returning null.
				    m_objects.Remove(ReusableNodesSchemaName);
				}

				// Subscribe to child object if active
				if (value != null)
				{
					SubscribeToChildObject(ReusableNodesSchemaName, value);
				}

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, args);
                    OnPropertyChanged(ReusableNodesSchemaName);
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Rollback everything if exception is not AomBusinessRuleViolationException else
                    // just undo current transaction.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
			}
		}

		/// <summary>
		/// UEM::ReusableLibrary::ReusableConditions.
		/// Description : No description
		/// File name   : Source\Api\ReusableLibrary.xml
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public UEM.ReusableConditionsBase ReusableConditions
		{
			get
			{
                object obj;
				// As with ReusableNodes, the first read creates, stores and subscribes to an empty
				// child without raising a change event.
				if (m_objects.TryGetValue(ReusableConditionsSchemaName, out obj))
				{
					return (UEM.ReusableConditionsBase)obj;
				}

				UEM.ReusableConditionsBase newInstance = UEM.ReusableConditionsBase.ManufactureInstance();
				if (newInstance != null)
				{
					m_objects[ReusableConditionsSchemaName] = newInstance;
					SubscribeToChildObject(ReusableConditionsSchemaName, newInstance);
				}
				return newInstance;
			}
			set
			{
				// Check the object isn't already owned (passed by reference semantics).
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool wasNull = false;
				m_objects.TryGetValue(ReusableConditionsSchemaName, out oldValue);
				wasNull = IsObjectNull(ReusableConditionsSchemaName);
                var args = new PropertyArgs(this, ReusableConditionsSchemaName, true, value, oldValue, wasNull);

                // OnChanging runs before the swap, so a handler that throws leaves the old child
                // in place.
                OnChanging(this, args);
				
				    
                // unsubscribe to previous object (if we created it) to stop memory leaks
				if (oldValue != null)
				{
					// The old child is unsubscribed before replacement so it no longer forwards
					// events here.
					UnsubscribeFromChildObject(ReusableConditionsSchemaName);
				}

				m_objects[ReusableConditionsSchemaName] = value;
		  
				if (value == null)
				{
				    // Assigning null removes the entry, so the next read creates a fresh empty
				    // child.
				    m_objects.Remove(ReusableConditionsSchemaName);
				}

				// Subscribe to child object if active
				if (value != null)
				{
					SubscribeToChildObject(ReusableConditionsSchemaName, value);
				}

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, args);
                    OnPropertyChanged(ReusableConditionsSchemaName);
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Rollback everything if exception is not AomBusinessRuleViolationException else
                    // just undo current transaction.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
			}
		}

		/// <summary>
		/// ToString builds and returns a string represening the object instance in XML form
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		}

		public const string ReusableNodesSchemaName = "ReusableNodes";
		
		public const string ReusableConditionsSchemaName = "ReusableConditions";

		public static string AomStaticSchemaClassName = "UEM.ReusableLibrary";
	}
}
