namespace MELRERO.Services.Import
{
	/// <summary>
	/// Represents a strongly typed batch of status dtos.
	/// </summary>
	/// <typeparam name="TEntityResult">The type of the entity result.</typeparam>
	public sealed class StatusResultBatch<TEntityResult>
	{
		/// <summary>
		/// Null until it is assigned; nothing here creates a default array.
		/// </summary>
		private TEntityResult[] _results;

		/// <summary>
		/// Gets or sets the status results.
		/// </summary>
		public TEntityResult[] Results
		{
			get { return _results; }
			set { _results = value; }
		}
	}
}
