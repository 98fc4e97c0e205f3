using System;
using System.Data.SqlClient;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using MELRERO.Data.DbAccessLayer;
using Microsoft.SqlServer.Server;

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
	/// <summary>
	/// Data capsule object which abstracts the SqlDataRecord class.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34509.0")]
	internal sealed class PatchDeploymentsAccessor : AccessorBase
	{
		
		/// <summary>
		/// Data capsule structure.
		/// </summary>
		internal struct DataCapsule
			{
				/// <summary>
				/// The data.
				/// </summary>
				
				internal Nullable<Int32> PdID;
				
				internal Nullable<DateTime> PdDateTime;
				
				internal Nullable<Int32> PdInstallType;
				
				internal Nullable<DateTime> PdInstallDate;
				
				internal String PdStatus;
				
				internal String PdUserName;
				
				internal Nullable<Int32> PdDeployTemplateID;
				
				internal String PdName;
				
				internal Nullable<Boolean> PdShutdownSQL;
				
				internal Nullable<Boolean> PdShutdownIIS;
				
				internal Nullable<Boolean> PdRemoveTempFiles;
				
				internal Nullable<Boolean> PdShowDialog;
				
				internal String PdDialogTitle;
				
				internal String PdDialogDescription;
				
				internal Nullable<Boolean> PdShutdownExchange;
				
				internal Nullable<Int16> PdRebootBeforeWhen;
				
				internal Nullable<Int16> PdRebootBeforeSafeOptions;
				
				internal Nullable<DateTime> PdRebootBeforeLatestTime;
				
				internal Nullable<Int16> PdRebootBeforeInitialMinutes;
				
				internal Nullable<Int16> PdRebootBeforeExtendMinutes;
				
				internal Nullable<Int16> PdRebootBeforeMaxMinutes;
				
				internal Nullable<Int16> PdRebootBeforeDlgSeconds;
				
				internal Nullable<Int16> PdRebootAfterWhen;
				
				internal Nullable<Int16> PdRebootAfterSafeOptions;
				
				internal Nullable<DateTime> PdRebootAfterEarliestTime;
				
				internal Nullable<DateTime> PdRebootAfterLatestTime;
				
				internal Nullable<Int16> PdRebootAfterInitialMinutes;
				
				internal Nullable<Int16> PdRebootAfterExtendMinutes;
				
				internal Nullable<Int16> PdRebootAfterMaxMinutes;
				
				internal Nullable<Int16> PdRebootAfterDlgSeconds;
				
				internal Nullable<Boolean> PdPPTMessages;
				
				internal Nullable<Boolean> PdReportsEmailed;
				
				internal Nullable<Int32> PdConsoleID;
				
				internal Nullable<Guid> Id;
				
				internal Nullable<Boolean> IsUninstall;
				
				internal Nullable<Byte> StageType;
				
				internal Nullable<DateTime> StageDate;
				
				internal Nullable<Byte> SourceType;
				
				internal String DeployTemplateName;
				}
		
		/// <summary>
		/// The data.
		/// </summary>
		internal DataCapsule _data;
		
		/// <summary>
		/// Field info within the corresponding SqlDataRecord.
		/// </summary>
		private const int NumberOfColumns = 39;
		private const int PdIDColumnIndex = 0;
		private const int PdDateTimeColumnIndex = 1;
		private const int PdInstallTypeColumnIndex = 2;
		private const int PdInstallDateColumnIndex = 3;
		private const int PdStatusColumnIndex = 4;
		private const int PdUserNameColumnIndex = 5;
		private const int PdDeployTemplateIDColumnIndex = 6;
		private const int PdNameColumnIndex = 7;
		private const int PdShutdownSQLColumnIndex = 8;
		private const int PdShutdownIISColumnIndex = 9;
		private const int PdRemoveTempFilesColumnIndex = 10;
		private const int PdShowDialogColumnIndex = 11;
		private const int PdDialogTitleColumnIndex = 12;
		private const int PdDialogDescriptionColumnIndex = 13;
		private const int PdShutdownExchangeColumnIndex = 14;
		private const int PdRebootBeforeWhenColumnIndex = 15;
		private const int PdRebootBeforeSafeOptionsColumnIndex = 16;
		private const int PdRebootBeforeLatestTimeColumnIndex = 17;
		private const int PdRebootBeforeInitialMinutesColumnIndex = 18;
		private const int PdRebootBeforeExtendMinutesColumnIndex = 19;
		private const int PdRebootBeforeMaxMinutesColumnIndex = 20;
		private const int PdRebootBeforeDlgSecondsColumnIndex = 21;
		private const int PdRebootAfterWhenColumnIndex = 22;
		private const int PdRebootAfterSafeOptionsColumnIndex = 23;
		private const int PdRebootAfterEarliestTimeColumnIndex = 24;
		private const int PdRebootAfterLatestTimeColumnIndex = 25;
		private const int PdRebootAfterInitialMinutesColumnIndex = 26;
		private const int PdRebootAfterExtendMinutesColumnIndex = 27;
		private const int PdRebootAfterMaxMinutesColumnIndex = 28;
		private const int PdRebootAfterDlgSecondsColumnIndex = 29;
		private const int PdPPTMessagesColumnIndex = 30;
		private const int PdReportsEmailedColumnIndex = 31;
		private const int PdConsoleIDColumnIndex = 32;
		private const int IdColumnIndex = 33;
		private const int IsUninstallColumnIndex = 34;
		private const int StageTypeColumnIndex = 35;
		private const int StageDateColumnIndex = 36;
		private const int SourceTypeColumnIndex = 37;
		private const int DeployTemplateNameColumnIndex = 38;
		
		/// <summary>
		/// Maximum lengths.
		/// </summary>
		internal const int PdUserNameLength = 255;
		internal const int PdNameLength = 255;
		internal const int PdDialogTitleLength = 20;
		internal const int PdDialogDescriptionLength = 100;
		internal const int DeployTemplateNameLength = 255;
		
		/// <summary>
		/// Initializes a new instance of the PatchDeploymentsAccessor class.
		/// </summary>
		public PatchDeploymentsAccessor() : base(NumberOfColumns)
		{
		}
		/// <summary>
		/// Value of the pd id field.
		/// </summary>
		internal Int32 PdID 
		{ 
			get { return _data.PdID.Value; }
			set { _data.PdID = value; }
		}
		
		/// <summary>
		/// Value of the pd date time field.
		/// </summary>
		internal DateTime PdDateTime 
		{ 
			get { return _data.PdDateTime.Value; }
			set { _data.PdDateTime = Normalize(value); SetFieldModified(PdDateTimeColumnIndex); }
		}
		
		/// <summary>
		/// Value of the pd install type field.
		/// </summary>
		internal Int32? PdInstallType 
		{ 
			get { return _data.PdInstallType; }
			set { _data.PdInstallType = value; SetFieldModified(PdInstallTypeColumnIndex); }
		}
		
		/// <summary>
		/// Value of the pd install date field.
		/// </summary>
		internal DateTime? PdInstallDate 
		{ 
			get { return _data.PdInstallDate; }
			set { _data.PdInstallDate = Normalize(value); SetFieldModified(PdInstallDateColumnIndex); }
		}
		
		/// <summary>
		/// Value of the pd status field.
		/// </summary>
		internal String PdStatus 
		{ 
			get { return _data.PdStatus; }
			set { _data.PdStatus = value; SetFieldModified(PdStatusColumnIndex); }
		}
		
		/// <summary>
		/// Value of the pd user name field.
		/// </summary>
		internal String PdUserName 
		{ 
			get { return _data.PdUserName; }
			set 
			{ 
				Validation.ValidateNullableParameter(value, "pdUserName", PdUserNameLength); 
				_data.PdUserName = value; 
				SetFieldModified(PdUserNameColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd deploy template id field.
		/// </summary>
		internal Int32? PdDeployTemplateID 
		{ 
			get { return _data.PdDeployTemplateID; }
			set { _data.PdDeployTemplateID = value; SetFieldModified(PdDeployTemplateIDColumnIndex); }
		}
		
		/// <summary>
		/// Value of the pd name field.
		/// </summary>
		internal String PdName 
		{ 
			get { return _data.PdName; }
			set 
			{ 
				Validation.ValidateNullableParameter(value, "pdName", PdNameLength); 
				_data.PdName = value; 
				SetFieldModified(PdNameColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd shutdown sql field.
		/// </summary>
		internal Boolean PdShutdownSQL 
		{ 
			get { return _data.PdShutdownSQL.Value; }
			set { _data.PdShutdownSQL = value; SetFieldModified(PdShutdownSQLColumnIndex); }
		}
		
		/// <summary>
		/// Value of the pd shutdown iis field.
		/// </summary>
		internal Boolean PdShutdownIIS 
		{ 
			get { return _data.PdShutdownIIS.Value; }
			set { _data.PdShutdownIIS = value; SetFieldModified(PdShutdownIISColumnIndex); }
		}
		
		/// <summary>
		/// Value of the pd remove temp files field.
		/// </summary>
		internal Boolean PdRemoveTempFiles 
		{ 
			get { return _data.PdRemoveTempFiles.Value; }
			set 
			{ 
				_data.PdRemoveTempFiles = value; 
				SetFieldModified(PdRemoveTempFilesColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd show dialog field.
		/// </summary>
		internal Boolean PdShowDialog 
		{ 
			get { return _data.PdShowDialog.Value; }
			set 
			{ 
				_data.PdShowDialog = value; 
				SetFieldModified(PdShowDialogColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd dialog title field.
		/// </summary>
		internal String PdDialogTitle 
		{ 
			get { return _data.PdDialogTitle; }
			set 
			{ 
				Validation.ValidateNullableParameter(value, "pdDialogTitle", PdDialogTitleLength); 
				_data.PdDialogTitle = value; 
				SetFieldModified(PdDialogTitleColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd dialog description field.
		/// </summary>
		internal String PdDialogDescription 
		{ 
			get { return _data.PdDialogDescription; }
			set 
			{ 
				Validation.ValidateNullableParameter(value, "pdDialogDescription", PdDialogDescriptionLength); 
				_data.PdDialogDescription = value; 
				SetFieldModified(PdDialogDescriptionColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd shutdown exchange field.
		/// </summary>
		internal Boolean PdShutdownExchange 
		{ 
			get { return _data.PdShutdownExchange.Value; }
			set 
			{ 
				_data.PdShutdownExchange = value; 
				SetFieldModified(PdShutdownExchangeColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot before when field.
		/// </summary>
		internal Int16? PdRebootBeforeWhen 
		{ 
			get { return _data.PdRebootBeforeWhen; }
			set 
			{ 
				_data.PdRebootBeforeWhen = value; 
				SetFieldModified(PdRebootBeforeWhenColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot before safe options field.
		/// </summary>
		internal Int16? PdRebootBeforeSafeOptions 
		{ 
			get { return _data.PdRebootBeforeSafeOptions; }
			set 
			{ 
				_data.PdRebootBeforeSafeOptions = value; 
				SetFieldModified(PdRebootBeforeSafeOptionsColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot before latest time field.
		/// </summary>
		internal DateTime? PdRebootBeforeLatestTime 
		{ 
			get { return _data.PdRebootBeforeLatestTime; }
			set 
			{ 
				_data.PdRebootBeforeLatestTime = Normalize(value); 
				SetFieldModified(PdRebootBeforeLatestTimeColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot before initial minutes field.
		/// </summary>
		internal Int16? PdRebootBeforeInitialMinutes 
		{ 
			get { return _data.PdRebootBeforeInitialMinutes; }
			set 
			{ 
				_data.PdRebootBeforeInitialMinutes = value; 
				SetFieldModified(PdRebootBeforeInitialMinutesColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot before extend minutes field.
		/// </summary>
		internal Int16? PdRebootBeforeExtendMinutes 
		{ 
			get { return _data.PdRebootBeforeExtendMinutes; }
			set 
			{ 
				_data.PdRebootBeforeExtendMinutes = value; 
				SetFieldModified(PdRebootBeforeExtendMinutesColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot before max minutes field.
		/// </summary>
		internal Int16? PdRebootBeforeMaxMinutes 
		{ 
			get { return _data.PdRebootBeforeMaxMinutes; }
			set 
			{ 
				_data.PdRebootBeforeMaxMinutes = value; 
				SetFieldModified(PdRebootBeforeMaxMinutesColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot before dlg seconds field.
		/// </summary>
		internal Int16? PdRebootBeforeDlgSeconds 
		{ 
			get { return _data.PdRebootBeforeDlgSeconds; }
			set 
			{ 
				_data.PdRebootBeforeDlgSeconds = value; 
				SetFieldModified(PdRebootBeforeDlgSecondsColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot after when field.
		/// </summary>
		internal Int16? PdRebootAfterWhen 
		{ 
			get { return _data.PdRebootAfterWhen; }
			set 
			{ 
				_data.PdRebootAfterWhen = value; 
				SetFieldModified(PdRebootAfterWhenColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot after safe options field.
		/// </summary>
		internal Int16? PdRebootAfterSafeOptions 
		{ 
			get { return _data.PdRebootAfterSafeOptions; }
			set 
			{ 
				_data.PdRebootAfterSafeOptions = value; 
				SetFieldModified(PdRebootAfterSafeOptionsColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot after earliest time field.
		/// </summary>
		internal DateTime? PdRebootAfterEarliestTime 
		{ 
			get { return _data.PdRebootAfterEarliestTime; }
			set 
			{ 
				_data.PdRebootAfterEarliestTime = Normalize(value); 
				SetFieldModified(PdRebootAfterEarliestTimeColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot after latest time field.
		/// </summary>
		internal DateTime? PdRebootAfterLatestTime 
		{ 
			get { return _data.PdRebootAfterLatestTime; }
			set 
			{ 
				_data.PdRebootAfterLatestTime = Normalize(value); 
				SetFieldModified(PdRebootAfterLatestTimeColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot after initial minutes field.
		/// </summary>
		internal Int16? PdRebootAfterInitialMinutes 
		{ 
			get { return _data.PdRebootAfterInitialMinutes; }
			set 
			{ 
				_data.PdRebootAfterInitialMinutes = value; 
				SetFieldModified(PdRebootAfterInitialMinutesColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot after extend minutes field.
		/// </summary>
		internal Int16? PdRebootAfterExtendMinutes 
		{ 
			get { return _data.PdRebootAfterExtendMinutes; }
			set 
			{ 
				_data.PdRebootAfterExtendMinutes = value; 
				SetFieldModified(PdRebootAfterExtendMinutesColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot after max minutes field.
		/// </summary>
		internal Int16? PdRebootAfterMaxMinutes 
		{ 
			get { return _data.PdRebootAfterMaxMinutes; }
			set 
			{ 
				_data.PdRebootAfterMaxMinutes = value; 
				SetFieldModified(PdRebootAfterMaxMinutesColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reboot after dlg seconds field.
		/// </summary>
		internal Int16? PdRebootAfterDlgSeconds 
		{ 
			get { return _data.PdRebootAfterDlgSeconds; }
			set 
			{ 
				_data.PdRebootAfterDlgSeconds = value; 
				SetFieldModified(PdRebootAfterDlgSecondsColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd ppt messages field.
		/// </summary>
		internal Boolean PdPPTMessages 
		{ 
			get { return _data.PdPPTMessages.Value; }
			set 
			{ 
				_data.PdPPTMessages = value; 
				SetFieldModified(PdPPTMessagesColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd reports emailed field.
		/// </summary>
		internal Boolean PdReportsEmailed 
		{ 
			get { return _data.PdReportsEmailed.Value; }
			set 
			{ 
				_data.PdReportsEmailed = value; 
				SetFieldModified(PdReportsEmailedColumnIndex); 
			}
		}
		
		/// <summary>
		/// Value of the pd console id field.
		/// </summary>
		internal Int32? PdConsoleID 
		{ 
			get { return _data.PdConsoleID; }
			set { _data.PdConsoleID = value; SetFieldModified(PdConsoleIDColumnIndex); }
		}
		
		/// <summary>
		/// Value of the id field.
		/// </summary>
		internal Guid Id 
		{ 
			get { return _data.Id.Value; }
			set { _data.Id = value; SetFieldModified(IdColumnIndex); }
		}
		
		/// <summary>
		/// Value of the is uninstall field.
		/// </summary>
		internal Boolean IsUninstall 
		{ 
			get { return _data.IsUninstall.Value; }
			set { _data.IsUninstall = value; SetFieldModified(IsUninstallColumnIndex); }
		}
		
		/// <summary>
		/// Value of the stage type field.
		/// </summary>
		internal Byte StageType 
		{ 
			get { return _data.StageType.Value; }
			set { _data.StageType = value; SetFieldModified(StageTypeColumnIndex); }
		}
		
		/// <summary>
		/// Value of the stage date field.
		/// </summary>
		internal DateTime? StageDate 
		{ 
			get { return _data.StageDate; }
			set { _data.StageDate = Normalize(value); SetFieldModified(StageDateColumnIndex); }
		}
		
		/// <summary>
		/// Value of the source type field.
		/// </summary>
		internal Byte SourceType 
		{ 
			get { return _data.SourceType.Value; }
			set { _data.SourceType = value; SetFieldModified(SourceTypeColumnIndex); }
		}
		
		/// <summary>
		/// Value of the deploy template name field.
		/// </summary>
		internal String DeployTemplateName 
		{ 
			get { return _data.DeployTemplateName; }
			set 
			{ 
				Validation.ValidateNullableParameter(value, "deployTemplateName", DeployTemplateNameLength); 
				_data.DeployTemplateName = value; 
				SetFieldModified(DeployTemplateNameColumnIndex); 
			}
		}
		
		/// <summary>
		/// Returns true if the pd date time field was modified.
		/// </summary>
		internal bool IsPdDateTimeModified()
		{
			return GetFieldModified(PdDateTimeColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd install type field was modified.
		/// </summary>
		internal bool IsPdInstallTypeModified()
		{
			return GetFieldModified(PdInstallTypeColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd install date field was modified.
		/// </summary>
		internal bool IsPdInstallDateModified()
		{
			return GetFieldModified(PdInstallDateColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd status field was modified.
		/// </summary>
		internal bool IsPdStatusModified()
		{
			return GetFieldModified(PdStatusColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd user name field was modified.
		/// </summary>
		internal bool IsPdUserNameModified()
		{
			return GetFieldModified(PdUserNameColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd deploy template id field was modified.
		/// </summary>
		internal bool IsPdDeployTemplateIDModified()
		{
			return GetFieldModified(PdDeployTemplateIDColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd name field was modified.
		/// </summary>
		internal bool IsPdNameModified()
		{
			return GetFieldModified(PdNameColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd shutdown sql field was modified.
		/// </summary>
		internal bool IsPdShutdownSQLModified()
		{
			return GetFieldModified(PdShutdownSQLColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd shutdown iis field was modified.
		/// </summary>
		internal bool IsPdShutdownIISModified()
		{
			return GetFieldModified(PdShutdownIISColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd remove temp files field was modified.
		/// </summary>
		internal bool IsPdRemoveTempFilesModified()
		{
			return GetFieldModified(PdRemoveTempFilesColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd show dialog field was modified.
		/// </summary>
		internal bool IsPdShowDialogModified()
		{
			return GetFieldModified(PdShowDialogColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd dialog title field was modified.
		/// </summary>
		internal bool IsPdDialogTitleModified()
		{
			return GetFieldModified(PdDialogTitleColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd dialog description field was modified.
		/// </summary>
		internal bool IsPdDialogDescriptionModified()
		{
			return GetFieldModified(PdDialogDescriptionColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd shutdown exchange field was modified.
		/// </summary>
		internal bool IsPdShutdownExchangeModified()
		{
			return GetFieldModified(PdShutdownExchangeColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot before when field was modified.
		/// </summary>
		internal bool IsPdRebootBeforeWhenModified()
		{
			return GetFieldModified(PdRebootBeforeWhenColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot before safe options field was modified.
		/// </summary>
		internal bool IsPdRebootBeforeSafeOptionsModified()
		{
			return GetFieldModified(PdRebootBeforeSafeOptionsColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot before latest time field was modified.
		/// </summary>
		internal bool IsPdRebootBeforeLatestTimeModified()
		{
			return GetFieldModified(PdRebootBeforeLatestTimeColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot before initial minutes field was modified.
		/// </summary>
		internal bool IsPdRebootBeforeInitialMinutesModified()
		{
			return GetFieldModified(PdRebootBeforeInitialMinutesColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot before extend minutes field was modified.
		/// </summary>
		internal bool IsPdRebootBeforeExtendMinutesModified()
		{
			return GetFieldModified(PdRebootBeforeExtendMinutesColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot before max minutes field was modified.
		/// </summary>
		internal bool IsPdRebootBeforeMaxMinutesModified()
		{
			return GetFieldModified(PdRebootBeforeMaxMinutesColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot before dlg seconds field was modified.
		/// </summary>
		internal bool IsPdRebootBeforeDlgSecondsModified()
		{
			return GetFieldModified(PdRebootBeforeDlgSecondsColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot after when field was modified.
		/// </summary>
		internal bool IsPdRebootAfterWhenModified()
		{
			return GetFieldModified(PdRebootAfterWhenColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot after safe options field was modified.
		/// </summary>
		internal bool IsPdRebootAfterSafeOptionsModified()
		{
			return GetFieldModified(PdRebootAfterSafeOptionsColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot after earliest time field was modified.
		/// </summary>
		internal bool IsPdRebootAfterEarliestTimeModified()
		{
			return GetFieldModified(PdRebootAfterEarliestTimeColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot after latest time field was modified.
		/// </summary>
		internal bool IsPdRebootAfterLatestTimeModified()
		{
			return GetFieldModified(PdRebootAfterLatestTimeColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot after initial minutes field was modified.
		/// </summary>
		internal bool IsPdRebootAfterInitialMinutesModified()
		{
			return GetFieldModified(PdRebootAfterInitialMinutesColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot after extend minutes field was modified.
		/// </summary>
		internal bool IsPdRebootAfterExtendMinutesModified()
		{
			return GetFieldModified(PdRebootAfterExtendMinutesColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot after max minutes field was modified.
		/// </summary>
		internal bool IsPdRebootAfterMaxMinutesModified()
		{
			return GetFieldModified(PdRebootAfterMaxMinutesColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reboot after dlg seconds field was modified.
		/// </summary>
		internal bool IsPdRebootAfterDlgSecondsModified()
		{
			return GetFieldModified(PdRebootAfterDlgSecondsColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd ppt messages field was modified.
		/// </summary>
		internal bool IsPdPPTMessagesModified()
		{
			return GetFieldModified(PdPPTMessagesColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd reports emailed field was modified.
		/// </summary>
		internal bool IsPdReportsEmailedModified()
		{
			return GetFieldModified(PdReportsEmailedColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the pd console id field was modified.
		/// </summary>
		internal bool IsPdConsoleIDModified()
		{
			return GetFieldModified(PdConsoleIDColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the id field was modified.
		/// </summary>
		internal bool IsIdModified()
		{
			return GetFieldModified(IdColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the is uninstall field was modified.
		/// </summary>
		internal bool IsIsUninstallModified()
		{
			return GetFieldModified(IsUninstallColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the stage type field was modified.
		/// </summary>
		internal bool IsStageTypeModified()
		{
			return GetFieldModified(StageTypeColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the stage date field was modified.
		/// </summary>
		internal bool IsStageDateModified()
		{
			return GetFieldModified(StageDateColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the source type field was modified.
		/// </summary>
		internal bool IsSourceTypeModified()
		{
			return GetFieldModified(SourceTypeColumnIndex);
		}
		
		/// <summary>
		/// Returns true if the deploy template name field was modified.
		/// </summary>
		internal bool IsDeployTemplateNameModified()
		{
			return GetFieldModified(DeployTemplateNameColumnIndex);
		}
		
		#region Overriden methods
		
		/// <summary>
		/// Convert data reader to data capsule.
		/// </summary>
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");
			
			_data.PdID = reader.GetInt32(PdIDColumnIndex);
			_data.PdDateTime = reader.GetDateTime(PdDateTimeColumnIndex);
			_data.PdInstallType = reader.IsDBNull(PdInstallTypeColumnIndex) ? null : (Nullable<Int32>)reader.GetInt32(PdInstallTypeColumnIndex);
			_data.PdInstallDate = reader.IsDBNull(PdInstallDateColumnIndex) ? null : (Nullable<DateTime>)reader.GetDateTime(PdInstallDateColumnIndex);
			_data.PdStatus = reader.IsDBNull(PdStatusColumnIndex) ? null : reader.GetString(PdStatusColumnIndex);
			_data.PdUserName = reader.IsDBNull(PdUserNameColumnIndex) ? null : reader.GetString(PdUserNameColumnIndex);
			_data.PdDeployTemplateID = reader.IsDBNull(PdDeployTemplateIDColumnIndex) ? null : (Nullable<Int32>)reader.GetInt32(PdDeployTemplateIDColumnIndex);
			_data.PdName = reader.IsDBNull(PdNameColumnIndex) ? null : reader.GetString(PdNameColumnIndex);
			_data.PdShutdownSQL = reader.GetBoolean(PdShutdownSQLColumnIndex);
			_data.PdShutdownIIS = reader.GetBoolean(PdShutdownIISColumnIndex);
			_data.PdRemoveTempFiles = reader.GetBoolean(PdRemoveTempFilesColumnIndex);
			_data.PdShowDialog = reader.GetBoolean(PdShowDialogColumnIndex);
			_data.PdDialogTitle = reader.IsDBNull(PdDialogTitleColumnIndex) ? null : reader.GetString(PdDialogTitleColumnIndex);
			_data.PdDialogDescription = reader.IsDBNull(PdDialogDescriptionColumnIndex) ? null : reader.GetString(PdDialogDescriptionColumnIndex);
			_data.PdShutdownExchange = reader.GetBoolean(PdShutdownExchangeColumnIndex);
			_data.PdRebootBeforeWhen = reader.IsDBNull(PdRebootBeforeWhenColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootBeforeWhenColumnIndex);
			_data.PdRebootBeforeSafeOptions = reader.IsDBNull(PdRebootBeforeSafeOptionsColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootBeforeSafeOptionsColumnIndex);
			_data.PdRebootBeforeLatestTime = reader.IsDBNull(PdRebootBeforeLatestTimeColumnIndex) ? null : (Nullable<DateTime>)reader.GetDateTime(PdRebootBeforeLatestTimeColumnIndex);
			_data.PdRebootBeforeInitialMinutes = reader.IsDBNull(PdRebootBeforeInitialMinutesColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootBeforeInitialMinutesColumnIndex);
			_data.PdRebootBeforeExtendMinutes = reader.IsDBNull(PdRebootBeforeExtendMinutesColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootBeforeExtendMinutesColumnIndex);
			_data.PdRebootBeforeMaxMinutes = reader.IsDBNull(PdRebootBeforeMaxMinutesColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootBeforeMaxMinutesColumnIndex);
			_data.PdRebootBeforeDlgSeconds = reader.IsDBNull(PdRebootBeforeDlgSecondsColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootBeforeDlgSecondsColumnIndex);
			_data.PdRebootAfterWhen = reader.IsDBNull(PdRebootAfterWhenColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootAfterWhenColumnIndex);
			_data.PdRebootAfterSafeOptions = reader.IsDBNull(PdRebootAfterSafeOptionsColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootAfterSafeOptionsColumnIndex);
			_data.PdRebootAfterEarliestTime = reader.IsDBNull(PdRebootAfterEarliestTimeColumnIndex) ? null : (Nullable<DateTime>)reader.GetDateTime(PdRebootAfterEarliestTimeColumnIndex);
			_data.PdRebootAfterLatestTime = reader.IsDBNull(PdRebootAfterLatestTimeColumnIndex) ? null : (Nullable<DateTime>)reader.GetDateTime(PdRebootAfterLatestTimeColumnIndex);
			_data.PdRebootAfterInitialMinutes = reader.IsDBNull(PdRebootAfterInitialMinutesColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootAfterInitialMinutesColumnIndex);
			_data.PdRebootAfterExtendMinutes = reader.IsDBNull(PdRebootAfterExtendMinutesColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootAfterExtendMinutesColumnIndex);
			_data.PdRebootAfterMaxMinutes = reader.IsDBNull(PdRebootAfterMaxMinutesColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootAfterMaxMinutesColumnIndex);
			_data.PdRebootAfterDlgSeconds = reader.IsDBNull(PdRebootAfterDlgSecondsColumnIndex) ? null : (Nullable<Int16>)reader.GetInt16(PdRebootAfterDlgSecondsColumnIndex);
			_data.PdPPTMessages = reader.GetBoolean(PdPPTMessagesColumnIndex);
			_data.PdReportsEmailed = reader.GetBoolean(PdReportsEmailedColumnIndex);
			_data.PdConsoleID = reader.IsDBNull(PdConsoleIDColumnIndex) ? null : (Nullable<Int32>)reader.GetInt32(PdConsoleIDColumnIndex);
			_data.Id = reader.GetGuid(IdColumnIndex);
			_data.IsUninstall = reader.GetBoolean(IsUninstallColumnIndex);
			_data.StageType = reader.GetByte(StageTypeColumnIndex);
			_data.StageDate = reader.IsDBNull(StageDateColumnIndex) ? null : (Nullable<DateTime>)reader.GetDateTime(StageDateColumnIndex);
			_data.SourceType = reader.GetByte(SourceTypeColumnIndex);
			_data.DeployTemplateName = reader.IsDBNull(DeployTemplateNameColumnIndex) ? null : reader.GetString(DeployTemplateNameColumnIndex);
			
		} 
		
		/// <summary>
		/// Validate that the non-nullable fields are not null.
		/// </summary>
		protected override string[] ValidateNullFields()
		{
			List<string> nulls = new List<string>();
			
			if (!(_data.PdDateTime != null)) nulls.Add("pdDateTime");
			
			if (!(_data.PdShutdownSQL != null)) nulls.Add("pdShutdownSQL");
			
			if (!(_data.PdShutdownIIS != null)) nulls.Add("pdShutdownIIS");
			
			if (!(_data.PdRemoveTempFiles != null)) nulls.Add("pdRemoveTempFiles");
			
			if (!(_data.PdShowDialog != null)) nulls.Add("pdShowDialog");
			
			if (!(_data.PdShutdownExchange != null)) nulls.Add("pdShutdownExchange");
			
			if (!(_data.PdPPTMessages != null)) nulls.Add("pdPPTMessages");
			
			if (!(_data.PdReportsEmailed != null)) nulls.Add("pdReportsEmailed");
			
			if (!(_data.Id != null)) nulls.Add("id");
			
			if (!(_data.IsUninstall != null)) nulls.Add("isUninstall");
			
			if (!(_data.StageType != null)) nulls.Add("stageType");
			
			if (!(_data.SourceType != null)) nulls.Add("sourceType");
			
			return nulls.ToArray();
			
		} 
		
		#endregion
		
		#region To SqlDataRecord
		
		/// <summary>
		/// Returns a SqlDataRecord object to be used for table value parameters.
		/// </summary>
		internal SqlDataRecord ToSqlDataRecord()
		{
			SqlDataRecord record = new SqlDataRecord(_metadata);
			
			if (_data.PdID != null) record.SetInt32(PdIDColumnIndex, _data.PdID.Value);
			
			record.SetDateTime(PdDateTimeColumnIndex, _data.PdDateTime.Value);
			
			if (_data.PdInstallType != null) record.SetInt32(PdInstallTypeColumnIndex, _data.PdInstallType.Value);
			
			if (_data.PdInstallDate != null) record.SetDateTime(PdInstallDateColumnIndex, _data.PdInstallDate.Value);
			
			if (_data.PdStatus != null) record.SetString(PdStatusColumnIndex, _data.PdStatus);
			
			if (_data.PdUserName != null) record.SetString(PdUserNameColumnIndex, _data.PdUserName);
			
			if (_data.PdDeployTemplateID != null) record.SetInt32(PdDeployTemplateIDColumnIndex, _data.PdDeployTemplateID.Value);
			
			if (_data.PdName != null) record.SetString(PdNameColumnIndex, _data.PdName);
			
			record.SetBoolean(PdShutdownSQLColumnIndex, _data.PdShutdownSQL.Value);
			
			record.SetBoolean(PdShutdownIISColumnIndex, _data.PdShutdownIIS.Value);
			
			record.SetBoolean(PdRemoveTempFilesColumnIndex, _data.PdRemoveTempFiles.Value);
			
			record.SetBoolean(PdShowDialogColumnIndex, _data.PdShowDialog.Value);
			
			if (_data.PdDialogTitle != null) record.SetString(PdDialogTitleColumnIndex, _data.PdDialogTitle);
			
			if (_data.PdDialogDescription != null) record.SetString(PdDialogDescriptionColumnIndex, _data.PdDialogDescription);
			
			record.SetBoolean(PdShutdownExchangeColumnIndex, _data.PdShutdownExchange.Value);
			
			if (_data.PdRebootBeforeWhen != null) record.SetInt16(PdRebootBeforeWhenColumnIndex, _data.PdRebootBeforeWhen.Value);
			
			if (_data.PdRebootBeforeSafeOptions != null) record.SetInt16(PdRebootBeforeSafeOptionsColumnIndex, _data.PdRebootBeforeSafeOptions.Value);
			
			if (_data.PdRebootBeforeLatestTime != null) record.SetDateTime(PdRebootBeforeLatestTimeColumnIndex, _data.PdRebootBeforeLatestTime.Value);
			
			if (_data.PdRebootBeforeInitialMinutes != null) record.SetInt16(PdRebootBeforeInitialMinutesColumnIndex, _data.PdRebootBeforeInitialMinutes.Value);
			
			if (_data.PdRebootBeforeExtendMinutes != null) record.SetInt16(PdRebootBeforeExtendMinutesColumnIndex, _data.PdRebootBeforeExtendMinutes.Value);
			
			if (_data.PdRebootBeforeMaxMinutes != null) record.SetInt16(PdRebootBeforeMaxMinutesColumnIndex, _data.PdRebootBeforeMaxMinutes.Value);
			
			if (_data.PdRebootBeforeDlgSeconds != null) record.SetInt16(PdRebootBeforeDlgSecondsColumnIndex, _data.PdRebootBeforeDlgSeconds.Value);
			
			if (_data.PdRebootAfterWhen != null) record.SetInt16(PdRebootAfterWhenColumnIndex, _data.PdRebootAfterWhen.Value);
			
			if (_data.PdRebootAfterSafeOptions != null) record.SetInt16(PdRebootAfterSafeOptionsColumnIndex, _data.PdRebootAfterSafeOptions.Value);
			
			if (_data.PdRebootAfterEarliestTime != null) record.SetDateTime(PdRebootAfterEarliestTimeColumnIndex, _data.PdRebootAfterEarliestTime.Value);
			
			if (_data.PdRebootAfterLatestTime != null) record.SetDateTime(PdRebootAfterLatestTimeColumnIndex, _data.PdRebootAfterLatestTime.Value);
			
			if (_data.PdRebootAfterInitialMinutes != null) record.SetInt16(PdRebootAfterInitialMinutesColumnIndex, _data.PdRebootAfterInitialMinutes.Value);
			
			if (_data.PdRebootAfterExtendMinutes != null) record.SetInt16(PdRebootAfterExtendMinutesColumnIndex, _data.PdRebootAfterExtendMinutes.Value);
			
			if (_data.PdRebootAfterMaxMinutes != null) record.SetInt16(PdRebootAfterMaxMinutesColumnIndex, _data.PdRebootAfterMaxMinutes.Value);
			
			if (_data.PdRebootAfterDlgSeconds != null) record.SetInt16(PdRebootAfterDlgSecondsColumnIndex, _data.PdRebootAfterDlgSeconds.Value);
			
			record.SetBoolean(PdPPTMessagesColumnIndex, _data.PdPPTMessages.Value);
			
			record.SetBoolean(PdReportsEmailedColumnIndex, _data.PdReportsEmailed.Value);
			
			if (_data.PdConsoleID != null) record.SetInt32(PdConsoleIDColumnIndex, _data.PdConsoleID.Value);
			
			record.SetGuid(IdColumnIndex, _data.Id.Value);
			
			record.SetBoolean(IsUninstallColumnIndex, _data.IsUninstall.Value);
			
			record.SetByte(StageTypeColumnIndex, _data.StageType.Value);
			
			if (_data.StageDate != null) record.SetDateTime(StageDateColumnIndex, _data.StageDate.Value);
			
			record.SetByte(SourceTypeColumnIndex, _data.SourceType.Value);
			
			if (_data.DeployTemplateName != null) record.SetString(DeployTemplateNameColumnIndex, _data.DeployTemplateName);
			
			return record;
			
		}
		
		/// <summary>
		/// Column information for the associated SqlDataRecord.
		/// </summary>
		private static SqlMetaData[] _metadata = new SqlMetaData[]
		{
			new SqlMetaData("pdID", System.Data.SqlDbType.Int), 
			new SqlMetaData("pdDateTime", System.Data.SqlDbType.DateTime), 
			new SqlMetaData("pdInstallType", System.Data.SqlDbType.Int), 
			new SqlMetaData("pdInstallDate", System.Data.SqlDbType.DateTime), 
			new SqlMetaData("pdStatus", System.Data.SqlDbType.NVarChar, -1), 
			new SqlMetaData("pdUserName", System.Data.SqlDbType.NVarChar, PdUserNameLength), 
			new SqlMetaData("pdDeployTemplateID", System.Data.SqlDbType.Int), 
			new SqlMetaData("pdName", System.Data.SqlDbType.NVarChar, PdNameLength), 
			new SqlMetaData("pdShutdownSQL", System.Data.SqlDbType.Bit), 
			new SqlMetaData("pdShutdownIIS", System.Data.SqlDbType.Bit), 
			new SqlMetaData("pdRemoveTempFiles", System.Data.SqlDbType.Bit), 
			new SqlMetaData("pdShowDialog", System.Data.SqlDbType.Bit), 
			new SqlMetaData("pdDialogTitle", System.Data.SqlDbType.NVarChar, PdDialogTitleLength), 
			new SqlMetaData("pdDialogDescription", System.Data.SqlDbType.NVarChar, PdDialogDescriptionLength), 
			new SqlMetaData("pdShutdownExchange", System.Data.SqlDbType.Bit), 
			new SqlMetaData("pdRebootBeforeWhen", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootBeforeSafeOptions", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootBeforeLatestTime", System.Data.SqlDbType.DateTime), 
			new SqlMetaData("pdRebootBeforeInitialMinutes", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootBeforeExtendMinutes", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootBeforeMaxMinutes", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootBeforeDlgSeconds", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootAfterWhen", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootAfterSafeOptions", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootAfterEarliestTime", System.Data.SqlDbType.DateTime), 
			new SqlMetaData("pdRebootAfterLatestTime", System.Data.SqlDbType.DateTime), 
			new SqlMetaData("pdRebootAfterInitialMinutes", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootAfterExtendMinutes", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootAfterMaxMinutes", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdRebootAfterDlgSeconds", System.Data.SqlDbType.SmallInt), 
			new SqlMetaData("pdPPTMessages", System.Data.SqlDbType.Bit), 
			new SqlMetaData("pdReportsEmailed", System.Data.SqlDbType.Bit), 
			new SqlMetaData("pdConsoleID", System.Data.SqlDbType.Int), 
			new SqlMetaData("id", System.Data.SqlDbType.UniqueIdentifier), 
			new SqlMetaData("isUninstall", System.Data.SqlDbType.Bit), 
			new SqlMetaData("stageType", System.Data.SqlDbType.TinyInt), 
			new SqlMetaData("stageDate", System.Data.SqlDbType.DateTime), 
			new SqlMetaData("sourceType", System.Data.SqlDbType.TinyInt), 
			new SqlMetaData("deployTemplateName", System.Data.SqlDbType.NVarChar, DeployTemplateNameLength)
		};
		
		#endregion
	}
}
