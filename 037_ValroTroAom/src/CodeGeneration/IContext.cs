namespace ValroTro.Aom.CodeGeneration
{
	/// <summary>
	/// The context object handed to each ICodeGenerator.Generate call.
	/// </summary>
	public interface IContext
	{
		/// <summary>
		/// Call this function to do any pre-translation initialization required.
		/// </summary>
		void Initialize();
	}
}
