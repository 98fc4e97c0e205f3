/*
 * An operation of kind PropertySet that records one property write: the branch name, the branch
 * name on the agent, the path, the value and a cookie.
 */
namespace ValroTro.Aom.BranchManagement.ApplicationOperations
{
	[System.Serializable()]
	public class PropertySetOperation : OperationBase
	{
		public readonly string BranchName;
		public readonly string BranchNameOnAgent;
		public readonly string Path;
		public readonly string Value;
		/// <summary>
		/// Unlike the other fields, Cookie is not readonly, so it can be replaced after
		/// construction.
		/// </summary>
		public string Cookie;

		public PropertySetOperation(string branchName, string branchNameOnAgent, string path, string value, string cookie)
			: base(Operation.PropertySet)
		{
			BranchName = branchName;
			BranchNameOnAgent = branchNameOnAgent;
			Path = path;
			Value = value;
			Cookie = cookie;
		}
	}
}
