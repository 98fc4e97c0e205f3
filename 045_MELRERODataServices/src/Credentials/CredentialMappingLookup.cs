/*
 * Indexes user credentials by their original id, using the mapping to translate each credential's
 * updated Uid back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Data.Services.Credentials.DbAccess;

namespace MELRERO.Data.Services.Credentials
{
  public sealed class CredentialMappingLookup
  {
    internal CredentialMappingLookup( IList<CredentialMappingAccessor> mapping, IReadOnlyCollection<UserCredential> userCredentials )
    {
      // Throws if two mapping rows share an UpdatedUid.
      Dictionary<Guid, Guid> credMapping = mapping.ToDictionary( x => x.UpdatedUid, y => y.OriginalUid );

      // Throws if a credential's Uid has no mapping entry or two credentials map to one original
      // id.
      _userCredentials = userCredentials.ToDictionary( x => credMapping[x.Uid], y => y );
    }

    public UserCredential TryLookupCredentialByOriginalId( Guid id )
    {
      UserCredential credential;
      if( !_userCredentials.TryGetValue( id, out credential ) )
      {
        return null;
      }
      return credential;
    }


    private readonly Dictionary<Guid, UserCredential> _userCredentials;
  }
}
