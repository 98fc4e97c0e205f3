using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Tests {

    /// <summary>The programs' aggregator, like their forms, lives on a foreground STA thread.</summary>
    internal static class Sta {

        public static void Run(Action action) {
            ExceptionDispatchInfo failure = null;
            var thread = new Thread(() => { try { action(); } catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            failure?.Throw();
        }
    }
}
