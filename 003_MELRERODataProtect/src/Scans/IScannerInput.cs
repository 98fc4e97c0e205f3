namespace MELRERO.Data.Protect.Scans
{
    public interface IScannerInput
    {
        /// <summary>
        /// The id and name that identify a scanner input.
        /// </summary>
        int Id { get; }

        string Name { get; }
    } //End interface IScannerInput
} //End namespace Scans
