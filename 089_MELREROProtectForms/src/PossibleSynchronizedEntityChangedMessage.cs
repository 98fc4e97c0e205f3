/*
 * A message that carries changed credential items or credential usages, never both. Each
 * constructor checks its argument through Argument.NotNull, stores it as a read-only list, and
 * sets the other list to an empty array. Neither property is ever null, so subscribers can just
 * test each list's Count. For example, building the message from three usages gives Usages.Count
 * == 3 and UserCredentials.Count == 0.
 */
using System;
using System.Collections.Generic;

using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;

using MELRERO.Data.Services.Credentials;

using MELRERO.UI.Controllers.Credentials;

namespace MELRERO.Protect.Forms
{
    public sealed class PossibleSynchronizedEntityChangedMessage
        : Message
    {
        private readonly IReadOnlyList<UserCredentialUsage> _usages;
        private readonly IReadOnlyList<EnvelopedCmsUserCredentialItem> _userCredentials;

        public PossibleSynchronizedEntityChangedMessage(
            IReadOnlyCollection<EnvelopedCmsUserCredentialItem> userCredentials
            )
        {
            Argument.NotNull(userCredentials, nameof(userCredentials));

            // Array.Empty rather than null keeps the Usages property safe to enumerate for a
            // credentials-only message.
            _usages = Array.Empty<UserCredentialUsage>();
            _userCredentials = userCredentials.AsReadOnlyList();
        }

        public PossibleSynchronizedEntityChangedMessage(
            IReadOnlyCollection<UserCredentialUsage> usages
            )
        {
            Argument.NotNull(usages, nameof(usages));

            _usages = usages.AsReadOnlyList();
            // The mirror case: a usages-only message still exposes an empty, non-null credentials
            // list.
            _userCredentials = Array.Empty<EnvelopedCmsUserCredentialItem>();
        }

        public IReadOnlyList<UserCredentialUsage> Usages => _usages;

        public IReadOnlyList<EnvelopedCmsUserCredentialItem> UserCredentials => _userCredentials;
    }
}
