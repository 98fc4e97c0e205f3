using System.Text;

namespace ValroTro.Aom.Tasks
{
    /// <summary>
    /// The int return value is defined by the delegate signature only; nothing shown here reads it.
    /// </summary>
    public delegate int DataReadyHandler(object sender, DataReadyEventArgs e);

	/// <summary>
	/// Event arguemnt passed back to a client via the <see cref="TaskMonitor.OnDataReady"/> handler.
	/// The simple version deals with the data by providing the raw XML string of the results and leaves interpretation to the client.
	/// If a <see cref="Schema.Definition"/> is passed to the <see cref="GetDataAsObject(ValroTro.Aom.Schema.Definition)">GetDataAsObject</see> method,
	/// then the data is translated into an appropriate <see cref="AomObjectBase"/> related object.
	/// </summary>
	/// <seealso cref="TaskMonitor.OnDataReady"/>
    public class DataReadyEventArgs:System.EventArgs
	{
		/// <summary>
		/// Constructs a DataReadyEventArgs.
		/// </summary>
		/// <param name="taskMonitor">The <see cref="TaskMonitor"/> object responsible for this slide of the data.</param>
		/// <param name="rawData">The data transformed into an xml string.</param>
		protected internal DataReadyEventArgs( TaskMonitor taskMonitor , string rawData )
		{
			// No null check is made; GetDataAsObject dereferences TaskMonitor, so a null monitor
			// fails there.
			TaskMonitor = taskMonitor;
			RawData = rawData;
		}
    
		/// <summary>
		/// The <see cref="TaskMonitor"/> object that created this slice.
		/// </summary>
		public readonly TaskMonitor TaskMonitor;

		/// <summary>
		/// The Raw Xml string.
		/// Please note that this is deliberately NOT keeping with the house Xml style of including a root node, as the data is different
		/// for each slice.  See the QueryHelp page upon which the Task was called to determine the correct structure of the slices.
		/// </summary>
		public readonly string RawData;

		/// <summary>
		/// Object translation of the slice if the Sender TaskMonitor has a valid
		/// <see cref="TaskMonitor.SliceCollectionType"/> and the correct <see cref="Schema.Definition"/>
		/// object has been passed into the GetDataAsObject method.
		/// To replace the data set NewDataAsObject and UseNewDataInsteadOfOldData.
		/// </summary>
		/// <seealso cref="GetDataAsObject(ValroTro.Aom.Schema.Definition)"/>
		/// <seealso cref="TaskMonitor.OnDataReady"/>
		/// <seealso cref="NewDataAsObject"/>
		/// <seealso cref="UseNewDataInsteadOfOldData"/>
		public AomObjectBase NewDataAsObject;

		/// <summary>
		/// Instead of the next Task slice of data being supplied, this data is passed into
		/// the TaskMonitor <see cref="ValroTro.Aom.Transactions.Tasks.TaskMonitor.Monitor"/> method instead.
		/// </summary>
		/// <seealso cref="NewDataAsObject"/>
		public bool UseNewDataInsteadOfOldData;

		/// <summary>
		/// Conversion method to translate the slice Xml to an appropriate <see cref="AomObjectBase"/> object.
		/// </summary>
		/// <param name="schemaDefinition"><see cref="Schema.Definition"/> object specifying the relationship between XML slice and AomObject.</param>
		/// <returns>An <see cref="AomObjectBase"/> object.</returns>
		/// <seealso cref="RawData"/>
		/// <seealso cref="TaskMonitor.SliceCollectionType"/>
		public AomObjectBase GetDataAsObject( ValroTro.Aom.Schema.Definition schemaDefinition )
		{
			StringBuilder fullPackageXmlDataSegment = new StringBuilder();
			// RawData has no root node, so it is wrapped in an element named after
			// SliceCollectionType before parsing. For example, a type "Items" gives <Items>, then
			// the raw data, then </Items>.
			fullPackageXmlDataSegment.AppendLine("<" + TaskMonitor.SliceCollectionType  + ">");
			fullPackageXmlDataSegment.AppendLine( this.RawData);
			fullPackageXmlDataSegment.AppendLine("</" + TaskMonitor.SliceCollectionType  + ">");

			// Each call parses the slice again and returns a new object; the result is not stored
			// in NewDataAsObject.
			return schemaDefinition.InstantiateObject(TaskMonitor.SliceCollectionType  , fullPackageXmlDataSegment.ToString() );
		}
	}
}
