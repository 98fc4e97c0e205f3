/*
 * Describes a link between an email recipient, a report and a linked object, saved and deleted
 * synchronously through Save and Delete on a caller's Connection.
 */
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Emails
{
    public interface IEmailLink
    {
        bool DeleteEmailReference { get; set; }
        int EmailRecipientId { get; }
        int Id { get; }
        int LinkedObjectId { get; set; }
        int ReportId { get; }
        void Delete(Connection connection);
        void Save(Connection connection);
    }
}
