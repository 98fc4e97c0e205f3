using System;
using System.Xml;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;

namespace AM 
{
    /// <summary>	
	/// Auto generated from Aom Engine - Do not edit. Holds information about what reporting server has been configured for this instance of PDM.
    /// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.PDMReportingServer")]
	public class PDMReportingServer: AomObject
	{
        //
        // Statics.
        //

        /// <summary>
        /// Indicates the class the source assembly that defines type to be loaded in 
        /// order to extend this class.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;

        /// <summary>
        /// Indicates the class to extend this class.
        /// </summary>
        public static string SubClassName = null;

        /// <summary>
        /// The name of the AOM static class as defiend in schema AMSchema.cs for this class
        /// </summary>
		public static string AomStaticSchemaClassName = "AM.PDMReportingServer";

		/// <summary>
		/// Global variable defining the schema name of attribute PDMReportingServer.ReportingServerName
		/// </summary>
        public const string ReportingServerNameSchemaName = "ReportingServerName";

		/// <summary>
		/// Global variable defining the schema name of attribute PDMReportingServer.ReportingServerHttpPort
		/// </summary>
        public const string ReportingServerHttpPortSchemaName = "ReportingServerHttpPort";

		/// <summary>
		/// Global variable defining the schema name of attribute PDMReportingServer.ReportingServerSecureHttpPort
		/// </summary>
        public const string ReportingServerSecureHttpPortSchemaName = "ReportingServerSecureHttpPort";

		/// <summary>
		/// Global variable defining the schema name of attribute PDMReportingServer.ReportingServerSecureConnection
		/// </summary>
        public const string ReportingServerSecureConnectionSchemaName = "ReportingServerSecureConnection";

		/// <summary>
		/// Global variable defining the schema name of attribute PDMReportingServer.ReportingServerIgnoreCertificateErrors
		/// </summary>
        public const string ReportingServerIgnoreCertificateErrorsSchemaName = "ReportingServerIgnoreCertificateErrors";

        //
        // Constructor.
        //

        /// <summary>
        /// Initialises a new instance of this class.
        /// </summary>
		protected PDMReportingServer()
        {
        }

        //
        // Methods.
        //

		/// <summary>
		/// Creates and initialises a new instance of this class (or a subclass as nominated by the ManufacturerAssembly
		/// and ManufacturerClass attributes)
		/// </summary>
		/// <returns>An instance of PDMReportingServer.</returns>
		public static PDMReportingServer ManufactureInstance() 
		{
			PDMReportingServer obj = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type manufacturerType = SubClassAssembly.GetType(SubClassName);
                obj = manufacturerType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as PDMReportingServer;
            }
			else
            {
				obj = new PDMReportingServer();
            }

			if (obj == null)
            {
				throw new AomApplicationException("ERROR: Failed to create an instance of class PDMReportingServer");
            }

            obj.Reset();
            return obj;
		}

        //
        // Properties.
        //

		/// <summary>
		/// Gets the schema class name this object.
		/// </summary>
		/// <value>The schema class name.</value>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.PDMReportingServer";
			}
		}

		/// <summary>
		/// Gets a reference to the static schema for this class of object.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{ 
			get
			{
				return AMSchema.Definition;
			}
		}

        //
		// PDMReportingServer.ReportingServerName
		//
		/// <summary>
        /// Property accessor for AM.PDMReportingServer.ReportingServerName
		/// </summary>
		[AomXmlAttribute()]
		public string ReportingServerName
        {
           get
            {
				object val;
                if (m_attributes.TryGetValue(/*AM.PDMReportingServer.ReportingServerName*/ReportingServerNameSchemaName, out val))
                {
                    return Convert.ToString(val);
                }

                AomAttribute attr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerName", out attr))
				{
				    return Convert.ToString(attr.Default);
				}

                throw new System.ApplicationException(
					"ERROR: The attribute 'AM.PDMReportingServer.ReportingServerName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

			set
			{
				object oldVal;
				bool oldValWasDefault = false;

                if (!m_attributes.TryGetValue(/*AM.PDMReportingServer.ReportingServerName*/ReportingServerNameSchemaName, out oldVal))
                {
					AomAttribute attr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerName", out attr))
					{
					   	oldVal = Convert.ToString(attr.Default); 
					    oldValWasDefault = true;
					}
                } 

                PropertyArgs e = new PropertyArgs(this, /*AM.PDMReportingServer.ReportingServerName*/ReportingServerNameSchemaName, true, value, oldVal, oldValWasDefault);
                this.OnChanging(this, e);
                m_attributes[/*AM.PDMReportingServer.ReportingServerName*/ReportingServerNameSchemaName] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}

					e.Type = ValroTro.Aom.Events.Action.Set;
					this.OnChanged(this, e);
					this.OnPropertyChanged(/*AM.PDMReportingServer.ReportingServerName*/ReportingServerNameSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception ex)
				{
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
        //
		// PDMReportingServer.ReportingServerHttpPort
		//
		/// <summary>
        /// Property accessor for AM.PDMReportingServer.ReportingServerHttpPort
		/// </summary>
		[AomXmlAttribute()]
		public ushort ReportingServerHttpPort
        {
           get
            {
				object val;
                if (m_attributes.TryGetValue(/*AM.PDMReportingServer.ReportingServerHttpPort*/ReportingServerHttpPortSchemaName, out val))
                {
                    return Convert.ToUInt16(val);
                }

                AomAttribute attr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerHttpPort", out attr))
				{
				    return Convert.ToUInt16(attr.Default);
				}

                throw new System.ApplicationException(
					"ERROR: The attribute 'AM.PDMReportingServer.ReportingServerHttpPort' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

			set
			{
				if (value < 0)
				{
					AomMinValueOutOfRangeException ex = 
						new AomMinValueOutOfRangeException(this, /*AM.PDMReportingServer.ReportingServerHttpPort*/ReportingServerHttpPortSchemaName, value);
					throw ex;
				}

				object oldVal;
				bool oldValWasDefault = false;

                if (!m_attributes.TryGetValue(/*AM.PDMReportingServer.ReportingServerHttpPort*/ReportingServerHttpPortSchemaName, out oldVal))
                {
					AomAttribute attr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerHttpPort", out attr))
					{
					   	oldVal = Convert.ToUInt16(attr.Default); 
					    oldValWasDefault = true;
					}
                } 

                PropertyArgs e = new PropertyArgs(this, /*AM.PDMReportingServer.ReportingServerHttpPort*/ReportingServerHttpPortSchemaName, true, value, oldVal, oldValWasDefault);
                this.OnChanging(this, e);
                m_attributes[/*AM.PDMReportingServer.ReportingServerHttpPort*/ReportingServerHttpPortSchemaName] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}

					e.Type = ValroTro.Aom.Events.Action.Set;
					this.OnChanged(this, e);
					this.OnPropertyChanged(/*AM.PDMReportingServer.ReportingServerHttpPort*/ReportingServerHttpPortSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception ex)
				{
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
        //
		// PDMReportingServer.ReportingServerSecureHttpPort
		//
		/// <summary>
        /// Property accessor for AM.PDMReportingServer.ReportingServerSecureHttpPort
		/// </summary>
		[AomXmlAttribute()]
		public ushort ReportingServerSecureHttpPort
        {
           get
            {
				object val;
                if (m_attributes.TryGetValue(/*AM.PDMReportingServer.ReportingServerSecureHttpPort*/ReportingServerSecureHttpPortSchemaName, out val))
                {
                    return Convert.ToUInt16(val);
                }

                AomAttribute attr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureHttpPort", out attr))
				{
				    return Convert.ToUInt16(attr.Default);
				}

                throw new System.ApplicationException(
					"ERROR: The attribute 'AM.PDMReportingServer.ReportingServerSecureHttpPort' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

			set
			{
				if (value < 0)
				{
					AomMinValueOutOfRangeException ex = 
						new AomMinValueOutOfRangeException(this, /*AM.PDMReportingServer.ReportingServerSecureHttpPort*/ReportingServerSecureHttpPortSchemaName, value);
					throw ex;
				}

				object oldVal;
				bool oldValWasDefault = false;

                if (!m_attributes.TryGetValue(/*AM.PDMReportingServer.ReportingServerSecureHttpPort*/ReportingServerSecureHttpPortSchemaName, out oldVal))
                {
					AomAttribute attr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureHttpPort", out attr))
					{
					   	oldVal = Convert.ToUInt16(attr.Default); 
					    oldValWasDefault = true;
					}
                } 

                PropertyArgs e = new PropertyArgs(this, /*AM.PDMReportingServer.ReportingServerSecureHttpPort*/ReportingServerSecureHttpPortSchemaName, true, value, oldVal, oldValWasDefault);
                this.OnChanging(this, e);
                m_attributes[/*AM.PDMReportingServer.ReportingServerSecureHttpPort*/ReportingServerSecureHttpPortSchemaName] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}

					e.Type = ValroTro.Aom.Events.Action.Set;
					this.OnChanged(this, e);
					this.OnPropertyChanged(/*AM.PDMReportingServer.ReportingServerSecureHttpPort*/ReportingServerSecureHttpPortSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception ex)
				{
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
        //
		// PDMReportingServer.ReportingServerSecureConnection
		//
		/// <summary>
        /// Property accessor for AM.PDMReportingServer.ReportingServerSecureConnection
		/// </summary>
		[AomXmlAttribute()]
		public bool ReportingServerSecureConnection
        {
           get
            {
				object val;
                if (m_attributes.TryGetValue(/*AM.PDMReportingServer.ReportingServerSecureConnection*/ReportingServerSecureConnectionSchemaName, out val))
                {
                    return Convert.ToBoolean(val);
                }

                AomAttribute attr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureConnection", out attr))
				{
				    return Convert.ToBoolean(attr.Default);
				}

                throw new System.ApplicationException(
					"ERROR: The attribute 'AM.PDMReportingServer.ReportingServerSecureConnection' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

			set
			{
				object oldVal;
				bool oldValWasDefault = false;

                if (!m_attributes.TryGetValue(/*AM.PDMReportingServer.ReportingServerSecureConnection*/ReportingServerSecureConnectionSchemaName, out oldVal))
                {
					AomAttribute attr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureConnection", out attr))
					{
					   	oldVal = Convert.ToBoolean(attr.Default); 
					    oldValWasDefault = true;
					}
                } 

                PropertyArgs e = new PropertyArgs(this, /*AM.PDMReportingServer.ReportingServerSecureConnection*/ReportingServerSecureConnectionSchemaName, true, value, oldVal, oldValWasDefault);
                this.OnChanging(this, e);
                m_attributes[/*AM.PDMReportingServer.ReportingServerSecureConnection*/ReportingServerSecureConnectionSchemaName] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}

					e.Type = ValroTro.Aom.Events.Action.Set;
					this.OnChanged(this, e);
					this.OnPropertyChanged(/*AM.PDMReportingServer.ReportingServerSecureConnection*/ReportingServerSecureConnectionSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception ex)
				{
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
        //
		// PDMReportingServer.ReportingServerIgnoreCertificateErrors
		//
		/// <summary>
        /// Property accessor for AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors
		/// </summary>
		[AomXmlAttribute()]
		public bool ReportingServerIgnoreCertificateErrors
        {
           get
            {
				object val;
                if (m_attributes.TryGetValue(/*AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors*/ReportingServerIgnoreCertificateErrorsSchemaName, out val))
                {
                    return Convert.ToBoolean(val);
                }

                AomAttribute attr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors", out attr))
				{
				    return Convert.ToBoolean(attr.Default);
				}

                throw new System.ApplicationException(
					"ERROR: The attribute 'AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

			set
			{
				object oldVal;
				bool oldValWasDefault = false;

                if (!m_attributes.TryGetValue(/*AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors*/ReportingServerIgnoreCertificateErrorsSchemaName, out oldVal))
                {
					AomAttribute attr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors", out attr))
					{
					   	oldVal = Convert.ToBoolean(attr.Default); 
					    oldValWasDefault = true;
					}
                } 

                PropertyArgs e = new PropertyArgs(this, /*AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors*/ReportingServerIgnoreCertificateErrorsSchemaName, true, value, oldVal, oldValWasDefault);
                this.OnChanging(this, e);
                m_attributes[/*AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors*/ReportingServerIgnoreCertificateErrorsSchemaName] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}

					e.Type = ValroTro.Aom.Events.Action.Set;
					this.OnChanged(this, e);
					this.OnPropertyChanged(/*AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors*/ReportingServerIgnoreCertificateErrorsSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception ex)
				{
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
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return this.Xml;
        }
	}
}
