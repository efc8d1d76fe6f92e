/*
 * Test fixture over a fresh SQLite file per test: the constructor points DB.connString at the
 * file, resets the seating strategy and runs the schema script, and Dispose deletes the file. The
 * helpers insert and read rows straight through Mono.Data.Sqlite with positional '?' parameters,
 * apart from the application code. closeMessages and arrange run application code that shows modal
 * windows without blocking the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShiShiBianPai.Tests
{
    /// <summary>
    /// 测试数据文件：每个测试一个新文件，按 ShiShiBianPai.sql 建表，DB 指向它
    /// </summary>
    internal class ShuJu : IDisposable
    {
        /// <summary>
        /// A GUID in N format makes a new file name for every instance, so no test sees another's
        /// data.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "ssbp-" + Guid.NewGuid().ToString("N") + ".db");

        public ShuJu()
        {
            // The OleDb classes in stubs/OleDb.cs read only Data Source, so the Provider part has
            // no effect there.
            DB.connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + path;
            BianPaiUtils.celue = BianPaiUtils.CeLue.ShunXu;
            // The schema script is read from the test output directory, so ShiShiBianPai.sql must
            // be copied there.
            exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShiShiBianPai.sql")));
        }

        /// <summary>
        /// 高一：三个班，语文两个考场，数学一个考场，物理化学合考一个考场；高二：一个考场；高三：只有考生
        /// </summary>
        public static ShuJu gaoYi()
        {
            // Subjects mix ',', ';', '，' and '；' as separators; K05's 英语 and K07's lone 物理 match
            // no room, room 101 serves both 语文 and 数学, and 高三 gets no room at all.
            ShuJu shuJu = new ShuJu();
            shuJu.addXueSheng("高一", "1", "K01", "甲", "语文,数学");
            shuJu.addXueSheng("高一", "1", "K02", "乙", "语文;数学");
            shuJu.addXueSheng("高一", "2", "K03", "丙", "语文，数学");
            shuJu.addXueSheng("高一", "2", "K04", "丁", "语文");
            shuJu.addXueSheng("高一", "3", "K05", "戊", "数学；英语");
            shuJu.addXueSheng("高一", "3", "K06", "己", "物理,化学,语文");
            shuJu.addXueSheng("高一", "3", "K07", "庚", "物理");
            shuJu.addShiShi("高一", "语文", "101", "一楼", 3);
            shuJu.addShiShi("高一", "语文", "102", "二楼", 3);
            shuJu.addShiShi("高一", "数学", "101", "一楼", 4);
            shuJu.addShiShi("高一", "物理,化学", "201", "实验楼", 2);
            shuJu.addXueSheng("高二", "1", "G01", "辛", "语文");
            shuJu.addShiShi("高二", "语文", "301", "三楼", 2);
            shuJu.addXueSheng("高三", "1", "S01", "壬", "语文");
            return shuJu;
        }

        public void exec(string sql, params object[] values)
        {
            // Each call opens its own connection and disposes it, so no connection keeps the file
            // open afterwards.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + path))
            {
                conn.Open();
                SqliteCommand cmd = new SqliteCommand(sql, conn);
                foreach (object value in values)
                {
                    // Unnamed parameters bind to the '?' placeholders in the order given.
                    cmd.Parameters.Add(new SqliteParameter { Value = value });
                }
                cmd.ExecuteNonQuery();
            }
        }

        public void addXueSheng(string nianji, string banji, string kaohao, string xingmin, string kemu)
        {
            exec("insert into XueSheng (NianJi, BanJi, KaoHao, XingMin, KeMu) values (?, ?, ?, ?, ?)", nianji, banji, kaohao, xingmin, kemu);
        }

        public void addShiShi(string nianji, string kemu, string shishihao, string minchen, int zuoweishu)
        {
            exec("insert into ShiShi (NianJi, KeMu, ShiShiHao, ShiShiMinChen, ZuoWeiShu) values (?, ?, ?, ?, ?)", nianji, kemu, shishihao, minchen, zuoweishu);
        }

        /// <summary>
        /// 一个年级的编排记录：科目、考场、座位号、考号，按 id 顺序
        /// </summary>
        public List<string[]> bianPai(string nianji)
        {
            List<string[]> rows = new List<string[]>();
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + path))
            {
                conn.Open();
                // Ordering by id returns rows in insertion order, which the sequential tests
                // compare against.
                SqliteCommand cmd = new SqliteCommand("select KeMu, ShiShiHao, ZuoWeiHao, KaoHao from BianPai where NianJi = ? order by id", conn);
                cmd.Parameters.Add(new SqliteParameter { Value = nianji });
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Values become text, so seat numbers arrive as strings and a null column
                        // as an empty string.
                        rows.Add(new[] { reader[0].ToString(), reader[1].ToString(), reader[2].ToString(), reader[3].ToString() });
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// 运行 action，期间弹出的模态窗口（编排完成等提示）随即关闭
        /// </summary>
        public static void closeMessages(Action action)
        {
            EventHandler close = delegate
            {
                // Application.Idle is also raised inside a modal window's own message loop, so
                // this runs while the dialog is open; ToList copies OpenForms because closing a
                // form changes it during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    form.Close();
                }
            };
            Application.Idle += close;
            try
            {
                action();
            }
            finally
            {
                // Removed in finally, even if the action throws, so later tests' windows are not
                // closed by this handler.
                Application.Idle -= close;
            }
        }

        /// <summary>
        /// 编排一个年级
        /// </summary>
        public static void arrange(string nianji)
        {
            closeMessages(() => BianPaiUtils.BianPai(nianji));
        }

        public void Dispose()
        {
            // The connections in exec and bianPai are already disposed, so the file can be
            // deleted; File.Delete does not throw if the file is absent.
            File.Delete(path);
        }
    }
}
