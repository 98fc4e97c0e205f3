/*
 * Holds an immutable pairing of a credential id and a subject identifier string, checked through
 * Argument before the fields are stored. Equality is by value: two instances are equal only when
 * both the id and the identifier match, and the hash is built from the same two fields so it stays
 * consistent with Equals.
 */
using System;

using MELRERO.Core;

namespace MELRERO.Data.Services.Credentials
{
  public sealed class CredentialAccess : IEquatable<CredentialAccess>
  {
    public CredentialAccess( Guid credentialId, string subjectKeyIdentifier )
    {
      Argument.NotEmpty( credentialId, "credentialId" );
      Argument.NotNullOrEmpty( subjectKeyIdentifier, "subjectKeyIdentifier" );

      _credentialId = credentialId;
      _subjectSecurityIdentifier = subjectKeyIdentifier;
    }

    public Guid CredentialId
    {
      get { return _credentialId; }
    }

    public string SubjectSecurityIdentifier
    {
      get { return _subjectSecurityIdentifier; }
    }

    public override bool Equals( Object obj )
    {
      return Equals( obj as CredentialAccess );
    }

    public override int GetHashCode()
    {
      // XOR of the two hashes gives equal instances equal hashes; a null identifier contributes 0.
      return _credentialId.GetHashCode() ^ ( _subjectSecurityIdentifier != null ? _subjectSecurityIdentifier.GetHashCode() : 0 );
    }


    public bool Equals( CredentialAccess other )
    {
      if( other == null )
      {
        return false;
      }

      if( ReferenceEquals( this, other ) )
      {
        return true;
      }

      // Object.Equals tolerates null on either side; the string comparison is ordinal and
      // case-sensitive.
      return _credentialId.Equals( other._credentialId ) && Object.Equals( _subjectSecurityIdentifier, other._subjectSecurityIdentifier );
    }


    private readonly Guid _credentialId;
    private readonly string _subjectSecurityIdentifier;
  }
}
