/*
 * Null-tolerant conversion helpers the convertor classes use to read DataRow cells. Each getter
 * first asks CheckIsNull and, on true, returns a fixed default without converting. Otherwise it
 * defers to the matching System.Convert method, which can still throw for text it cannot parse.
 */
using System;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class ValueConvertor
    {
        /// <summary>
        /// Treats DBNull, null and any value whose text form is empty as null. Whitespace such as "
        /// " does not count, so GetInt32Value(" ") throws FormatException.
        /// </summary>
        public bool CheckIsNull(object obj)
        {
            if (obj == DBNull.Value)
            {
                return true;
            }
            else if (string.IsNullOrEmpty(Convert.ToString(obj)))
            {
                return true;
            }
            else if (obj == null)
            {
                return true;
            }
            return false;

        }

        public Int32 GetInt32Value(object obj)
        {
            if (CheckIsNull(obj))
            {
                return 0;
            }
            else
            {
                // Convert.ToInt32 rounds a fractional number to the nearest integer with ties to
                // even, so 2.5 gives 2. It throws OverflowException outside Int32's range.
                return Convert.ToInt32(obj);
            }
        }

        public Int64 GetLongValue(object obj)
        {
            if (CheckIsNull(obj))
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(obj);
            }
        }

        public Double GetDoubleValue(object obj)
        {
            if (CheckIsNull(obj))
            {
                return 0.0;
            }
            else
            {
                return Convert.ToDouble(obj);
            }
        }

        public String GetStringValue(object obj)
        {
            if (CheckIsNull(obj))
            {
                return string.Empty;
            }
            else
            {
                return Convert.ToString(obj);
            }
        }

        public Decimal GetDecimalValue(object obj)
        {
            if (CheckIsNull(obj))
            {
                return 0;
            }
            else
            {
                return Convert.ToDecimal(obj);
            }
        }

        public Boolean GetBooleanValue(object obj)
        {
            if (CheckIsNull(obj))
            {
                return false;
            }
            else
            {
                // A string converts only if it reads "True" or "False", ignoring case. A number is
                // true when nonzero.
                return Convert.ToBoolean(obj);
            }
        }

        public Char GetCharValue(object obj)
        {
            if (CheckIsNull(obj))
            {
                return ' ';
            }
            else
            {
                // String input must be exactly one character long, or Convert.ToChar throws
                // FormatException.
                return Convert.ToChar(obj);
            }
        }

        public DateTime GetDateTimeValue(object obj)
        {
            if (CheckIsNull(obj))
            {
                // The default is 01/01/0001 at midnight, which callers then format as a real date
                // rather than showing a blank.
                return new DateTime();
            }
            else
            {
                return Convert.ToDateTime(obj);
            }
        }
    }
}
