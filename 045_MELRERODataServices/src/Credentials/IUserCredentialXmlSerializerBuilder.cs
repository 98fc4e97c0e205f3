/*
 * Factory contract that produces an IUserCredentialXmlSerializer through Build.
 */
namespace MELRERO.Data.Services.Credentials
{
	public interface IUserCredentialXmlSerializerBuilder
	{
		IUserCredentialXmlSerializer Build();
	}
}
