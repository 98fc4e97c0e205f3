/*
 * Models one activation key as a grid row holding the key, a state, a status text and an
 * expiration date, built either from a bare key or from an ActivationKeyInfo result. The key is
 * fixed at construction and also serves as UniqueId. UpdateActivationKeyInfo recomputes state,
 * status and date together from new info for that key, while SetErrored changes only state and
 * status.
 */
#nullable enable
using System;
using System.Globalization;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Columns;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Licensing.Common;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Activation
{
	internal sealed class STActivationItem : IKeyedType<string>
	{
		private readonly string _key;

		private STActivationState _activationState;
		private string? _expirationDate;
		private ActivationKeyInfo? _keyInfo;
		private string? _status;

		private STActivationItem(ActivationKeyInfo keyInfo)
		{
			// Create calls this only for error-free info, so the update sets Valid or Expired and
			// a date.
			_key = keyInfo.ActivationKey!;

			UpdateActivationKeyInfo(keyInfo);
		}

		private STActivationItem(string key, STActivationState state, string status)
		{
			_key = key;
			_activationState = state;
			_status = status;
		}

		public ActivationKeyInfo? ActivationKeyInfo
		{
			get
			{
				return _keyInfo;
			}
		}

		public STActivationState ActivationState
		{
			get
			{
				return _activationState;
			}
		}

		public string? ExpirationDate
		{
			get
			{
				return _expirationDate;
			}
		}

		public string Key
		{
			get
			{
				return _key;
			}
		}

		public string? StatusInformation
		{
			get
			{
				return _status;
			}
		}

		public string ToAutomationFormat()
		{
			// ExpirationDate and StatusInformation can be null, so all three go to
			// JoinNotNullOrWhiteSpace with a comma and four spaces as the separator.
			return new[] { Key, ExpirationDate, StatusInformation }.JoinNotNullOrWhiteSpace(",    ");
		}

		public string? UniqueId
		{
			get
			{
				return Key;
			}
		}

		internal static STActivationItem Create(string key)
		{
			Argument.NotNullOrEmpty(key, nameof(key));

			return new STActivationItem(key, STActivationState.ActivationRequired, Properties.Resources.ActivationRequired);
		}

		internal static STActivationItem Create(ActivationKeyInfo activationKeyInfo)
		{
			Argument.NotNull(activationKeyInfo, nameof(activationKeyInfo));

			if (activationKeyInfo.Error == ErrorNumber.NoError)
			{
				return new STActivationItem(activationKeyInfo);
			}

			// Shown as needing activation rather than as an error; the info is not stored, so
			// ActivationKeyInfo and ExpirationDate stay null.
			if (activationKeyInfo.Error == ErrorNumber.InvalidOrNonActivatedKey)
			{
				return new STActivationItem(activationKeyInfo.ActivationKey!, STActivationState.ActivationRequired, Properties.Resources.ActivationRequired);
			}

			// Any other error code gives the Error state with the localized error text.
			return new STActivationItem(activationKeyInfo.ActivationKey!, STActivationState.Error, activationKeyInfo.Error.ToLocalizedStringOrDefault());
		}

		internal void SetErrored(string error)
		{
			_activationState = STActivationState.Error;
			_status = error;
		}

		internal void UpdateActivationKeyInfo(ActivationKeyInfo activationKeyInfo)
		{
			Argument.NotNull(activationKeyInfo, nameof(activationKeyInfo));

			// Case-insensitive, so "abc" matches "ABC"; a different key throws before any field
			// changes.
			if (!string.Equals(_key, activationKeyInfo.ActivationKey!, StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Expected key: {0}, Provided key: {1}", _key, activationKeyInfo.ActivationKey));
			}

			_keyInfo = activationKeyInfo;

			if (_keyInfo.Error == ErrorNumber.NoError)
			{
				if (_keyInfo.IsExpired)
				{
					_activationState = STActivationState.Expired;
					_status = string.Format(CultureInfo.CurrentCulture, Properties.Resources.ExpiredSeatCount_1, _keyInfo.SeatCount);
				}
				else
				{
					_activationState = STActivationState.Valid;
					_status = string.Format(CultureInfo.CurrentCulture, Properties.Resources.SeatCount_1, _keyInfo.SeatCount);
				}
			}
			else
			{
				_status = _keyInfo.Error.ToLocalizedStringOrDefault();
				_activationState = STActivationState.Error;
			}

			// Error clears the date; otherwise ExpiresOn is shown in local time as a short date,
			// so an expired key still shows its expiry.
			_expirationDate = _activationState == STActivationState.Error ? null : _keyInfo.ExpiresOn.ToLocalTime().ToGeneralShortDateString();
		}
	}
}
