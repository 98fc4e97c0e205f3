using System;
using System.Globalization;
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.Policies
{
  /// <summary>
  ///   An exception for errors that occur when a policy name is invalid.
  /// </summary>
  [Serializable]
  public class PolicyNameException : Exception
  {
    #region other members
    private readonly string _entityName;
    #endregion

    public PolicyNameException(string entityName, string message)
      : this(entityName, message, null)
    {
    }

    public PolicyNameException(string entityName, string message, Exception innerException)
      : base(message, innerException)
    {
      _entityName = entityName;
    }

    #region Special Exception Handling Members

    /// <summary>
    /// Restores the entity name written by GetObjectData; the key "_entityName" must match in both
    /// places or deserialization fails.
    /// </summary>
    protected PolicyNameException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      _entityName = info.GetString("_entityName");
    }

    public string EntityName
    {
      get { return _entityName; }
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      MELRERO.Core.Argument.NotNull(info, "info");

      base.GetObjectData(info, context);
      // Must run after base.GetObjectData so the base exception state is stored together with the
      // entity name.
      info.AddValue("_entityName", _entityName);
    }

    #endregion
  }

  /// <summary>
  ///   An exception for errors that occur when a task name for a policy is a duplicate within the same policy.
  /// </summary>
  [Serializable]
  public sealed class DuplicateTaskNameException : PolicyNameException
  {
    /// <summary>
    /// The message is built from a resource with the task name in the current culture; the name is
    /// also kept as EntityName.
    /// </summary>
    public DuplicateTaskNameException(string taskName, Exception innerException)
      : base(taskName, String.Format(CultureInfo.CurrentCulture, Resources.DuplicateTaskNameException_1, taskName),
             innerException)
    {
    }

    public DuplicateTaskNameException(string taskName)
      : this(taskName, null)
    {
    }

    #region Special Exception Handling Methods

    /// <summary>
    /// Used only by serialization; the entity name is restored by the base constructor.
    /// </summary>
    private DuplicateTaskNameException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    #endregion
  }


  /// <summary>
  ///   Thrown when an attempt is made to insert a policy into the database that has a duplicate name with another
  ///   policy in active directory.
  /// </summary>
  [Serializable]
  public sealed class DuplicatePolicyNameException : PolicyNameException
  {
    #region exception constructors

    /// <summary>
    /// The message is built from a resource with the policy name in the current culture; the name
    /// is also kept as EntityName.
    /// </summary>
    public DuplicatePolicyNameException(string policyName, Exception innerException)
      : base(policyName, String.Format(CultureInfo.CurrentCulture, Resources.DuplicatePolicyNameException_1, policyName), innerException)
    {
    }

    public DuplicatePolicyNameException(string policyName)
      : this(policyName, null)
    {
    }
    #endregion

    #region Special Exception Handling Methods
    private DuplicatePolicyNameException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
    #endregion
  }
}
