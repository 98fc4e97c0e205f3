/*
 * Bundles one optional logo and sixteen named message entries, fifteen plain Message objects and
 * one SelfElevationMessage, and maps each to one snake_case key. The protected virtual hooks
 * behind Serialize and Deserialize write and read these keys in the same order, and the
 * SelfElevationMessage carries its extra menu text through the same calls. Equals walks every
 * property with the same null-then-value pattern, and GetHashCode combines the same seventeen
 * properties.
 */
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class MessageSettings: ISerializableHierarchy
    {
        /// <summary>
        /// Logo has no initializer, unlike every message property, so a new instance starts with a
        /// null Logo, which DoSerialize passes to the writer as is.
        /// </summary>
        public Image    Logo    { get; set; }

        /// <summary>
        /// Each message starts as an empty Message from the internal constructor: null title and
        /// body, zero width and height. Deserialize replaces these instances wholesale rather than
        /// filling them in.
        /// </summary>
        public Message ApplicationDenied                                                { get; set; } = new Message();
        public Message WarnOutsideAllowedTimes                                          { get; set; } = new Message();
        public Message DeniedOutsideAllowedTimes                                        { get; set; } = new Message();
        public Message ApplicationLimitsExceeded                                        { get; set; } = new Message();
        /// <summary>
        /// The warn and was-terminated entries come in three pairs, one pair per trigger named in
        /// the properties; each is an independent Message with its own text and size.
        /// </summary>
        public Message WarnApplicationWillBeTerminatedAfterNewConfigApplied             { get; set; } = new Message();
        public Message ApplicationWasTerminatedAfterNewConfigApplied                    { get; set; } = new Message();
        public Message WarnApplicationWillBeTerminatedAfterIpAddressChanged             { get; set; } = new Message();
        public Message ApplicationWasTerminatedAfterIpAddressChanged                    { get; set; } = new Message();
        public Message WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged      { get; set; } = new Message();
        public Message ApplicationWasTerminatedAfterConnectingDeviceChanged             { get; set; } = new Message();
        public Message ApplicationRequiresSelfAuthorization                             { get; set; } = new Message();
        public Message ApplicationSelfAuthorized                                        { get; set; } = new Message();
        public Message PrivilegesRestricted                                             { get; set; } = new Message();
        /// <summary>
        /// Declared as the subclass, so this entry starts with the subclass's default menu item
        /// text rather than null.
        /// </summary>
        public SelfElevationMessage SelfElevation                                       { get; set; } = new SelfElevationMessage();
        public Message UninstallRestricted                                              { get; set; } = new Message();
        public Message EventLogClearRestricted                                          { get; set; } = new Message();

        /// <summary>
        /// Relies on the property initializers; after construction every message property is
        /// non-null and only Logo is null.
        /// </summary>
        public MessageSettings()
        {
        }

        /// <summary>
        /// Public entry point; the overridable work is in DoSerialize, so a subclass that adds
        /// properties overrides that hook and calls the base version first.
        /// </summary>
        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        /// <summary>
        /// Overwrites every property, including the default messages built at construction, with
        /// what the reader returns for each key.
        /// </summary>
        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        protected virtual string DoGetEditorTypeName()
        {
            return "message_settings";
        }

        /// <summary>
        /// Read-only; returns whatever the virtual hook gives, which is "message_settings" for this
        /// class.
        /// </summary>
        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }

        /// <summary>
        /// The key order and spelling here match DoDeserialize one for one; a key added or renamed
        /// in one method must change in the other too, or the written value is never read back into
        /// its property.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer      serializer)
        {
            // Logo is handed to the writer even when null; how a null value is emitted is decided
            // by the IHierarchySerializer implementation.
            serializer.Write("logo",                                                                Logo);
            serializer.Write("application_denied",                                                  ApplicationDenied);
            serializer.Write("warn_outside_allowed_times",                                          WarnOutsideAllowedTimes);
            serializer.Write("denied_outside_allowed_times",                                        DeniedOutsideAllowedTimes);
            serializer.Write("application_limits_exceeded",                                        ApplicationLimitsExceeded);
            serializer.Write("warn_application_will_be_terminated_after_new_config_applied",       WarnApplicationWillBeTerminatedAfterNewConfigApplied);
            serializer.Write("application_was_terminated_after_new_config_applied",                ApplicationWasTerminatedAfterNewConfigApplied);
            serializer.Write("warn_application_will_be_terminated_after_ip_address_changed",       WarnApplicationWillBeTerminatedAfterIpAddressChanged);
            serializer.Write("application_was_terminated_after_ip_address_changed",                ApplicationWasTerminatedAfterIpAddressChanged);
            serializer.Write("warn_application_will_be_terminated_after_connecting_device_changed",WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged);
            serializer.Write("application_was_terminated_after_connecting_device_changed",          ApplicationWasTerminatedAfterConnectingDeviceChanged);
            serializer.Write("application_requires_self_authorization",                             ApplicationRequiresSelfAuthorization);
            serializer.Write("application_self_authorized",                                         ApplicationSelfAuthorized);
            serializer.Write("privileges_restricted",                                               PrivilegesRestricted);
            // SelfElevation goes through the same Write call as the plain messages; its Serialize
            // runs the SelfElevationMessage override, which adds menu_item_text after the base
            // message keys.
            serializer.Write("self_elevation",                                                      SelfElevation);
            serializer.Write("uninstall_restricted",                                                UninstallRestricted);
            serializer.Write("event_log_clear_restricted",                                          EventLogClearRestricted);
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer     deserializer)
        {
            // Logo alone uses ReadObjectWithoutDefault while every message uses ReadObject, in
            // line with Logo being the only property that starts out null.
            Logo                                                                = (Image)deserializer.ReadObjectWithoutDefault("logo",                                                                  "AcObjectModel");
            // Each read replaces the instance built by the initializer. The cast throws
            // InvalidCastException if the reader returns an object of an unrelated type; a
            // SelfElevationMessage would still pass this cast since it derives from Message.
            ApplicationDenied                                                   = (Message)deserializer.ReadObject("application_denied",                                                    "AcObjectModel");
            WarnOutsideAllowedTimes                                             = (Message)deserializer.ReadObject("warn_outside_allowed_times",                                            "AcObjectModel");
            DeniedOutsideAllowedTimes                                           = (Message)deserializer.ReadObject("denied_outside_allowed_times",                                          "AcObjectModel");
            ApplicationLimitsExceeded                                           = (Message)deserializer.ReadObject("application_limits_exceeded",                                           "AcObjectModel");
            WarnApplicationWillBeTerminatedAfterNewConfigApplied                = (Message)deserializer.ReadObject("warn_application_will_be_terminated_after_new_config_applied",          "AcObjectModel");
            ApplicationWasTerminatedAfterNewConfigApplied                       = (Message)deserializer.ReadObject("application_was_terminated_after_new_config_applied",                   "AcObjectModel");
            WarnApplicationWillBeTerminatedAfterIpAddressChanged                = (Message)deserializer.ReadObject("warn_application_will_be_terminated_after_ip_address_changed",          "AcObjectModel");
            ApplicationWasTerminatedAfterIpAddressChanged                       = (Message)deserializer.ReadObject("application_was_terminated_after_ip_address_changed",                   "AcObjectModel");
            WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged         = (Message)deserializer.ReadObject("warn_application_will_be_terminated_after_connecting_device_changed",   "AcObjectModel");
            ApplicationWasTerminatedAfterConnectingDeviceChanged                = (Message)deserializer.ReadObject("application_was_terminated_after_connecting_device_changed",            "AcObjectModel");
            ApplicationRequiresSelfAuthorization                                = (Message)deserializer.ReadObject("application_requires_self_authorization",                               "AcObjectModel");
            ApplicationSelfAuthorized                                           = (Message)deserializer.ReadObject("application_self_authorized",                                           "AcObjectModel");
            PrivilegesRestricted                                                = (Message)deserializer.ReadObject("privileges_restricted",                                                 "AcObjectModel");
            // This cast requires the subclass; a plain Message returned for "self_elevation" would
            // throw InvalidCastException.
            SelfElevation                                                       = (SelfElevationMessage)deserializer.ReadObject("self_elevation",                                           "AcObjectModel");
            UninstallRestricted                                                 = (Message)deserializer.ReadObject("uninstall_restricted",                                                  "AcObjectModel");
            EventLogClearRestricted                                             = (Message)deserializer.ReadObject("event_log_clear_restricted",                                            "AcObjectModel");
        }

        public override bool Equals(object                                  obj)
        {
            // as returns null both for a null argument and for an object that is not a
            // MessageSettings, so both cases end here with false.
            var other = obj as MessageSettings;
            if (other == null)
            {
                return false;
            }

            // Exact runtime type match: an instance of a subclass never equals a MessageSettings,
            // even with identical members.
            if (GetType() != other.GetType())
            {
                return false;
            }

            // Every property below uses the same two steps: unequal if only one side is null, then
            // the value's own Equals when both are set. Example: two freshly built instances both
            // have a null Logo, so they pass this step and move on to the messages.
            if ((Logo == null) != (other.Logo == null))
            {
                return false;
            }
            if ((Logo != null) && !Logo.Equals(other.Logo))
            {
                return false;
            }

            if ((ApplicationDenied == null) != (other.ApplicationDenied == null))
            {
                return false;
            }
            // Delegates to Message.Equals, whose runtime type check also makes the pair unequal if
            // one side holds a SelfElevationMessage in a Message-typed property.
            if ((ApplicationDenied != null) && !ApplicationDenied.Equals(other.ApplicationDenied))
            {
                return false;
            }

            if ((WarnOutsideAllowedTimes == null) != (other.WarnOutsideAllowedTimes == null))
            {
                return false;
            }
            if ((WarnOutsideAllowedTimes != null) && !WarnOutsideAllowedTimes.Equals(other.WarnOutsideAllowedTimes))
            {
                return false;
            }

            if ((DeniedOutsideAllowedTimes == null) != (other.DeniedOutsideAllowedTimes == null))
            {
                return false;
            }
            if ((DeniedOutsideAllowedTimes != null) && !DeniedOutsideAllowedTimes.Equals(other.DeniedOutsideAllowedTimes))
            {
                return false;
            }

            if ((ApplicationLimitsExceeded == null) != (other.ApplicationLimitsExceeded == null))
            {
                return false;
            }
            if ((ApplicationLimitsExceeded != null) && !ApplicationLimitsExceeded.Equals(other.ApplicationLimitsExceeded))
            {
                return false;
            }

            if ((WarnApplicationWillBeTerminatedAfterNewConfigApplied == null) != (other.WarnApplicationWillBeTerminatedAfterNewConfigApplied == null))
            {
                return false;
            }
            if ((WarnApplicationWillBeTerminatedAfterNewConfigApplied != null) && !WarnApplicationWillBeTerminatedAfterNewConfigApplied.Equals(other.WarnApplicationWillBeTerminatedAfterNewConfigApplied))
            {
                return false;
            }

            if ((ApplicationWasTerminatedAfterNewConfigApplied == null) != (other.ApplicationWasTerminatedAfterNewConfigApplied == null))
            {
                return false;
            }
            if ((ApplicationWasTerminatedAfterNewConfigApplied != null) && !ApplicationWasTerminatedAfterNewConfigApplied.Equals(other.ApplicationWasTerminatedAfterNewConfigApplied))
            {
                return false;
            }

            if ((WarnApplicationWillBeTerminatedAfterIpAddressChanged == null) != (other.WarnApplicationWillBeTerminatedAfterIpAddressChanged == null))
            {
                return false;
            }
            if ((WarnApplicationWillBeTerminatedAfterIpAddressChanged != null) && !WarnApplicationWillBeTerminatedAfterIpAddressChanged.Equals(other.WarnApplicationWillBeTerminatedAfterIpAddressChanged))
            {
                return false;
            }

            if ((ApplicationWasTerminatedAfterIpAddressChanged == null) != (other.ApplicationWasTerminatedAfterIpAddressChanged == null))
            {
                return false;
            }
            if ((ApplicationWasTerminatedAfterIpAddressChanged != null) && !ApplicationWasTerminatedAfterIpAddressChanged.Equals(other.ApplicationWasTerminatedAfterIpAddressChanged))
            {
                return false;
            }

            if ((WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged == null) != (other.WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged == null))
            {
                return false;
            }
            if ((WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged != null) && !WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged.Equals(other.WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged))
            {
                return false;
            }

            if ((ApplicationWasTerminatedAfterConnectingDeviceChanged == null) != (other.ApplicationWasTerminatedAfterConnectingDeviceChanged == null))
            {
                return false;
            }
            if ((ApplicationWasTerminatedAfterConnectingDeviceChanged != null) && !ApplicationWasTerminatedAfterConnectingDeviceChanged.Equals(other.ApplicationWasTerminatedAfterConnectingDeviceChanged))
            {
                return false;
            }

            if ((ApplicationRequiresSelfAuthorization == null) != (other.ApplicationRequiresSelfAuthorization == null))
            {
                return false;
            }
            if ((ApplicationRequiresSelfAuthorization != null) && !ApplicationRequiresSelfAuthorization.Equals(other.ApplicationRequiresSelfAuthorization))
            {
                return false;
            }

            if ((ApplicationSelfAuthorized == null) != (other.ApplicationSelfAuthorized == null))
            {
                return false;
            }
            if ((ApplicationSelfAuthorized != null) && !ApplicationSelfAuthorized.Equals(other.ApplicationSelfAuthorized))
            {
                return false;
            }

            if ((PrivilegesRestricted == null) != (other.PrivilegesRestricted == null))
            {
                return false;
            }
            if ((PrivilegesRestricted != null) && !PrivilegesRestricted.Equals(other.PrivilegesRestricted))
            {
                return false;
            }

            if ((SelfElevation == null) != (other.SelfElevation == null))
            {
                return false;
            }
            // SelfElevationMessage.Equals also compares MenuItemText, so two self-elevation
            // entries with the same title, body and sizes but different menu text are unequal.
            if ((SelfElevation != null) && !SelfElevation.Equals(other.SelfElevation))
            {
                return false;
            }

            if ((UninstallRestricted == null) != (other.UninstallRestricted == null))
            {
                return false;
            }
            if ((UninstallRestricted != null) && !UninstallRestricted.Equals(other.UninstallRestricted))
            {
                return false;
            }

            if ((EventLogClearRestricted == null) != (other.EventLogClearRestricted == null))
            {
                return false;
            }
            if ((EventLogClearRestricted != null) && !EventLogClearRestricted.Equals(other.EventLogClearRestricted))
            {
                return false;
            }

            // Reached only after all seventeen properties matched.
            return true;
        }

        public override int    GetHashCode()
        {
            // The anonymous type combines each member's own GetHashCode and accepts null members
            // such as a null Logo. It lists the same seventeen properties that Equals compares, so
            // equal bundles get equal hashes as long as each nested type's hash agrees with its
            // Equals.
            return new {
                Logo,
                ApplicationDenied,
                WarnOutsideAllowedTimes,
                DeniedOutsideAllowedTimes,
                ApplicationLimitsExceeded,
                WarnApplicationWillBeTerminatedAfterNewConfigApplied,
                ApplicationWasTerminatedAfterNewConfigApplied,
                WarnApplicationWillBeTerminatedAfterIpAddressChanged,
                ApplicationWasTerminatedAfterIpAddressChanged,
                WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged,
                ApplicationWasTerminatedAfterConnectingDeviceChanged,
                ApplicationRequiresSelfAuthorization,
                ApplicationSelfAuthorized,
                PrivilegesRestricted,
                SelfElevation,
                UninstallRestricted,
                EventLogClearRestricted
            }.GetHashCode();
        }

        /// <summary>
        /// Returns the text that HierarchySerializerWithoutSchema produces for the whole object.
        /// </summary>
        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
