/*
 * Score bounds for each severity band: None 0.0, Low 0.1–3.9, Medium 4.0–6.9, High 7.0–8.9,
 * Critical 9.0–10.0. For example, 8.9 counts as High.
 */
namespace MELRERO.Data.CatalogData
{
    public static class CveScores
    {
        public const double CriticalMaximum = 10.0;
        public const double CriticalMinimum = 9.0;
        public const double HighMaximum = 8.9;
        public const double HighMinimum = 7.0;
        public const double LowMaximum = 3.9;
        public const double LowMinimum = 0.1;
        public const double MediumMaximum = 6.9;
        public const double MediumMinimum = 4.0;
        public const double None = 0.0;
    }
}
