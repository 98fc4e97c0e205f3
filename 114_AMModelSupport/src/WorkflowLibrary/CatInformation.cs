using System;
using System.Collections.Generic;
using System.Globalization;
using ComCat;

namespace WorkflowLibrary.Utilities.Com
{
    /// <summary>
    /// Reads the machine's component categories through the system's component category manager
    /// (ICatInformation): finds a category by its description and lists the classes that
    /// implement categories. The manager is created on first use.
    /// </summary>
    public class CatInformation
    {
        private static readonly Guid CLSID_StdComponentCategoriesMgr = new Guid("0002E005-0000-0000-C000-000000000046");

        private ICatInformation m_catInformation;

        private ICatInformation Manager
        {
            get
            {
                if (m_catInformation == null)
                {
                    Type managerType = Type.GetTypeFromCLSID(CLSID_StdComponentCategoriesMgr, true);
                    m_catInformation = (ICatInformation)Activator.CreateInstance(managerType);
                }
                return m_catInformation;
            }
        }

        /// <summary>
        /// The id of the category whose description is the given name (case ignored), or null
        /// when none is registered.
        /// </summary>
        public Guid? FindCatIdWithName(string name)
        {
            IEnumCATEGORYINFO categories = Manager.EnumCategories((uint)CultureInfo.CurrentCulture.LCID);
            CATEGORYINFO info;
            while (categories.Next(1, out info) == 1)
            {
                if (string.Equals(DescriptionOf(info), name, StringComparison.OrdinalIgnoreCase))
                {
                    return info.catid;
                }
            }
            return null;
        }

        /// <summary>
        /// The classes that implement all the given categories, whatever categories they require.
        /// </summary>
        public IEnumerable<Guid> GetClassesofImplCategories(Guid[] categoryIds)
        {
            var result = new List<Guid>();
            // (ULONG)-1 required categories: classes are not filtered on what they require.
            IEnumGUID classes = Manager.RemoteEnumClassesOfCategories((uint)categoryIds.Length, categoryIds, uint.MaxValue, null);
            Guid clsid;
            while (classes.Next(1, out clsid) == 1)
            {
                result.Add(clsid);
            }
            return result;
        }

        private static string DescriptionOf(CATEGORYINFO info)
        {
            if (info.szDescription == null)
            {
                return string.Empty;
            }
            var chars = new List<char>();
            foreach (ushort c in info.szDescription)
            {
                if (c == 0) break;
                chars.Add((char)c);
            }
            return new string(chars.ToArray());
        }
    }
}
