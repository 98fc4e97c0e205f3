namespace MELRERO.Data.SchemaInstaller.Properties
{
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;

	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[GeneratedCode( "System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0" )]
	[DebuggerNonUserCode()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}

		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MELRERO.Data.SchemaInstaller.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Configuring roles and users for database &apos;{0}&apos; ....
		/// </summary>
		internal static string ConfiguringRolesAndUsers
		{
			get
			{
				return ResourceManager.GetString( "ConfiguringRolesAndUsers", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Creating database &apos;{0}&apos; ....
		/// </summary>
		internal static string CreatingDatabase_1
		{
			get
			{
				return ResourceManager.GetString( "CreatingDatabase_1", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Creating Service Account user....
		/// </summary>
		internal static string CreatingServiceAccountUser
		{
			get
			{
				return ResourceManager.GetString( "CreatingServiceAccountUser", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Database installation failed..
		/// </summary>
		internal static string DatabaseInstallationFailed
		{
			get
			{
				return ResourceManager.GetString( "DatabaseInstallationFailed", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Database version commit operation failed .
		/// </summary>
		internal static string DatabaseVersionCommitOperationFailed
		{
			get
			{
				return ResourceManager.GetString( "DatabaseVersionCommitOperationFailed", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Dropping database &apos;{0}&apos; ....
		/// </summary>
		internal static string DroppingDatabase_1
		{
			get
			{
				return ResourceManager.GetString( "DroppingDatabase_1", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Failed to connect to database server..
		/// </summary>
		internal static string FailedToConnectToDbServer
		{
			get
			{
				return ResourceManager.GetString( "FailedToConnectToDbServer", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Failed to unlock the database..
		/// </summary>
		internal static string FailedToUnlockDb
		{
			get
			{
				return ResourceManager.GetString( "FailedToUnlockDb", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Identifying install state for upgrade ....
		/// </summary>
		internal static string IdentifyingInstallStateUpgrade
		{
			get
			{
				return ResourceManager.GetString( "IdentifyingInstallStateUpgrade", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to SQL Code Resource &apos;{0}&apos; with name &apos;{1}&apos;, is invalid..
		/// </summary>
		internal static string InvalidSqlCodeResource_2
		{
			get
			{
				return ResourceManager.GetString( "InvalidSqlCodeResource_2", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Locking the database for upgrade ....
		/// </summary>
		internal static string LockingDatabaseForUpgrade
		{
			get
			{
				return ResourceManager.GetString( "LockingDatabaseForUpgrade", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Locking database operation failed ..
		/// </summary>
		internal static string LockingOperationFailed
		{
			get
			{
				return ResourceManager.GetString( "LockingOperationFailed", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to User with domain-qualified name &apos;{0}&apos; doesn&apos;t exist on the local system.
		/// </summary>
		internal static string NonExistentUser
		{
			get
			{
				return ResourceManager.GetString( "NonExistentUser", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Critical error updating the Installed State for persisted step {0} of {1}, cannot continue..
		/// </summary>
		internal static string RaiseErrorUpdatingInstallStateXofY_2
		{
			get
			{
				return ResourceManager.GetString( "RaiseErrorUpdatingInstallStateXofY_2", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Error applying database version number..
		/// </summary>
		internal static string RaiserrorApplyingDatabaseVersion
		{
			get
			{
				return ResourceManager.GetString( "RaiserrorApplyingDatabaseVersion", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Error running CreateDatabase_901_to_902.sql.
		/// </summary>
		internal static string RaiserrorCreatingDatabaseSchema
		{
			get
			{
				return ResourceManager.GetString( "RaiserrorCreatingDatabaseSchema", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Error re-creating default values. .
		/// </summary>
		internal static string RaiserrorCreatingDefaultValues
		{
			get
			{
				return ResourceManager.GetString( "RaiserrorCreatingDefaultValues", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Error updating console registry entry..
		/// </summary>
		internal static string RaiserrorLinkingConsole
		{
			get
			{
				return ResourceManager.GetString( "RaiserrorLinkingConsole", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Error running UpdateDatabase_940-941.sql..
		/// </summary>
		internal static string RaiserrorUpdating941DatabaseSchema
		{
			get
			{
				return ResourceManager.GetString( "RaiserrorUpdating941DatabaseSchema", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Error updating 941 database schema..
		/// </summary>
		internal static string RaiserrorUpdating942DatabaseSchema
		{
			get
			{
				return ResourceManager.GetString( "RaiserrorUpdating942DatabaseSchema", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Error updating 942 database schema..
		/// </summary>
		internal static string RaiserrorUpdating943DatabaseSchema
		{
			get
			{
				return ResourceManager.GetString( "RaiserrorUpdating943DatabaseSchema", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Error updating 94 to 944 database schema..
		/// </summary>
		internal static string RaiserrorUpdating944DatabaseSchema
		{
			get
			{
				return ResourceManager.GetString( "RaiserrorUpdating944DatabaseSchema", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Error updating 947 database schema..
		/// </summary>
		internal static string RaiserrorUpdating947DatabaseSchema
		{
			get
			{
				return ResourceManager.GetString( "RaiserrorUpdating947DatabaseSchema", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Setting role membership for database &apos;{0}&apos; ....
		/// </summary>
		internal static string SettingRoleMembership
		{
			get
			{
				return ResourceManager.GetString( "SettingRoleMembership", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to There was an error running the SQL install script.
		/// </summary>
		internal static string SqlInstallScriptError
		{
			get
			{
				return ResourceManager.GetString( "SqlInstallScriptError", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to  Unable to drop existing database &apos;{0}&apos;. Reason: {1}. If dropping the database doesn&apos;t work then changing the database collation can help..
		/// </summary>
		internal static string UnableToDropExistingDatabase_1
		{
			get
			{
				return ResourceManager.GetString( "UnableToDropExistingDatabase_1", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Upgrades from version {0} are not supported. The minimum supported version for upgrade is {1}. To upgrade from the current version, use the &apos;Repair&apos; install mode..
		/// </summary>
		internal static string UpgradesFromVersion_X_NotSupportedMinimumSupportedVersionIs_Y_2
		{
			get
			{
				return ResourceManager.GetString( "UpgradesFromVersion_X_NotSupportedMinimumSupportedVersionIs_Y_2", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Upgrading database to version {0} ....
		/// </summary>
		internal static string UpgradingDatabaseToVersion
		{
			get
			{
				return ResourceManager.GetString( "UpgradingDatabaseToVersion", resourceCulture );
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Verifying login &apos;{0}&apos; ....
		/// </summary>
		internal static string VerifyingSqlLogin
		{
			get
			{
				return ResourceManager.GetString( "VerifyingSqlLogin", resourceCulture );
			}
		}
	}
}
