/*
 * Checks BrironexConvert's conversions: null, DBNull and text that is not a number or date come
 * back as empty text, zero, DateTime.MinValue or false. BS dates convert to and from AD dates
 * inside the conversion table, and dates or text outside that table give an empty string or
 * DBNull.
 */
using System;
using GeneralClass;
using Xunit;

namespace ZenroLor.Tests
{
    /// <summary>
    /// xUnit runs classes of the same collection one after another, so these tests never overlap
    /// with the UI tests.
    /// </summary>
    [Collection("UI")]
    public class ConvertTests
    {
        [Fact]
        public void ConvertersGiveEmptyValuesForNullDBNullAndBadText()
        {
            foreach (object value in new object[] { null, DBNull.Value, "", "-", "abc" })
            {
                // A string comes back unchanged ("", "-", "abc"), while null and DBNull give "".
                Assert.Equal(value as string ?? "", BrironexConvert.ToString(value));
                Assert.Equal(0, BrironexConvert.ToInt32(value));
                Assert.Equal(0L, BrironexConvert.ToInt64(value));
                Assert.Equal(0m, BrironexConvert.ToDecimal(value));
                Assert.Equal(DateTime.MinValue, BrironexConvert.ToDateTime(value));
                Assert.False(BrironexConvert.ToBoolean(value));
            }
            Assert.Equal('\0', BrironexConvert.ToChar(DBNull.Value));
        }

        // Table edges, a year boundary (2080/12/30 - 2081/01/01) and the end of a 29-day month
        // (2083/08/29 - 2083/09/01), as nepali-date-converter 3.4.0 gives them.
        [Theory]
        [InlineData("1943-04-14", "2000/01/01")]
        [InlineData("2024-04-12", "2080/12/30")]
        [InlineData("2024-04-13", "2081/01/01")]
        [InlineData("2026-12-15", "2083/08/29")]
        [InlineData("2026-12-16", "2083/09/01")]
        [InlineData("2034-04-13", "2090/12/30")]
        public void NepaliDateConvertsBothWays(string ad, string bs)
        {
            DateTime date = DateTime.Parse(ad);
            // The added 15 hours show that the time of day is ignored, and FromNepaliDate gives
            // midnight.
            Assert.Equal(bs, BrironexConvert.ToNepaliDate(date.AddHours(15)));
            Assert.Equal(date, BrironexConvert.FromNepaliDate(bs));
        }

        /// <summary>
        /// Each case falls outside the table differently: the day before its first date, a year
        /// past its end, day 30 of a 29-day month, month 13, a missing day, and null.
        /// </summary>
        [Theory]
        [InlineData("1999/12/30")]
        [InlineData("2091/01/01")]
        [InlineData("2083/08/30")]
        [InlineData("2081/13/01")]
        [InlineData("2081/01")]
        [InlineData(null)]
        public void TextThatIsNoBSDateOfTheTableGivesDBNull(string bs)
        {
            Assert.Equal(DBNull.Value, BrironexConvert.FromNepaliDate(bs));
        }

        /// <summary>
        /// One day on either side of the range that the conversion theory covers.
        /// </summary>
        [Theory]
        [InlineData("1943-04-13")]
        [InlineData("2034-04-14")]
        public void DateOutsideTheTableGivesEmptyText(string ad)
        {
            Assert.Equal("", BrironexConvert.ToNepaliDate(DateTime.Parse(ad)));
        }
    }
}
