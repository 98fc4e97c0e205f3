/*
 * Callback type taking no arguments and returning nothing, for certificate verification.
 */
namespace AM.Controls
{
	public delegate void VerifyCertificateCallback();
}
