/*
 * Builds a paged report of machine compliance per IAVA from a SQL query. The four-argument
 * RunReport is the usual entry point. It reads the sort flag from state, then calls the
 * connection-string GetDataSet, which opens a connection and hands off to the XML overload. That
 * overload takes the patch bulletin and patch KB criteria out of the options XML and stores them
 * in fields. It then rebuilds _reportOptions and calls GetDataSet(SqlConnection), which formats
 * the query and fills one table named after the class. Calling GetDataSet(SqlConnection) before
 * the XML overload leaves _reportOptions null, so reading UseAggregate throws
 * NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Security;
using System.Threading;
using System.Xml;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.ReportEngine;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;

namespace MELRERO.Protect.Reports.Iava {
	/// <summary>  
	/// Report to show the compliance by IAVA.
	/// </summary>
	public sealed class MachineComplianceByIava : SectionReport, IReport {
		/// <summary>
		/// Holds the class name. It serves both as the DataSet table name in Fill and as DataMember
		/// in RunReport, so the two always match.
		/// </summary>
		private readonly string _sReportName;
		/// <summary>
		/// Holds the patch criteria text taken out of the options XML. It goes to BuildPatchFilter
		/// instead of the general WHERE clause.
		/// </summary>
		private string _patchBulletinIdClause;
		private string _patchKbsClause;
		private DataSet _reportDataSource;
		/// <summary>
		/// Holds the caller's options with the patch criteria removed. The XML overload of
		/// GetDataSet sets it and GetDataSet(SqlConnection) reads it.
		/// </summary>
		private ReportOptions _reportOptions;
		private ReportTemplate _reportTemplate;
		/// <summary>
		/// When true, "iavaId ASC," is put in the query's fourth format placeholder.
		/// </summary>
		private bool _sortByIavaId;
		private PageHeader PageHeader;
		private Detail detail;
		private PageFooter PageFooter;
		private GroupHeader headerIava;
		private GroupFooter groupFooter1;
		/// <summary>
		/// The six boxes from txtIAVA to txtMachinesNotCompliant are column captions in the group
		/// header. The six from txtIavaId to txtMachineNotCompliant are bound detail fields.
		/// </summary>
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIAVA;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinId;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKB;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachinesAffected;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachinesCompliant;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachinesNotCompliant;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIavaId;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletin;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtpatchQNumbers;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineAffected;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineCompliant;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNotCompliant;
		private ReportHeader ReportHeader;
		private ReportFooter ReportFooter;
		private Line lnIavaNumber;
		private Line lnBulletin;
		private Line lnQnumber;
		private Line lnMachinesAffected;
		private Line lnMachinesCompliant;
		private Line lnMachinesNotCompliant;

		/// <summary>
		/// Initializes a new instance of the <see cref="MachineComplianceByIava"/> class.
		/// </summary>
		public MachineComplianceByIava() {
			InitializeComponent();
			this.Document.SetCacheSettings();

			// Evaluates to "MachineComplianceByIava".
			_sReportName = GetType().Name;
		}

		/// <summary>
		/// Gets the data set.
		/// </summary>
		/// <param name="reportOptions">Options for controlling the report.</param>
		/// <param name="dbConnectionString">Database connection string.</param>
		/// <returns>Returns <see cref="DataSet" />.</returns>
		public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString) {
			Argument.NotNull( reportOptions, nameof( reportOptions ) );
			Argument.NotNullOrEmpty( dbConnectionString, nameof( dbConnectionString ) );

			// The connection is closed when the using block ends. The returned DataSet is already
			// filled and does not need it.
			using( SqlConnection conn = new SqlConnection( dbConnectionString ) ) {
				Connection.Open( conn );
				return GetDataSet( reportOptions, conn );
			}
		}

		/// <summary>
		/// Gets a data set.
		/// </summary>
		/// <param name="reportOptions">Options for controlling the report.</param>
		/// <param name="dbConnection">The database connection.</param>
		/// <returns>Returns <see cref="DataSet" />.</returns>
		public DataSet GetDataSet( ReportOptions reportOptions, SqlConnection dbConnection ) {
			Argument.NotNull( reportOptions, nameof( reportOptions ) );
			Argument.NotNull( dbConnection, nameof( dbConnection ) );

			// A null XmlResolver here and on the reader keeps the criteria XML from fetching
			// external entities or DTDs.
			XmlDocument doc = new XmlDocument { XmlResolver = null };

			using( StringReader sr = new StringReader( reportOptions.XpathNavigatorXml ) ) {
				using( XmlReader xr = XmlReader.Create( sr, new XmlReaderSettings { XmlResolver = null } ) ) {
					doc.Load( xr );
				}
			}

			// SelectSingleNode takes only the first match. A second Criteria with the same dsName
			// stays in the XML and ends up in the general WHERE clause.
			XmlNode patchBulletinIdNode = doc.SelectSingleNode( "//Criteria[@dsName = 'patchBulletinID']" );
			// Resetting both fields keeps clauses from an earlier call from leaking into this one.
			_patchBulletinIdClause = null;
			_patchKbsClause = null;

			if( patchBulletinIdNode != null ) {
				_patchBulletinIdClause = patchBulletinIdNode.InnerText;

				// Removing the node keeps the patch criterion out of
				// CriteriaGroup.GetSqlWhereClause, so it is not applied twice.
				patchBulletinIdNode.ParentNode.RemoveChild( patchBulletinIdNode );
			}

			XmlNode patchKbsNode = doc.SelectSingleNode( "//Criteria[@dsName = 'patchQNumbers']" );

			if( patchKbsNode != null ) {
				_patchKbsClause = patchKbsNode.InnerText;
				
				patchKbsNode.ParentNode.RemoveChild( patchKbsNode );
			}

			// The options are rebuilt from the edited copy. The caller's reportOptions object is
			// left unchanged because the document was parsed from its XML string.
			_reportOptions = new ReportOptions( doc.OuterXml );

			return GetDataSet( dbConnection );
		}

		/// <summary>
		/// Gets a data set.
		/// </summary>
		/// <param name="dbConnection">The database connection.</param>
		/// <returns>
		/// Returns <see cref="DataSet" />.
		/// </returns>
		public DataSet GetDataSet( SqlConnection dbConnection ) {
			Argument.NotNull( dbConnection, nameof( dbConnection ) );

			_reportTemplate = new ReportTemplate( this, _reportOptions );

			string queryResource = _reportOptions.UseAggregate
				? QueryResourceManager.GetQueryResource( "Iava.Queries.MachineComplianceByIava.Aggregate.sql" )
				: QueryResourceManager.GetQueryResource( "Iava.Queries.MachineComplianceByIava.sql" );

			// Passing two null clauses gives the case where no patch criteria were supplied.
			string clause = QueryResourceManager.BuildPatchFilter( _patchBulletinIdClause, _patchKbsClause, false );
			bool patchClausePresent = !string.IsNullOrEmpty( clause );
			string masterClause = _reportOptions != null ? _reportOptions.CriteriaGroup.GetSqlWhereClause( false ) : string.Empty;
			// For example, a master clause "x = 1" becomes " AND x = 1", and an empty clause adds
			// nothing.
			string masterClauseWithPrecedingAnd = !string.IsNullOrEmpty( masterClause ) ? string.Format( CultureInfo.InvariantCulture, " AND {0}", masterClause ) : string.Empty;

			// The placeholders are {0} " AND " when a patch filter exists, {1} the filter, {2} the
			// criteria clause and {3} the sort prefix. With no criteria and sorting on, the values
			// are "", "", "" and "iavaId ASC,". Any literal braces in the SQL resource must be
			// doubled for string.Format.
			string query = string.Format( CultureInfo.InvariantCulture, queryResource, patchClausePresent ? " AND " : string.Empty, clause, 
				masterClauseWithPrecedingAnd, _sortByIavaId ? "iavaId ASC," : string.Empty );
			DataSet ds = new DataSet { Locale = CultureInfo.InvariantCulture };

			using( SqlCommand command = new SqlCommand( query, dbConnection ) ) {
				// A timeout of zero lets the query run without a time limit.
				command.CommandTimeout = 0;

				using( SqlDataAdapter adapter = new SqlDataAdapter( command ) ) {
					adapter.Fill( ds, _sReportName );
				}
			}

			return ds;
		}

		/// <summary>
		/// Runs the report.
		/// </summary>
		/// <param name="reportOptions">Options for controlling the report.</param>
		/// <param name="data">Data source.</param>
		public void RunReport( ReportOptions reportOptions, DataSet data ) {
			Argument.NotNull( reportOptions, nameof( reportOptions ) );
			Argument.NotNull( data, nameof( data ) );
			
			// DataMember must name the table filled in GetDataSet, or the report finds no rows.
			DataSource = data;
			DataMember = _sReportName;

			try {
				Run();
			} catch( ApplicationException ex ) {
				Trace.Out().Error( ex );
			}
		}

		/// <summary>
		/// Gets the report data source.
		/// </summary>
		/// <value>
		/// The report data source.
		/// </value>
		public DataSet ReportDataSource => _reportDataSource;

		/// <summary>
		/// Gets the report document.
		/// </summary>
		/// <value>
		/// The report document.
		/// </value>
		public SectionDocument ReportDocument => Document;

		/// <summary>
		/// Runs the report.
		/// </summary>
		/// <param name="reportOptions">Options for controlling the report.</param>
		/// <param name="dbConnectionString">Database connection string.</param>
		/// <param name="state">An object containing information to be used by the process designated to run the report.</param>
		/// <param name="cancellationToken">A CancellationToken to observe while waiting for the report to run.</param>
		public void RunReport( ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken ) {
			Argument.NotNull( reportOptions, nameof( reportOptions ) );
			Argument.NotNullOrEmpty( dbConnectionString, nameof( dbConnectionString ) );

			// Cancellation is checked only before and after the data fetch. A running query or
			// report render is not interrupted.
			if( cancellationToken.IsCancellationRequested ) {
				return;
			}

			// A null state sorts by IAVA id, and a boxed false turns sorting off. A non-bool state
			// throws InvalidCastException here.
			_sortByIavaId = state == null || (bool)state;

			// This data set is kept in _reportDataSource and disposed with the report. Data sets
			// returned directly by GetDataSet belong to the caller.
			_reportDataSource = GetDataSet( reportOptions, dbConnectionString );

			if( cancellationToken.IsCancellationRequested ) {
				return;
			}

			RunReport( reportOptions, _reportDataSource );
		}

		/// <summary>
		/// Creates a string containing the list of available criteria fields for this report.
		/// </summary>
		/// <returns>The list of available criteria fields for this report.</returns>
		public string SelectAvailableCriteriaFields()
		{
			// The builder collects the criteria fields this report accepts and serialises them
			// with ToString.
			ReportMetadataBuilder reportMetadata = new ReportMetadataBuilder();
			reportMetadata.AppendCriteria( "scanID", true, false );
			reportMetadata.AppendCriteria( "scanUser", true, true );
			reportMetadata.AppendCriteria( "scanDate", true, true, "DESC" );
			reportMetadata.AppendCriteria( "smachName", true, false );
			reportMetadata.AppendCriteria( "smachDomainName", true, false );
			reportMetadata.AppendCriteria( "ipAddress", true, false );
			reportMetadata.AppendCriteria( "consoleID", true, true );

			return reportMetadata.ToString();
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing ) {
			// Data set and template are released only on an explicit dispose. After that both
			// fields are null, so a repeated dispose skips them.
			if( disposing ) {
				if( _reportDataSource != null ) {
					_reportDataSource.Dispose();
					_reportDataSource = null;
				}

				if( _reportTemplate != null ) {
					_reportTemplate.Dispose();
					_reportTemplate = null;
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays out the report. Captions and text box positions come from resources, while the
		/// header underlines use the coordinates set below. The detail section binds six result
		/// columns: iavaId, patchBulletinID, patchQNumbers, totalMachineCount, foundMachineCount
		/// and missingMachineCount. The header repeats on every page, even pages without detail
		/// rows.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager( typeof( MachineComplianceByIava ) );
			this.txtIavaId = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtBulletin = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtpatchQNumbers = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMachineAffected = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMachineCompliant = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMachineNotCompliant = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtIAVA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtBulletinId = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtKB = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMachinesAffected = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMachinesCompliant = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMachinesNotCompliant = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.lnIavaNumber = new Line();
			this.lnBulletin = new Line();
			this.lnQnumber = new Line();
			this.lnMachinesAffected = new Line();
			this.lnMachinesCompliant = new Line();
			this.lnMachinesNotCompliant = new Line();
			this.PageHeader = new PageHeader();
			this.detail = new Detail();
			this.PageFooter = new PageFooter();
			this.headerIava = new GroupHeader();
			this.groupFooter1 = new GroupFooter();
			this.ReportHeader = new ReportHeader();
			this.ReportFooter = new ReportFooter();
			( (ISupportInitialize)this.txtIavaId ).BeginInit();
			( (ISupportInitialize)this.txtBulletin ).BeginInit();
			( (ISupportInitialize)this.txtpatchQNumbers ).BeginInit();
			( (ISupportInitialize)this.txtMachineAffected ).BeginInit();
			( (ISupportInitialize)this.txtMachineCompliant ).BeginInit();
			( (ISupportInitialize)this.txtMachineNotCompliant ).BeginInit();
			( (ISupportInitialize)this.txtIAVA ).BeginInit();
			( (ISupportInitialize)this.txtBulletinId ).BeginInit();
			( (ISupportInitialize)this.txtKB ).BeginInit();
			( (ISupportInitialize)this.txtMachinesAffected ).BeginInit();
			( (ISupportInitialize)this.txtMachinesCompliant ).BeginInit();
			( (ISupportInitialize)this.txtMachinesNotCompliant ).BeginInit();
			( (ISupportInitialize)this ).BeginInit();
			// 
			// txtIavaId
			// 
			this.txtIavaId.DataField = "iavaId";
			resources.ApplyResources( this.txtIavaId, "txtIavaId" );
			this.txtIavaId.Name = "txtIavaId";
			// 
			// txtBulletin
			// 
			this.txtBulletin.DataField = "patchBulletinID";
			resources.ApplyResources( this.txtBulletin, "txtBulletin" );
			this.txtBulletin.Name = "txtBulletin";
			// 
			// txtpatchQNumbers
			// 
			this.txtpatchQNumbers.DataField = "patchQNumbers";
			resources.ApplyResources( this.txtpatchQNumbers, "txtpatchQNumbers" );
			this.txtpatchQNumbers.Name = "txtpatchQNumbers";
			// 
			// txtMachineAffected
			// 
			this.txtMachineAffected.DataField = "totalMachineCount";
			resources.ApplyResources( this.txtMachineAffected, "txtMachineAffected" );
			this.txtMachineAffected.Name = "txtMachineAffected";
			// 
			// txtMachineCompliant
			// 
			this.txtMachineCompliant.DataField = "foundMachineCount";
			resources.ApplyResources( this.txtMachineCompliant, "txtMachineCompliant" );
			this.txtMachineCompliant.Name = "txtMachineCompliant";
			// 
			// txtMachineNotCompliant
			// 
			this.txtMachineNotCompliant.DataField = "missingMachineCount";
			resources.ApplyResources( this.txtMachineNotCompliant, "txtMachineNotCompliant" );
			this.txtMachineNotCompliant.Name = "txtMachineNotCompliant";
			// 
			// txtIAVA
			// 
			resources.ApplyResources( this.txtIAVA, "txtIAVA" );
			this.txtIAVA.Name = "txtIAVA";
			// 
			// txtBulletinId
			// 
			resources.ApplyResources( this.txtBulletinId, "txtBulletinId" );
			this.txtBulletinId.Name = "txtBulletinId";
			// 
			// txtKB
			// 
			resources.ApplyResources( this.txtKB, "txtKB" );
			this.txtKB.Name = "txtKB";
			// 
			// txtMachinesAffected
			// 
			resources.ApplyResources( this.txtMachinesAffected, "txtMachinesAffected" );
			this.txtMachinesAffected.Name = "txtMachinesAffected";
			// 
			// txtMachinesCompliant
			// 
			resources.ApplyResources( this.txtMachinesCompliant, "txtMachinesCompliant" );
			this.txtMachinesCompliant.Name = "txtMachinesCompliant";
			// 
			// txtMachinesNotCompliant
			// 
			resources.ApplyResources( this.txtMachinesNotCompliant, "txtMachinesNotCompliant" );
			this.txtMachinesNotCompliant.Name = "txtMachinesNotCompliant";
			// 
			// lnIavaNumber
			// 
			resources.ApplyResources( this.lnIavaNumber, "lnIavaNumber" );
			this.lnIavaNumber.LineWeight = 1F;
			this.lnIavaNumber.Name = "lnIavaNumber";
			this.lnIavaNumber.X1 = 0.47F;
			this.lnIavaNumber.X2 = 1.47F;
			this.lnIavaNumber.Y1 = 0.419F;
			this.lnIavaNumber.Y2 = 0.419F;
			// 
			// lnBulletin
			// 
			resources.ApplyResources( this.lnBulletin, "lnBulletin" );
			this.lnBulletin.LineWeight = 1F;
			this.lnBulletin.Name = "lnBulletin";
			this.lnBulletin.X1 = 1.62F;
			this.lnBulletin.X2 = 2.62F;
			this.lnBulletin.Y1 = 0.419F;
			this.lnBulletin.Y2 = 0.419F;
			// 
			// lnQnumber
			// 
			resources.ApplyResources( this.lnQnumber, "lnQnumber" );
			this.lnQnumber.LineWeight = 1F;
			this.lnQnumber.Name = "lnQnumber";
			this.lnQnumber.X1 = 2.77F;
			this.lnQnumber.X2 = 3.82F;
			this.lnQnumber.Y1 = 0.419F;
			this.lnQnumber.Y2 = 0.419F;
			// 
			// lnMachinesAffected
			// 
			resources.ApplyResources( this.lnMachinesAffected, "lnMachinesAffected" );
			this.lnMachinesAffected.LineWeight = 1F;
			this.lnMachinesAffected.Name = "lnMachinesAffected";
			this.lnMachinesAffected.X1 = 3.97F;
			this.lnMachinesAffected.X2 = 4.793F;
			this.lnMachinesAffected.Y1 = 0.419F;
			this.lnMachinesAffected.Y2 = 0.419F;
			// 
			// lnMachinesCompliant
			// 
			resources.ApplyResources( this.lnMachinesCompliant, "lnMachinesCompliant" );
			this.lnMachinesCompliant.LineWeight = 1F;
			this.lnMachinesCompliant.Name = "lnMachinesCompliant";
			this.lnMachinesCompliant.X1 = 4.943F;
			this.lnMachinesCompliant.X2 = 5.756F;
			this.lnMachinesCompliant.Y1 = 0.419F;
			this.lnMachinesCompliant.Y2 = 0.419F;
			// 
			// lnMachinesNotCompliant
			// 
			resources.ApplyResources( this.lnMachinesNotCompliant, "lnMachinesNotCompliant" );
			this.lnMachinesNotCompliant.LineWeight = 1F;
			this.lnMachinesNotCompliant.Name = "lnMachinesNotCompliant";
			this.lnMachinesNotCompliant.X1 = 5.906F;
			this.lnMachinesNotCompliant.X2 = 7.041F;
			this.lnMachinesNotCompliant.Y1 = 0.419F;
			this.lnMachinesNotCompliant.Y2 = 0.419F;
			// 
			// PageHeader
			// 
			this.PageHeader.Height = 0.02108344F;
			this.PageHeader.Name = "PageHeader";
			// 
			// detail
			// 
			this.detail.Controls.AddRange( new ARControl[] {
				this.txtIavaId,
				this.txtBulletin,
				this.txtpatchQNumbers,
				this.txtMachineAffected,
				this.txtMachineCompliant,
				this.txtMachineNotCompliant} );
			this.detail.Height = 0.2395834F;
			this.detail.Name = "detail";
			// 
			// PageFooter
			// 
			this.PageFooter.Height = 0.04166663F;
			this.PageFooter.Name = "PageFooter";
			// 
			// headerIava
			// 
			this.headerIava.Controls.AddRange( new ARControl[] {
				this.txtIAVA,
				this.txtBulletinId,
				this.txtKB,
				this.txtMachinesAffected,
				this.txtMachinesCompliant,
				this.txtMachinesNotCompliant,
				this.lnIavaNumber,
				this.lnBulletin,
				this.lnQnumber,
				this.lnMachinesAffected,
				this.lnMachinesCompliant,
				this.lnMachinesNotCompliant} );
			this.headerIava.Height = 0.4583333F;
			this.headerIava.Name = "headerIava";
			this.headerIava.RepeatStyle = RepeatStyle.OnPageIncludeNoDetail;
			// 
			// groupFooter1
			// 
			this.groupFooter1.Height = 0.04166667F;
			this.groupFooter1.Name = "groupFooter1";
			// 
			// ReportHeader
			// 
			this.ReportHeader.Height = 0.0211667F;
			this.ReportHeader.Name = "ReportHeader";
			// 
			// ReportFooter
			// 
			this.ReportFooter.Height = 0F;
			this.ReportFooter.Name = "ReportFooter";
			// 
			// MachineComplianceByIava
			// 
			this.MasterReport = false;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.4995F;
			this.Sections.Add( this.ReportHeader );
			this.Sections.Add( this.PageHeader );
			this.Sections.Add( this.headerIava );
			this.Sections.Add( this.detail );
			this.Sections.Add( this.groupFooter1 );
			this.Sections.Add( this.PageFooter );
			this.Sections.Add( this.ReportFooter );
			this.StyleSheet.Add( new DDCssLib.StyleSheetRule( "font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal" ) );
			this.StyleSheet.Add( new DDCssLib.StyleSheetRule( "font-size: 16pt; font-weight: bold", "Heading1", "Normal" ) );
			this.StyleSheet.Add( new DDCssLib.StyleSheetRule( "font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal" ) );
			this.StyleSheet.Add( new DDCssLib.StyleSheetRule( "font-size: 13pt; font-weight: bold", "Heading3", "Normal" ) );
			( (ISupportInitialize)this.txtIavaId ).EndInit();
			( (ISupportInitialize)this.txtBulletin ).EndInit();
			( (ISupportInitialize)this.txtpatchQNumbers ).EndInit();
			( (ISupportInitialize)this.txtMachineAffected ).EndInit();
			( (ISupportInitialize)this.txtMachineCompliant ).EndInit();
			( (ISupportInitialize)this.txtMachineNotCompliant ).EndInit();
			( (ISupportInitialize)this.txtIAVA ).EndInit();
			( (ISupportInitialize)this.txtBulletinId ).EndInit();
			( (ISupportInitialize)this.txtKB ).EndInit();
			( (ISupportInitialize)this.txtMachinesAffected ).EndInit();
			( (ISupportInitialize)this.txtMachinesCompliant ).EndInit();
			( (ISupportInitialize)this.txtMachinesNotCompliant ).EndInit();
			( (ISupportInitialize)this ).EndInit();
		}
	}
}
