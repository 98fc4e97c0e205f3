/*
 * Encrypts credentials to the console certificate and caches each result for the encrypter's
 * lifetime. The certificate is fetched once at construction and disposed with the encrypter, so
 * the encrypter cannot be used after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.BusinessObjects.Security;

namespace MELRERO.Deployment.Protect
{
	internal sealed class ServiceCredentialEncrypter : IDisposable
	{
		private readonly X509Certificate2 _consoleCertificate;
		private readonly Dictionary<Credential, EnvelopedCmsCredential> _encryptedCredentials = new Dictionary<Credential, EnvelopedCmsCredential>(new CredentialComparer());

		internal ServiceCredentialEncrypter()
		{
			_consoleCertificate = ConsoleCertificateManager.FindConsoleCertificate();
		}

		public void Dispose()
		{
			_consoleCertificate.Dispose();
		}

		internal EnvelopedCmsCredential EncryptRescanCredentials(Credential credential)
		{
			EnvelopedCmsCredential encryptedCredential;
			// A null credential throws here because Dictionary rejects null keys, which is why
			// callers test for null first.
			if (_encryptedCredentials.TryGetValue(credential, out encryptedCredential))
			{
				return encryptedCredential;
			}
			else
			{
				encryptedCredential = EncryptedCredentialAdapter.ToEnvelopedCmsCredential(credential, _consoleCertificate);
				_encryptedCredentials[credential] = encryptedCredential;
				return encryptedCredential;
			}
		}

		/// <summary>
		/// Two credentials count as equal when their user names match ignoring case and their
		/// password bytes match exactly; for example "Admin" and "admin" with the same password
		/// share one encrypted result. The hash uses only the user name, which stays consistent
		/// with Equals.
		/// </summary>
		private sealed class CredentialComparer : IEqualityComparer<Credential>
		{
			public bool Equals(Credential x, Credential y)
			{
				if (ReferenceEquals(x, y))
				{
					return true;
				}
				else if (x is null || y is null)
				{
					return false;
				}
				else
				{
					return string.Equals(x.UserName, y.UserName, StringComparison.OrdinalIgnoreCase)
						&& x.Password.ToByteArray().SequenceEqual(y.Password.ToByteArray());
				}
			}

			public int GetHashCode(Credential obj)
			{
				Argument.NotNull(obj, "obj");
				return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.UserName);
			}
		}
	}
}
