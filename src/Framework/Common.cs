/*
 * Shared helpers for the client: value conversion, an SQLite access layer, a size-list cache and
 * small grid and editor helpers. SqlHelper opens a new connection for each call and binds its
 * positional arguments to @p0, @p1 and so on, and Query fills a detached DataTable before closing
 * that connection. CacheManager uses Query to fetch each size class's size names once, and the
 * largest size count once, which the grid's S1..Sn size fields are laid out by. ConvertService
 * maps null and DBNull to "" or 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Mono.Data.Sqlite;
using Torvoza.Common;
using Torvoza.Core;

namespace Torvoza.Common
{
    public static class GlobalObject
    {
        /// <summary>The signed-in user.</summary>
        public static string UserID { get; set; }
    }

    public static class ConvertService
    {
        public static string ConvertToString(object value)
        {
            // Both null and DBNull give "", so database values can be compared as strings without
            // a null check.
            return value == null || value is DBNull ? "" : value.ToString();
        }

        public static int ConvertToInt(object value)
        {
            decimal number;
            // The value is parsed as a decimal and then truncated toward zero: "2.9" gives 2,
            // "-1.5" gives -1, and "abc", "" or DBNull give 0. A number past the int range makes
            // the cast throw OverflowException.
            return decimal.TryParse(ConvertToString(value), out number) ? (int)number : 0;
        }
    }

    public static class LanguageManager
    {
        /// <summary>The texts in the code are the Chinese ones shown; no other language is loaded.</summary>
        public static string GetLanguage(string formName, string key, string text)
        {
            // formName and key are not used; the text comes back as given.
            return text;
        }

        public static void GridViewSetCaption(GridView view, string formName, string[] fieldNames, string[] captions)
        {
            for (int i = 0; i < fieldNames.Length; i++)
            {
                var column = view.Columns[fieldNames[i]];
                // Captions are taken by the same index as fieldNames, so captions must be at least
                // as long; field names with no grid column are skipped.
                if (column != null) column.Caption = GetLanguage(formName, fieldNames[i], captions[i]);
            }
        }
    }

    public static class ExceptionHelper
    {
        public static void ShowMessage(string message, string caption, string detail)
        {
            // Only message and caption reach the user; the detail goes to standard error.
            Console.Error.WriteLine(detail);
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public class CommonCustomerEventArgs : CancelEventArgs { }
}

namespace Torvoza.Core
{
    /// <summary>The database: an SQLite file, with values always passed as parameters @p0, @p1...</summary>
    public static class SqlHelper
    {
        public static string DatabaseFile { get; set; }

        public static SqliteConnection Open()
        {
            // Each call opens a separate connection, and the caller owns it and must dispose it.
            var connection = new SqliteConnection("Data Source=" + DatabaseFile);
            connection.Open();
            return connection;
        }

        public static SqliteCommand Command(SqliteConnection connection, string sql, params object[] values)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            // Arguments are named by position, so the SQL must use @p0 for the first argument, @p1
            // for the second and so on. A null becomes DBNull, so SQL sees NULL, and filters
            // written as "@p0 IS NULL OR ..." then match every row.
            for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return command;
        }

        public static DataTable Query(string sql, params object[] values)
        {
            // The connection is closed when Query returns; the filled table does not depend on it.
            using (var connection = Open())
            {
                var table = new DataTable();
                new SqliteDataAdapter(Command(connection, sql, values)).Fill(table);
                return table;
            }
        }
    }

    public static class CacheManager
    {
        /// <summary>
        /// Entries are kept per size class for the life of the process and never refreshed, so
        /// later changes to the Size table are not seen.
        /// </summary>
        private static readonly Dictionary<string, string[]> SizeLists = new Dictionary<string, string[]>();
        private static int _maxSizeCount;

        /// <summary>The size names of a size class, in the order of their grid fields S1..Sn.</summary>
        public static string[] GetGoodsSizeList(string sizeClass)
        {
            string[] sizes;
            if (!SizeLists.TryGetValue(sizeClass, out sizes))
            {
                // The order is by the number after the first character of FieldName, so S10 comes
                // after S9; text order would put S10 between S1 and S2.
                sizes = SqlHelper.Query("SELECT Size FROM Size WHERE Size_Class = @p0 ORDER BY CAST(SUBSTR(FieldName, 2) AS INTEGER)", sizeClass)
                    .AsEnumerable().Select(r => r.Field<string>(0)).ToArray();
                SizeLists[sizeClass] = sizes;
            }
            return sizes;
        }

        /// <summary>The most sizes that one size class has: the count of the grid's size fields.</summary>
        public static int MaxSizeCount
        {
            get
            {
                // Zero means not yet loaded. An empty Size table makes MAX return NULL, which
                // converts to 0, so the query then runs again on every read.
                if (_maxSizeCount == 0)
                    _maxSizeCount = ConvertService.ConvertToInt(SqlHelper.Query("SELECT MAX(n) FROM (SELECT COUNT(*) AS n FROM Size GROUP BY Size_Class)").Rows[0][0]);
                return _maxSizeCount;
            }
        }
    }
}

namespace Regent.Generic
{
    public static class GenericObject
    {
        public static string ConvertToString(object value)
        {
            return ConvertService.ConvertToString(value);
        }
    }

    public static class GenericCommon
    {
        /// <summary>Copies the values of the columns that both rows' tables have.</summary>
        public static void CopyDataRowByMapping(DataRow source, DataRow target)
        {
            foreach (DataColumn column in target.Table.Columns)
            {
                // Columns are matched by name; target columns that the source lacks keep their
                // values.
                if (source.Table.Columns.Contains(column.ColumnName)) target[column] = source[column.ColumnName];
            }
        }

        /// <summary>Lists a column's values in the combo box: the named one, or the first.</summary>
        public static void InitRepositoryItemComboBox(RepositoryItemComboBox comboBox, DataTable table, string fieldName)
        {
            comboBox.Items.Clear();
            // An empty fieldName falls back to the table's first column.
            foreach (DataRow row in table.Rows) comboBox.Items.Add(row[fieldName == "" ? table.Columns[0].ColumnName : fieldName]);
        }

        public static void SetButtonEditReadOnly(ButtonEdit edit, bool readOnly)
        {
            edit.ReadOnly = readOnly;
        }
    }
}

namespace RegentLibGeneric
{
    public static class GenericExtensions
    {
        public static DataRow GetDataRowByDataTableSelect(this DataTable table, string filter)
        {
            var rows = table.Select(filter);
            // The filter uses DataTable.Select expression syntax; the first match is returned, or
            // null when nothing matches.
            return rows.Length == 0 ? null : rows[0];
        }

        public static void GridViewBestFitColumns(this GridView view)
        {
            view.BestFitColumns();
        }
    }
}
