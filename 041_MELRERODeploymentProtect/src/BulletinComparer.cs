/*
 * Orders patch deployment records by scan machine id, then by the year and number parsed from each
 * bulletin id, ascending or, when the constructor flag is set, descending. A null record sorts
 * before any non-null one. Parse removes "MS", splits on '-' and turns a two-digit year into a
 * full year.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// Compares deployment collection by Bulletin ID.
    /// </summary>
    public sealed class BulletinComparer : IComparer<PatchDeploymentInformation>
    {
        private readonly bool _newestFirst;

        /// <summary>
        /// Initializes a new instance of the <see cref="BulletinComparer"/> class.
        /// </summary>
        /// <param name="newestFirst">if set to <c>true</c> newest bulletins will be sorted first.</param>
        public BulletinComparer(bool newestFirst)
        {
            _newestFirst = newestFirst;
        }

        /// <summary>
        /// Compares the specified patch.
        /// </summary>
        /// <param name="x">The patch.</param>
        /// <param name="y">The other deployment.</param>
        /// <returns>
        ///	The comparison result.
        /// </returns>
        public int Compare(PatchDeploymentInformation x, PatchDeploymentInformation y)
        {
            // Also covers both arguments being null, so two nulls compare equal before the null
            // checks below.
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            var originalMachine = x.ScanMachineId;
            var testMachine = y.ScanMachineId;

            var originalBulletinId = x.PatchBulletinId;
            var testBulletinId = y.PatchBulletinId;

            // The newest-first flag only reverses the bulletin order within one machine; machines
            // are always ordered ascending at the final return.
            if (originalMachine == testMachine)
            {
                int originalYear;
                int originalBulletin;
                Parse(originalBulletinId, out originalYear, out originalBulletin);

                int testYear;
                int testBulletin;
                Parse(testBulletinId, out testYear, out testBulletin);

                if (_newestFirst)
                {
                    if (originalYear != testYear)
                    {
                        // Swapping the operands reverses the order, so 2010 sorts before 2008.
                        return testYear.CompareTo(originalYear);
                    }

                    return testBulletin.CompareTo(originalBulletin);
                }

                if (originalYear != testYear)
                {
                    return originalYear.CompareTo(testYear);
                }

                return originalBulletin.CompareTo(testBulletin);
            }

            return originalMachine.CompareTo(testMachine);
        }

        private static void Parse(string bulletin, out int year, out int bulletinNumber)
        {
            // For example "MS08-067" becomes "08-067", giving the tokens "08" and "067".
            bulletin = bulletin.Replace("MS", string.Empty);

            if (!string.IsNullOrEmpty(bulletin))
            {
                var tokens = bulletin.Split('-');

                if (int.TryParse(tokens[0], out year))
                {
                    // Two-digit years of 96 and above map to the 1900s and lower ones to the
                    // 2000s: "99" gives 1999 and "08" gives 2008.
                    year = ((year >= 96) ? 1900 : 2000) + int.Parse(tokens[0], NumberStyles.Integer, NumberFormatInfo.InvariantInfo);
                }
                else
                {
                    // A year that cannot be parsed becomes 0, which sorts before every real year
                    // in ascending order.
                    year = 0;
                }

                // A missing or non-numeric second token gives bulletin number 0.
                if (tokens.Length <= 1 || !int.TryParse(tokens[1], out bulletinNumber))
                {
                    bulletinNumber = 0;
                }
                return;
            }

            // An id that is empty once "MS" is removed parses as year 0, number 0.
            year = 0;
            bulletinNumber = 0;
        }
    }
}
