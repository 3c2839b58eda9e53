/*
 * Turns loosely typed values from controls and data rows into strings, numbers, chars, dates and
 * booleans. It also converts between Gregorian dates and Bikram Sambat (BS) dates from a table of
 * month lengths. ToString is the base: the text conversions start from it, so null and DBNull act
 * as empty text. ToInt32, ToInt64 and ToBoolean go through ToDecimal. Both Nepali methods count
 * days from NepaliStart month by month through NepaliMonthDays, so within the table one undoes the
 * other: FromNepaliDate(ToNepaliDate(d)) gives d.Date.
 */
using System;
using System.Globalization;

namespace GeneralClass
{
    /// <summary>
    /// Converts the values that controls and data rows hold. Null, DBNull, empty or unparsable
    /// values give "", 0, '\0', DateTime.MinValue or false.
    /// </summary>
    public static class BrironexConvert
    {
        #region Plain values

        public static string ToString(object value)
        {
            // DBNull.Value is the single DBNull instance, so a reference comparison is enough to
            // catch it.
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public static int ToInt32(object value)
        {
            // The decimal cast cuts toward zero, so "12.7" gives 12 and "-3.9" gives -3; a value
            // outside the int range throws OverflowException instead of giving 0.
            return (int)ToDecimal(value);
        }

        public static long ToInt64(object value)
        {
            return (long)ToDecimal(value);
        }

        public static decimal ToDecimal(object value)
        {
            decimal result;
            // Numbers and bools convert directly, so true gives 1. An IConvertible with no decimal
            // form throws inside Convert.ToDecimal and gives 0 through the catch: a DateTime or a
            // char throws InvalidCastException, and double.NaN throws OverflowException.
            if (value is IConvertible && !(value is string) && !(value is DBNull))
            {
                try { return Convert.ToDecimal(value); }
                catch (Exception) { return 0; }
            }
            // Strings and other objects are parsed from their text with NumberStyles.Any in the
            // current culture. In an en-US culture "1,234.50" gives 1234.50 and "(5)" gives -5.
            // Text that does not parse gives 0.
            return decimal.TryParse(ToString(value), NumberStyles.Any, CultureInfo.CurrentCulture, out result) ? result : 0;
        }

        public static char ToChar(object value)
        {
            string text = ToString(value);
            // Only the first character is kept, so "Yes" gives 'Y'; empty text gives '\0'.
            return text.Length > 0 ? text[0] : '\0';
        }

        public static DateTime ToDateTime(object value)
        {
            DateTime result;
            if (value is DateTime) { return (DateTime)value; }
            // Text is parsed in the current culture; an unparsable or empty value gives
            // DateTime.MinValue.
            return DateTime.TryParse(ToString(value), out result) ? result : DateTime.MinValue;
        }

        public static bool ToBoolean(object value)
        {
            bool result;
            if (value is bool) { return (bool)value; }
            string text = ToString(value);
            // bool.TryParse takes "True" or "false" in any case.
            if (bool.TryParse(text, out result)) { return result; }
            // Any other text counts as true when it parses to a non-zero number. "1" and "2.5"
            // give true; "0", "abc" and "" give false.
            return ToDecimal(text) != 0;
        }

        /// <summary>
        /// The decimals of the system number format: "0.00" gives 2, "0.000" 3, "0.0000" 4.
        /// </summary>
        public static int GetQtyDecimal()
        {
            // A null format falls back to "", which has no point and gives 0.
            string strFormat = SystemClass.General.objSystemDef.NumberFormat ?? "";
            int intPoint = strFormat.IndexOf('.');
            // Every character after the first point is counted. For "0.000" the point is at index
            // 1, so 5 - 1 - 1 gives 3.
            return intPoint < 0 ? 0 : strFormat.Length - intPoint - 1;
        }

        #endregion

        #region Nepali (Bikram Sambat) dates

        /// <summary>The first day of the table, BS 2000/01/01.</summary>
        private static readonly DateTime NepaliStart = new DateTime(1943, 4, 14);
        /// <summary>
        /// Row 0 of NepaliMonthDays is this BS year, and row y is year 2000 + y.
        /// </summary>
        private const int NepaliFirstYear = 2000;

        /// <summary>The days of the twelve months of each BS year from 2000.</summary>
        private static readonly int[,] NepaliMonthDays =
        {
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2000
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2001
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2002
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2003
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2004
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2005
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2006
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2007
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 29, 31 }, // 2008
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2009
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2010
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2011
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 30, 30 }, // 2012
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2013
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2014
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2015
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 30, 30 }, // 2016
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2017
            { 31, 32, 31, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2018
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2019
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2020
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2021
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 30 }, // 2022
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2023
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2024
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2025
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2026
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2027
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2028
            { 31, 31, 32, 31, 32, 30, 30, 29, 30, 29, 30, 30 }, // 2029
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2030
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2031
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2032
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2033
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2034
            { 30, 32, 31, 32, 31, 31, 29, 30, 30, 29, 29, 31 }, // 2035
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2036
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2037
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2038
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 30, 30 }, // 2039
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2040
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2041
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2042
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 30, 30 }, // 2043
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2044
            { 31, 32, 31, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2045
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2046
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2047
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2048
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 30 }, // 2049
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2050
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2051
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2052
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 30 }, // 2053
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2054
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2055
            { 31, 31, 32, 31, 32, 30, 30, 29, 30, 29, 30, 30 }, // 2056
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2057
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2058
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2059
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2060
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2061
            { 30, 32, 31, 32, 31, 31, 29, 30, 29, 30, 29, 31 }, // 2062
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2063
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2064
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2065
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 29, 31 }, // 2066
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2067
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2068
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2069
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 30, 30 }, // 2070
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2071
            { 31, 32, 31, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2072
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2073
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2074
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2075
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 30 }, // 2076
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2077
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2078
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2079
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 30 }, // 2080
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2081
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2082
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2083
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2084
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2085
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2086
            { 31, 31, 32, 31, 31, 31, 30, 30, 29, 30, 30, 30 }, // 2087
            { 30, 31, 32, 32, 30, 31, 30, 30, 29, 30, 30, 30 }, // 2088
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 30, 30 }, // 2089
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 30, 30 }, // 2090
        };

        /// <summary>
        /// The BS date as "yyyy/MM/dd"; "" for a date outside the table.
        /// </summary>
        public static string ToNepaliDate(DateTime date)
        {
            // Both sides are at midnight, so the time of day is ignored and intDays is a whole day
            // count from NepaliStart.
            int intDays = (date.Date - NepaliStart).Days;
            // A date before the table's first day gives empty text.
            if (intDays < 0) { return ""; }
            // GetLength(0) is the number of year rows. The loops walk the months in order and stop
            // at the month that still holds the remaining days.
            for (int y = 0; y < NepaliMonthDays.GetLength(0); y++)
            {
                for (int m = 0; m < 12; m++)
                {
                    // intDays is a zero-based day within month m, so the day printed is intDays +
                    // 1. A date 30 days after NepaliStart fails 30 < 30 in month 1 (30 days),
                    // drops to 0, and gives month 2, day 1.
                    if (intDays < NepaliMonthDays[y, m])
                    {
                        return string.Format("{0:0000}/{1:00}/{2:00}", NepaliFirstYear + y, m + 1, intDays + 1);
                    }
                    intDays -= NepaliMonthDays[y, m];
                }
            }
            // Reached only when the date lies past the last month of the table.
            return "";
        }

        /// <summary>
        /// The Gregorian date of a BS "yyyy/MM/dd" text, or DBNull.Value when the text is no BS
        /// date that the table covers.
        /// </summary>
        public static object FromNepaliDate(string text)
        {
            // Either '/' or '-' separates the parts, so "yyyy-MM-dd" text is read too. Null
            // becomes "", which splits into one part and gives DBNull.
            string[] parts = ToString(text).Split('/', '-');
            int y, m, d;
            if (parts.Length != 3 || !int.TryParse(parts[0], out y) || !int.TryParse(parts[1], out m) || !int.TryParse(parts[2], out d)) { return DBNull.Value; }
            // The year becomes a row index of NepaliMonthDays before the range check.
            y -= NepaliFirstYear;
            // The day is checked against that month's own length from the table, so day 32 is
            // accepted only in a month that has 32 days.
            if (y < 0 || y >= NepaliMonthDays.GetLength(0) || m < 1 || m > 12 || d < 1 || d > NepaliMonthDays[y, m - 1]) { return DBNull.Value; }
            int intDays = d - 1;
            // Adds every whole month before the target, y * 12 + m - 1 of them, taking month i
            // from row i / 12 and column i % 12. For year 2001, month 1, day 1 this sums the
            // twelve months of row 0.
            for (int i = 0; i < y * 12 + m - 1; i++)
            {
                intDays += NepaliMonthDays[i / 12, i % 12];
            }
            // The result is boxed, so a caller must check for DBNull.Value before casting to
            // DateTime.
            return NepaliStart.AddDays(intDays);
        }

        #endregion
    }
}
