using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization.Attributes;
using System;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom.Generic;

namespace Eltator.AM
{
    /// <summary>
    ///  Maintain parent-child relations for the files which require to be downloaded on EPA
    /// </summary>
    [AomXmlClass(FullyQualifiedName = "AM.EPAParentChildAssociation")]
    [Serializable()]
    public class EPAParentChildAssociation : AomObject
    {

        // Schema definition item name constants.

        /// <summary>
        ///  Defines the schema attribute name for ParentChildAssociationUniqueId.
        /// </summary>
        public const string ParentChildAssociationUniqueIdSchemaName = "ParentChildAssociationUniqueId";

        /// <summary>
        ///  Defines the schema attribute name for Parent.
        /// </summary>
        /// <remarks>
        ///  We reuse the EPAFileRequest's unique ID here
        /// </remarks>
        public const string ParentSchemaName = "Parent";

        /// <summary>
        ///  Defines the schema attribute name for Child.
        /// </summary>
        /// <remarks>
        ///  We reuse the EPAFileRequest's unique ID here
        /// </remarks>
        public const string ChildSchemaName = "Child";

        /// <summary>
        ///  Defines the static schema class name of this class.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.EPAParentChildAssociation";



        #region Subclass Support Members

        /// <summary>
        ///  Contains the assembly that contains the class to be used when manufacturing instances of this class
        /// </summary>
        /// <remarks>
        ///  If SubClassAssembly and SubClassName are defined then the ManufactureInstance() method will attempt to use these values
        ///  to manufacture an instance of the subclassing class.
        /// </remarks>
        public static System.Reflection.Assembly SubClassAssembly;

        /// <summary>
        ///  Contains the name of class to be used when manufacturing instances of this class
        /// </summary>
        /// <remarks>
        ///  If SubClassAssembly and SubClassName are defined then the ManufactureInstance() method will attempt to use these values
        ///  to manufacture an instance of the subclassing class.
        /// </remarks>
        public static string SubClassName;
        #endregion



        /// <summary>
        /// Class constructor, class cannot be instantiate normally like normal c# class so protected
        /// constructor prevents external parties from instantiating the class. New instances are created
        /// using the ManufactureInstance factory method. Make sure that any automatic initialization
        /// that is performed by this class is done within the Reset() method so state is reset after
        /// ManufactureInstance().
        /// </summary>
        protected EPAParentChildAssociation()
        {
            // Don't perform initialisation here, use Reset()

        }

        // Class factory method.



        public static EPAParentChildAssociation ManufactureInstance()
        {

            // Same subclass rule as EPAInfo: both SubClassAssembly and a non-empty SubClassName
            // must be set, otherwise an instance of this class is built.
            EPAParentChildAssociation m = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type typ = SubClassAssembly.GetType(SubClassName);
                // A null type from GetType fails here; a result of the wrong type becomes null and
                // is caught by the check below.
                m = typ.InvokeMember("ManufactureInstance", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, null) as EPAParentChildAssociation;
            }
            else
            {
                // If no subclass is defined then manufacture an instance of this class.
                m = new EPAParentChildAssociation();
            }

            if (m == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class " + "EPAParentChildAssociation");
            }

            // Reset must run for both paths so attribute state starts empty.
            m.Reset();

            return m;

        }


        /// <summary>
        /// Defines the schema class name of this implementation. If this class cannot be manufactured for
        /// any reason then the class identified via AomXmlClassAttribute is instead used, e.g. the static schema definition will be associated with
        /// an instance of  AM.EPAParentChildAssociation
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return ("AM.EPAParentChildAssociation");
            }
        }


        /// <summary>
        /// Defines the schema definition that should be used when processing instances of this class.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return (AMSchema.Definition);
            }
        }




        #region Attribute Property Methods

        /// <summary>
        /// Get/set accessor for the property ParentChildAssociationUniqueId.
        /// </summary>
        [AomXmlAttribute()]
        public string ParentChildAssociationUniqueId
        {
            get
            {
                object m;

                // The unique id is stored once read: the first read turns the schema default into
                // a GUID string and caches it, so later reads return the same id without raising
                // change events.
                if (m_attributes.TryGetValue(ParentChildAssociationUniqueIdSchemaName, out m))
                {
                    return (string)m;
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId", out schemaAttribute))
                    {
                        string strm;
                        // The default passes through CreateGUIDStringFromString, so the stored
                        // value is that helper's output rather than the raw default.
                        ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(schemaAttribute.Default, out strm);
                        m_attributes[ParentChildAssociationUniqueIdSchemaName] = strm;
                        return (strm);
                    }
                    else
                    {
                        // Reached only when the static schema has no entry for this attribute
                        // name, so the name literal must stay in step with the schema definition.
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.ParentChildAssociationUniqueId' is not defined in the static schema " + "Eltator.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                string strValue;
                // Incoming values are normalised by the same GUID helper as the default, and the
                // normalised string is what is stored and reported as the new value.
                ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out strValue);

                // Fetch the original values..
                object m;
                bool b = false;
                // When the id was never read or set, the old value reported is the raw schema
                // default and b marks it as a default.
                if (!m_attributes.TryGetValue(ParentChildAssociationUniqueIdSchemaName, out m))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId", out schemaAttribute))
                    {
                        m = schemaAttribute.Default;
                        b = true;
                    }
                }


                ValroTro.Aom.Events.PropertyArgs a = new ValroTro.Aom.Events.PropertyArgs(this, ParentChildAssociationUniqueIdSchemaName, true, strValue, m, b);
                // OnChanging sees the normalised value, and throwing here leaves the stored
                // attribute unchanged.
                OnChanging(this, a);

                // Now try and do the modification whilst still dealing with rule violations and rollback/commit.
                m_attributes[ParentChildAssociationUniqueIdSchemaName] = strValue;

                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

                // Raise a change event and commit or undo the change.
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }

                    a.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, a);
                    OnPropertyChanged(ParentChildAssociationUniqueIdSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Rule violations are undone and other failures rolled back; both rethrow.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }

            }
        }


        /// <summary>
        /// Get/set accessor for the property Parent.
        /// </summary>
        [AomXmlAttribute()]
        public string Parent
        {
            get
            {
                object m;

                if (m_attributes.TryGetValue(ParentSchemaName, out m))
                {
                    // Convert.ToString turns a stored null into an empty string, so this getter
                    // never returns null.
                    return Convert.ToString(m);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent", out schemaAttribute))
                    {
                        // Unlike the unique id, the default is not cached, so reading Parent
                        // leaves no stored entry.
                        return Convert.ToString(schemaAttribute.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Parent' is not defined in the static schema " + "Eltator.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // Fetch the original values..
                object m;
                bool b = false;
                // When no value was set, the schema default stands in as the old value and b marks
                // it as such.
                if (!m_attributes.TryGetValue(ParentSchemaName, out m))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent", out schemaAttribute))
                    {
                        m = Convert.ToString(schemaAttribute.Default);
                        b = true;
                    }
                }

                // Parent is stored unvalidated and unconverted; nothing here checks that it
                // matches an existing file request.
                ValroTro.Aom.Events.PropertyArgs a = new ValroTro.Aom.Events.PropertyArgs(this, ParentSchemaName, true, value, m, b);
                OnChanging(this, a);

                // Now try and do the modification whilst still dealing with rule violations and rollback/commit.
                m_attributes[ParentSchemaName] = value;

                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

                // Raise a change event and commit or undo the change.
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }

                    a.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, a);
                    OnPropertyChanged(ParentSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }

            }
        }


        /// <summary>
        /// Get accessor for the property ParentFileRequest.
        /// </summary>
        /// <remarks>
        ///  We reuse the parent node for EPA file request here
        /// </remarks>
        [AomObjectReference(ReferenceResolver = "AM.EPAFileRequests.Resolver", ReferenceType = "AM.EPAFileRequest", AttributeName = "Parent")]
        [Browsable(false)]
        public EPAFileRequest ParentFileRequest
        {

            get
            {

                // The file request is looked up through the named resolver using the Parent
                // attribute each time it is read; the "as" cast gives null when the result is
                // missing or not an EPAFileRequest.
                EPAFileRequest m = m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver", "Parent", this) as EPAFileRequest;
                return (m);

            }
            // Assignments are silently ignored; to change the referenced file request, set Parent
            // instead.
            set
            {

                // This attribute is a reference only and cannot be updated directly


            }
        }


        /// <summary>
        /// Get/set accessor for the property Child.
        /// </summary>
        [AomXmlAttribute()]
        public string Child
        {
            get
            {
                object m;

                if (m_attributes.TryGetValue(ChildSchemaName, out m))
                {
                    // A stored null reads back as an empty string.
                    return Convert.ToString(m);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child", out schemaAttribute))
                    {
                        // The default is returned without being cached.
                        return Convert.ToString(schemaAttribute.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Child' is not defined in the static schema " + "Eltator.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // Fetch the original values..
                object m;
                bool b = false;
                // When no value was set, the schema default stands in as the old value and b marks
                // it as such.
                if (!m_attributes.TryGetValue(ChildSchemaName, out m))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child", out schemaAttribute))
                    {
                        m = Convert.ToString(schemaAttribute.Default);
                        b = true;
                    }
                }

                // Child is stored as given, with no GUID normalisation, unlike the unique id.
                ValroTro.Aom.Events.PropertyArgs a = new ValroTro.Aom.Events.PropertyArgs(this, ChildSchemaName, true, value, m, b);
                OnChanging(this, a);

                // Now try and do the modification whilst still dealing with rule violations and rollback/commit.
                m_attributes[ChildSchemaName] = value;

                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

                // Raise a change event and commit or undo the change.
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }

                    a.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, a);
                    OnPropertyChanged(ChildSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Rule violations are undone and other failures rolled back; both rethrow.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }

            }
        }


        /// <summary>
        /// Get accessor for the property ChildFileRequest.
        /// </summary>
        /// <remarks>
        ///  We reuse the child node for EPA file request here
        /// </remarks>
        [AomObjectReference(ReferenceResolver = "AM.EPAFileRequests.Resolver", ReferenceType = "AM.EPAFileRequest", AttributeName = "Child")]
        [Browsable(false)]
        public EPAFileRequest ChildFileRequest
        {

            get
            {

                // Resolved from the Child attribute on every read; the result is null when no
                // match is found.
                EPAFileRequest m = m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver", "Child", this) as EPAFileRequest;
                return (m);

            }
            // Assignments are silently ignored; set Child to change the reference.
            set
            {

                // This attribute is a reference only and cannot be updated directly


            }
        }


        #endregion



        /// <summary>
        /// Stringifies an instance of this object.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
        }

    }






}
