namespace MELRERO.CustomPatch
{
    /// <summary>
    /// Read-only view over a Data.FileCheck for grid binding; every property reads straight
    /// through, so edits to the wrapped check show up here.
    /// </summary>
    public sealed class FileCheckItem : BusinessObjects.UniqueObject
    {
        private readonly Data.FileCheck _fileCheck;

        public FileCheckItem(Data.FileCheck fileCheck)
        {
            Core.Argument.NotNull(fileCheck, "fileCheck");

            _fileCheck = fileCheck;
        }

        public Data.FileCheck FileCheck { get { return _fileCheck; } }
        public string Location { get { return _fileCheck.Location; } }
        public string Name { get { return _fileCheck.FileName; } }
        public string TypeDescription { get { return Data.FileCheck.GetFileCheckTypeDescription(_fileCheck.CheckType); } }
        public string Version { get { return _fileCheck.Version; } }
    }
}
