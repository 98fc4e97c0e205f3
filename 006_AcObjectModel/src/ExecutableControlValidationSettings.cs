namespace AcObjectModel
{
	using System;
	
	using ParseLibrary.Utilities;
	
	
	/// <summary>
	/// Settings controlling the default validation behaviour in the Executable Control &amp; Authorization component.
	/// </summary>
	/// <design>
	/// This class must adhere to all rules described in the <see cref="ParseLibrary.Utilities.ISerializableHierarchy" />
	/// interface and be marked with the [<see cref="System.SerializableAttribute"/>] attribute as described
	/// in the <see cref="HierarchySerializerWithoutSchema"/> class.  When deserializing objects of this type, if 
	/// the serialized form is missing a data element of primitive type then the corresponding data member will be
	/// initialized to the default value of that type (note: these defaults cannot be specified in the class 
	/// definition and must be set in the class' constructors).
	/// </design>
	[Serializable()]
	public class ExecutableControlValidationSettings: ParseLibrary.Utilities.ISerializableHierarchy
	{
		#region Data
		#endregion Data
		#region Properties
		/// <summary>
		/// System processes.
		/// </summary>
		public bool ValidateSystemProcesses
		{
			get;
			set;
		}
		
		/// <summary>
		/// Windows Installer MSI packages.
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool ValidateWindowsInstallerMsiPackages
		{
			get;
			set;
		} = true;
		
		/// <summary>
		/// Windows Script Host scripts (i.e., VBScript, JavaScript).
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool ValidateWindowsScriptHostScripts
		{
			get;
			set;
		} = true;
		
		/// <summary>
		/// Registry files (e.g., .reg).
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool ValidateRegistryFiles
		{
			get;
			set;
		} = true;
		
		/// <summary>
		/// PowerShell scripts.
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool ValidatePowershellScripts
		{
			get;
			set;
		} = true;
		
		/// <summary>
		/// JAR archives.
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool ValidateJar
		{
			get;
			set;
		} = true;
		#endregion Properties
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="ExecutableControlValidationSettings"/> class.
		/// </summary>

		public ExecutableControlValidationSettings()
		{
		}
		#endregion Construction
		#region Methods
		#region ISerializableHierarchy Members

		/// <summary>
		/// Serializes the data represented by this object to an arbitrary output stream.
		/// </summary>
		/// <param name="serializer">
		/// An <see cref="IHierarchySerializer"/> object encapsulating the output stream to which this object
		/// should be serialized.
		/// </param>
		public void Serialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
		{
			// Serialization writes exactly what DoSerialize writes, and subclasses extend it by
			// calling the base implementation first.
			DoSerialize(serializer);
		}
		
		/// <summary>
		/// Deserializes the data represented by this object from an arbitrary data source.
		/// </summary>
		/// <param name="deserializer">
		/// An <see cref="IHierarchyDeserializer"/> object encapsulating the input stream from
		/// which this object's data should be deserialized.
		/// </param>
		/// <remarks>
		/// This method expects that a new, empty instance of the <see cref="ExecutableControlValidationSettings"/> object has
		/// been constructed and will then initialize the settings of this object from the serialized state.
		/// </remarks>
		public void Deserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
		{
			// Properties whose keys are absent from the input are set to the primitive default, so
			// a true initializer does not survive a read of data that omits that key.
			DoDeserialize(deserializer);
		}

		/// <summary>
		/// This method must be implemented by all derived classes to retrieve the name of the GUI editor class
		/// into which this object can be loaded for editing.
		/// </summary>
		/// <returns>
		/// The editor type name for this type.
		/// </returns>
		protected virtual string DoGetEditorTypeName()
		{
			// This name is the value a subclass replaces through DoGetEditorTypeName;
			// EditorTypeName always returns the result of that virtual call.
			return "executable_control_validation_settings";
		}
		
		/// <summary>
		/// Gets the name of the GUI editor class into which this object can be loaded for editing.
		/// </summary>
		public string EditorTypeName
		{
			get
			{
				return DoGetEditorTypeName();
			}
		}
		#endregion
		
		/// <summary>
		/// This method must be implemented by all derived classes to serialize the provided data object.  The serializer
		/// object will be in a state to serialize this derived type prior to this method being called.  All derived
		/// class versions of this method must call this implementation prior to any additional serialization.
		/// </summary>
		/// <param name="serializer">
		/// An <see cref="IHierarchySerializer"/> object encapsulating the output stream to which this object
		/// should be serialized.
		/// </param>
		protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
		{
			// These key strings form the stored format; renaming one means data written earlier no
			// longer loads into that property.
			serializer.Write("validate_system_processes", ValidateSystemProcesses);
			serializer.Write("validate_windows_installer_msi_packages", ValidateWindowsInstallerMsiPackages);
			serializer.Write("validate_windows_script_host_scripts", ValidateWindowsScriptHostScripts);
			serializer.Write("validate_registry_files", ValidateRegistryFiles);
			serializer.Write("validate_powershell_scripts", ValidatePowershellScripts);
			serializer.Write("validate_jar", ValidateJar);
		}
		
		/// <summary>
		/// This method must be implemented by all derived classes to deserialize their data.  The serializer object will
		/// be in a state to deserialize this type prior to this method being called.  All derived class versions of
		/// this method must call this implementation prior to any additional deserialization.
		/// </summary>
		/// <param name="deserializer">
		/// An <see cref="IHierarchyDeserializer"/> object encapsulating the input stream from
		/// which this object should be deserialized.
		/// </param>
		protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
		{
			// Keys must match those in DoSerialize one for one, or a round trip loses the value
			// without any error.
			ValidateSystemProcesses = deserializer.ReadBool("validate_system_processes");
			ValidateWindowsInstallerMsiPackages = deserializer.ReadBool("validate_windows_installer_msi_packages");
			ValidateWindowsScriptHostScripts = deserializer.ReadBool("validate_windows_script_host_scripts");
			ValidateRegistryFiles = deserializer.ReadBool("validate_registry_files");
			ValidatePowershellScripts = deserializer.ReadBool("validate_powershell_scripts");
			ValidateJar = deserializer.ReadBool("validate_jar");
		}
		
		/// <summary>
		/// Determines whether two <see cref="ExecutableControlValidationSettings"/> instances are equal.
		/// </summary>
		/// <param name="obj">The <see cref="object" /> to compare with the current <see cref="ExecutableControlValidationSettings"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			ExecutableControlValidationSettings o = obj as ExecutableControlValidationSettings;
			if (o == null)
			{
				return false;
			}
			
			// The exact-type check keeps a base instance from equalling a derived one, so equality
			// stays symmetric.
			if (GetType() != o.GetType())
			{
				return false;
			}
			
			// Any property added to the class must be added here, in GetHashCode and in both
			// serialization methods together.
			if (!ValidateSystemProcesses.Equals(o.ValidateSystemProcesses))
			{
				return false;
			}
			
			if (!ValidateWindowsInstallerMsiPackages.Equals(o.ValidateWindowsInstallerMsiPackages))
			{
				return false;
			}
			
			if (!ValidateWindowsScriptHostScripts.Equals(o.ValidateWindowsScriptHostScripts))
			{
				return false;
			}
			
			if (!ValidateRegistryFiles.Equals(o.ValidateRegistryFiles))
			{
				return false;
			}
			
			if (!ValidatePowershellScripts.Equals(o.ValidatePowershellScripts))
			{
				return false;
			}
			
			if (!ValidateJar.Equals(o.ValidateJar))
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override int GetHashCode()
		{
			// The hash covers the same six flags that Equals compares, which keeps equal instances
			// at equal hash codes.
			return new { ValidateSystemProcesses, ValidateWindowsInstallerMsiPackages, ValidateWindowsScriptHostScripts, ValidateRegistryFiles, ValidatePowershellScripts, ValidateJar }.GetHashCode();
		}
		
		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="string" /> that represents this instance.
		/// </returns>
		/// <remarks>
		/// The string returned to this method must be guaranteed unique and be a precise representation of the contents
		/// of this instance (i.e., two objects must have the same string representation if-and-only-if their contents 
		/// is equivalent) as it is used in cross-reference generation (the cross-reference infrastructure does not 
		/// support referential integrity if two references resolve to the same string).  One potential strategy is to
		/// take the full serialized form of this object and return it.
		/// </remarks>
		public override string ToString()
		{
			// The serialized text doubles as the identity string for cross-references, so it must
			// change whenever the contents change.
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}
}
