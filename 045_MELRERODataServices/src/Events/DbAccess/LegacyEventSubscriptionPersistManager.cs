using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Services.Events.DbAccess
{
	[GeneratedCode( "DbalGenerator", "2.19.34467.0" )]
	internal sealed class LegacyEventSubscriptionPersistManager : PersistManagerBase
	{
		private const string CreateEmailReportScratchTempTableQuery = "CREATE TABLE [#EmailReportScratch] ( [recipientId] INT NOT NULL, [recipientName] NVARCHAR(255) COLLATE DATABASE_DEFAULT NULL, [recipientAddress] NVARCHAR(255) COLLATE DATABASE_DEFAULT NULL, [recipientIsGroup] BIT NOT NULL, [recipientIsHFAdmin] BIT NOT NULL, [recipientReserved] INT NULL, [eventId] INT NOT NULL, [scanMachineId] INT NOT NULL );";
		private const string SelectForDeploymentQuery = "INSERT INTO #EmailReportScratch SELECT DISTINCT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], lerdt.[erecDtReport], sm.[smachID] FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[ScanItems] AS si ON sm.[smachID] = si.[itemMachineID] INNER JOIN [dbo].[LinkDeploymentScanItems] AS ldsi ON si.[itemID] = ldsi.[dsilitemID] INNER JOIN [dbo].[PatchDeployments] AS pd ON pd.[pdID] = ldsi.[dsilpdID] INNER JOIN [dbo].[DeployTemplates] AS dt ON dt.[deploytID] = pd.[pdDeployTemplateID] INNER JOIN [dbo].[LinkEmailRecDeploymentTemplates] AS lerdt ON dt.[deploytID] = lerdt.[erecDtDeploytID] INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = lerdt.[erecDtemailrecID] INNER JOIN @peventIds AS eventId ON eventId.[Id] = lerdt.[erecDtReport] WHERE pd.[pdID] = @pdeploymentId; INSERT INTO #EmailReportScratch SELECT DISTINCT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], groupEmail.[erecMGReport], sm.[smachID] FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[DiscoveryFilter] AS df ON df.[id] = sm.[managedListId] INNER JOIN [dbo].[ManagedGroups] AS grp ON df.[discoveryGroupId] = grp.[grpID] INNER JOIN [dbo].[LinkEmailRecManagedGroups] AS groupEmail ON grp.[grpID] = groupEmail.[erecMGmgID] INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = groupEmail.[erecMGemailrecID] INNER JOIN [dbo].[ScanItems] AS detectedPatch ON sm.[smachID] = detectedPatch.[itemMachineID] INNER JOIN [dbo].[LinkDeploymentScanItems] AS deployedPatch ON detectedPatch.[itemID] = deployedPatch.[dsilitemID] INNER JOIN [dbo].[PatchDeployments] AS deployment ON deployment.[pdID] = deployedPatch.[dsilpdID] INNER JOIN @peventIds AS eventId ON eventId.[Id] = groupEmail.[erecMGReport] WHERE deployment.[pdID] = @pdeploymentId; INSERT INTO #EmailReportScratch SELECT DISTINCT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], CAST(subscription.[responseId] AS int), sm.[smachID] FROM [dbo].[DiscoveryFilter] AS df INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[managedListId] = df.[id] INNER JOIN [dbo].[EventSubscription] AS subscription ON df.[id] = subscription.[entityId] INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = subscription.[recipientId] INNER JOIN [dbo].[ScanItems] AS detectedPatch ON sm.[smachID] = detectedPatch.[itemMachineID] INNER JOIN [dbo].[LinkDeploymentScanItems] AS deployedPatches ON detectedPatch.[itemID] = deployedPatches.[dsilitemID] INNER JOIN [dbo].[PatchDeployments] AS deployment ON deployment.[pdID] = deployedPatches.[dsilpdID] INNER JOIN @peventIds AS eventId ON eventId.[Id] = subscription.[responseId] WHERE deployment.[pdID] = @pdeploymentId AND subscription.[type] = 3; INSERT INTO #EmailReportScratch SELECT DISTINCT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], emailMachine.[erecmmReport], sm.[smachID] FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[ManagedMachines] AS machine ON machine.[mmKey] = sm.[smachmmKey] INNER JOIN [dbo].[LinkEmailRecManagedMachines] AS emailMachine ON machine.[mmKey] = emailMachine.[erecmmMMachID] INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = emailMachine.[erecmmemailrecID] INNER JOIN [dbo].[ScanItems] AS detectedPatch ON sm.[smachID] = detectedPatch.[itemMachineID] INNER JOIN [dbo].[LinkDeploymentScanItems] AS deployedPatch ON detectedPatch.[itemID] = deployedPatch.[dsilitemID] INNER JOIN [dbo].[PatchDeployments] AS deployment ON deployment.[pdID] = deployedPatch.[dsilpdID] INNER JOIN @peventIds AS eventId ON eventId.[Id] = emailMachine.[erecmmReport] WHERE deployment.[pdID] = @pdeploymentId; INSERT INTO #EmailReportScratch SELECT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], CAST(es.[responseId] AS int), sm.[smachID] FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[DiscoveryFilter] AS df ON sm.[managedListId] = df.[id] INNER JOIN [dbo].[HostedVirtualSystem] AS hvs ON df.[id] = hvs.[managedListId] INNER JOIN [dbo].[VirtualMachine] AS scanResultVm ON scanResultVm.[id] = sm.[virtualMachineId] AND scanResultVm.[path] = hvs.[inventoryPath] INNER JOIN [dbo].[EventSubscription] AS es ON hvs.[id] = es.[entityId] INNER JOIN [dbo].[ScanItems] AS detectedPatch ON sm.[smachID] = detectedPatch.[itemMachineID] INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = es.[recipientId] INNER JOIN [dbo].[LinkDeploymentScanItems] AS deployedPatch ON detectedPatch.[itemID] = deployedPatch.[dsilitemID] INNER JOIN [dbo].[PatchDeployments] AS deployment ON deployment.[pdID] = deployedPatch.[dsilpdID] INNER JOIN @peventIds AS eventId ON eventId.[Id] = es.[responseId] WHERE deployment.[pdID] = @pdeploymentId AND es.[type] = 2;";
		private const string SelectForDeploymentRecipientEventQuery = "INSERT INTO #EmailReportScratch SELECT DISTINCT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], @peventId, sm.[smachID] FROM @precipientIds AS selectedRecipients INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = selectedRecipients.[Id] CROSS JOIN [dbo].[PatchDeployments] AS deployment INNER JOIN [dbo].[LinkDeploymentScanItems] AS deployedPatch ON deployment.[pdID] = deployedPatch.[dsilpdID] INNER JOIN [dbo].[ScanItems] AS detectedPatch ON deployedPatch.[dsilitemID] = detectedPatch.[itemID] INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedPatch.[itemMachineID] WHERE deployment.[pdID] = @pdeploymentId;";
		private const string SelectForRecipientsQuery = "INSERT INTO #EmailReportScratch SELECT DISTINCT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], -1, -1 FROM @precipientIds AS selectedRecipients INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = selectedRecipients.[Id]";
		private const string SelectForScanQuery = "INSERT INTO #EmailReportScratch SELECT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], lerst.[erecStReport], sm.[smachID] FROM [dbo].[EmailRecipient] AS er INNER JOIN [dbo].[LinkEmailRecScanTemplate] AS lerst ON lerst.[erecStemailrecID] = er.[emailrecID] INNER JOIN [dbo].[ScanTemplates] AS st ON st.[scantID] = lerst.[erecStscantID] INNER JOIN [dbo].[Scans] AS s ON st.[scantID] = s.[ScanTemplateID] INNER JOIN [dbo].[ScanMachines] AS sm ON s.[ScanID] = sm.[smachScanID] INNER JOIN @peventIds AS eventId ON eventId.[Id] = lerst.[erecStReport] WHERE s.[ScanID] = @pscanId; INSERT INTO #EmailReportScratch SELECT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], emailGroup.[erecMGReport], sm.[smachID] FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[DiscoveryFilter] AS df ON df.[id] = sm.[managedListId] INNER JOIN [dbo].[ManagedGroups] AS grp ON grp.[grpID] = df.[discoveryGroupId] INNER JOIN [dbo].[LinkEmailRecManagedGroups] AS emailGroup ON grp.[grpID] = emailGroup.[erecMGmgID] INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = emailGroup.[erecMGemailrecID] INNER JOIN @peventIds AS eventId ON eventId.[Id] = emailGroup.[erecMGReport] WHERE sm.[smachScanID] = @pscanId; INSERT INTO #EmailReportScratch SELECT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], CAST(es.[responseId] AS int), sm.[smachID] FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[DiscoveryFilter] AS df ON sm.[managedListId] = df.[id] INNER JOIN [dbo].[EventSubscription] AS es ON df.[id] = es.[entityId] INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = es.[recipientId] INNER JOIN @peventIds AS eventId ON eventId.[Id] = es.[responseId] WHERE sm.[smachScanID] = @pscanId AND es.[type] = 3; INSERT INTO #EmailReportScratch SELECT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], machineEmail.[erecmmReport], lastestScanMachine.[smachID] FROM [dbo].[ManagedMachines] AS mm INNER JOIN [dbo].[ScanMachines] AS lastestScanMachine ON mm.[mmKey] = lastestScanMachine.[smachmmKey] INNER JOIN [dbo].[LinkEmailRecManagedMachines] AS machineEmail ON mm.[mmKey] = machineEmail.[erecmmMMachID] INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = machineEmail.[erecmmemailrecID] INNER JOIN @peventIds AS eventId ON eventId.[Id] = machineEmail.[erecmmReport] WHERE lastestScanMachine.[smachScanID] = @pscanId; INSERT INTO #EmailReportScratch SELECT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], CAST(es.[responseId] AS int), sm.[smachID] FROM [dbo].[Scans] AS s INNER JOIN [dbo].[ScanMachines] AS sm ON s.[ScanID] = sm.[smachScanID] INNER JOIN [dbo].[AssetScanTemplates] AS ast ON s.[AssetScanTemplateId] = ast.[id] INNER JOIN [dbo].[EventSubscription] AS es ON ast.[id] = es.[entityId] INNER JOIN [dbo].[EmailRecipient] AS er ON es.[recipientId] = er.[emailrecID] INNER JOIN @peventIds AS eventId ON eventId.[Id] = es.[responseId] WHERE es.[type] = 1 AND s.[ScanID] = @pscanId; INSERT INTO #EmailReportScratch SELECT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], CAST(es.[responseId] AS int), sm.[smachID] FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[DiscoveryFilter] AS df ON sm.[managedListId] = df.[id] INNER JOIN [dbo].[HostedVirtualSystem] AS hvs ON df.[id] = hvs.[managedListId] INNER JOIN [dbo].[VirtualMachine] AS scanResultVm ON scanResultVm.[id] = sm.[virtualMachineId] AND scanResultVm.[path] = hvs.[inventoryPath] INNER JOIN [dbo].[EventSubscription] AS es ON hvs.[id] = es.[entityId] INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = es.[recipientId] INNER JOIN @peventIds AS eventId ON eventId.[Id] = es.[responseId] WHERE sm.[smachScanID] = @pscanId AND es.[type] = 2;";
		private const string SelectForScanRecipientEventQuery = "INSERT INTO #EmailReportScratch SELECT er.[emailrecID], er.[emailrecName], er.[emailrecAddress], er.[emailrecIsGroup], er.[emailrecIsHFAdmin], er.[emailrecReserved], @peventId, lastestScanMachine.[smachID] FROM @precipientIds AS selectedRecipients INNER JOIN [dbo].[EmailRecipient] AS er ON er.[emailrecID] = selectedRecipients.[Id] CROSS JOIN [dbo].[ScanMachines] AS lastestScanMachine WHERE lastestScanMachine.[smachScanID] = @pscanId;";
		private const string ExpandGroupsAndReservedQuery = "SET NOCOUNT ON; INSERT INTO #EmailReportScratch SELECT recipient.[emailrecID], recipient.[emailrecName], recipient.[emailrecAddress], recipient.[emailrecIsGroup], recipient.[emailrecIsHFAdmin], recipient.[emailrecReserved], toUngroup.[eventId], toUngroup.[scanMachineId] FROM [dbo].[EmailRecipient] AS recipient INNER JOIN [dbo].[EmailGroup] AS grp ON grp.[emailgrpEmailrecID] = recipient.[emailrecID] INNER JOIN #EmailReportScratch AS toUngroup ON toUngroup.[recipientId] = grp.[emailgrpEmailrecGrpID]; DELETE FROM #EmailReportScratch WHERE [recipientIsGroup] = 1; INSERT INTO #EmailReportScratch SELECT recipient.[emailrecID], recipient.[emailrecName], recipient.[emailrecAddress], recipient.[emailrecIsGroup], recipient.[emailrecIsHFAdmin], recipient.[emailrecReserved], adminRecipient.[eventId], adminRecipient.[scanMachineId] FROM [dbo].[EmailRecipient] AS recipient INNER JOIN #EmailReportScratch AS adminRecipient ON adminRecipient.[recipientReserved] = 3 WHERE recipient.[emailrecIsHFAdmin] = 1; DELETE FROM #EmailReportScratch WHERE [recipientReserved] = 3; INSERT INTO #EmailReportScratch SELECT recipient.[emailrecID], recipient.[emailrecName], recipient.[emailrecAddress], recipient.[emailrecIsGroup], recipient.[emailrecIsHFAdmin], recipient.[emailrecReserved], machineAdmin.[eventId], machineAdmin.[scanMachineId] FROM [dbo].[EmailRecipient] AS recipient INNER JOIN [dbo].[LinkEmailRecMachineAnnotations] AS machineRecipient ON machineRecipient.[emoMAadministrator] = 1 AND machineRecipient.[erecMAemailrecID] = recipient.[emailrecID] INNER JOIN #EmailReportScratch AS machineAdmin ON machineAdmin.[recipientReserved] = 2 INNER JOIN [dbo].[ScanMachines] AS scanMachine ON scanMachine.[smachID] = machineAdmin.[scanMachineId] INNER JOIN [dbo].[ManagedMachines] AS managedMachine ON machineRecipient.[erecMAmmachID] = managedMachine.[mmKey] AND scanMachine.[smachmmKey] = managedMachine.[mmKey] DELETE FROM #EmailReportScratch WHERE [recipientReserved] = 2; INSERT INTO #EmailReportScratch SELECT recipient.[emailrecID], recipient.[emailrecName], recipient.[emailrecAddress], recipient.[emailrecIsGroup], recipient.[emailrecIsHFAdmin], recipient.[emailrecReserved], machineOwner.[eventId], machineOwner.[scanMachineId] FROM [dbo].[EmailRecipient] AS recipient INNER JOIN [dbo].[LinkEmailRecMachineAnnotations] AS machineRecipient ON machineRecipient.[emoMAowner] = 1 AND machineRecipient.[erecMAemailrecID] = recipient.[emailrecID] INNER JOIN #EmailReportScratch AS machineOwner ON machineOwner.[recipientReserved] = 1 INNER JOIN [dbo].[ScanMachines] AS scanMachine ON scanMachine.[smachID] = machineOwner.[scanMachineId] INNER JOIN [dbo].[ManagedMachines] AS managedMachine ON machineRecipient.[erecMAmmachID] = managedMachine.[mmKey] AND scanMachine.[smachmmKey] = managedMachine.[mmKey] DELETE FROM #EmailReportScratch WHERE [recipientReserved] = 1; SELECT DISTINCT [recipientAddress], [recipientName], [eventId], [scanMachineId] FROM #EmailReportScratch WHERE ISNULL([recipientAddress], N'') <> N'' AND ISNULL([recipientName], N'') <> N''; DROP TABLE [#EmailReportScratch];";
		internal LegacyEventSubscriptionPersistManager( Connection connection ) : base( connection ) { }

		internal async Task CreateEmailReportScratchTempTableAsync( CancellationToken cancellationToken )
		{
			using( var cmd = CreateCreateEmailReportScratchTempTableCommand() )
			{
				await ExecuteNonQueryAsync( cmd, false, cancellationToken ).ConfigureAwait( false );
			}
		}

		internal async Task SelectForDeploymentAsync( Int32 deploymentId, IdCollection eventIds, CancellationToken cancellationToken )
		{
			if( eventIds == null ) throw new ArgumentNullException( "eventIds" );
			using( var cmd = CreateSelectForDeploymentCommand( deploymentId, eventIds ) )
			{
				await ExecuteNonQueryAsync( cmd, false, cancellationToken ).ConfigureAwait( false );
			}
		}

		internal async Task SelectForDeploymentRecipientEventAsync( Int32 deploymentId, Int32 eventId, IdCollection recipientIds, CancellationToken cancellationToken )
		{
			if( recipientIds == null ) throw new ArgumentNullException( "recipientIds" );
			using( var cmd = CreateSelectForDeploymentRecipientEventCommand( deploymentId, eventId, recipientIds ) )
			{
				await ExecuteNonQueryAsync( cmd, false, cancellationToken ).ConfigureAwait( false );
			}
		}

		internal async Task SelectForRecipientsAsync( IdCollection recipientIds, CancellationToken cancellationToken )
		{
			if( recipientIds == null ) throw new ArgumentNullException( "recipientIds" );
			using( var cmd = CreateSelectForRecipientsCommand( recipientIds ) )
			{
				await ExecuteNonQueryAsync( cmd, false, cancellationToken ).ConfigureAwait( false );
			}
		}

		internal async Task SelectForScanAsync( Int32 scanId, IdCollection eventIds, CancellationToken cancellationToken )
		{
			if( eventIds == null ) throw new ArgumentNullException( "eventIds" );
			using( var cmd = CreateSelectForScanCommand( scanId, eventIds ) )
			{
				await ExecuteNonQueryAsync( cmd, false, cancellationToken ).ConfigureAwait( false );
			}
		}

		internal async Task SelectForScanRecipientEventAsync( Int32 scanId, Int32 eventId, IdCollection recipientIds, CancellationToken cancellationToken )
		{
			if( recipientIds == null ) throw new ArgumentNullException( "recipientIds" );
			using( var cmd = CreateSelectForScanRecipientEventCommand( scanId, eventId, recipientIds ) )
			{
				await ExecuteNonQueryAsync( cmd, false, cancellationToken ).ConfigureAwait( false );
			}
		}

		internal async Task<IList<LegacyEventSubscriptionAccessor>> ExpandGroupsAndReservedAsync( CancellationToken cancellationToken )
		{
			using( var cmd = CreateExpandGroupsAndReservedCommand() )
			{
				return await PopulateListAsync<LegacyEventSubscriptionAccessor>( cmd, cancellationToken ).ConfigureAwait( false );
			}
		}

		private static SqlCommand CreateCreateEmailReportScratchTempTableCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( CreateEmailReportScratchTempTableQuery );
				cmd.CommandType = System.Data.CommandType.Text;
				return cmd;
			}
			catch( Exception )
			{
				if( cmd != null ) cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectForDeploymentCommand( Int32 deploymentId, IdCollection eventIds )
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( SelectForDeploymentQuery );
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add( "@pdeploymentId", System.Data.SqlDbType.Int ).Value = deploymentId;
				cmd.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@peventIds", System.Data.SqlDbType.Structured )
				{
					TypeName = "[dbo].[IdSelection]"
				} ).Value = eventIds;
				return cmd;
			}
			catch( Exception )
			{
				if( cmd != null ) cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectForDeploymentRecipientEventCommand( Int32 deploymentId, Int32 eventId, IdCollection recipientIds )
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( SelectForDeploymentRecipientEventQuery );
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add( "@pdeploymentId", System.Data.SqlDbType.Int ).Value = deploymentId;
				cmd.Parameters.Add( "@peventId", System.Data.SqlDbType.Int ).Value = eventId;
				cmd.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@precipientIds", System.Data.SqlDbType.Structured )
				{
					TypeName = "[dbo].[IdSelection]"
				} ).Value = recipientIds;
				return cmd;
			}
			catch( Exception )
			{
				if( cmd != null ) cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectForRecipientsCommand( IdCollection recipientIds )
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( SelectForRecipientsQuery );
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@precipientIds", System.Data.SqlDbType.Structured )
				{
					TypeName = "[dbo].[IdSelection]"
				} ).Value = recipientIds;
				return cmd;
			}
			catch( Exception )
			{
				if( cmd != null ) cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectForScanCommand( Int32 scanId, IdCollection eventIds )
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( SelectForScanQuery );
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add( "@pscanId", System.Data.SqlDbType.Int ).Value = scanId;
				cmd.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@peventIds", System.Data.SqlDbType.Structured )
				{
					TypeName = "[dbo].[IdSelection]"
				} ).Value = eventIds;
				return cmd;
			}
			catch( Exception )
			{
				if( cmd != null ) cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectForScanRecipientEventCommand( Int32 scanId, Int32 eventId, IdCollection recipientIds )
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( SelectForScanRecipientEventQuery );
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add( "@pscanId", System.Data.SqlDbType.Int ).Value = scanId;
				cmd.Parameters.Add( "@peventId", System.Data.SqlDbType.Int ).Value = eventId;
				cmd.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@precipientIds", System.Data.SqlDbType.Structured )
				{
					TypeName = "[dbo].[IdSelection]"
				} ).Value = recipientIds;
				return cmd;
			}
			catch( Exception )
			{
				if( cmd != null ) cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateExpandGroupsAndReservedCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( ExpandGroupsAndReservedQuery );
				cmd.CommandType = System.Data.CommandType.Text;
				return cmd;
			}
			catch( Exception )
			{
				if( cmd != null ) cmd.Dispose();
				throw;
			}
		}
	} // class LegacyEventSubscriptionPersistManager
} // namespace MELRERO.Data.Services.Events.DbAccess
