using System;
using System.IO;
using System.Xml;
using ValroTro.Aom.Serialization;
using System.Collections.Generic;

namespace ValroTro.Aom.Tasks
{
	/// <summary>
	/// Class which encapsulates the Agent TaskContext.  Normal client use is restricted
	/// to the readonly fields supplied in the context.  
	/// The extension of TaskContext uses an alien Xml dialect which is not compatible with the
	/// ValroTro Xml dialect, or schemas.
	/// </summary>
	public class ExecutingTaskContext
	{
		/// <summary>
		/// Task Context.
		/// </summary>
		/// <param name="percentCompleted">Progress of task</param>
		/// <param name="ss">State of task</param>
		/// <param name="result">Task dependent result</param>
		/// <param name="cancelled">Task cancelled</param>
		/// <param name="internalHResult">Internal Task HResult</param>
		/// <param name="completionEstimateSupported">Task supports completion estimate</param>
		/// <param name="completionEstimate">Task completion estimate if appropriate</param>
		public ExecutingTaskContext( int percentCompleted , SchedulingState ss , string result , bool cancelled , int internalHResult , bool completionEstimateSupported , uint completionEstimate )
		: this( percentCompleted , ss , result , cancelled , internalHResult , completionEstimateSupported , completionEstimate , new Dictionary<string , string>() , false , 0 , 0 , "" , "" )
		{ }

		/// <summary>
		/// Task Context with slice data.
		/// </summary>
		/// <param name="percentCompleted">Progress of task</param>
		/// <param name="ss">State of task</param>
		/// <param name="result">Task dependent result</param>
		/// <param name="cancelled">Task cancelled</param>
		/// <param name="internalHResult">Internal Task HResult</param>
		/// <param name="completionEstimateSupported">Task supports completion estimate</param>
		/// <param name="completionEstimate">Task completion estimate if appropriate</param>
		/// <param name="taskKeys">Keys for the table which drives the task</param>
		/// <param name="hasSlices">Task results can be sliced internally in data packages</param>
		/// <param name="requestedSlice">Requested slice of data if available</param>
		/// <param name="nextSlice">Next slice number that would be available</param>
		/// <param name="sliceContents">Actual data as a string</param>
		/// <param name="sliceCollectionType">Data type</param>
		public ExecutingTaskContext( int percentCompleted , SchedulingState ss , string result , bool cancelled , int internalHResult , bool completionEstimateSupported , uint completionEstimate , Dictionary<string, string> taskKeys , bool hasSlices , int requestedSlice, int nextSlice , string sliceContents , string sliceCollectionType )
		{
			// All state is fixed at construction; only TaskMonitor may be assigned afterwards.
			this.PercentCompleted = percentCompleted;
			SchedulingState = ss;
			m_result = result;
			Cancelled = cancelled;
			InternalHResult = internalHResult;
			CompletionEstimate = completionEstimate;
			CompletionEstimateSupported = completionEstimateSupported;
			m_TaskKeys = taskKeys;
			HasSlices = hasSlices;
			RequestedSlice = requestedSlice;
			NextSlice = nextSlice;
			SliceContents = sliceContents;
			SliceCollectionType = sliceCollectionType;
		}
		
		/// <summary>
		/// This delegate is called when the <see cref="ExecutingTaskContext.Refresh">TaskContext.Refresh</see> method is
		/// called - either explicitly or inside <see cref="TaskMonitor.WaitForCompletion">TaskMonitor.WaitForCompletion</see> - and whenever
		/// the task progresses sufficiently that the percent completed is incremented by <see cref="TaskMonitor.samplingInterval"/>,
		/// where the sampling interval is set to 100 so as not to overload the UStore.
		/// </summary>
		/// <param name="sender">The sending <see cref="TaskMonitor"/> - note this can be null.</param>
		/// <param name="e">The current <see cref="ExecutingTaskContext">Task Context</see>.</param>
		public delegate void ContextReadyHandler(object sender, ExecutingTaskContext e);

        /// <summary>
		/// Progress of task
		/// </summary>
		public readonly int PercentCompleted;
		
		/// <summary>
		/// Task dependent result
		/// </summary>
		public string Result
		{
			get
			{
				// For a completed sliced task, the monitor's result is returned instead of the
				// value parsed from this context.
				if ( TaskMonitor != null && HasSlices && SchedulingState == SchedulingState.Completed )
					return TaskMonitor.Result;

				return m_result;
			}
		}
		protected string m_result;
		
		/// <summary>
		/// Task cancelled
		/// </summary>
		public readonly bool Cancelled;
		
		/// <summary>
		/// Internal Task HResult
		/// </summary>
		public readonly int InternalHResult;
		
		/// <summary>
		/// Task supports completion estimate
		/// </summary>
		public readonly bool CompletionEstimateSupported;
		
		/// <summary>
		/// Task completion estimate if appropriate
		/// </summary>
		public readonly uint CompletionEstimate;
		
		/// <summary>
		/// State of task
		/// </summary>
		public readonly SchedulingState SchedulingState;

		/// <summary>
		/// Task results can be sliced internally in data packages
		/// </summary>
		public readonly bool HasSlices;

		/// <summary>
		/// Requested slice of data if available
		/// </summary>
		public readonly int RequestedSlice;

		/// <summary>
		/// Next slice number that would be available
		/// </summary>
		public readonly int NextSlice;

		/// <summary>
		/// Actual data as a string
		/// </summary>
		public readonly string SliceContents;

		/// <summary>
		/// Data type
		/// </summary>
		public readonly string SliceCollectionType;
		
		/// <summary>
		/// Table keys for the Task
		/// </summary>
		public Dictionary<string , string> TaskKeys
		{
			get
			{
				return m_TaskKeys;
			}
		}
		protected Dictionary<string , string> m_TaskKeys;
		
		/// <summary>
		/// The creating <see cref="TaskMonitor"/>
		/// </summary>
		protected internal TaskMonitor TaskMonitor;
		
		/// <summary>
		/// Constructs an ExecutingTaskContext from the XmlString returned by the Agent
		/// </summary>
		/// <param name="xmlContext">Raw XML string.</param>
		/// <returns>A new ExecutingTaskContext</returns>
		public static ExecutingTaskContext ParseContextXml(string xmlContext)
		{
		    if ( xmlContext == null )
		        throw new ArgumentNullException( "xmlContext" );
		
		    ExecutingTaskContext retVal = null;
		    try
		    {
		        // An XmlResolver of null stops the reader from resolving external entities or DTDs
		        // in the agent's XML.
		        XmlTextReader contextReader = new XmlTextReader( new StringReader( xmlContext ) );
		        contextReader.XmlResolver = null;
		        SimpleElement taskContextXml = Serializer.Read( contextReader );
		        // Any attribute that is missing keeps the default shown here; attributes that are
		        // present but malformed throw format or parse exceptions.
		        int percentCompleted = 0;
		        SchedulingState ss = SchedulingState.None;
		        string taskContext = "";
		        bool cancelled = false;
		        int internalHResult = 0;
		        bool completionEstimateSupported = false;
		        uint completionEstimate = 0;
		        bool hasSlices = false;
		        int requestedSlice = 0;
		        int nextSlice = 0;
		        string sliceContents = "";
		        string sliceCollectionType = "";
		
		        if (taskContextXml.Attributes.ContainsKey("PercentCompleted"))
		            percentCompleted = Convert.ToInt32(taskContextXml.Attributes["PercentCompleted"]);
		
		        // The state name must match a SchedulingState member exactly, because Enum.Parse
		        // is case-sensitive here.
		        if (taskContextXml.Attributes.ContainsKey("TaskSchedulingState"))
		            ss = (SchedulingState)Enum.Parse(Type.GetType("ValroTro.Aom.Tasks.SchedulingState"), taskContextXml.Attributes["TaskSchedulingState"].ToString());
		
		        if (taskContextXml.Attributes.ContainsKey("Result"))
		            taskContext = taskContextXml.Attributes["Result"].ToString();
		
		        if (taskContextXml.Attributes.ContainsKey("Cancelled"))
		            cancelled = Convert.ToBoolean(taskContextXml.Attributes["Cancelled"]);
		
		        if (taskContextXml.Attributes.ContainsKey("InternalHResult"))
		            internalHResult = Convert.ToInt32(taskContextXml.Attributes["InternalHResult"]);
		
		        if (taskContextXml.Attributes.ContainsKey("CompletionEstimateSupported"))
		            completionEstimateSupported = Convert.ToBoolean(taskContextXml.Attributes["CompletionEstimateSupported"]);
		
		        if (taskContextXml.Attributes.ContainsKey("CompletionEstimate"))
		            completionEstimate = Convert.ToUInt32(taskContextXml.Attributes["CompletionEstimate"]);
		
		        if (taskContextXml.Attributes.ContainsKey("HasSliceContents"))
		            hasSlices = Convert.ToBoolean(taskContextXml.Attributes["HasSliceContents"]);
		
		        if (taskContextXml.Attributes.ContainsKey("RequestedSlice"))
		            requestedSlice = Convert.ToInt32(taskContextXml.Attributes["RequestedSlice"]);
		
		        if (taskContextXml.Attributes.ContainsKey("NextSlice"))
		            nextSlice = Convert.ToInt32(taskContextXml.Attributes["NextSlice"]);
		
		        if (taskContextXml.Attributes.ContainsKey("SliceContents"))
		            sliceContents = taskContextXml.Attributes["SliceContents"].ToString();
		
		        if (taskContextXml.Attributes.ContainsKey("SliceCollectionType"))
		            sliceCollectionType = taskContextXml.Attributes["SliceCollectionType"].ToString();
		
		        Dictionary<string, string> nvPairs = new Dictionary<string,string>();
		        // Only the first child element whose id is "NameValuePairs" is read. Duplicate
		        // names overwrite earlier values, and pairs missing Name or Value are skipped.
		        foreach (SimpleElement el in taskContextXml.ElementList)
		        {
		            if (el.Attributes.ContainsKey("id") && (el.Attributes["id"].ToString().CompareTo("NameValuePairs") == 0))
		            {
		                foreach (SimpleElement nvPair in el.ElementList)
		                {
		                    if (nvPair.Attributes.ContainsKey("Name") && nvPair.Attributes.ContainsKey("Value"))
		                    {
		                        nvPairs[nvPair.Attributes["Name"].ToString()] = nvPair.Attributes["Value"].ToString();
		                    }
		                }
		                break;
		            }
		        }
		
		        // A sliced context with no requested slice starts numbering at 1, whatever
		        // NextSlice the agent reported.
		        if (hasSlices && requestedSlice == 0)
		            nextSlice = 1;
		
		        retVal = new ExecutingTaskContext(percentCompleted, ss, taskContext, cancelled, internalHResult, completionEstimateSupported, completionEstimate, nvPairs, hasSlices, requestedSlice, nextSlice, sliceContents, sliceCollectionType);
		    }
		    catch (Exception e)
		    {
		        // Rethrowing the caught object this way resets its stack trace to this line.
		        throw e;
		    }
		
		    return retVal;
		}
	}
}
