/*
 * Maps each trigger event to a bit mask of the action types it accepts, and uses those masks to
 * decide where actions and pasted clipboard content may go. A static constructor fills one private
 * dictionary from the per-event constants. GetEventTypes and IsActionAllowed read that dictionary.
 * Clipboard checks run from AreActionsAllowedWithReport into CheckActionsWithReport. That method
 * tests each action with IsActionAllowed and follows every run-node and run-condition reference
 * into the library through IsReusableAllowed, which calls CheckActionsWithReport again on the
 * referenced content. When the paste target is itself a reusable, CheckReferencingNodesWithReport
 * tests the content against the event type of each branch that references it instead, and all
 * paths report failures as parent-branch\action-name strings.
 */
using ValroTro.Aom;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using UEM.Helpers;

namespace UEM.Helpers
{
    /// <summary>
    /// Helper for managing actions flags
    /// </summary>
    public static class EventActionControl
    {
        /// <summary>
        /// Mask of action types accepted under EventType.ComputerStartup, as registered in the
        /// static constructor. It holds the common file, folder, registry, shortcut, execute, ODBC
        /// and policy actions, all four self-heal flags, the computer-side conditions, the import
        /// wizards and the if/else flags. It has no CounterCondition and no user-side flags such as
        /// Drive, Printer or HiveRegistry. It differs from the network-available mask below by one
        /// extra flag, the one listed just before PlugIn, so edits meant for both computer start
        /// events must be made in both constants.
        /// </summary>
        private const ActionTypeFlags m_ComputerStartUpEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                   ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealService |
                   ActionTypeFlags.SelfHealRegistryKey |
                ActionTypeFlags.ConditionActiveDirectory |
                  ActionTypeFlags.ConditionalComputer |
                  ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |
                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition  |
                ActionTypeFlags.IfElseGroup |
                ActionTypeFlags.IfExpression |
                ActionTypeFlags.ElseIfExpression |
                ActionTypeFlags.Else |
                ActionTypeFlags.DataNowComputer |
                ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.ComputerNetworkAvailable: exactly the startup mask minus the flag
        /// that precedes PlugIn there. Like startup and shutdown, it leaves out CounterCondition,
        /// which the computer process and network connect and disconnect masks do accept, so
        /// counter conditions fail the mask test in IsActionAllowed for this event.
        /// </summary>
        private const ActionTypeFlags m_ComputerNetworkAvailableEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                  ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealService |
                   ActionTypeFlags.SelfHealRegistryKey |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |
                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                ActionTypeFlags.IfExpression |
                ActionTypeFlags.ElseIfExpression |
                ActionTypeFlags.Else |
                ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.ComputerShutdown. Compared with startup, it drops every self-heal
        /// flag and the startup-only flag and has no CounterCondition, so a self-heal action
        /// checked against this event shares no bit with the mask and is rejected. The remaining
        /// file, registry, policy, condition, wizard and if/else flags match the other computer
        /// masks.
        /// </summary>
        private const ActionTypeFlags m_ComputerShutdownEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |
                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                ActionTypeFlags.IfExpression |
                ActionTypeFlags.ElseIfExpression |
                ActionTypeFlags.Else |
                ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.ComputerProcessStarted: the network-available set plus
        /// CounterCondition and ConditionalComputerProcessName. Among the nineteen per-event masks
        /// declared in this class, ConditionalComputerProcessName appears only here and in the
        /// process-stopped mask. A process-name condition therefore passes the mask test for no
        /// other computer or user event.
        /// </summary>
        private const ActionTypeFlags m_ComputerProcessStartedEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealService |
                   ActionTypeFlags.SelfHealRegistryKey |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalCustomRule |
                                ActionTypeFlags.ConditionalComputerProcessName |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |
                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                ActionTypeFlags.IfExpression |
                ActionTypeFlags.ElseIfExpression |
                ActionTypeFlags.Else |
                ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.ComputerProcessStopped. It lists the same flags as the
        /// process-started mask, item for item. A change meant for both process events has to be
        /// repeated in both constants, because nothing derives one from the other.
        /// </summary>
        private const ActionTypeFlags m_ComputerProcessStoppedEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealService |
                   ActionTypeFlags.SelfHealRegistryKey |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalCustomRule |
                ActionTypeFlags.ConditionalComputerProcessName |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |
                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                ActionTypeFlags.IfExpression |
                ActionTypeFlags.ElseIfExpression |
                ActionTypeFlags.Else |
                ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.ComputerNetworkDisconnected: the shutdown set plus CounterCondition.
        /// Unlike the connected mask that follows, it has no self-heal flags, so self-heal actions
        /// are rejected on disconnection but accepted on connection.
        /// </summary>
        private const ActionTypeFlags m_ComputerNetworkDisconnectedEvent =
                    ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |
                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                ActionTypeFlags.IfExpression |
                ActionTypeFlags.ElseIfExpression |
                ActionTypeFlags.Else |
                ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.ComputerNetworkConnected: the network-available set plus
        /// CounterCondition, which equals the process-started set without
        /// ConditionalComputerProcessName.
        /// </summary>
        private const ActionTypeFlags m_ComputerNetworkConnectedEvent =
            ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealService |
                   ActionTypeFlags.SelfHealRegistryKey |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |
                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                ActionTypeFlags.IfExpression |
                ActionTypeFlags.ElseIfExpression |
                ActionTypeFlags.Else |
                ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.UserLogOn, the widest user mask here. It adds drive and printer
        /// mapping and unmapping, HiveRegistry, FolderRedirection, DesktopSettings, three lockdown
        /// flags, RemovableStorageControl, OSDEditor, the user, OU, session and client conditions,
        /// and ScreenText, SetDesktopWallpaper and FileTypeAssociation. It has only three self-heal
        /// flags and no CounterCondition. SelfHealService is in none of the user masks in this
        /// class, so service self-heal fails every user event. FolderRedirection, DesktopSettings
        /// and RemovableStorageControl occur only here and in the post-logon mask.
        /// </summary>
        private const ActionTypeFlags m_UserLogOnEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                   ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealRegistryKey |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.FolderRedirection |
                ActionTypeFlags.Drive |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.Printer |
                ActionTypeFlags.PrinterUnMap |
                   ActionTypeFlags.GeneralLockdown |
                   ActionTypeFlags.KeyboardLockdown |
                   ActionTypeFlags.OfficeLockdown |
                   ActionTypeFlags.DesktopSettings |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                ActionTypeFlags.OSDEditor |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.RemovableStorageControl |
                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.ScreenText |
                   ActionTypeFlags.DataNowUser |
                   ActionTypeFlags.Citrix |
                   ActionTypeFlags.SetDesktopWallpaper |
                   ActionTypeFlags.FileTypeAssociation |
				   ActionTypeFlags.Outlook |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Post-logon shares most of the logon set but has VMware and lacks ScreenText,
        /// DataNowUser, SetDesktopWallpaper and FileTypeAssociation. Its IfElseGroup is listed here
        /// with IfExpression.
        /// </summary>
        private const ActionTypeFlags m_UserPosttLogOnEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                   ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealRegistryKey |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.FolderRedirection |
                ActionTypeFlags.Drive |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.Printer |
                ActionTypeFlags.PrinterUnMap |
                   ActionTypeFlags.GeneralLockdown |
                   ActionTypeFlags.KeyboardLockdown |
                   ActionTypeFlags.OfficeLockdown |
                   ActionTypeFlags.DesktopSettings |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                ActionTypeFlags.OSDEditor |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.RemovableStorageControl |
                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.VMware |
                   ActionTypeFlags.Citrix |
				   ActionTypeFlags.Outlook |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.UserLogOff. It keeps DriveUnMap and PrinterUnMap but not Drive or
        /// Printer mapping. It also drops self-heal, lockdown, FolderRedirection, DesktopSettings,
        /// OSDEditor and RemovableStorageControl. Among the per-event masks, FastLogoff appears
        /// only here, so a FastLogoff action passes the mask test for logoff and for no other
        /// trigger event.
        /// </summary>
        private const ActionTypeFlags m_UserLogoffEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.PrinterUnMap |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.ScreenText |
                   ActionTypeFlags.FastLogoff |
                   ActionTypeFlags.VMware |
                   ActionTypeFlags.Citrix |
				   ActionTypeFlags.Outlook |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.UserProcessStarted. It has CounterCondition, three self-heal flags,
        /// HiveRegistry, drive and printer mapping and unmapping, the three lockdown flags and
        /// OSDEditor. It also has ConditionalUserProcessName, which only this and the
        /// process-stopped mask carry. It leaves out FolderRedirection, DesktopSettings,
        /// RemovableStorageControl, ScreenText, SetDesktopWallpaper and FileTypeAssociation, which
        /// logon accepts.
        /// </summary>
        private const ActionTypeFlags m_UserProcessStartedEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealRegistryKey |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.Drive |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.Printer |
                ActionTypeFlags.PrinterUnMap |
                   ActionTypeFlags.GeneralLockdown |
                   ActionTypeFlags.KeyboardLockdown |
                   ActionTypeFlags.OfficeLockdown |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                                ActionTypeFlags.ConditionalUserProcessName |
                ActionTypeFlags.OSDEditor |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.VMware |
                   ActionTypeFlags.Citrix |
				   ActionTypeFlags.Outlook |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.UserProcessStopped. It matches the process-started mask flag for
        /// flag, except that OSDEditor is absent.
        /// </summary>
        private const ActionTypeFlags m_UserProcessStoppedEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealRegistryKey |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.Drive |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.Printer |
                ActionTypeFlags.PrinterUnMap |
                   ActionTypeFlags.GeneralLockdown |
                   ActionTypeFlags.KeyboardLockdown |
                   ActionTypeFlags.OfficeLockdown |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                                ActionTypeFlags.ConditionalUserProcessName |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.VMware |
                   ActionTypeFlags.Citrix |
				   ActionTypeFlags.Outlook |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.UserNetworkDisconnected. It has CounterCondition, HiveRegistry, the
        /// two unmap flags and the three lockdowns, but no self-heal flags and no Drive or Printer
        /// mapping; the connected mask below has both. SetDesktopWallpaper is accepted here. The
        /// session-disconnected mask lists exactly the same flags.
        /// </summary>
        private const ActionTypeFlags m_UserNetworkDisconnectedEvent =
                       ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.PrinterUnMap |
                   ActionTypeFlags.GeneralLockdown |
                   ActionTypeFlags.KeyboardLockdown |
                   ActionTypeFlags.OfficeLockdown |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.VMware |
                   ActionTypeFlags.Citrix |
                   ActionTypeFlags.SetDesktopWallpaper |
				   ActionTypeFlags.Outlook |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.UserNetworkConnected: the network-disconnected set plus SelfHealFile,
        /// SelfHealProcess, SelfHealRegistryKey, Drive, Printer and OSDEditor. The
        /// session-reconnected mask is this set with FileTypeAssociation added.
        /// </summary>
        private const ActionTypeFlags m_UserNetworkConnectedEvent =
                   ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealRegistryKey |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.Drive |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.Printer |
                ActionTypeFlags.PrinterUnMap |
                   ActionTypeFlags.GeneralLockdown |
                   ActionTypeFlags.KeyboardLockdown |
                   ActionTypeFlags.OfficeLockdown |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                ActionTypeFlags.OSDEditor |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.VMware |
                   ActionTypeFlags.Citrix |
                   ActionTypeFlags.SetDesktopWallpaper |
				   ActionTypeFlags.Outlook |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.UserSessionDisconnected. It matches the user network-disconnected
        /// mask flag for flag, so drive and printer mapping and self-heal actions are rejected when
        /// a session disconnects.
        /// </summary>
        private const ActionTypeFlags m_UserSessionDisconnectedEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.PrinterUnMap |
                   ActionTypeFlags.GeneralLockdown |
                   ActionTypeFlags.KeyboardLockdown |
                   ActionTypeFlags.OfficeLockdown |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.VMware |
                   ActionTypeFlags.Citrix |
                   ActionTypeFlags.SetDesktopWallpaper |
				   ActionTypeFlags.Outlook |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.UserSessionReconnected: the user network-connected set with
        /// FileTypeAssociation added. Of the connect, reconnect and unlock masks, it is the only
        /// one that accepts both SetDesktopWallpaper and FileTypeAssociation.
        /// </summary>
        private const ActionTypeFlags m_UserSessionReconnectedEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealRegistryKey |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.Drive |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.Printer |
                ActionTypeFlags.PrinterUnMap |
                   ActionTypeFlags.GeneralLockdown |
                   ActionTypeFlags.KeyboardLockdown |
                   ActionTypeFlags.OfficeLockdown |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                ActionTypeFlags.OSDEditor |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.VMware |
                   ActionTypeFlags.Citrix |
                   ActionTypeFlags.SetDesktopWallpaper |
                   ActionTypeFlags.FileTypeAssociation |
				   ActionTypeFlags.Outlook |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.UserSessionLocked. Unlike the two disconnected masks, it accepts
        /// Drive and Printer mapping. It has no self-heal flags, no OSDEditor and no
        /// SetDesktopWallpaper.
        /// </summary>
        private const ActionTypeFlags m_UserSessionLockedEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.Drive |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.Printer |
                ActionTypeFlags.PrinterUnMap |
                   ActionTypeFlags.GeneralLockdown |
                   ActionTypeFlags.KeyboardLockdown |
                   ActionTypeFlags.OfficeLockdown |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.VMware |
                   ActionTypeFlags.Citrix |
				   ActionTypeFlags.Outlook |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask for EventType.UserSessionUnlocked: the locked set plus SelfHealFile,
        /// SelfHealProcess, SelfHealRegistryKey and FileTypeAssociation. It still has no OSDEditor
        /// or SetDesktopWallpaper, both of which the reconnected mask does accept.
        /// </summary>
        private const ActionTypeFlags m_UserSessionUnlockedEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.Folder |
                   ActionTypeFlags.File |
                   ActionTypeFlags.Execute |
                   ActionTypeFlags.Shortcut |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ODBCConnections |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                ActionTypeFlags.CounterCondition |
                ActionTypeFlags.SelfHealFile |
                   ActionTypeFlags.SelfHealProcess |
                   ActionTypeFlags.SelfHealRegistryKey |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.Drive |
                ActionTypeFlags.DriveUnMap |
                ActionTypeFlags.Printer |
                ActionTypeFlags.PrinterUnMap |
                   ActionTypeFlags.GeneralLockdown |
                   ActionTypeFlags.KeyboardLockdown |
                   ActionTypeFlags.OfficeLockdown |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |
                   ActionTypeFlags.ShortcutImportWizard |

                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.VMware |
                   ActionTypeFlags.Citrix |
                   ActionTypeFlags.FileTypeAssociation |
				   ActionTypeFlags.Outlook  |
				   ActionTypeFlags.Pinning  |
                   ActionTypeFlags.PlugIn;

        /// <summary>
        /// Mask registered in the constructor under EventType.UserEarlyLogOn, and the narrowest
        /// per-event mask. It holds registry, hive, environment-variable and policy actions, the
        /// user, computer, session and client conditions, RegistryImportWizard (but not
        /// ShortcutImportWizard) and the if/else flags. It has no Folder, File, Execute, Shortcut
        /// or ODBCConnections flag. It is the only per-event mask without PlugIn, so plug-in
        /// actions fail the mask test for this event alone.
        /// </summary>
        private const ActionTypeFlags m_UserPreLogonEvent = ActionTypeFlags.Registry |
                   ActionTypeFlags.EnvironmentVariables |
                   ActionTypeFlags.ADMPolicies |
                   ActionTypeFlags.ADMXPolicies |
                   ActionTypeFlags.HiveRegistry |
                ActionTypeFlags.ConditionActiveDirectory |
                ActionTypeFlags.UserOUMemberShip |
                ActionTypeFlags.ConditionalUser |
                ActionTypeFlags.ConditionalComputer |
                ActionTypeFlags.ConditionalSession |
                ActionTypeFlags.ConditionalClient |
                ActionTypeFlags.ConditionalCustomRule |
                   ActionTypeFlags.RegistryImportWizard |

                   ActionTypeFlags.EMValueActions |
                   ActionTypeFlags.EnvironmentCondition |
                   ActionTypeFlags.FileFolderCondition |
                   ActionTypeFlags.RegistryValueCondition |
                   ActionTypeFlags.RegistryKeyCondition |
                   ActionTypeFlags.IfElseGroup |
                   ActionTypeFlags.IfExpression |
                   ActionTypeFlags.ElseIfExpression |
                   ActionTypeFlags.Else |
                   ActionTypeFlags.DataNowUser;

        /// <summary>
        /// The computer-conditions key takes the enum's own ComputerConditions composite instead of
        /// a hand-built list, so its contents follow the enum definition.
        /// </summary>
        private const ActionTypeFlags m_ComputerConditions = ActionTypeFlags.ComputerConditions;
        /// <summary>
        /// The all-conditions key and the reusable-conditions key both resolve to
        /// ActionTypeFlags.Conditions, the same composite that IsActionConditional tests against.
        /// </summary>
        private const ActionTypeFlags m_AllConditions = ActionTypeFlags.Conditions;
        /// <summary>
        /// The reusable-nodes key maps to ActionTypeFlags.All. For that event, the mask test in
        /// IsActionAllowed passes for any action type sharing a bit with All, and the outcome then
        /// rests on ReusableNodePlacementRules.
        /// </summary>
        private const ActionTypeFlags m_ReusableNode = ActionTypeFlags.All;
        /// <summary>
        /// Same value as m_AllConditions; exposed through the ReusableConditions property.
        /// </summary>
        private const ActionTypeFlags m_ResuableConditions = ActionTypeFlags.Conditions;
        /// <summary>
        /// Event-to-mask table built once by the static constructor and only read afterwards;
        /// GetEventTypes and IsActionAllowed both look up through it. Each EventType key holds a
        /// single mask. EventType.User and EventType.Computer, which DeterminTriggerType can
        /// return, are not among the keys added.
        /// </summary>
        private static readonly IDictionary<EventType, ActionTypeFlags> m_EventActions;


        /// <summary>
        /// Runs once before the class is first used and registers twenty-three keys. Dictionary.Add
        /// throws ArgumentException on a repeated key, so adding a second line for an existing
        /// EventType would make type initialisation fail. Every later use of the class would then
        /// throw TypeInitializationException.
        /// </summary>
        static EventActionControl()
        {
            // The table is private, and this constructor is its only writer; the rest of the class
            // only reads it.
            m_EventActions  = new Dictionary<EventType, ActionTypeFlags>();
            m_EventActions.Add(EventType.ComputerStartup, m_ComputerStartUpEvent);
            m_EventActions.Add(EventType.ComputerNetworkAvailable, m_ComputerNetworkAvailableEvent);
            m_EventActions.Add(EventType.ComputerShutdown, m_ComputerShutdownEvent);
            m_EventActions.Add(EventType.ComputerProcessStarted, m_ComputerProcessStartedEvent);
            m_EventActions.Add(EventType.ComputerProcessStopped,  m_ComputerProcessStoppedEvent);
            m_EventActions.Add(EventType.ComputerNetworkDisconnected, m_ComputerNetworkDisconnectedEvent);
            m_EventActions.Add(EventType.ComputerNetworkConnected, m_ComputerNetworkConnectedEvent);
            m_EventActions.Add(EventType.UserLogOn, m_UserLogOnEvent);
            m_EventActions.Add(EventType.UserPostLogOn, m_UserPosttLogOnEvent);
            m_EventActions.Add(EventType.UserLogOff, m_UserLogoffEvent);
            m_EventActions.Add(EventType.UserProcessStarted, m_UserProcessStartedEvent);
            m_EventActions.Add(EventType.UserProcessStopped, m_UserProcessStoppedEvent);
            m_EventActions.Add(EventType.UserNetworkDisconnected, m_UserNetworkDisconnectedEvent);
            m_EventActions.Add(EventType.UserNetworkConnected, m_UserNetworkConnectedEvent);
            m_EventActions.Add(EventType.UserSessionDisconnected, m_UserSessionDisconnectedEvent);
            m_EventActions.Add(EventType.UserSessionReconnected, m_UserSessionReconnectedEvent);
            m_EventActions.Add(EventType.UserSessionLocked, m_UserSessionLockedEvent);
            m_EventActions.Add(EventType.UserSessionUnlocked, m_UserSessionUnlockedEvent);
            // This entry and the next three map non-trigger views to composite masks rather than
            // to per-event lists.
            m_EventActions.Add(EventType.AllConditions, m_AllConditions);
            m_EventActions.Add(EventType.ReusableNodes, m_ReusableNode);
            m_EventActions.Add(EventType.ReusableConditions, m_ResuableConditions);
            m_EventActions.Add(EventType.ComputerConditions, m_ComputerConditions);
            // The early-logon key takes the pre-logon mask; the names differ, and this line is the
            // only place the two are tied together.
            m_EventActions.Add(EventType.UserEarlyLogOn, m_UserPreLogonEvent);
        }

        /// <summary>
        /// Gets listof event types for an action.
        /// </summary>
        /// <param name="actionTypeFlags"></param>
        /// <returns></returns>
        public static IEnumerable<EventType> GetEventTypes(ActionTypeFlags actionTypeFlags)
        {
            // Collects every key whose mask contains all bits of actionTypeFlags, since
            // Enum.HasFlag requires the whole argument, not just one bit. Example: Drive alone
            // matches logon, post-logon, the user process, network-connected, session-reconnected,
            // locked and unlocked masks. Drive|FastLogoff matches no per-event mask, because only
            // logoff has FastLogoff and logoff has no Drive.
            List<EventType> returnValue = new List<EventType>();
            // Dictionary enumeration order is not guaranteed, so callers should not depend on the
            // order of the returned events.
            foreach (var eventTypes in m_EventActions)
            {
                // HasFlag returns true for a zero argument, so passing a zero flag value yields
                // every key in the table.
                if (eventTypes.Value.HasFlag(actionTypeFlags))
                {
                    returnValue.Add(eventTypes.Key);
                }
            }
            // AsEnumerable only changes the static type; each call builds and returns a new List.
            return returnValue.AsEnumerable();
        }


        /// <summary>
        /// This function determines the type of trigger encapsulating the targeted nodebase.
        /// </summary>
        /// <param name="targetNodeBase"></param>
        /// <returns></returns>
        public static EventType DeterminTriggerType(NodeBase targetNodeBase)
        {
            // Walks up the owner chain starting at the node's owner, not at the node itself, until
            // Owner is null. A null targetNodeBase throws on the first Owner read.
            for (AomObjectBase currentOwner = targetNodeBase.Owner; currentOwner != null; currentOwner = currentOwner.Owner)
            {

                // The nearest recognised container decides. Within one owner, the checks run in
                // this order, so an owner matching more than one type yields the earliest match.
                // Example: if the nearest match is a ReusableNodesBase and a UserEvents sits
                // further up, the result is ReusableNodes.
                if (currentOwner is UserEvents)
                {
                    // Returns the broad User and Computer values, not a specific trigger such as
                    // UserLogOn. Neither is a key in m_EventActions, so IsActionAllowed skips its
                    // mask test for them and relies on the placement rules alone.
                    return EventType.User;
                }
                else if (currentOwner is ComputerEvents)
                {
                    return EventType.Computer;
                }
                else if (currentOwner is ReusableConditionsBase)
                {
                    // Reusable-condition containers are checked before reusable-node containers;
                    // an owner that is both yields ReusableConditions.
                    return EventType.ReusableConditions;
                }
                else if (currentOwner is ReusableNodesBase)
                {
                    return EventType.ReusableNodes;
                }

            }

            //default to the user view cos this is the work horse view.
            return EventType.User;
        }



        /// <summary>
        /// Determines if an action is conditional or not.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public static bool IsActionConditional(ActionTypeFlags action)
        {
            // True when any bit of action overlaps the Conditions composite. A combined value with
            // one condition bit and other action bits counts as conditional, and zero returns
            // false.
            if ((action & ActionTypeFlags.Conditions) != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks that an action is allowed for an event type
        /// </summary>
        /// <param name="actionType">the action type</param>
        /// <param name="eventType">the event type</param>
        /// <param name="action">The action object</param>
        /// <returns>Tuple whose first element is whether the action is allowed or not and the second element is an description.</returns>
        /// <remarks>This calls more specific rules for testing if the action is valid.</remarks>
        public static Tuple<bool, string> IsActionAllowed(EventType eventType, ActionTypeFlags actionType, Action action)
        {
            // The initial value is overwritten by TryGetValue whether or not the key exists; it is
            // needed only as the out argument.
            ActionTypeFlags actionFlags = ActionTypeFlags.None;
            // Event types with no entry, such as User, Computer or any value not added in the
            // constructor, skip the mask test entirely and fall through to the placement rules.
            if (m_EventActions.TryGetValue(eventType, out actionFlags))
            {
                //return as early as possible this is the most cheapest way 
                if ((actionType & actionFlags) == 0)
                {
                    // The test rejects only when actionType shares no bit with the event mask; one
                    // shared bit is enough to pass. Example: Drive|Registry against
                    // ComputerStartup passes here because Registry overlaps, even though Drive is
                    // not in the startup mask. GetEventTypes would not list ComputerStartup for
                    // that same value, because it needs every bit.
                    return Tuple.Create(false, "Not valid for this event");
                }
            }


            //check specific rules
            if (action != null)
            {
                // When an action object is supplied, the final verdict and message come entirely
                // from ReusableNodePlacementRules.IsAllowed, replacing the default success below.
                return ReusableNodePlacementRules.IsAllowed(action, eventType);
            }
            // Without an action object, only the mask test applies, and success carries an empty
            // description.
            return Tuple.Create(true, "");

        }

        /// <summary>
        /// check that all the actions in the clip board, highest branch and actions are valid for the event type.
        /// </summary>
        /// <param name="eventType">event type to check</param>
        /// <param name="clipboardObject">clipboard content</param>
        /// <param name="errors">Report which actions are not valid</param>
        /// <returns></returns>
        public static bool AreActionsAllowedWithReport(EventType eventType, EMClipboardObject clipboardObject, out List<string> errors)
        {
            // A new error list is created for each call; entries from both passes below accumulate
            // in it.
            errors = new List<string>();
            List<AomObjectBase> branchList = new List<AomObjectBase>();
            // Branch contents are flattened into a list through UnionObjects before checking;
            // CheckActionsWithReport ignores any non-Action objects in that list.
            clipboardObject.Branches.UnionObjects(branchList);
            // Each pass stops at its first rejected ordinary action. Failing run-node and
            // run-condition actions are reported but do not stop the pass.
            bool b1 = CheckActionsWithReport(eventType, branchList, clipboardObject, errors);

            List<AomObjectBase> actionList = new List<AomObjectBase>();
            clipboardObject.Actions.UnionObjects(actionList);
            // Both passes have already run before their results are combined, so errors holds
            // entries from branches and from loose actions alike.
            bool b2 = CheckActionsWithReport(eventType, actionList, clipboardObject, errors);

            // Non-short-circuit & on two computed values; true only when both passes succeeded.
            return b1 & b2;
        }


        /// <summary>
        /// Same checks as the EventType overload, except that the event type comes from
        /// selectedNode, and a reusable target is validated against the branches that reference it
        /// instead.
        /// </summary>
        public static bool AreActionsAllowedWithReport(NodeBase selectedNode, EMClipboardObject clipboardObject, out List<string> errors)
        {
            bool b1 = false;
            bool b2 = false;

            // The reusable path below replaces this list with the one created inside
            // CheckReferencingNodesWithReport.
            errors = new List<string>();
            // For a reusable target, its own key would map to All or Conditions in the table. The
            // content is therefore tested against the event type of every branch that references
            // the selected node instead.
            if (selectedNode.EventType == EventType.ReusableNodes || selectedNode.EventType == EventType.ReusableConditions)
            {
                // The referencing branches come from ConfigurationHelpers.GetReferencingNodes. The
                // errors returned through out become this method's errors.
                return CheckReferencingNodesWithReport(ConfigurationHelpers.GetReferencingNodes(selectedNode as Branch), clipboardObject, out errors);
            }


            List<AomObjectBase> branchList = new List<AomObjectBase>();
            clipboardObject.Branches.UnionObjects(branchList);
            // From here on, the logic matches the EventType overload, using the selected node's
            // own event type for both passes.
            b1 = CheckActionsWithReport(selectedNode.EventType, branchList, clipboardObject, errors);

            List<AomObjectBase> actionList = new List<AomObjectBase>();
            clipboardObject.Actions.UnionObjects(actionList);
            // Loose clipboard actions are checked after the branches, and their errors append to
            // the same list.
            b2 = CheckActionsWithReport(selectedNode.EventType, actionList, clipboardObject, errors);

            return b1 & b2;
        }

        /// <summary>
        /// Check that copied actions are valid for reference nodes
        /// </summary>
        /// <param name="referencingNodes">Nodes that are referencing the resuables that are copied</param>
        /// <param name="clipboardObject">the clip board contents</param>
        /// <param name="errors">the reports that are not valid.</param>
        /// <returns></returns>
        public static bool CheckReferencingNodesWithReport(List<Branch> referencingNodes, EMClipboardObject clipboardObject, out List<string> errors)
        {
            // Starts as valid; any failure below clears it and nothing resets it, so a single
            // failure makes the whole result false.
            bool b1 = true;

            // A fresh list is created per call and handed back through out.
            errors = new List<string>();
            List<AomObjectBase> actionList = new List<AomObjectBase>();
            // Only the content of clipboardObject.Branches is collected and checked in this
            // method.
            clipboardObject.Branches.UnionObjects(actionList);
            foreach (AomObjectBase action in actionList)
            {
                // Non-Action objects in the flattened list, such as the branches themselves, are
                // skipped.
                if (action is Action)
                {
                    Action actionObject = action as Action;
                    // A run-node or run-condition action inside content pasted into a reusable is
                    // always reported and always fails the check, whatever the referencing
                    // branches are.
                    if (actionObject.Identifier.Equals("UEM.Action.RunNode") || actionObject.Identifier.Equals("UEM.Action.RunCondition"))
                    {
                        //on the top branch there is no need to carry out any further checks
                        //as this is more of configuration issue than anything else.
                        Branch parent = ConfigurationHelpers.GetParentOfType<Branch>(actionObject);
                        // An action with no Branch ancestor adds no message, but still fails the
                        // check on the next step.
                        if (parent != null)
                        {
                            // The message is the parent branch name followed by a phrase saying
                            // whether the reference is to a reusable node or a reusable condition.
                            errors.Add(string.Format("{0} {1}", parent.Name, actionObject.Identifier.Equals("UEM.Action.RunNode") ? "is a resuable node" : "is a reusable condition"));
                        }
                        b1 = false;
                    }

                    // Every action, including the run-node ones just reported, is also tested
                    // against each referencing branch's event type. One action failing for three
                    // referencing branches adds its path three times. With an empty referencing
                    // list, only the nesting rule above applies.
                    foreach (Branch referencedNode in referencingNodes)
                    {
                        // The cast converts the action's ActionType to the flag enum.
                        // IsActionAllowed then applies both the mask test and the placement rules
                        // for that branch's event type.
                        var isValid = IsActionAllowed(referencedNode.EventType, (ActionTypeFlags)actionObject.ActionType, actionObject);
                        if (!isValid.Item1)
                        {
                            Branch parent = ConfigurationHelpers.GetParentOfType<Branch>(actionObject);
                            if (parent != null)
                            {
                                // Uses the same parent\name form as BuildErrorPath, but adds
                                // nothing when there is no Branch parent.
                                errors.Add(string.Format("{0}\\{1}", parent.Name, actionObject.Name));
                            }
                            b1 = false;
                        }
                    }
                }
            }
            return b1;
        }

        /// <summary>
        /// Shared worker for both clipboard overloads and for IsReusableAllowed, which calls it
        /// again on a reusable's content. Checks therefore recurse through run-node and
        /// run-condition references into the library. It appends to the caller's errors list rather
        /// than creating its own.
        /// </summary>
        private static bool CheckActionsWithReport(EventType eventType, List<AomObjectBase> objectList, EMClipboardObject clipboardObject, List<string> errors)
        {
            bool b1 = true;
            // Objects are checked in list order. That order decides which plain action gets
            // reported when several are invalid, since the loop stops at the first one.
            foreach (AomObjectBase aomObject in objectList)
            {
                if (aomObject is Action)
                {
                    Action actionObject = aomObject as Action;
                    // A run-node action is not tested by its own ActionType. Only the nodes it
                    // references are checked, each looked up among
                    // clipboardObject.Library.ReusableNodes.Branches.
                    if (actionObject.Identifier.Equals("UEM.Action.RunNode"))
                    {
                        foreach (RunNodeReference reusableNode in actionObject.RunNodes)
                        {
                            // A failing reference adds the nested errors first, then this action's
                            // path. Example: a run-node action "Run Maps" under branch "Logon"
                            // references a reusable whose action "Map H" in branch "Maps" is
                            // rejected; errors gets "Maps\Map H" and then "Logon\Run Maps".
                            if (!IsReusableAllowed(clipboardObject, eventType, reusableNode.ResuableNode, clipboardObject.Library.ReusableNodes.Branches, errors))
                            {
                                errors.Add(BuildErrorPath(actionObject));
                                b1 = false;
                                // Stops checking further references of this one action only; the
                                // outer loop carries on with the next object.
                                break;
                            }
                        }
                        // continue skips the general mask test below, so the run-node action's own
                        // flags never decide the outcome.
                        continue;
                    }
                    else if (actionObject.Identifier.Equals("UEM.Action.RunCondition"))
                    {
                        // Referenced conditions are resolved among the library's reusable
                        // conditions rather than its reusable nodes, with the same first-failure
                        // handling as above.
                        foreach (RunConditionReference reusableCondition in actionObject.RunConditionNodes)
                        {
                            if (!IsReusableAllowed(clipboardObject, eventType, reusableCondition.ReusableConditionNode, clipboardObject.Library.ReusableConditions.Branches, errors))
                            {
                                errors.Add(BuildErrorPath(actionObject));
                                b1 = false;
                                break;
                            }
                        }
                        continue;
                    }
                    // Ordinary actions go through IsActionAllowed. Only the pass/fail part of the
                    // returned tuple is used; its description is dropped.
                    var isValid = IsActionAllowed(eventType, (ActionTypeFlags)actionObject.ActionType, actionObject);
                    if (!isValid.Item1)
                    {
                        errors.Add(BuildErrorPath(actionObject));
                        b1 = false;
                        // break ends the whole scan: objects after the first rejected ordinary
                        // action are neither checked nor reported.
                        break;
                    }
                }
            }
            return b1;
        }

        /// <summary>
        /// Formats an error entry as the nearest Branch ancestor's name, a backslash, then the
        /// action's name. For example, parent "Printers" and action "Map P1" give "Printers\Map
        /// P1".
        /// </summary>
        private static string BuildErrorPath(Action action)
        {
            string errorString = string.Empty;
            Branch parent = ConfigurationHelpers.GetParentOfType<Branch>(action);
            // Without a Branch ancestor, the result stays an empty string, and callers still add
            // that empty entry to their error list.
            if (parent != null)
            {
                errorString = string.Format("{0}\\{1}", parent.Name, action.Name);
            }
            return errorString;
        }

        /// <summary>
        /// Checks that all the resuable nodes copied in the clip board are valid in the new location.
        /// </summary>
        /// <param name="clipboardObject">The clip board content</param>
        /// <param name="eventType">The targeted event type </param>
        /// <param name="resuableId">The Id of the resuable to test</param>
        /// <param name="reusableBranch">The branch to search for the resuable node</param>
        /// <param name="errors">The resuables that are not valid at the new location</param>
        /// <returns></returns>
        public static bool IsReusableAllowed(EMClipboardObject clipboardObject, EventType eventType, string resuableId, BranchCollection reusableBranch, List<string> errors)
        {
            // Starts as true, so an id that resolves to no node counts as allowed.
            bool b1 = true;
            // Copies the collection into a list on every call so that List.Find can be used on it.
            List<NodeBase> reusableNodes = new List<NodeBase>(reusableBranch);
            // Returns the first node whose LinkID equals resuableId; if several share a LinkID,
            // later ones are never checked.
            NodeBase reusableNodeBase = reusableNodes.Find((branch) =>
            {

                if (branch.LinkID.Equals(resuableId))
                {
                    return true;
                }
                return false;
            });

            // An id with no matching node in the given collection returns true without adding
            // errors, so an unresolved reference never blocks a paste.
            if (reusableNodeBase == null)
            {
                return b1;
            }

            // The reusable's contents are flattened through UnionObjects and checked under the
            // target event type. That check recurses again for references nested inside the
            // reusable.
            List<AomObjectBase> objectList = new List<AomObjectBase>();
            reusableNodeBase.UnionObjects(objectList);
            // clipboardObject is passed on so that nested references are resolved against the same
            // library.
            return CheckActionsWithReport(eventType, objectList, clipboardObject, errors);
        }

        /// <summary>
        /// True when every bit set in actionTypeFlags lies inside the combined mask below. A value
        /// with even one bit outside it returns false, and zero returns true because zero masked
        /// with anything stays zero.
        /// </summary>
        public static bool  IsRegisteredAction(ActionTypeFlags actionTypeFlags)
        {
            // Rebuilt on each call from individual flags together with the Conditions,
            // ComputerConditions and UserConditions composites. Any bit those composites contain
            // also counts as registered.
            ActionTypeFlags allRegisteredActions = ActionTypeFlags.ADMPolicies |
                    ActionTypeFlags.ADMXPolicies |
                    ActionTypeFlags.Citrix |
                    ActionTypeFlags.ComputerConditions |
                    ActionTypeFlags.ComputerConditions |
                    ActionTypeFlags.Conditions |
                    ActionTypeFlags.ConditionActiveDirectory |
                    ActionTypeFlags.ConditionalClient |
                    ActionTypeFlags.ConditionalComputer |
                    ActionTypeFlags.ConditionalComputerProcessName |
                    ActionTypeFlags.ConditionalSession |
                    ActionTypeFlags.ConditionalUser |
                    ActionTypeFlags.ConditionalUserProcessName |
                    ActionTypeFlags.CounterCondition |
                    ActionTypeFlags.DataNowComputer |
                    ActionTypeFlags.DataNowUser |
                    ActionTypeFlags.DesktopSettings |
                    ActionTypeFlags.DriveUnMap |
                    ActionTypeFlags.EMValueActions |
                    ActionTypeFlags.EnvironmentCondition |
                    ActionTypeFlags.EnvironmentVariables |
                    ActionTypeFlags.Execute |
                    ActionTypeFlags.FastLogoff |
                    ActionTypeFlags.File |
                    ActionTypeFlags.FileTypeAssociation |
                    ActionTypeFlags.Folder |
                    ActionTypeFlags.FolderRedirection |
                    ActionTypeFlags.HiveRegistry |
                    ActionTypeFlags.KeyboardLockdown |
                    ActionTypeFlags.OfficeLockdown |
                    ActionTypeFlags.ODBCConnections |
                    ActionTypeFlags.OSDEditor |
                    ActionTypeFlags.Outlook |
                    ActionTypeFlags.PlugIn |
                    ActionTypeFlags.Pinning |
                    ActionTypeFlags.Printer |
                    ActionTypeFlags.PrinterUnMap |
                    ActionTypeFlags.RegistryImportWizard |
                    ActionTypeFlags.Registry |
                    ActionTypeFlags.RegistryKeyCondition |
                    ActionTypeFlags.RegistryValueCondition |
                    ActionTypeFlags.RemovableStorageControl |
                    ActionTypeFlags.ScreenText |
                    ActionTypeFlags.ShortcutImportWizard |
                    ActionTypeFlags.Shortcut |
                    ActionTypeFlags.SelfHealProcess |
                    ActionTypeFlags.SelfHealService |
                    ActionTypeFlags.SelfHealFile |
                    ActionTypeFlags.SelfHealRegistryKey |
                    ActionTypeFlags.SetDesktopWallpaper |
                    ActionTypeFlags.FileFolderCondition |
                    ActionTypeFlags.Drive |
                    ActionTypeFlags.UserConditions |
                    ActionTypeFlags.UserOUMemberShip |
                    ActionTypeFlags.VMware |
                    ActionTypeFlags.IfElseGroup |
                    ActionTypeFlags.IfExpression | 
                    ActionTypeFlags.ElseIfExpression |
                    ActionTypeFlags.Else;

            // Masking keeps only the registered bits; equality with the input means none were
            // dropped. Example: Registry|Drive returns true, because both are listed.
            if (((actionTypeFlags & allRegisteredActions) == actionTypeFlags))
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Each ActionGroup property returns its constant directly, so it always equals the
        /// dictionary entry for the matching event; editing a constant changes both at once.
        /// </summary>
        public static ActionTypeFlags ComputerStartUpActionGroup
        {
            get
            {
                return m_ComputerStartUpEvent;
            }
        }

        public static ActionTypeFlags ComputerNetworkAvailableActionGroup
        {
            get
            {
                return m_ComputerNetworkAvailableEvent;
            }
        }

        public static ActionTypeFlags ComputerShutdownActionGroup
        {
            get
            {
                return m_ComputerShutdownEvent;
            }
        }

        public static ActionTypeFlags ComputerProcessStartedActionGroup
        {
            get
            {
                return m_ComputerProcessStartedEvent;
            }
        }

        public static ActionTypeFlags ComputerProcessStoppedActionGroup
        {
            get
            {
                return m_ComputerProcessStoppedEvent;
            }
        }

        public static ActionTypeFlags ComputerNetworkDisconnectedActionGroup
        {
            get
            {
                return m_ComputerNetworkDisconnectedEvent;
            }
        }

        public static ActionTypeFlags ComputerNetworkConnectedActionGroup
        {
            get
            {
                return m_ComputerNetworkConnectedEvent;
            }
        }

        /// <summary>
        /// Returns the logon mask, the widest user mask and the one that checks for actions such as
        /// FolderRedirection and DesktopSettings rely on.
        /// </summary>
        public static ActionTypeFlags UserLogOnActionGroup
        {
            get
            {
                return m_UserLogOnEvent;
            }
        }

        /// <summary>
        /// Returns the logoff mask, which is the only per-event mask carrying FastLogoff.
        /// </summary>
        public static ActionTypeFlags UserLogoffActionGroup
        {
            get
            {
                return m_UserLogoffEvent;
            }
        }

        public static ActionTypeFlags UserProcessStartedActionGroup
        {
            get
            {
                return m_UserProcessStartedEvent;
            }
        }

        public static ActionTypeFlags UserProcessStoppedActionGroup
        {
            get
            {
                return m_UserProcessStoppedEvent;
            }
        }

        public static ActionTypeFlags UserNetworkDisconnectedActionGroup
        {
            get
            {
                return m_UserNetworkDisconnectedEvent;
            }
        }

        public static ActionTypeFlags UserNetworkConnectedActionGroup
        {
            get
            {
                return m_UserNetworkConnectedEvent;
            }
        }

        public static ActionTypeFlags UserSessionDisconnectedActionGroup
        {
            get
            {
                return m_UserSessionDisconnectedEvent;
            }
        }

        public static ActionTypeFlags UserSessionReconnectedActionGroup
        {
            get
            {
                return m_UserSessionReconnectedEvent;
            }
        }

        public static ActionTypeFlags UserSessionLockedActionGroup
        {
            get
            {
                return m_UserSessionLockedEvent;
            }
        }

        public static ActionTypeFlags UserSessionUnlockedActionGroup
        {
            get
            {
                return m_UserSessionUnlockedEvent;
            }
        }

        /// <summary>
        /// Returns the Conditions composite, the same value stored for both the all-conditions and
        /// reusable-conditions keys.
        /// </summary>
        public static ActionTypeFlags ReusableConditions
        {
            get { return m_ResuableConditions; }
        }
        /// <summary>
        /// Returns ActionTypeFlags.All, the mask stored for the reusable-nodes key.
        /// </summary>
        public static ActionTypeFlags ResusableNode
        {
            get { return m_ReusableNode; }
        }

        /// <summary>
        /// Exposes the pre-logon mask that the constructor registers under
        /// EventType.UserEarlyLogOn.
        /// </summary>
        public static ActionTypeFlags UserPreLogOnActionGroup
        {
            get { return m_UserPreLogonEvent; }
        }
    }
}
