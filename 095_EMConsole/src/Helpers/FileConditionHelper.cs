namespace EMConsole.Helpers
{
    using System.Globalization;

    /// <summary>
    /// Helpers that move file-size condition values between bytes and KB, MB or GB, always using
    /// powers of 1024.
    /// </summary>
    public static class FileConditionHelper
    {
        /// <summary>
        /// Used to convert bytes to a different specified unit
        /// </summary>
        /// <param name="val">Val in bytes</param>
        /// <param name="unit">KB, MB, or GB string</param>
        /// <returns></returns>
        public static decimal ConvertBytesToUnitBytes(decimal val, string unit)
        {
            decimal ret = val;

            // Matching is exact and case-sensitive; any other unit string, including null, returns
            // the byte value unchanged. Example: 3145728 with "MB" gives 3.
            switch (unit)
            {
                case "KB":
                    //Converting to KB, divide byte value result by 1024
                    ret = val / 1024;
                    break;
                case "MB":
                    //Converting to MB, divide byte value result by 1024 twice 1048576
                    ret = val / (1024 * 1024);
                    break;
                case "GB":
                    //Converting to GB, divide byte value result by 1024 three times
                    ret = val / (1024 * 1024 * 1024);
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Zero and negative sizes are returned as given without conversion. A measure pair not
        /// handled below, such as converting to the same measure, leaves result at 0, so a positive
        /// size comes back as 0.
        /// </summary>
        public static decimal ConvertFileSize(decimal sizeToConvert, FileSizeMeasure currentMeasure, FileSizeMeasure newMeasure)
        {
            if (sizeToConvert > 0)
            {
                decimal result = 0;

                // Every branch here multiplies when the target is larger and divides when it is
                // smaller, so 2 Byte to KB gives 2048 and 2048 KB to Byte gives 2. Callers depend
                // on this direction, so swapping it changes every stored condition.
                if (currentMeasure == FileSizeMeasure.Byte)
                {
                    switch (newMeasure)
                    {
                        case FileSizeMeasure.KB:
                            //Converting to KB, multiple Byte value by 1024
                            result = sizeToConvert * 1024;
                            break;
                        case FileSizeMeasure.MB:
                            //Converting to MB, multiple Byte value result by 1024 twice 1048576
                            result = sizeToConvert * (1024 * 1024);
                            break;
                        case FileSizeMeasure.GB:
                            //Converting to GB, multiple Byte value result by 1024 three times
                            result = sizeToConvert * (1024 * 1024 * 1024);
                            break;
                        default:
                            break;
                    }
                }
                else if (currentMeasure == FileSizeMeasure.KB)
                {
                    switch (newMeasure)
                    {
                        case FileSizeMeasure.Byte:
                            //Converting to Byte, divide KB value by 1024
                            result = sizeToConvert / 1024;
                            break;
                        case FileSizeMeasure.MB:
                            //Converting to MB, multiple KB value by 1024
                            result = sizeToConvert * 1024;
                            break;
                        case FileSizeMeasure.GB:
                            //Converting to GB, multiple KB value result by 1024 twice 1048576
                            result = sizeToConvert * (1024 * 1024);
                            break;
                        default:
                            break;
                    }
                }
                else if (currentMeasure == FileSizeMeasure.MB)
                {
                    switch (newMeasure)
                    {
                        case FileSizeMeasure.Byte:
                            //Converting to Byte, divide MB value result by 1024 twice 1048576
                            result = sizeToConvert / (1024 * 1024);
                            break;
                        case FileSizeMeasure.KB:
                            //Converting to KB, divide MB value by 1024
                            result = sizeToConvert / 1024;
                            break;
                        case FileSizeMeasure.GB:
                            //Converting to GB, multiply MB value by 1024
                            result = sizeToConvert * 1024;
                            break;
                        default:
                            break;
                    }
                }
                else if (currentMeasure == FileSizeMeasure.GB)
                {
                    switch (newMeasure)
                    {
                        case FileSizeMeasure.Byte:
                            //Converting to Byte, Divide GB value by 1024 three times
                            result = sizeToConvert / (1024 * 1024 * 1024);
                            break;
                        case FileSizeMeasure.KB:
                            //Converting to KB, Divide GB value by 1024 twice 1048576 
                            result = sizeToConvert / (1024 * 1024);
                            break;
                        case FileSizeMeasure.MB:
                            //Converting to MB, divide GB value by 1024
                            result = sizeToConvert / 1024;
                            break;
                        default:
                            break;
                    }
                }

                sizeToConvert = result;
            }

            return sizeToConvert;
        }

        /// <summary>
        /// p selects the source scale as an index: 0 bytes, 1 KB, 2 MB, 3 GB. Any other value
        /// returns an empty string. Example: 1.5 with p 2 gives "1572864".
        /// </summary>
        public static string ConvertToStringAndBytes(decimal fileSize, int p)
        {
            string val = string.Empty;

            switch (p)
            {
                case 0:
                    // The "0" format rounds away the fractional part, and invariant culture keeps
                    // the digits free of group separators whatever the user's locale.
                    val = fileSize.ToString("0", CultureInfo.InvariantCulture);
                    break;
                case 1:
                    //Multiply by 1024
                    fileSize *= 1024;
                    val = fileSize.ToString("0", CultureInfo.InvariantCulture);
                    break;
                case 2:
                    //Multiply by 1024 twice 1048576
                    fileSize *= 1024 * 1024;
                    val = fileSize.ToString("0", CultureInfo.InvariantCulture);
                    break;
                case 3:
                    //Multiply by 1024 three times
                    fileSize *= 1024 * 1024 * 1024;
                    val = fileSize.ToString("0", CultureInfo.InvariantCulture);
                    break;
                default:
                    break;
            }

            return val;
        }

        /// <summary>
        /// The member order matches the p index taken by ConvertToStringAndBytes, so reordering it
        /// shifts that mapping.
        /// </summary>
        public enum FileSizeMeasure
        {
            Byte,
            KB,
            MB,
            GB
        }
    }
}
