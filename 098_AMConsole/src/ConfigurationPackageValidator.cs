/*
 * Reads a configuration package from a stream into a short-lived Application and classifies it by
 * the product key in the manifest that the read produced. Any exception during reading or checking
 * yields Invalid.
 */
using AM.ObjectModel;
using Common.Deployment;
using System;
using System.IO;
using Application = AM.ObjectModel.Application;

namespace AMConsole
{
    public static class ConfigurationPackageValidator
    {
        public static ACConfigurationType Validate(Stream configurationDataStream)
        {
            try
            {
                var packageManager = new PackageManager();
                using (var application = new Application())
                {
                    // Only the package manager's manifest is used after the application is
                    // disposed.
                    packageManager.ReadPackage(configurationDataStream, application);
                }
                return ConfigurationPackageManifest.ValidateManifest(packageManager.Manifest);
            }
            catch (Exception)
            {
                return ACConfigurationType.Invalid;
            }
        }
    }
}
