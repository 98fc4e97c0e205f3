/*
 * Follows one task, identified by its GUID, through an ILiveConnectionManager. Refresh and Cancel
 * ask the manager for the task's current ExecutingTaskContext and store it. Every status property
 * then reads that stored context under a lock on the monitor object and falls back to a default
 * when it is null. For tasks that return their output in slices, each Refresh appends the slice it
 * fetched to Slices, after letting DataReady handlers replace it, and Result joins those slices
 * once the task has completed. WaitForCompletion ties these together by polling Refresh once a
 * second.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ValroTro.Aom.Tasks
{
    public class TaskMonitor
    {
        /// <summary>
        /// Set in the constructors through GUID.CreateGUIDStringFromString as an out argument,
        /// which a readonly field allows inside a constructor. It is the key passed to QueryTask
        /// and CancelTask.
        /// </summary>
        [System.ComponentModel.Category("Task Monitor")]
        public readonly string TaskGuid;
        /// <summary>
        /// Cache for the joined sliced result built by Result. Refresh replaces it with an empty
        /// builder, so the next read of Result rebuilds it with the new slice.
        /// </summary>
        protected System.Text.StringBuilder m_result;
        /// <summary>
        /// When true, HasSlices reports true without looking at the context. Only the public
        /// three-argument constructor can set it.
        /// </summary>
        protected bool m_hasSlices;
        /// <summary>
        /// Supplies the task state through QueryTask and CancelTask; it is null only when the
        /// protected constructor was used.
        /// </summary>
        [System.ComponentModel.Category("Task Monitor")]
        public readonly ValroTro.Aom.BranchManagement.ILiveConnectionManager ConnectionManager;
        #region protected TaskMonitor(string strGuid)
        /// <summary>
        /// Reachable only from derived classes; it leaves ConnectionManager null and m_hasSlices
        /// false.
        /// </summary>
        protected TaskMonitor(string strGuid)
        {
            if(strGuid == null) throw new System.ArgumentNullException("The GUID passed into the constructor is not known. ");
            ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(strGuid, out this.TaskGuid);
            this.ConnectionManager = null;
            // Starts with a context in state None with zero and empty fields, so the getters
            // report that state instead of their null fallbacks before the first Refresh.
            // NextSlice reads 0 here, which Refresh turns into slice 1.
            this.TaskContext = new ExecutingTaskContext( 0, SchedulingState.None, "", false, 0, false, 0, new Dictionary<string,string>(), false, 0, 0, "", "" );
            this.Slices = new List<string>();
            this.m_result = new StringBuilder();
        }
        #endregion
        #region public TaskMonitor(string strGuid, ValroTro.Aom.BranchManagement.ILiveConnectionManager manager)
        /// <summary>
        /// Delegates to the three-argument constructor with hasSlices false, so whether the task is
        /// sliced comes only from the contexts the manager returns.
        /// </summary>
        public TaskMonitor(string strGuid, ValroTro.Aom.BranchManagement.ILiveConnectionManager manager) : this(strGuid, manager, false)
        {
        }
        #endregion
        #region public TaskMonitor(string strGuid, ValroTro.Aom.BranchManagement.ILiveConnectionManager manager, bool hasSlices )
        public TaskMonitor(string strGuid, ValroTro.Aom.BranchManagement.ILiveConnectionManager manager, bool hasSlices )
        {
            if(strGuid == null) throw new System.ArgumentNullException("The GUID passed into the constructor is not known. ");
            if(manager == null)throw new System.ArgumentNullException("The manager passed to the constructor is null. ");
            ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(strGuid, out this.TaskGuid);
            this.ConnectionManager = manager;
            this.TaskContext = new ExecutingTaskContext( 0, SchedulingState.None, "", false, 0, false, 0, new Dictionary<string,string>(), false, 0, 0, "", "" );
            this.Slices = new List<string>();
            this.m_result = new StringBuilder();
            this.m_hasSlices = hasSlices;
        }
        #endregion
        #region public virtual SchedulingState SchedulingState
        [System.ComponentModel.Category("Task Monitor")]
        public virtual SchedulingState SchedulingState
        {
            get
            {
                // Only the reference is copied under the lock. The value returned comes from that
                // one snapshot even if Refresh swaps the stored context in the meantime; a null
                // context reports Unknown.
                System.Threading.Monitor.Enter(this);
                ExecutingTaskContext v = this.TaskContext;
                System.Threading.Monitor.Exit(this);
                if( v == null )
                    return SchedulingState.Unknown;
                return v.SchedulingState;
            }
        }
        #endregion
        #region public virtual int PercentCompleted
        [System.ComponentModel.Category("Task Monitor")]
        public virtual int PercentCompleted
        {
            get
            {
                System.Threading.Monitor.Enter(this);
                ExecutingTaskContext v = this.TaskContext;
                System.Threading.Monitor.Exit(this);
                if( v == null )
                    return 0;
                return v.PercentCompleted;
            }
        }
        #endregion
        #region public virtual string Result
        [System.ComponentModel.Category("Task Monitor")]
        public virtual string Result
        {
            get
            {
                System.Threading.Monitor.Enter(this);
                ExecutingTaskContext v = this.TaskContext;
                System.Threading.Monitor.Exit(this);
                if( v == null )
                    return "";
                // The context's HasSlices decides this branch, not the HasSlices property, so
                // m_hasSlices has no effect here. Only a completed sliced task gets the joined
                // form; any other state returns the context's own Result text.
                if( v.HasSlices == true && v.SchedulingState == SchedulingState.Completed )
                {
                    // The joined text is cached until the next Refresh. With SliceCollectionType
                    // "Items" and slices "a" and "b", it is "<Items>", "a", "b" and "</Items>" on
                    // four lines, each ended by Environment.NewLine.
                    if( m_result.Length > 0 )
                        return m_result.ToString();
                    m_result = new StringBuilder();
                    m_result.AppendLine("<" + this.SliceCollectionType + ">");
                    foreach( string r in this.Slices )
                    {
                        m_result.AppendLine( r );
                    }
                    m_result.AppendLine("</" + this.SliceCollectionType + ">");
                    return m_result.ToString();
                }
                return v.Result;
            }
        }
        #endregion
        #region public virtual int InternalHResult
        [System.ComponentModel.Category("Task Monitor")]
        public virtual int InternalHResult
        {
            get
            {
                System.Threading.Monitor.Enter(this);
                ExecutingTaskContext v = this.TaskContext;
                System.Threading.Monitor.Exit(this);
                if( v == null )
                    return 0;
                return v.InternalHResult;
            }
        }
        #endregion
        #region public virtual bool CompletionEstimateSupported
        [System.ComponentModel.Category("Task Monitor")]
        public virtual bool CompletionEstimateSupported
        {
            get
            {
                System.Threading.Monitor.Enter(this);
                ExecutingTaskContext v = this.TaskContext;
                System.Threading.Monitor.Exit(this);
                if( v == null )
                    return false;
                return v.CompletionEstimateSupported;
            }
        }
        #endregion
        #region public virtual uint CompletionEstimate
        [System.ComponentModel.Category("Task Monitor")]
        public virtual uint CompletionEstimate
        {
            get
            {
                System.Threading.Monitor.Enter(this);
                ExecutingTaskContext v = this.TaskContext;
                System.Threading.Monitor.Exit(this);
                if( v == null )
                    return 0;
                return v.CompletionEstimate;
            }
        }
        #endregion
        #region public virtual System.Exception Exception
        [System.ComponentModel.Category("Task Monitor")]
        public virtual System.Exception Exception
        {
            get
            {
                System.Threading.Monitor.Enter( this );
                System.Exception retVal = this.m_exception;
                System.Threading.Monitor.Exit( this );
                return retVal;
            }
            set
            {
                System.Threading.Monitor.Enter( this );
                this.m_exception = value;
                System.Threading.Monitor.Exit( this );
            }
        }
        #endregion
        #region public virtual ValroTro.Aom.Tasks.ExecutingTaskContext Refresh()
        /// <summary>
        /// Fetches the next slice of the task, stores the returned context and, for a sliced task,
        /// records the slice. When NextSlice is 0, as with the initial context or a null one, slice
        /// 1 is requested instead.
        /// </summary>
        public virtual ValroTro.Aom.Tasks.ExecutingTaskContext Refresh()
        {
            int slice = this.NextSlice;
            if( slice == 0 )
                slice = 1;
            m_result = new StringBuilder();
            // The result is stored even when null; the getters then fall back to their defaults
            // and IsCompleted reports true.
            ExecutingTaskContext c = this.ConnectionManager.QueryTask( this.TaskGuid, slice );
            this.TaskContext = c;
            if( c == null )
                return null;
            if( c.HasSlices )
            {
                c.TaskMonitor = this;
                if( this.DataReady != null )
                {
                    DataReadyEventArgs a = new DataReadyEventArgs( this, c.SliceContents );
                    try
                    {
                        // A handler can set UseNewDataInsteadOfOldData and supply NewDataAsObject
                        // as an IAomArray, or as an IAomMap whose ArrayView is used; anything else
                        // throws ArgumentOutOfRangeException. The replacement slice is the Xml of
                        // each element, cast to AomObjectBase, one element per line.
                        this.DataReady( this, a );
                        if( a.UseNewDataInsteadOfOldData == true)
                        {
                            Generic.IAomArray array = a.NewDataAsObject as Generic.IAomArray;
                            if( array == null )
                            {
                                Generic.IAomMap map = a.NewDataAsObject as Generic.IAomMap;
                                if( map == null )
                                    throw new ArgumentOutOfRangeException( "NewDataAsObject" );
                                array = map.ArrayView as Generic.IAomArray;
                            }
                            StringBuilder builder = new StringBuilder();
                            for( int i = 0; i < array.Count; i++)
                            {
                                builder.AppendLine( ((AomObjectBase)array.GetAt( i )).Xml );
                            }
                            this.Slices.Add( builder.ToString() );
                        }
                        else
                        {
                            this.Slices.Add( c.SliceContents );
                        }
                    }
                    catch( System.Exception except )
                    {
                        // Any failure in a handler or in building the replacement is stored rather
                        // than thrown, and no slice is added for this Refresh. A stored Exception
                        // makes WaitForCompletion return false and IsInError true.
                        this.Exception = except;
                    }
                }
                else
                {
                    // With no handlers, the raw slice text is kept as it came.
                    this.Slices.Add( c.SliceContents );
                }
            }
            return c;
        }
        #endregion
        #region public virtual ValroTro.Aom.Tasks.ExecutingTaskContext Cancel()
        public virtual ValroTro.Aom.Tasks.ExecutingTaskContext Cancel()
        {
            // The context returned by the manager replaces the stored one, null included.
            ExecutingTaskContext c = this.ConnectionManager.CancelTask( this.TaskGuid );
            this.TaskContext = c;
            return c;
        }
        #endregion
        #region public virtual bool WaitForCompletion()
        /// <summary>
        /// Blocks the calling thread, polling once a second. It returns false as soon as Exception
        /// is set, true once the state is Completed or NeverExecuted, and false if anything throws,
        /// for example from the manager. Unlike IsCompleted, it keeps polling while the state is
        /// Unknown, which a null context reports.
        /// </summary>
        public virtual bool WaitForCompletion()
        {
            try
            {
                while(true)
                {
                    if( this.Exception != null )
                        return false;
                    // The state is checked before the first Refresh, so a context that has already
                    // finished returns without another query.
                    if( this.SchedulingState == SchedulingState.Completed || this.SchedulingState == SchedulingState.NeverExecuted )
                        return true;
                    this.Refresh();
                    System.Threading.Thread.Sleep( 1000 );
                }
            }
            catch(System.Exception except)
            {
                except.ToString();
            }
            return false;
        }
        #endregion
        #region public virtual bool IsCompleted
        [System.ComponentModel.Category("Task Monitor")]
        public virtual bool IsCompleted
        {
            get
            {
                bool b = false;
                System.Threading.Monitor.Enter(this);
                // Unknown counts as finished too, so a caller looping on this stops when the state
                // cannot be told. A null context counts as Unknown.
                ExecutingTaskContext v = this.TaskContext;
                if( v == null || v.SchedulingState == SchedulingState.Completed || v.SchedulingState == SchedulingState.NeverExecuted || v.SchedulingState == SchedulingState.Unknown)
                    b = true;
                System.Threading.Monitor.Exit(this);
                return b;
            }
        }
        #endregion
        #region public virtual bool IsInError
        [System.ComponentModel.Category("Task Monitor")]
        public virtual bool IsInError
        {
            get
            {
                // A nonzero InternalHResult counts as an error. With no context it reads 0, so
                // then only a stored exception marks the monitor as failed.
                if( this.Exception != null )
                    return true;
                if( this.InternalHResult != 0 )
                    return true;
                return false;
            }
        }
        #endregion
        #region public virtual bool Cancelled
        [System.ComponentModel.Category("Task Monitor")]
        public virtual bool Cancelled
        {
            get
            {
                ExecutingTaskContext d;
                bool b;
                b = false;
                System.Threading.Monitor.Enter(this);
                // Reads m_taskContext directly under the lock, as the remaining getters do, and
                // falls back to false, 0 or an empty string when no context is stored.
                d = this.m_taskContext;
                if( d != null)
                    b = d.Cancelled;
                System.Threading.Monitor.Exit(this);
                return b;
            }
        }
        #endregion
        #region public virtual int RequestedSlice
        [System.ComponentModel.Category("Task Monitor")]
        public virtual int RequestedSlice
        {
            get
            {
                System.Threading.Monitor.Enter(this);
                if( this.m_taskContext == null )
                {
                    System.Threading.Monitor.Exit(this);
                    return 0;
                }
                int returnValue = this.m_taskContext.RequestedSlice;
                System.Threading.Monitor.Exit(this);
                return returnValue;
            }
        }
        #endregion
        #region public virtual bool HasSlices
        [System.ComponentModel.Category("Task Monitor")]
        public virtual bool HasSlices
        {
            get
            {
                // Checked without the lock, since m_hasSlices is set only in the constructor.
                if( m_hasSlices == true )
                    return true;
                System.Threading.Monitor.Enter(this);
                if( this.m_taskContext == null)
                {
                    System.Threading.Monitor.Exit(this);
                    return false;
                }
                bool returnValue = this.m_taskContext.HasSlices;
                System.Threading.Monitor.Exit(this);
                return returnValue;
            }
        }
        #endregion
        #region public virtual string SliceCollectionType
        [System.ComponentModel.Category("Task Monitor")]
        public virtual string SliceCollectionType
        {
            get
            {
                System.Threading.Monitor.Enter(this);
                if( this.m_taskContext == null)
                {
                    System.Threading.Monitor.Exit(this);
                    return "";
                }
                // Names the element that Result wraps around the joined slices.
                string returnValue = this.m_taskContext.SliceCollectionType;
                System.Threading.Monitor.Exit(this);
                return returnValue;
            }
        }
        #endregion
        #region public virtual int NextSlice
        [System.ComponentModel.Category("Task Monitor")]
        public virtual int NextSlice
        {
            get
            {
                System.Threading.Monitor.Enter(this);
                if( this.m_taskContext == null)
                {
                    System.Threading.Monitor.Exit(this);
                    return 0;
                }
                int returnValue = this.m_taskContext.NextSlice;
                System.Threading.Monitor.Exit(this);
                return returnValue;
            }
        }
        #endregion
        #region public virtual ValroTro.Aom.Tasks.ExecutingTaskContext TaskContext
        [System.ComponentModel.Category("Task Monitor")]
        public virtual ValroTro.Aom.Tasks.ExecutingTaskContext TaskContext
        {
            get
            {
                // Every read and write of the stored context goes through this lock on the monitor
                // object, which the other getters also take.
                System.Threading.Monitor.Enter(this);
                ExecutingTaskContext c = this.m_taskContext;
                System.Threading.Monitor.Exit(this);
                return c;
            }
            set
            {
                System.Threading.Monitor.Enter(this);
                this.m_taskContext = value;
                System.Threading.Monitor.Exit(this);
            }
        }
        #endregion
        /// <summary>
        /// Guarded by the lock on this, through the Exception property.
        /// </summary>
        protected System.Exception m_exception;
        /// <summary>
        /// Guarded by the lock on this; each Refresh and Cancel replaces it through TaskContext.
        /// </summary>
        protected ValroTro.Aom.Tasks.ExecutingTaskContext m_taskContext;
        #region public event onDataReady DataReady
        /// <summary>
        /// Raised from Refresh once for each sliced result, on the thread calling Refresh, with the
        /// new slice text; handlers may replace that text.
        /// </summary>
        public event ValroTro.Aom.Tasks.onDataReady DataReady;
        #endregion
        /// <summary>
        /// Holds one entry for each Refresh that returned a sliced context, in fetch order, and
        /// Result joins them. Entries are only ever added here.
        /// </summary>
        protected List<string> Slices;
    }
}
