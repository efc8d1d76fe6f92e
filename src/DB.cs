/*
 * Runs SQL text against the data file named by connString through the ACE OLE DB provider. Each
 * method opens its own connection, so no connection is shared between calls. The three methods
 * return a streaming reader, an affected-row count or a filled DataTable.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace ShiShiBianPai
{
    /// <summary>
    /// 数据库访问
    /// </summary>
    internal class DB
    {
        /// <summary>
        /// 连接字符串，默认指向程序目录下的数据文件
        /// </summary>
        public static string connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source="
            + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShiShiBianPai.db");

        /// <summary>
        /// 执行查询，返回数据读取器，读取器关闭时连接随之关闭
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static OleDbDataReader getDataReader(string sql)
        {
            OleDbConnection conn = new OleDbConnection(connString);
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            // The caller owns the returned reader and must close or dispose it. Nothing else keeps
            // a reference to conn, so CloseConnection is what ends the connection.
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 执行语句，返回受影响的行数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static int exec(string sql)
        {
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行查询，返回数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable getTable(string sql)
        {
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                OleDbDataAdapter adapter = new OleDbDataAdapter(sql, conn);
                DataTable table = new DataTable();
                // Fill opens the closed connection itself and closes it again afterward, so no
                // Open is needed; the using block then disposes it.
                adapter.Fill(table);
                return table;
            }
        }
    }
}
