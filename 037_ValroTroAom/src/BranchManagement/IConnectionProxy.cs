/*
 * Contract for a transport to an agent. Connect turns ConnectionParameters into a
 * ConnectionContext, and every later call takes that context: property get and set by branch, path
 * and cookie, scheduling, querying and cancelling tasks by guid, and cookie queries. Disconnect
 * also returns a context. Supports checks a set of agent identities, GetConnectionParameters
 * builds parameters from a connection string, and the UI and command-line credential prompts share
 * one signature.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics.CodeAnalysis;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Tasks;

namespace ValroTro.Aom.BranchManagement
{
	public interface IConnectionProxy
	{
		bool		Supports(AgentIdentity[] identities);
		void		DisposeHelper();
		ConnectionContext Connect(ConnectionParameters connectionParameters);
		ConnectionContext Disconnect(ConnectionContext context);
		string		DoGetPropertyEx(ConnectionContext context, string branchName, string path, string cookie);
		string		DoSetProperty(ConnectionContext context, string branchName, string path, string xml, string cookie);
		string		ScheduleTask(ConnectionContext context, string taskXml);
		string		QueryTask(ConnectionContext context, string guid, int requestedSlice);
		string		CancelTask(ConnectionContext context, string guid);
		CredentialsResult PromptForCredentialsUI(string targetServer, int flags, string userName, string domain);
		string		QueryCookie(ConnectionContext context, string branchName);
		ConnectionParameters GetConnectionParameters(string connectionString);
		CredentialsResult PromptForCredentialsCmd(string targetServer, int flags, string userName, string domain);
	}
}
