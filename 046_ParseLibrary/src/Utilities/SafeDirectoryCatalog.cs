using System;
using System.Linq;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;

namespace ParseLibrary.Utilities
{
    public class SafeDirectoryCatalog : ComposablePartCatalog
    {
        private readonly AggregateCatalog _catalog;

        /// <summary>
        /// Works like a <see cref="DirectoryCatalog"/> but skips the files that cannot be loaded
        /// as assemblies with parts.
        /// </summary>
        /// <param name="directory">The directory.</param>
        public SafeDirectoryCatalog(string directory, Func<string, bool> excludeFilePredicate = null)
        {
            // Searches subfolders recursively; every .dll found is tried unless the predicate
            // excludes it.
            var files = Directory.EnumerateFiles(directory, "*.dll", SearchOption.AllDirectories);

            _catalog = new AggregateCatalog();

            foreach (var file in files)
            {
                if (excludeFilePredicate == null|| !excludeFilePredicate(file))
                {
                    try
                    {
                        var asmCat = new AssemblyCatalog(file);

                        // Assemblies that expose no MEF parts are left out of the aggregate.
                        if (asmCat.Parts.ToList().Count > 0)
                        {
                            _catalog.Catalogs.Add(asmCat);
                        }
                    }
                        
                        // The type load exception indicates that the types contained
                        // in the DLL cannot be imported, but we don't care since
                        // we can't use them anyways.
                    catch (System.Reflection.ReflectionTypeLoadException ex )
                    {
                    }

                        // Handle cases when a native DLL is within the directory
                        // on which the catalog is performed on. We can safely ignore
                        // these errors.
                    catch (System.BadImageFormatException ex)
                    {
                    }
                    catch (System.IO.FileNotFoundException ex)
                    {
                    }
                    catch (System.IO.FileLoadException ex)
                    {
                    }
                }
            }
        }

        /// <summary>Gets the part definitions that are contained in the catalog.</summary>
        /// <returns>
        /// The <see cref="T:System.Linq.IQueryable`1"/> of <see cref="T:ComposablePartDefinition"/> contained in the
        /// catalog.
        /// </returns>
        public override IQueryable<ComposablePartDefinition> Parts
        {
            get
            {
                return this._catalog.Parts;
            }
        }
    }
}
