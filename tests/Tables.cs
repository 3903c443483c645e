using System;
using System.Data;
using System.Linq;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    /// <summary>
    /// Builds made-up result tables the way the service hands them to a convertor.
    /// </summary>
    internal static class Tables
    {
        /// <summary>
        /// One row per array; each column takes the type of its first value that is not null
        /// (text when there is none).
        /// </summary>
        public static DataTable Make(string columns, params object[][] rows)
        {
            DataTable table = new DataTable();
            string[] names = columns.Split(',');
            for (int i = 0; i < names.Length; i++)
            {
                object sample = rows.Select(r => r[i]).FirstOrDefault(v => v != null && v != DBNull.Value);
                table.Columns.Add(names[i].Trim(), sample == null ? typeof(string) : sample.GetType());
            }
            foreach (object[] row in rows)
            {
                table.Rows.Add(row.Select(v => v ?? DBNull.Value).ToArray());
            }
            return table;
        }

        /// <summary>
        /// A wide table of text columns; each row names only the cells it fills, as name/value
        /// pairs, and leaves the others DBNull.
        /// </summary>
        public static DataTable Wide(string columns, params object[][] rows)
        {
            DataTable table = new DataTable();
            foreach (string name in columns.Split(','))
            {
                table.Columns.Add(name.Trim());
            }
            foreach (object[] pairs in rows)
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < pairs.Length; i += 2)
                {
                    row[(string)pairs[i]] = pairs[i + 1];
                }
                table.Rows.Add(row);
            }
            return table;
        }

        public static DataSet Set(params DataTable[] tables)
        {
            DataSet set = new DataSet();
            set.Tables.AddRange(tables);
            return set;
        }
    }
}
