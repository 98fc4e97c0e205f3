/*
 * Event data for invoking a named method on an object. It carries the method name together with a
 * name-to-value parameter dictionary and a positional parameter list, all held in read-only
 * fields. It starts as a before-invoke-method event. Task and TaskMonitor are left unset by the
 * constructor and stay writable.
 */
using System;

namespace ValroTro.Aom.Events
{
    [Serializable]
    public class MethodArgs : AomEventArgsBase
    {


        public readonly System.Collections.Generic.Dictionary<string, string> NamedParameters;


        public readonly System.Collections.Generic.List<string> ParameterList;


        public readonly string MethodName;


        public AomObjectBase Task;


        public ValroTro.Aom.Tasks.TaskMonitor TaskMonitor;


        public MethodArgs(AomObjectBase theSource, bool propagate, System.Collections.Generic.Dictionary<string, string> namedParameters, System.Collections.Generic.List<string> parameterList, string methodName)
        {
            this.Source = theSource;
            this.Sender = theSource;
            this.NamedParameters = namedParameters;
            this.ParameterList = parameterList;
            this.MethodName = methodName;
            this.Type = Action.OnBeforeInvokeMethod;
            this.Propagate = propagate;
        }
    }
}
