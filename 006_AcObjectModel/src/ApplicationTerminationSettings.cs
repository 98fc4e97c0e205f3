using System;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents application termination settings.
    /// </summary>
    public class ApplicationTerminationSettings : ISerializableHierarchy
    {
        /// <summary>
        /// Defaults come from the property initializers: warn, close and terminate are on, with a
        /// wait of 120.
        /// </summary>
        public ApplicationTerminationSettings()
        {
        }

        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "application_termination_settings";
        }

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        public string EditorTypeName => DoGetEditorTypeName();

        /// <summary>
        /// Gets or sets value that is used to indicate if the application is to be configured.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value that is used to indicate if an initial notification is to be displayed to the user.
        /// </summary>
        public bool DisplayInitialWarningMessage { get; set; } = true;

        /// <summary>
        /// Gets or sets a value that is used to indicate if a close request should be sent to the main window of the application.
        /// </summary>
        public bool CloseApplication { get; set; } = true;

        /// <summary>
        /// Gets or sets a value that is used to indicate if the application should be terminated.
        /// </summary>
        public bool TerminateApplication { get; set; } = true;

        /// <summary>
        /// Gets or sets the amount of time before forcibly terminating the application.
        /// </summary>
        public int WaitTime { get; set; } = 120;

        /// <summary>
        /// Gets or sets a value that is used to indicate if the application should be terminated when the configuration changes.
        /// </summary>
        public bool TerminateOnConfigurationChange { get; set; }

        /// <summary>
        /// Gets or sets a value that is used to indicate if the application should be terminated when the computers IP address changes.
        /// </summary>
        public bool TerminateOnComputerIpAddressChanged { get; set; }

        /// <summary>
        /// Gets or sets a value that is used to indicate if the application should be terminated when a changes to connecting devices occurs.
        /// </summary>
        public bool TerminateOnConnectingDeviceChanged { get; set; }

        /// <summary>
        /// Writes the application termination settings values to the specified serializer.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            // Key names and value types must match the ones read in DoDeserialize.
            serializer.Write("enabled", this.Enabled);
            serializer.Write("display_initial_warning_message", this.DisplayInitialWarningMessage);
            serializer.Write("close_application", this.CloseApplication);
            serializer.Write("terminate_application", this.TerminateApplication);
            serializer.Write("wait_time", this.WaitTime);
            serializer.Write("terminate_on_configuration_change", this.TerminateOnConfigurationChange);
            serializer.Write("terminate_on_computer_ip_address_changed", this.TerminateOnComputerIpAddressChanged);
            serializer.Write("terminate_on_connecting_device_changed", this.TerminateOnConnectingDeviceChanged);
        }

        /// <summary>
        /// Reads the termination settings values from the specified deserializer.
        /// </summary>
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            // Each read replaces the initializer defaults with what the text holds, so the
            // defaults above apply only to new objects.
            this.Enabled = deserializer.ReadBool("enabled");
            this.DisplayInitialWarningMessage = deserializer.ReadBool("display_initial_warning_message");
            this.CloseApplication = deserializer.ReadBool("close_application");
            this.TerminateApplication = deserializer.ReadBool("terminate_application");
            // The time unit is not stated here; the value is stored as a plain int.
            this.WaitTime = deserializer.ReadInt("wait_time");
            this.TerminateOnConfigurationChange = deserializer.ReadBool("terminate_on_configuration_change");
            this.TerminateOnComputerIpAddressChanged = deserializer.ReadBool("terminate_on_computer_ip_address_changed");
            this.TerminateOnConnectingDeviceChanged = deserializer.ReadBool("terminate_on_connecting_device_changed");
        }

        ///<summary>
        ///Equals function for ApplicationTerminationSettings class for use with unit tests.
        ///</summary>
        public override bool Equals(object obj)
        {
            var typedObj = obj as ApplicationTerminationSettings;
            if (typedObj == null)
                return false;

            // The exact-type check stops a subclass from equalling a base instance even when their
            // fields match.
            if (GetType() != typedObj.GetType())
                return false;

            // Every setting takes part in equality, and the same set is hashed below.
            if (!this.Enabled.Equals(typedObj.Enabled))
                return false;

            if (!this.DisplayInitialWarningMessage.Equals(typedObj.DisplayInitialWarningMessage))
                return false;

            if (!this.CloseApplication.Equals(typedObj.CloseApplication))
                return false;

            if (!this.TerminateApplication.Equals(typedObj.TerminateApplication))
                return false;

            if (!this.WaitTime.Equals(typedObj.WaitTime))
                return false;

            if (!this.TerminateOnConfigurationChange.Equals(typedObj.TerminateOnConfigurationChange))
                return false;

            if (!this.TerminateOnComputerIpAddressChanged.Equals(typedObj.TerminateOnComputerIpAddressChanged))
                return false;

            if (!this.TerminateOnConnectingDeviceChanged.Equals(typedObj.TerminateOnConnectingDeviceChanged))
                return false;

            return true;
        }

        ///<summary>
        ///GetHashCode function for ApplicationTerminationSettings class for use with unit tests.
        ///</summary>
        public override int GetHashCode()
        {
            // The anonymous type hashes all eight fields, in step with Equals.
            return new
            {
                this.Enabled,
                this.DisplayInitialWarningMessage,
                this.CloseApplication,
                this.TerminateApplication,
                this.WaitTime,
                this.TerminateOnConfigurationChange,
                this.TerminateOnComputerIpAddressChanged,
                this.TerminateOnConnectingDeviceChanged
            }.GetHashCode();
        }

        public override string ToString()
        {
            // Gives the text form without a schema, which is handy for test failure messages.
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
