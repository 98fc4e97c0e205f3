using System;

namespace ValroTro.Aom.Tasks
{
    /// <summary>
    /// Delegate for handingling onDataReady events propagated by Service class objects such as DataBankService.
    /// Creates a contract ensuring pointers to event responders match exactly.
    /// </summary>
    /// <param name="sender">reference to the propagating object.</param>
    /// <param name="e">DataReadyEventArgs containing the result set associated with a previously fired query.</param>
    /// 
    public delegate void onDataReady(object sender, DataReadyEventArgs e);

}
