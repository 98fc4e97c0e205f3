/*
 * Represents a directory server as an accessor row plus a credential that is tracked by reference.
 * Both the loading constructor and Bind set the current and original credential to the same
 * object, so a freshly loaded server reports no credential change. The repository uses IsDirty to
 * skip unchanged updates and CredentialModified to decide whether to rewrite the credential usage.
 */
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Machines
{
  public sealed class DirectoryServer
  {
    private readonly DirectoryServerAccessor _accessor;

    private UserCredential _credential;
    private UserCredential _originalCredential;

    /// <summary>
    /// A new server starts with Id -1 and no credential.
    /// </summary>
    public DirectoryServer() : this(new DirectoryServerAccessor() { Id = -1 }, null)
    {
    }

    public DirectoryServer(string name) : this()
    {
      Argument.NotNullOrEmpty(name, nameof(name));
      _accessor.Name = name;
    }

    private DirectoryServer(DirectoryServerAccessor accessor, UserCredential credential)
    {
      _accessor = accessor;

      _credential = credential;
      _originalCredential = credential; // Track the original credential
    }

    internal DirectoryServerAccessor Accessor => _accessor;


    public UserCredential Credential
    {
      get { return _credential; }
      set
      {
        // Assigning the same reference does nothing. A different instance still counts as a change
        // even if its contents are equal.
        if (ReferenceEquals(_credential, value) == true)
        {
          return;
        }

        _credential = value;
      }
    }

    /// <summary>
    /// Compares references. For example, a server loaded with A and then set to B gives true, and
    /// setting it back to A gives false.
    /// </summary>
    internal bool CredentialModified => !ReferenceEquals(_credential, _originalCredential);

    public int Id => _accessor.Id;

    public string Name
    {
      get { return _accessor.Name; }
      set { _accessor.Name = value; }
    }

    internal UserCredential OriginalCredential
    {
      get { return _originalCredential; }
      set { _originalCredential = value; }
    }

    internal static List<DirectoryServer> Bind(IList<DirectoryServerAccessor> accessors, IReadOnlyDictionary<int, UserCredential> credentials)
    {
      var boundObjects = new List<DirectoryServer>();

      foreach (DirectoryServerAccessor accessor in accessors)
      {
        UserCredential credential = null;
        if (credentials != null)
        {
          // Servers with no entry in the dictionary keep a null credential.
          credentials.TryGetValue(accessor.Id, out credential);
        }

        boundObjects.Add(new DirectoryServer(accessor, credential));
      }

      return boundObjects;
    }

    internal bool IsDirty()
    {
      return Accessor.IsDirty() || CredentialModified;
    }
  }
}
