/*
 * Copies an int array into a list, sorts it ascending and joins the values with commas, formatting
 * each value in the current culture. A null or empty array yields an empty string.
 */
using System;
using System.Collections.Generic;

namespace AMConsole.Helper_Classes
{
    public static class ArraySorter
    {
        public static string SortAscendingValuesToString(int[] inArr)
        {
            var outputStr = string.Empty;

            if (inArr != null && inArr.Length != 0)
            {
                var listToSort = new List<int>();
                foreach (var item in inArr)
                {
                    listToSort.Add(item);
                }

                listToSort.Sort();

                foreach (var item in listToSort)
                {
                    outputStr += item.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    outputStr += ",";
                }

                // Drops the trailing comma: for {3,1,2} the loop builds "1,2,3," and this line
                // leaves "1,2,3".
                outputStr = outputStr.Substring(0, outputStr.Length - 1); 
            }

            return outputStr;
        }
    }
}
