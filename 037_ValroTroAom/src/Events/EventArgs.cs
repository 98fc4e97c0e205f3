namespace ValroTro.Aom.Events {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// EventArgs to be passed to delegates listening for OnAfterPutItem, OnBeforePutItem, or OnTryPutItem
    /// </summary>
    [Serializable]
    public class PutItemArgs : AomEventArgsBase
    {
        /// <summary>The index to be put</summary>
        public int Index;

        /// <summary>The new data to be placed into the array</summary>
        public AomObjectBase NewData;

        /// <summary>The old data that is being replaced by the new data</summary>
        public AomObjectBase OldData;



        /// <summary>
        /// Constructor
        /// </summary>
        public PutItemArgs( AomObjectBase theSource, string thePath, bool propagate, int index, AomObjectBase newObject, AomObjectBase oldObject )
        {
            // Each event args type starts as an OnBefore action; whoever raises the after or try
            // event changes Type on the same instance.
            Source = theSource;
            Path = thePath;
            Propagate = propagate;
            Index = index;
            NewData = newObject;
            OldData = oldObject;
            // The base constructor has already run, so this overwrites its Action.Undefined.
            Type = Action.OnBeforePutItem;
        }



        /// <summary>
        /// Converts the data from the TransactionsArgs object into a string block that can be
        /// used for logging purposes or debugging.
        /// </summary>
        /// <returns></returns>
        override public string Description()
        {
            // Convert.ToString gives an empty string for null data rather than throwing, so a
            // missing OldData still produces a line.
            return
            (
                ""
                + base.Description()
                + "Index: " + Convert.ToString(Index) + "\r\n"
                + "OldData: " + Convert.ToString(OldData) + "\r\n"
                + "NewData: " + Convert.ToString(NewData) + "\r\n"
            );
        }
    }


    /// <summary>
    /// EventArgs to be passed to delegates listening for OnAfterRemove, OnBeforeRemove, or OnTryRemove
    /// </summary>
    [Serializable]
    public class RemoveArgs : AomEventArgsBase
    {
        /// <summary>The data that that will be removed</summary>
        public object OldData;

        /// <summary>
        /// This is the key value for the object. Index for an array or key for a map
        /// </summary>
        public object KeyValue;



        /// <summary>
        /// Constructor
        /// </summary>
        public RemoveArgs( AomObjectBase theSource, string thePath, bool propagate, object keyValue, object oldData )
        {
            // Unlike the other event args, Sender is set as well as Source.
            KeyValue = keyValue;

            // KeyValue is an object because it holds an int index for an array or a key for a map.
            Source = theSource;
            Path = thePath;
            Sender = theSource;
            OldData = oldData;
            Type = Action.OnBeforeRemove;
            Propagate = propagate;
        }



        /// <summary>
        /// Converts the data from the TransactionsArgs object into a string block that can be
        /// used for logging purposes or debugging.
        /// </summary>
        /// <returns></returns>
        override public string Description()
        {
            return
            (
                ""
                + base.Description()
                + "KeyValue:'" + Convert.ToString(KeyValue) + "'\r\n"
                + "OldData: '" + Convert.ToString(OldData) + "'\r\n"
            );
        }
    }


    /// <summary>
    /// EventArgs to be passed to delegates listening for OnAfterReorder, OnBeforeReorder, or OnTryReorder
    /// </summary>
    [Serializable]
    public class ReorderArgs : AomEventArgsBase
    {
        /// <summary>The indices to be reordered</summary>
        public string Indices;

        /// <summary>
        /// The target index for the reorder operation
        /// </summary>
        public int TargetIndex;



        /// <summary>
        /// Constructor
        /// </summary>
        public ReorderArgs( AomObjectBase theSource, string thePath, bool propagate, string indices, int targetIndex )
        {
            // Indices arrives as one string rather than a parsed list, so this class does not
            // check its format.
            Source = theSource;
            Path = thePath;
            Propagate = propagate;
            Indices = indices;
            TargetIndex = targetIndex;
            Type = Action.OnBeforeReorder;
        }



        /// <summary>
        /// Converts the data from the TransactionsArgs object into a string block that can be
        /// used for logging purposes or debugging.
        /// </summary>
        /// <returns></returns>
        override public string Description()
        {
            return
            (
                ""
                + base.Description()
                + "Indices: " + Convert.ToString(Indices) + "\r\n"
                + "TargetIndex: " + Convert.ToString(TargetIndex) + "\r\n"
            );
        }
    }


    /// <summary>
    /// EventArgs to be passed to delegates listening for OnAfterReset, OnBeforeReset, or OnTryReset
    /// </summary>
    [Serializable]
    public class ResetArgs : AomEventArgsBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ResetArgs( AomObjectBase theSource, string thePath, bool propagate )
        {
            // A reset carries no item data; only the source, path and propagation flag describe
            // it.
            Source = theSource;
            Path = thePath;
            Propagate = propagate;
            Type = Action.OnBeforeReset;
        }
    }


    /// <summary>
    /// EventArgs to be passed to delegates listening for OnAfterSwap, OnBeforeSwap, or OnTrySwap
    /// </summary>
    [Serializable]
    public class SwapArgs : AomEventArgsBase
    {
        /// <summary>The first index to be swapped</summary>
        public int FirstIndex;

        /// <summary>The second index to be swapped</summary>
        public int SecondIndex;

        /// <summary>The data that are are an index of FirstIndex</summary>
        public AomObjectBase FirstData;

        /// <summary>The data that are are an index of SecondIndex</summary>
        public AomObjectBase SecondData;



        /// <summary>
        /// Constructor
        /// </summary>
        public SwapArgs( AomObjectBase theSource, string thePath, bool propagate, int firstIndex, int secondIndex, AomObjectBase firstData, AomObjectBase secondData )
        {
            // FirstData and SecondData are passed in by the caller and are not checked against the
            // indices here.
            Source = theSource;
            Path = thePath;
            Propagate = propagate;
            FirstIndex = firstIndex;
            SecondIndex = secondIndex;
            FirstData = firstData;
            SecondData = secondData;
            Type = Action.OnBeforeSwap;
        }



        /// <summary>
        /// Converts the data from the TransactionsArgs object into a string block that can be
        /// used for logging purposes or debugging.
        /// </summary>
        /// <returns></returns>
        override public string Description()
        {
            return
            (
                ""
                + base.Description()
                + "FirstIndex: " + Convert.ToString(FirstIndex) + "\r\n"
                + "SecondIndex: " + Convert.ToString(SecondIndex) + "\r\n"
                + "FirstData: " + Convert.ToString(FirstData) + "\r\n"
                + "SecondData: " + Convert.ToString(SecondData) + "\r\n"
            );
        }
    }


    /// <summary>
    /// EventArgs to be passed to delegates listening for OnAfterUnreorder, OnBeforeUnreorder, or OnTryUnreorder
    /// </summary>
    [Serializable]
    public class UnreorderArgs : ReorderArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UnreorderArgs( AomObjectBase theSource, string thePath, bool propagate, string indices, int targetIndex ) 
            : base( theSource, thePath, propagate, indices, targetIndex )
        {
            // The base ReorderArgs constructor sets OnBeforeReorder, so this line must run after
            // it to mark the event as an unreorder.
            Type = Action.OnBeforeUnreorder;
        }
    }


    /// <summary>
    /// Base class for all AomObject events
    /// </summary>
    [Serializable]
    public class AomEventArgsBase : System.EventArgs
    {
        /// <summary>The type of event that was generated</summary>
        public Action Type;

        /// <summary>The AomObject that was the sender of the event</summary>
        public AomObjectBase Sender;

        /// <summary>The AomObject that was the source of the event</summary>
        public AomObjectBase Source;

        /// <summary>The path of the AomObject that was the source of the event</summary>
        public string Path;

        /// <summary>The Full path of the root node or require item of this event</summary>
        public string FullPath ;

        /// <summary>The full path of the original location of the item before being moved </summary>
        public string FullOriginalPath;

        /// <summary>The full path of the original scope location of the item before being moved</summary>
        public string FullOriginalScopePath ;

        /// <summary>The full path of the items new scopr location after being moved</summary>
        public string FullScopePath ;

        /// <summary>Flag that is set when an handler is interested in a particular event. This prevents default propagation behaviour to occur.</summary>
        public bool Handled;

        /// <summary>Flag used to indicate that an integrator does not want the old data. This can have huge performance implications, because 
        /// before any transaction is applied to an AOM, the current data is extracted for OnBeforeXXX and OnTryXXX transactions</summary>
        public bool ProvideOldData;

        /// <summary>Flag to indicate if this event will be propagated</summary>
        public bool Propagate;

        /// <summary>A context object containing any additional context relevant to the macro</summary>
        public object MacroContext;

        /// <summary>Indicates that the event is the pre-comitting event (before database write I.E AfterPut)</summary>
        public bool IsPrecomittingEvent;

        /// <summary>Indicates that the transaction is a result of a blocks deletion being propagated</summary>
        public bool IsPropagatingDeleteEvent;

        /// <summary>Indicates that the transaction is a result of a blocks name change being propagated</summary>
        public bool IsPropagatingRenameEvent;

        /// <summary>The name of the branch that originated the event</summary>
        public string BranchName;



        /// <summary>
        /// Constructor
        /// </summary>
        public AomEventArgsBase()
        {
            // The path fields start empty rather than null, so Description and string handling
            // elsewhere can concatenate without null checks.
            Type = Action.Undefined;
            Handled = false;
            // Old data is provided by default; a handler clears this to skip extracting current
            // data before the transaction.
            ProvideOldData = true;
            Propagate = true;
            Path = "";
            FullPath = "";
            FullOriginalPath = "";
            FullOriginalScopePath = "";
            FullScopePath = "";
        }



        /// <summary>
        /// Converts the data from the AomEventArgsBase object into a string block that can be
        /// used for logging purposes or debugging.
        /// </summary>
        /// <returns></returns>
        virtual public string Description()
        {
            // Only Type, Path and Propagate are printed; derived classes append their own fields
            // after this block.
            return
            (
                ""
                + "Type: '" + Type.ToString() + "'\r\n"
                + "Path: '" + Path + "'\r\n"
                + "Propagate: '" + Propagate.ToString() + "'\r\n"
            );
        }
    }
}
