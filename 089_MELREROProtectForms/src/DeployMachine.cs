using System;

using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  /// Represents the machine which has deploy jobs has been scheduled on.
  /// </summary>
  internal sealed class DeployMachine : IKeyedType<Int32>, IEquatable<DeployMachine>

  {
    readonly DeployMachineSummary _summary;
    #region Properties     
    /// <summary>
    /// Gets name of machine.
    /// </summary>
    public string Name => _summary.Name;
    /// <summary>
    /// Gets machine id.
    /// </summary>
    public Int32 ScanMachineId => _summary.ScanMachineId;

    #endregion Properties 



    #region Ctor    
    /// <summary>
    /// The summary is held as given and every property reads through it, so a null summary makes
    /// Name, ScanMachineId, GetHashCode and Equals throw.
    /// </summary>
    internal DeployMachine(DeployMachineSummary summary) { _summary = summary; }
    #endregion Ctor



    #region Method Overrides      
    /// <summary>
    /// Tests whether this <see cref="DeployMachine"/> instance is logically equal to the specified object.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <returns><b>true</b> if the items are logically equal; otherwise, <b>false</b>.</returns>
    public override bool Equals(object obj)
    {
      // Any object that is not a DeployMachine, including null, compares as unequal through the
      // typed overload.
      return Equals(obj as DeployMachine);
    }
    /// <summary>
    /// Gets a value that computes and returns a hash code for the item's unique id.
    /// </summary>
    /// <returns>A hash code for the item's unique id.</returns>
    public override int GetHashCode()
    {
      // The hash is the machine id itself, which matches Equals because both compare UniqueId.
      return UniqueId;
    }
    #endregion Method Overrides



    #region IEquatable<DeployMachine> Members
    /// <summary>
    /// Tests whether this <see cref="DeployMachine"/> instance is logically equal to another <see cref="DeployMachine"/>.
    /// </summary>
    /// <param name="other">The item to compare.</param>
    /// <returns><b>true</b> if the items are logically equal; otherwise, <b>false</b>.</returns>
    public bool Equals(DeployMachine other)
    {
      if (object.ReferenceEquals(this, other)) return true;
      if (other == null) return false;

      // Two machines are equal when their scan machine ids match, even if their names differ.
      return UniqueId.Equals(other.UniqueId);
    }


    #endregion IEquatable<DeployMachine> Members



    #region IKeyedType<int> Members     
    /// <summary>
    /// <see cref="DeployMachine"/> does not expose primary key as its not necessary.
    /// </summary>
    public int UniqueId => ScanMachineId;
    #endregion IKeyedType<int> Members
  }
}
