/*
 * Holds the fields of one application-control event as plain serializable text and numbers, with
 * no logic beyond building a readable one-line dump of every field through ToString.
 */
namespace AMConsole.Models
{
    using System;

    [Serializable]
    public sealed class ACEventDataModel
    {
        public string ClientName { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// The only non-string field; it is stored as a 16-bit signed number.
        /// </summary>
        public short EventId { get; set; }
        public string FileDescription { get; set; }
        public string FileHash { get; set; }
        public string FileOwner { get; set; }
        public string FileVersion { get; set; }
        public string MachineName { get; set; }
        public string EnvironmentVariablePath { get; set; }
        public string KnownFolderIdPath { get; set; }
        public string ParentProcess { get; set; }
        public string Path { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string RuleName { get; set; }
        public string UserName { get; set; }
        public string Vendor { get; set; }
        public string WindowsInstallerFile { get; set; }
        public string WindowsInstallerVendor { get; set; }

        /// <summary>
        /// Overrides ToString to return formatted string.
        /// </summary>
        /// <returns>Formatted string.</returns>
        public override string ToString()
        {
            // The first four values go through string.Format and the rest are appended one by one,
            // so every property shows as "Label: value" joined by ", ". A null property prints as
            // empty text in either part. Some labels are shortened (FileDesc, EnvVarPath) and
            // differ from the property names.
            return string.Format("ClientName: {0}, CompanyName: {1}, EventId: {2}, FileDesc: {3}, ",
                this.ClientName, this.CompanyName, this.EventId, this.FileDescription) +
                "FileHash: " + this.FileHash +
                ", FileOwner: " + this.FileOwner +
                ", FileVersion: " + this.FileVersion +
                ", MachineName: " + this.MachineName +
                ", EnvVarPath: " + this.EnvironmentVariablePath +
                ", KnownFolderIdPath: " + this.KnownFolderIdPath +
                ", ParentProcess: " + this.ParentProcess +
                ", Path: " + this.Path +
                ", ProductName: " + this.ProductName +
                ", ProductVresion: " + this.ProductVersion +
                ", RuleName: " + this.RuleName +
                ", UserName: " + this.UserName +
                ", Vendor: " + this.Vendor +
                ", WindowsInstallerFile: " + this.WindowsInstallerFile +
                ", WindowsInstallerVendor: " + this.WindowsInstallerVendor;
        }
    }
}
