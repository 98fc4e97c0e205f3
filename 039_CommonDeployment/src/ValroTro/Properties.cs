using System;
using System.Reflection;

namespace ValroTro
{

    /// <summary>
    /// This class defines the properties of a product. There is usually a single instance of it
    /// that is built and committed to SCM.
    /// </summary>

    internal static class Properties
    {
        /// <summary>
        /// The Product Identifier
        /// </summary>
        public const string ProductIdentifier = "2019.3";


        /// <summary>
        /// The  full public product name of the product.
        /// </summary>
        public const string ProductName = "Quamenia Core Libraries 2019.3";


        /// <summary>
        /// The short name of the company
        /// </summary>
        public const string CompanyNameShort = "Quamenia";


        /// <summary>
        /// The long name of the company.
        /// </summary>
        public const string CompanyNameLong = "Quamenia";


        /// <summary>
        /// The company copyright.
        /// </summary>
        public const string CompanyCopyright = "© 2019 Quamenia.";


        /// <summary>
        /// The company splash string
        /// </summary>
        public const string CompanySplash = "© 2019 Quamenia.";


        /// <summary>
        /// The company contact details string.
        /// </summary>
        public const string CompanyContact = "";


        /// <summary>
        /// The company trademarks.
        /// </summary>
        public const string CompanyTrademarks = "";


        /// <summary>
        /// The company URL.
        /// </summary>
        public const string CompanyUrl = "http://www.quamenia.com/";

        /// <summary>
        /// The version of the DLL as a dotted quad suitable for loading into the assembly information section of the class.
        /// </summary>
        public const string AssemblyVersion = "15.0.0.0";

        /// <summary>
        /// The product version as a dotted quad.
        /// </summary>
        public const string Version = "15.0.154.0";

        /// <summary>
        /// The current version comma which is mainly used to flag things like the EULA text font setting.
        /// </summary>
        public const string VersionComma = "15,0,154,0";

    } // end of class Properties.
} // end of ValroTro namespace.
