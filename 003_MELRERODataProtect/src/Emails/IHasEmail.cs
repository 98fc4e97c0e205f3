/*
 * Marks mutable objects that hold email links, which are added, tested and removed by a recipient
 * id and report id pair.
 */
using System.Collections.Generic;

namespace MELRERO.Data.Protect.Emails
{
    public interface IHasEmail : IMutable
    {
        IEnumerable<IEmailLink> EmailLinks { get; }
        void AddEmailLink(int recipientId, int reportId);
        bool HasEmailLink(int recipientId, int reportId);
        void RemoveEmailLink(int recipientId, int reportId);
    }
}
