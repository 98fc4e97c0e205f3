namespace AcObjectModel
{
	using System;
	
	using ParseLibrary.Utilities;
	
	
	/// <summary>
	/// Allowed time settings.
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
	public class AllowedTimeSettings: ParseLibrary.Utilities.ISerializableHierarchy
	{
		#region Data
		#endregion Data
		#region Properties
		/// <summary>
		/// Display initial warning message.
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool DisplayInitialWarningMessage
		{
			get;
			set;
		} = true;
		
		/// <summary>
		/// Close application.
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool CloseApplication
		{
			get;
			set;
		} = true;
		
		/// <summary>
		/// Terminate application.
		/// </summary>
		/// <remarks>
		/// Default value: <i>true</i>
		/// </remarks>
		public bool TerminateApplication
		{
			get;
			set;
		} = true;
		
		/// <summary>
		/// Delay between actions in seconds.
		/// </summary>
		/// <remarks>
		/// Default value: <c>60</c>
		/// </remarks>
		public int DelayBetweenActionsInSeconds
		{
			get;
			set;
		} = 60;
		#endregion Properties
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="AllowedTimeSettings"/> class.
		/// </summary>

		public AllowedTimeSettings()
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
		/// This method expects that a new, empty instance of the <see cref="AllowedTimeSettings"/> object has
		/// been constructed and will then initialize the settings of this object from the serialized state.
		/// </remarks>
		public void Deserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
		{
			// A missing key resets its property to the primitive default, so the delay becomes 0
			// rather than 60 and each flag becomes false.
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
			// This name is the value a subclass replaces through DoGetEditorTypeName.
			return "allowed_time_settings";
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
			serializer.Write("display_initial_warning_message", DisplayInitialWarningMessage);
			serializer.Write("close_application", CloseApplication);
			serializer.Write("terminate_application", TerminateApplication);
			// The delay is stored as a whole number of seconds, and the code applies no range
			// check, so zero or negative values are written as given.
			serializer.Write("delay_between_actions_in_seconds", DelayBetweenActionsInSeconds);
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
			DisplayInitialWarningMessage = deserializer.ReadBool("display_initial_warning_message");
			CloseApplication = deserializer.ReadBool("close_application");
			TerminateApplication = deserializer.ReadBool("terminate_application");
			// The delay is read back as an int with no bounds check, so any integer that was
			// stored comes back unchanged.
			DelayBetweenActionsInSeconds = deserializer.ReadInt("delay_between_actions_in_seconds");
		}
		
		/// <summary>
		/// Determines whether two <see cref="AllowedTimeSettings"/> instances are equal.
		/// </summary>
		/// <param name="obj">The <see cref="object" /> to compare with the current <see cref="AllowedTimeSettings"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			AllowedTimeSettings o = obj as AllowedTimeSettings;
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
			
			if (!DisplayInitialWarningMessage.Equals(o.DisplayInitialWarningMessage))
			{
				return false;
			}
			
			if (!CloseApplication.Equals(o.CloseApplication))
			{
				return false;
			}
			
			if (!TerminateApplication.Equals(o.TerminateApplication))
			{
				return false;
			}
			
			if (!DelayBetweenActionsInSeconds.Equals(o.DelayBetweenActionsInSeconds))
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
			// The hash covers the same four members that Equals compares.
			return new { DisplayInitialWarningMessage, CloseApplication, TerminateApplication, DelayBetweenActionsInSeconds }.GetHashCode();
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
			// The serialized text serves as the identity string for cross-references.
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}
}
