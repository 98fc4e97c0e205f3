namespace AcObjectModel
{
	using System;
	
	using ParseLibrary.Utilities;
	
	
	/// <summary>
	/// Settings controlling a rule in the Executable Control &amp; Authorization component.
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
	public class ExecutableControlRuleSettings: ParseLibrary.Utilities.ISerializableHierarchy
	{
		#region Data
		
		#endregion Data
		#region Properties
		/// <summary>
		/// Local drives allowed by default.
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool LocalDrivesAllowedByDefault
		{
			get;
			set;
		} = true;
		
		/// <summary>
		/// <c>true</c> if the dialog-related restrictions should be ignored during logon.  If <c>false</c> then the system
		/// may appear to become unresponsive while the dialog is displayed.
		/// </summary>
		public bool IgnoreRestrictionsDuringLogon
		{
			get;
			set;
		} = true;
		
		/// <summary>
		/// Allow cmd.exe for batch files.
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool AllowCmdForBatchFiles
		{
			get;
			set;
		} = true;
		
		/// <summary>
		/// Extract self-extracting .zip files.
		/// </summary>
		public bool ExtractSelfExtractingZipFiles
		{
			get;
			set;
		}
		
		/// <summary>
		/// Ignore restrictions during active setup.
		/// </summary>
		public bool IgnoreRestrictionsDuringActiveSetup
		{
			get;
			set;
		}
		/// <summary>
		/// Deny file execution on removable media.
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool DenyFilesOnRemovableMedia
		{
			get;
			set;
		} = true;
		#endregion Properties
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="ExecutableControlRuleSettings"/> class.
		/// </summary>

		public ExecutableControlRuleSettings()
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
			// Serialization writes exactly what DoSerialize writes, so a subclass override that
			// calls the base implementation first controls the whole output, keys included.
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
		/// This method expects that a new, empty instance of the <see cref="ExecutableControlRuleSettings"/> object has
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
			return "executable_control_rule_settings";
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
			serializer.Write("local_drives_allowed_by_default", LocalDrivesAllowedByDefault);
			serializer.Write("ignore_restrictions_during_logon", IgnoreRestrictionsDuringLogon);
			serializer.Write("allow_cmd_for_batch_files", AllowCmdForBatchFiles);
			serializer.Write("extract_self_extracting_zip_files", ExtractSelfExtractingZipFiles);
			serializer.Write("ignore_restrictions_during_active_setup", IgnoreRestrictionsDuringActiveSetup);
			serializer.Write("deny_files_on_removable_media", DenyFilesOnRemovableMedia);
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
			// Each key read here must match the key written in DoSerialize, because a mismatch
			// makes a round trip lose the value without any error.
			LocalDrivesAllowedByDefault = deserializer.ReadBool("local_drives_allowed_by_default");
			IgnoreRestrictionsDuringLogon = deserializer.ReadBool("ignore_restrictions_during_logon");
			AllowCmdForBatchFiles = deserializer.ReadBool("allow_cmd_for_batch_files");
			ExtractSelfExtractingZipFiles = deserializer.ReadBool("extract_self_extracting_zip_files");
			IgnoreRestrictionsDuringActiveSetup = deserializer.ReadBool("ignore_restrictions_during_active_setup");
			DenyFilesOnRemovableMedia = deserializer.ReadBool("deny_files_on_removable_media");
		}
		
		/// <summary>
		/// Determines whether two <see cref="ExecutableControlRuleSettings"/> instances are equal.
		/// </summary>
		/// <param name="obj">The <see cref="object" /> to compare with the current <see cref="ExecutableControlRuleSettings"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			ExecutableControlRuleSettings o = obj as ExecutableControlRuleSettings;
			if (o == null)
			{
				return false;
			}
			
			// The exact-type check keeps a base instance from equalling a derived one, so equality
			// stays symmetric when subclasses add fields.
			if (GetType() != o.GetType())
			{
				return false;
			}
			
			// Every property compared here must also appear in GetHashCode and in the serialized
			// form, so equal objects hash the same and print the same.
			if (!LocalDrivesAllowedByDefault.Equals(o.LocalDrivesAllowedByDefault))
			{
				return false;
			}
			
			if (!IgnoreRestrictionsDuringLogon.Equals(o.IgnoreRestrictionsDuringLogon))
			{
				return false;
			}
			
			if (!AllowCmdForBatchFiles.Equals(o.AllowCmdForBatchFiles))
			{
				return false;
			}
			
			if (!ExtractSelfExtractingZipFiles.Equals(o.ExtractSelfExtractingZipFiles))
			{
				return false;
			}
			
			if (!IgnoreRestrictionsDuringActiveSetup.Equals(o.IgnoreRestrictionsDuringActiveSetup))
			{
				return false;
			}
			
			if (!DenyFilesOnRemovableMedia.Equals(o.DenyFilesOnRemovableMedia))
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
			// The anonymous type combines the hash codes of its members, so this changes whenever
			// any of the six flags changes.
			return new { LocalDrivesAllowedByDefault, IgnoreRestrictionsDuringLogon, AllowCmdForBatchFiles, ExtractSelfExtractingZipFiles, IgnoreRestrictionsDuringActiveSetup, DenyFilesOnRemovableMedia }.GetHashCode();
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
			// The serialized form is the identity string used for cross-references, so two objects
			// with equal contents must always serialize to identical text.
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}
}
