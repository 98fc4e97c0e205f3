using System.Collections.Generic;
using System.Linq;


namespace MELRERO.Protect.Forms.Credentials
{
	/// <summary>
	/// Return results from a credential share flow.
	/// </summary>
	internal sealed class CredentialShareInputResult
	{
		#region Fields

		/// <summary>
		/// A collection of the credential user subject key identifiers specified for sharing
		/// within this result.
		/// </summary>
		private readonly IReadOnlyList<string> _sharedUserSubjectKeyIdentifiers;

		/// <summary>
		/// A value indicating if the credential is shared with the service.
		/// </summary>
		private readonly bool _isSharedWithService;

		/// <summary>
		/// A value indicating if usages should be dynamically propagated or stay bound during asset discovery.
		/// </summary>
		private readonly bool _propagateUsages;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CredentialShareInputResult"/> class.
		/// </summary>
		/// <param name="sharedUserSubjectKeyIdentifiers">The credential user subject key identifiers share collection.</param>
		/// <param name="isSharedWithService">A value indicating if the credential is to be shared with the service.</param>
		/// <param name="propagateUsages">A value indicating if the usages should be dynamically propagated.</param>
		internal CredentialShareInputResult(IReadOnlyList<string> sharedUserSubjectKeyIdentifiers, bool isSharedWithService, bool propagateUsages)
		{
			// The list is stored as given, so if the caller changes it afterwards, this result
			// shows the change.
			_sharedUserSubjectKeyIdentifiers = sharedUserSubjectKeyIdentifiers;
			_isSharedWithService = isSharedWithService;
			_propagateUsages = propagateUsages;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets a value indicating if the credential has been allowed to be shared with the service user.
		/// </summary>
		internal bool IsSharedWithService
		{
			get { return _isSharedWithService; }
		}

		/// <summary>
		/// Gets a value indicating if the usages should be dynamically propagated.
		/// </summary>
		internal bool PropagateUsages
		{
			get { return _propagateUsages; }
		}

		/// <summary>
		/// Gets the collection of user subject key identifiers that are shared together with this result.
		/// </summary>
		internal IReadOnlyList<string> SharedUserSubjectKeyIdentifiers
		{
			get { return _sharedUserSubjectKeyIdentifiers; }
		}

		#endregion Properties
	}
}
