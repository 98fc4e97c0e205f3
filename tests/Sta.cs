using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Tests {

    /// <summary>The programs' aggregator, like their forms, lives on a foreground STA thread.</summary>
    internal static class Sta {

        // Mono's WindowsFormsSynchronizationContext posts through one static control made on the first UI thread
        // of the run; each run points it at its own thread (and back after), so the forms' messages and awaits
        // come back to it as they do in a program's one UI thread.
        static readonly FieldInfo invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);

        public static void Run(Action action) {
            ExceptionDispatchInfo failure = null;
            var thread = new Thread(() => {
                var previous = invokeControl?.GetValue(null);
                try {
                    var invoker = new Control();
                    invoker.CreateControl();
                    invokeControl?.SetValue(null, invoker);
                    action();
                } catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                finally { invokeControl?.SetValue(null, previous); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            failure?.Throw();
        }
    }
}
