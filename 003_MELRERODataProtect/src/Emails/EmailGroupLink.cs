namespace MELRERO.Data.Protect.Emails
{
	using System.Collections.Generic;
	using System.Linq;
	using MELRERO.Data.Protect.Emails.DbAccess;

	/// <summary>
	/// Connection between an email recipients group and an email recipient.
	/// </summary>
	public sealed class EmailGroupLink
	{
		/// <summary>
		/// Wraps a loaded record, so both change flags start false.
		/// </summary>
		internal EmailGroupLink(EmailGroupAccessor accessor) => _accessor = accessor;

		/// <summary>
		/// Initializes a new instance of the <see cref="EmailGroupLink"/> class.
		/// </summary>
		/// <param name="groupId">The identifier of the recipients group to connect with the recipient.</param>
		/// <param name="recipientId">The identifier of the recipient to connect with the group.</param>
		public EmailGroupLink(int groupId, int recipientId)
		{
			// A link built from ids counts as new and is marked for insertion; Id stays unset
			// until it is saved.
			_accessor = new EmailGroupAccessor();
			_accessor.EmailgrpEmailrecGrpID = groupId;
			_accessor.EmailgrpEmailrecID = recipientId;
			_linkInserted = true;
		}

		/// <summary>
		/// Gets or sets the identifier of the recipient that is associated to the recipients group.
		/// </summary>
		public int EmailRecipientId
		{
			get => _accessor.EmailgrpEmailrecID;
			// Changing the ids does not mark the link for update; only the insert and delete flags
			// record pending work.
			set => _accessor.EmailgrpEmailrecID = value;
		}

		/// <summary>
		/// Gets or sets the identifier of the recipients group that is associated to the recipient.
		/// </summary>
		public int GroupId
		{
			get => _accessor.EmailgrpEmailrecGrpID;
			set => _accessor.EmailgrpEmailrecGrpID = value;
		}

		/// <summary>
		/// Gets or sets the unique identifier of this link.
		/// </summary>
		public int Id
		{
			get => _accessor.EmailgrpID;
			set => _accessor.EmailgrpID = value;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the link is to be deleted from the database.
		/// </summary>
		public bool LinkDeleted
		{
			// Both flags can be true at once; this class does not decide how such a link is
			// handled.
			get => _linkDeleted;
			set => _linkDeleted = value;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the link is new and is to be inserted in the database.
		/// </summary>
		public bool LinkInserted
		{
			get => _linkInserted;
			set => _linkInserted = value;
		}

		/// <summary>
		/// Takes in a list of email group link database records and returns a list of email group link objects for each
		/// database record.
		/// </summary>
		/// <param name="accessors">The list of email group link accessors.</param>
		/// <returns>
		/// Returns a list of <see cref="EmailGroupLink"/> objects created, given the list of email group link
		/// database records.
		/// </returns>
		internal static List<EmailGroupLink> Bind(IList<EmailGroupAccessor> accessors) =>
			accessors.Select(accessor => new EmailGroupLink(accessor)).ToList();

		private readonly EmailGroupAccessor _accessor;
		private bool _linkDeleted;
		private bool _linkInserted;
	}
}
