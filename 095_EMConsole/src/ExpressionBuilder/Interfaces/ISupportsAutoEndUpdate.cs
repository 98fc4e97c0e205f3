namespace EMConsole.ExpressionBuilder.Interfaces
{
	/// <summary>
	///	An interface that is required in order to ensure the begin/end update methods for tree lists
	///	are correctly paired - why? Mainly as a temporary workaround for validation issues.
	/// </summary>	
	public interface ISupportsAutoEndUpdate
	{
		/// <summary>
		/// Every call must be matched by a TreeListEndUpdate call.
		/// </summary>
		void TreeListBeginUpdate();
		void TreeListEndUpdate();
	}
}
