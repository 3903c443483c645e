/*
 * Sets out the convertor's two paths. Null, DBNull and empty text all count as missing and return
 * each type's default. Any other value is converted, and text that is malformed or too large
 * throws instead of falling back to a default.
 */
using System;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class ValueConvertorTests
    {
        [Fact]
        public void NullDbNullAndEmptyText_FallBackToDefaults_OtherValuesConvert()
        {
            ValueConvertor convertor = new ValueConvertor();

            Assert.True(convertor.CheckIsNull(DBNull.Value));
            Assert.True(convertor.CheckIsNull(null));
            Assert.True(convertor.CheckIsNull(""));
            // Zero is a real value, not a missing one.
            Assert.False(convertor.CheckIsNull(0));

            Assert.Equal(0, convertor.GetInt32Value(DBNull.Value));
            Assert.Equal(0L, convertor.GetLongValue(""));
            Assert.Equal(0.0, convertor.GetDoubleValue(null));
            Assert.Equal(string.Empty, convertor.GetStringValue(DBNull.Value));
            Assert.Equal(0m, convertor.GetDecimalValue(""));
            Assert.False(convertor.GetBooleanValue(DBNull.Value));
            // The char default is a space, not the null character.
            Assert.Equal(' ', convertor.GetCharValue(""));
            Assert.Equal(DateTime.MinValue, convertor.GetDateTimeValue(DBNull.Value));

            Assert.Equal(42, convertor.GetInt32Value("42"));
            Assert.Equal(9000000000L, convertor.GetLongValue("9000000000"));
            Assert.Equal(2.5, convertor.GetDoubleValue("2.5"));
            // A double input converts to the matching decimal.
            Assert.Equal(7.25m, convertor.GetDecimalValue(7.25));
            Assert.Equal("12", convertor.GetStringValue(12));
            Assert.True(convertor.GetBooleanValue("True"));
            // The number 1 reads as true, as well as the text "True".
            Assert.True(convertor.GetBooleanValue(1));
            Assert.Equal('Y', convertor.GetCharValue("Y"));
            // Date text parses to midnight of that day.
            Assert.Equal(new DateTime(2026, 3, 5), convertor.GetDateTimeValue("2026-03-05"));
        }

        [Fact]
        public void TextThatIsNotANumberOrABoolean_Throws()
        {
            ValueConvertor convertor = new ValueConvertor();

            Assert.Throws<FormatException>(() => convertor.GetInt32Value("abc"));
            // 3000000000 is above the Int32 maximum of 2147483647, so it overflows rather than
            // failing the format check.
            Assert.Throws<OverflowException>(() => convertor.GetInt32Value("3000000000"));
            // "yes" is not read as a boolean and throws.
            Assert.Throws<FormatException>(() => convertor.GetBooleanValue("yes"));
        }
    }
}
