// 替代件：Access OLE DB 提供程序的替身。Mono 的 System.Data.OleDb 未实现（"OleDb is not implemented"），
// 这里只有 DB 调用的 OleDb 类与成员，每条语句经 Mono.Data.Sqlite 交给 SQLite 执行，连接串的 Data Source 即 SQLite 数据文件。
// 读取器把结果行全部读入内存并立即关闭语句，未关闭的读取器不会挡住之后的写入。
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 数据库连接
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqliteBuilder = new SqliteConnectionStringBuilder();
            // Only Data Source is read from the connection string, so Provider and any other keys
            // are ignored; the real OleDbConnection loads the provider named in Provider.
            sqliteBuilder.DataSource = builder["Data Source"].ToString();
            sqlite = new SqliteConnection(sqliteBuilder.ConnectionString);
        }

        public void Open()
        {
            sqlite.Open();
        }

        public void Dispose()
        {
            sqlite.Dispose();
        }
    }

    /// <summary>
    /// 数据库命令
    /// </summary>
    public class OleDbCommand
    {
        private SqliteCommand sqlite;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            sqlite = new SqliteCommand(cmdText, connection.sqlite);
        }

        public int ExecuteNonQuery()
        {
            return sqlite.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(sqlite.ExecuteReader(behavior));
        }
    }

    /// <summary>
    /// 数据读取器，结果行保存在内存中
    /// </summary>
    public class OleDbDataReader
    {
        private List<object[]> rows = new List<object[]>();
        private Dictionary<string, int> ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private int current = -1;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!ordinals.ContainsKey(reader.GetName(i)))
                {
                    ordinals.Add(reader.GetName(i), i);
                }
            }
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            // 关闭语句；命令带 CloseConnection 时连接也随之关闭
            reader.Close();
        }

        public bool HasRows
        {
            get { return rows.Count > 0; }
        }

        public bool Read()
        {
            current++;
            return current < rows.Count;
        }

        /// <summary>
        /// 关闭读取器，释放内存中的结果行（语句在读入时已关闭）
        /// </summary>
        public void Close()
        {
            rows.Clear();
        }

        public object this[int ordinal]
        {
            get { return rows[current][ordinal]; }
        }

        public object this[string name]
        {
            // An unknown column name throws KeyNotFoundException from the dictionary here; the
            // real OleDbDataReader throws IndexOutOfRangeException.
            get { return rows[current][ordinals[name]]; }
        }
    }

    /// <summary>
    /// 数据适配器
    /// </summary>
    public class OleDbDataAdapter
    {
        private SqliteDataAdapter sqlite;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            sqlite = new SqliteDataAdapter(selectCommandText, selectConnection.sqlite);
        }

        public int Fill(DataTable dataTable)
        {
            return sqlite.Fill(dataTable);
        }
    }
}
