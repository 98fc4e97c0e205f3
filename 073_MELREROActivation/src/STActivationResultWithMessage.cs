/*
 * Carries the outcome of a license activation: a message, an error number, a connection error
 * category and the keys that failed. Factory methods turn connection and licensing exceptions into
 * these values. Success is a null message with ErrorNumber.Success and no connection error, and
 * callers test ErrorMessage against null to choose the error or commit path.
 */
namespace MELRERO.Activation
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;

	using MELRERO.Licensing.Common;
	using MELRERO.UI.Controllers;

	internal sealed class STActivationResultWithMessage
	{
		private readonly STLicensingConnectionError _connectionError;
		private readonly IReadOnlyCollection<string> _erroredKeys;
		private readonly string _errorMessage;
		private readonly ErrorNumber _errorNumber;

		internal STActivationResultWithMessage(string errorMessage, ErrorNumber errorNumber, STLicensingConnectionError connectionError, IReadOnlyCollection<string> erroredKeys)
		{
			_erroredKeys = erroredKeys;
			_errorMessage = errorMessage;
			_errorNumber = errorNumber;
			_connectionError = connectionError;
		}

		/// <summary>
		/// Without keys the list is empty rather than null, so callers can read Count or join on it
		/// directly.
		/// </summary>
		internal STActivationResultWithMessage(string errorMessage, ErrorNumber errorNumber, STLicensingConnectionError connectionError) : this(errorMessage, errorNumber, connectionError, Array.Empty<string>())
		{
		}

		internal STLicensingConnectionError ConnectionError => _connectionError;

		public IReadOnlyCollection<string> ErroredKeys => _erroredKeys;

		internal string ErrorMessage => _errorMessage;

		internal ErrorNumber ErrorNumber => _errorNumber;

		internal static STActivationResultWithMessage CreateError(ConnectionException ex)
		{
			return new STActivationResultWithMessage(ex.Message, ErrorNumber.Invalid, STLicensingConnectionError.Unknown);
		}

		internal static STActivationResultWithMessage CreateError(LicensingException ex, IReadOnlyCollection<string> activationKeys)
		{
			// Invalid is split by cause: a timeout inner exception becomes ConnectionTimeout with
			// its localized text, and anything else becomes Unknown with the exception's own
			// message.
			if (ex.ErrorNumber == ErrorNumber.Invalid)
			{
				if (ex.InnerException is TimeoutException)
				{
					return new STActivationResultWithMessage(STLicensingConnectionError.ConnectionTimeout.ToLocalizedString(), ex.ErrorNumber, STLicensingConnectionError.ConnectionTimeout, activationKeys);
				}

				return new STActivationResultWithMessage(ex.Message, ex.ErrorNumber, STLicensingConnectionError.Unknown, activationKeys);
			}

			// Any other number keeps connection error None, so the error number drives the shown
			// text; with no localized text for it, the server-error resource is formatted with the
			// number.
			string message = ex.ErrorNumber.ToLocalizedString() ?? string.Format(CultureInfo.CurrentCulture, Properties.Resources.ActivationServerError_1, ex.ErrorNumber);
			return new STActivationResultWithMessage(message, ex.ErrorNumber, STLicensingConnectionError.None, activationKeys);
		}

		internal static STActivationResultWithMessage CreateSuccess()
		{
			// The null message is what marks success; any non-null message sends the form down the
			// error path.
			return new STActivationResultWithMessage(null, ErrorNumber.Success, STLicensingConnectionError.None);
		}
	}
}
