/*
 * Builds and queries seating assignments in the BianPai table from ShiShi rows and XueSheng rows,
 * all through SQL text. Reads use the OleDbDataReader returned by DB.getDataReader, and each
 * method closes it on every return path; writes are SQL strings handed to DB.exec. Text values
 * pass through SqlText and integer values through SqlNumber before they are formatted into a
 * statement. BianPai groups ShiShi rows by KeMu (genShiShiObjList) and keeps the students whose
 * KeMu set contains every item of the group (genStudentList). It then inserts one BianPai row per
 * seat, numbered from 1 within each ShiShiHao, using the static celue and random fields.
 * getViewData applies the same grouping and filter to compare seat totals with student counts.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace ShiShiBianPai
{
    internal class BianPaiUtils
    {
        /// <summary>
        /// Chosen through celue and read by BianPai: ShunXu keeps all selected students in one list
        /// in query order, while ShuiJi buckets them by BanJi, shuffles each bucket and picks a
        /// bucket at random for every seat.
        /// </summary>
        public enum CeLue
        {
            ShunXu,
            ShuiJi
        }

        /// <summary>
        /// Static, so one setting is shared by every caller and is read again at each BianPai call.
        /// </summary>
        public static CeLue celue = CeLue.ShunXu;

        /// <summary>
        /// 随机数发生器，各次随机化共用一个，不随每次调用按时钟重新取种子
        /// </summary>
        private static Random random = new Random();

        /// <summary>
        /// SQL 文本值转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit between the quotes of a SQL literal,
            // e.g. O'Neil becomes O''Neil; null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// SQL 数值校验
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static string SqlNumber(string value)
        {
            int number;
            // Anything int.TryParse rejects, such as "12a", null or "", becomes the SQL keyword
            // NULL; "007" becomes "7". A comparison such as ZuoWeiHao=NULL matches no row, so
            // lookups given a non-numeric seat find nothing.
            return int.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// 获取指定年级的考场列表
        /// </summary>
        /// <param name="nianji"></param>
        /// <returns></returns>
        public static List<string> getShiShiHaoList(string nianji)
        {
            // Returns ShiShiHao for each ShiShi row of the NianJi in reader order, with no sorting
            // and no removal of duplicates; the list is empty when no row matches.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select ShiShiHao from ShiShi where NianJi='{0}'", SqlText(nianji)));
            List<string> shishihaoList = new List<string>();
            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    shishihaoList.Add(dataReader["ShiShiHao"].ToString());
                }
            }
            dataReader.Close();
            return shishihaoList;
        }

        /// <summary>
        /// 获取考场座位数
        /// </summary>
        /// <param name="shishihao"></param>
        /// <returns></returns>
        public static int getZuoWeiShu(string shishihao)
        {
            // Only the first matching row is used, and the reader is closed inside the loop before
            // returning. An empty ZuoWeiShu makes int.Parse throw. Returns 0 when no ShiShi row
            // has this ShiShiHao.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select ZuoWeiShu from ShiShi where ShiShiHao='{0}'", SqlText(shishihao)));
            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    string zuoweishu = dataReader["ZuoWeiShu"].ToString();
                    dataReader.Close();
                    return int.Parse(zuoweishu);
                }
            }
            dataReader.Close();
            return 0;
        }

        /// <summary>
        /// 获取座位上考生信息
        /// </summary>
        /// <param name="shishihao"></param>
        /// <param name="zuoweihao"></param>
        /// <returns></returns>
        public static string getStudentInfo(string shishihao, string zuoweihao)
        {
            // Joins XueSheng to BianPai on KaoHao, with no KeMu filter. Only the first joined row
            // is formatted, e.g. NianJi "N", BanJi "3", KaoHao "1001", XingMin "X" gives "N 3班
            // 1001 X". Returns "" when nothing matches.
            OleDbDataReader dataReader = DB.getDataReader("select xs.KaoHao, xs.XingMin, xs.BanJi, xs.NianJi from XueSheng as xs, BianPai as bp "
                + string.Format(" where xs.KaoHao=bp.KaoHao and bp.ShiShiHao='{0}' and bp.ZuoWeiHao={1}", SqlText(shishihao), SqlNumber(zuoweihao)));
            string info = "";
            if (dataReader.HasRows && dataReader.Read())
            {
                info = string.Format("{0} {1}班 {2} {3}", dataReader["NianJi"].ToString(), dataReader["BanJi"].ToString(), dataReader["KaoHao"].ToString(), dataReader["XingMin"].ToString());
            }
            dataReader.Close();
            return info;
        }

        /// <summary>
        /// 调换座位
        /// </summary>
        /// <param name="shishihao1"></param>
        /// <param name="zuoweihao1"></param>
        /// <param name="shishihao2"></param>
        /// <param name="zuoweihao2"></param>
        /// <returns></returns>
        public static int exchangeZuoWei(string shishihao1, string zuoweihao1, string shishihao2, string zuoweihao2)
        {
            // 找考生
            string id1 = "";
            string id2 = "";
            // Finds the BianPai id at each of the two positions, taking the first row at each; an
            // id stays "" when nothing matches, including when the seat text is not an integer.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select id from BianPai where ShiShiHao='{0}' and ZuoWeiHao={1}",
                SqlText(shishihao1), SqlNumber(zuoweihao1)));
            if (dataReader.HasRows)
            {
                if (dataReader.Read())
                {
                    id1 = dataReader["id"].ToString();
                }
            }
            dataReader.Close();
            dataReader = DB.getDataReader(string.Format("select id from BianPai where ShiShiHao='{0}' and ZuoWeiHao={1}",
                SqlText(shishihao2), SqlNumber(zuoweihao2)));
            if (dataReader.HasRows)
            {
                if (dataReader.Read())
                {
                    id2 = dataReader["id"].ToString();
                }
            }
            dataReader.Close();

            // Both ids are read before either update runs. This lets the second update target id2
            // by key, even though row id1 already holds position 1's counterpart. Returns 1 after
            // both updates and 0 with no change otherwise; swapping a position with itself
            // rewrites the same values.
            if (id1 != "" && id2 != "")
            {
                DB.exec(string.Format("update BianPai set ShiShiHao='{0}',ZuoWeiHao={1} where id={2}  ", SqlText(shishihao2), SqlNumber(zuoweihao2), id1));
                DB.exec(string.Format("update BianPai set ShiShiHao='{0}',ZuoWeiHao={1} where id={2}  ", SqlText(shishihao1), SqlNumber(zuoweihao1), id2));
                return 1;
            }
            return 0;
        }

        public static List<string> getBianPaiNianJi()
        {
            // The group by turns BianPai's NianJi values into a sorted list with each value listed
            // once.
            OleDbDataReader dataReader = DB.getDataReader("select NianJi from BianPai group by NianJi order by NianJi");
            List<string> nianjiList =new List<string>();
            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    nianjiList.Add(dataReader["NianJi"].ToString());
                }
            }
            dataReader.Close();
            return nianjiList;
        }

        /// <summary>
        /// Rebuilds the tree as one top-level node per distinct ShiShi NianJi, with Name and Text
        /// both set to the NianJi. The tree is cleared only when the query returns rows, so an
        /// empty ShiShi table leaves the existing nodes in place.
        /// </summary>
        public static void fillTreeView(TreeView tvGU, TreeNode selectedNode)
        {
            // 树视图初始化
            OleDbDataReader dataReader = DB.getDataReader("select NianJi from ShiShi group by NianJi order by NianJi");
            if (dataReader.HasRows)
            {
                // 清空树视图
                tvGU.Nodes.Clear();
                while (dataReader.Read())
                {
                    string nianji = dataReader["NianJi"].ToString();
                    TreeNode node = new TreeNode();
                    node.Name = nianji;
                    node.Text =nianji;
                    tvGU.Nodes.Add(node);
                }
                tvGU.ExpandAll();
                tvGU.SelectedNode = selectedNode;
            }
            dataReader.Close();
        }

        /// <summary>
        /// 获取编排记录数量
        /// </summary>
        /// <param name="NianJi"></param>
        /// <returns></returns>
        public static int getBianPaiCount(string NianJi)
        {
            // count(*) always yields one row, so the result is the count read from it; the
            // fallback of 0 applies only when no row can be read.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select count(*) from BianPai where NianJi='{0}'", SqlText(NianJi)));
            int count = 0;
            if (dataReader.HasRows && dataReader.Read()) count = int.Parse(dataReader[0].ToString());
            dataReader.Close();
            return count;
        }

        public static int getStudentCount(string NianJi)
        {
            // Same counting pattern as getBianPaiCount, applied to XueSheng rows of the NianJi.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select count(*) from XueSheng where NianJi='{0}'", SqlText(NianJi)));
            int count = 0;
            if (dataReader.HasRows && dataReader.Read()) count = int.Parse(dataReader[0].ToString());
            dataReader.Close();
            return count;
        }

        public static int getRoomCount(string NianJi)
        {
            // Same counting pattern, applied to ShiShi rows of the NianJi.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select count(*) from ShiShi where NianJi='{0}'", SqlText(NianJi)));
            int count = 0;
            if (dataReader.HasRows && dataReader.Read()) count = int.Parse(dataReader[0].ToString());
            dataReader.Close();
            return count;
        }

        public static int getSeatCount(string NianJi)
        {
            int seatCount = 0;
            // With no matching rows, sum returns NULL, so ToString gives "". TryParse then fails
            // and sets seatCount to 0, with no exception.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select sum(ZuoWeiShu) from ShiShi where NianJi='{0}'", SqlText(NianJi)));
            if (dataReader.HasRows && dataReader.Read()) int.TryParse(dataReader[0].ToString(), out seatCount);
            dataReader.Close();
            return seatCount;
        }

        /// <summary>
        /// 检查编排条件
        /// </summary>
        /// <param name="studentCount"></param>
        /// <param name="seatCount"></param>
        /// <returns></returns>
        public static bool check(int studentCount, int seatCount)
        {
            // Passes when seats cover students, e.g. 40 students and 40 seats gives true, while 41
            // students gives false; zero students always passes.
            return seatCount >= studentCount;
        }

        /// <summary>
        /// 列表随机化处理
        /// </summary>
        /// <param name="list"></param>
        public static void shuffleList(List<string> list)
        {
            // Shuffles in place; an empty or one-element list is left as it is, and on the last
            // pass j can only equal i.
            for (int i = 0; i < list.Count; i++)
            {
                // The shared random is used, so classes shuffled one after another get different
                // orders. The upper bound of Next is exclusive, so j ranges over i..Count-1: every
                // order is equally likely, and an element may stay where it is.
                int j = random.Next(i, list.Count); //从当前位置到最后一个数中随机取一个

                if (j != i)
                {
                    string temp = list[i];
                    list[i] = list[j];
                    list[j] = temp;
                }

            }
        }

        /// <summary>
        /// 清除指定年级的编排表记录
        /// </summary>
        /// <param name="NianJi"></param>
        /// <returns></returns>
        public static int DeleteBianPai(string NianJi)
        {
            // Returns whatever DB.exec yields for the delete. BianPai only inserts, so rows left
            // from an earlier run for this NianJi remain unless this is called first.
            string sql = string.Format("delete from BianPai where NianJi = '{0}'", SqlText(NianJi));
            return DB.exec(sql);
        }

        /// <summary>
        /// One group per distinct KeMu text. ZuoWeiShu holds the sum of the group's ShiShi
        /// ZuoWeiShu values, and KaoChang maps each ShiShiHao to its own ZuoWeiShu.
        /// </summary>
        public class ShiShiObj
        {
            public string KeMu { get; set; }
            public int ZuoWeiShu { get; set; }
            public Dictionary<string, int> KaoChang { get; set; }
        }

        /// <summary>
        /// KeMu holds the items of the student's KeMu text after the separators are normalized;
        /// genStudentList fills it.
        /// </summary>
        public class Student
        {
            public int id;
            public string BanJi;
            public string KaoHao;
            public HashSet<string> KeMu;
        }

        /// <summary>
        /// 获取指定年级需要考试的实时号，以及座位数
        /// </summary>
        /// <param name="nianji"></param>
        /// <returns></returns>
        public static List<ShiShiObj> genShiShiObjList(string nianji)
        {
            // The query sorts by KeMu, so rows of one KeMu arrive together, and a new group starts
            // whenever KeMu differs from the current group's. E.g.
            // (A,101,30),(A,102,30),(B,201,40) gives A with 60 seats {101:30,102:30} and B with 40
            // seats {201:40}. A ShiShiHao repeated within one KeMu makes Dictionary.Add throw.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select KeMu, ShiShiHao, ZuoWeiShu from ShiShi where NianJi='{0}' order by KeMu", SqlText(nianji)));
            List<ShiShiObj> shishiobjList = new List<ShiShiObj>();
            ShiShiObj ssobj = null;
            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    string kemu = dataReader["KeMu"].ToString();
                    string shishihao = dataReader["ShiShiHao"].ToString();
                    int zuoweishu = int.Parse(dataReader["ZuoWeiShu"].ToString());
                    if (ssobj == null)
                    {
                        ssobj = new ShiShiObj();
                        ssobj.KaoChang = new Dictionary<string, int>();
                        ssobj.KeMu = kemu;
                        ssobj.ZuoWeiShu = zuoweishu;
                        ssobj.KaoChang.Add(shishihao, zuoweishu);
                    }
                    else if (ssobj.KeMu != kemu)
                    {
                        // The finished group is stored before the new row starts the next one.
                        shishiobjList.Add(ssobj);
                        ssobj = new ShiShiObj();
                        ssobj.KaoChang = new Dictionary<string, int>();
                        ssobj.KeMu = kemu;
                        ssobj.ZuoWeiShu = zuoweishu;
                        ssobj.KaoChang.Add(shishihao, zuoweishu);
                    }
                    else
                    {
                        ssobj.ZuoWeiShu += zuoweishu;
                        ssobj.KaoChang.Add(shishihao, zuoweishu);
                    }
                }
                // Stores the last group, which the loop never flushes; with no rows the list stays
                // empty.
                if (ssobj != null)
                {
                    shishiobjList.Add(ssobj);
                }
            }
            dataReader.Close();
            return shishiobjList;
        }

        /// <summary>
        /// 获取学生列表
        /// </summary>
        /// <param name="nianji"></param>
        /// <returns></returns>
        public static List<Student> genStudentList(string nianji)
        {
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select id, BanJi, KaoHao, KeMu from XueSheng where NianJi='{0}' ",
                SqlText(nianji)));
            List<Student> studentList = new List<Student>();
            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    string kemu = dataReader["KeMu"].ToString();
                    // ASCII ';', fullwidth '；' and fullwidth '，' all become ',' before splitting,
                    // e.g. "A；B，C" gives {A, B, C}. Spaces are not trimmed, so "A, B" yields "A"
                    // and " B". Repeated items collapse in the HashSet.
                    kemu = kemu.Replace(';', ',').Replace('；', ',').Replace('，', ',');
                    HashSet<string> kmList = new HashSet<string>(kemu.Split(','));
                    studentList.Add(new Student
                    {
                        id = int.Parse(dataReader["id"].ToString()),
                        BanJi = dataReader["BanJi"].ToString(),
                        KaoHao = dataReader["KaoHao"].ToString(),
                        KeMu = kmList,
                    });
                }
            }
            dataReader.Close();
            return studentList;
        }

        /// <summary>
        /// 视图载入数据
        /// </summary>
        /// <param name="nianji"></param>
        /// <returns></returns>
        public static System.Data.DataTable getViewData(string nianji)
        {
            // Both lists are loaded once and reused for every group row below.
            List<ShiShiObj> shishiobjList = genShiShiObjList(nianji);
            List<Student> studentList = genStudentList(nianji);

            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable.Columns.Add("KeMu", typeof(string));
            dataTable.Columns.Add("ZuoWeiShu", typeof(int));
            dataTable.Columns.Add("KaoShengShu", typeof(int));
            dataTable.Columns.Add("BianPaiShu", typeof(int));
            dataTable.Columns.Add("Pass", typeof(bool));

            foreach (ShiShiObj sso in shishiobjList)
            {
                string kms = sso.KeMu;
                // The group's KeMu text is split exactly as genStudentList splits student text, so
                // the superset test compares like items.
                kms = kms.Replace(";", ",").Replace("；", ",").Replace("，", ",");
                HashSet<string> kmSet = new HashSet<string>(kms.Split(','));
                // A student counts when their set contains every group item, e.g. group "A,B"
                // matches {A,B,C} but not {A}; one student can count in several groups.
                List<Student> ssoStudents = studentList.Where(s => s.KeMu.IsSupersetOf(kmSet)).ToList();
                // Counts BianPai rows already stored for this exact KeMu text, so the column shows
                // results of earlier BianPai runs rather than anything computed here.
                int bpShu = getBianPaiShu(nianji, sso.KeMu);

                int kaoShengShu = ssoStudents.Count();

                System.Data.DataRow row = dataTable.NewRow();
                row["KeMu"] = sso.KeMu;
                row["ZuoWeiShu"] = sso.ZuoWeiShu;
                row["KaoShengShu"] = kaoShengShu;
                row["BianPaiShu"] = bpShu;
                // Same rule as check: the group's total seats must be at least the number of
                // matching students.
                row["Pass"] = sso.ZuoWeiShu >= kaoShengShu;
                dataTable.Rows.Add(row);
            }

            return dataTable;
        }

        /// <summary>
        /// 编排
        /// </summary>
        /// <param name="nianji"></param>
        public static void BianPai(string nianji)
        {
            // One KaoChang pass per KeMu group. A student matching several groups gets one BianPai
            // row in each of them.
            List<ShiShiObj> shishiobjList = genShiShiObjList(nianji);

            List<Student> studentList = genStudentList(nianji);

            foreach (ShiShiObj sso in shishiobjList)
            {
                string kms = sso.KeMu;
                kms = kms.Replace(";", ",").Replace("；", ",").Replace("，", ",");
                HashSet<string> kmSet = new HashSet<string>(kms.Split(','));
                List<Student> ssoStudents = studentList.Where(s => s.KeMu.IsSupersetOf(kmSet)).ToList();

                #region 单科座位编排
                // 班级，考号组段列表
                Dictionary<string, List<string>> BanJiKaoHaoListDict = new Dictionary<string, List<string>>();
                // Buckets KaoHao by BanJi in query order, then shuffles each bucket. The order
                // across classes is decided later, one seat at a time.
                if (celue == CeLue.ShuiJi)
                {
                    for (int i = 0; i < ssoStudents.Count; i++)
                    {
                        string BanJi = ssoStudents[i].BanJi;
                        // 将班级和学生考号存储起来
                        if (!BanJiKaoHaoListDict.ContainsKey(BanJi))
                        {
                            BanJiKaoHaoListDict.Add(BanJi, new List<string>());
                        }
                        BanJiKaoHaoListDict[BanJi].Add(ssoStudents[i].KaoHao);
                    }

                    // 将字典内所有键对应的学生考号列表随机化
                    foreach (var kv in BanJiKaoHaoListDict)
                    {
                        shuffleList(kv.Value);
                    }
                }
                else if (celue == CeLue.ShunXu)
                {
                    // 放进一个“班级”里
                    string BanJi = "1";
                    BanJiKaoHaoListDict.Add(BanJi, new List<string>());
                    for (int i = 0; i < ssoStudents.Count; i++)
                    {
                        BanJiKaoHaoListDict[BanJi].Add(ssoStudents[i].KaoHao);
                    }
                }


                // 编排
                // 班级ID列表
                List<string> BanJiIdList = BanJiKaoHaoListDict.Keys.ToList();
                // ZuoWeiHao restarts at 1 for each ShiShiHao and runs up to its ZuoWeiShu,
                // stopping early once every class is empty. E.g. {101:30, 102:30} with 45 students
                // fills 101 seats 1–30 and 102 seats 1–15; students beyond the group's seats get
                // no row.
                foreach (var kvp in sso.KaoChang)
                {
                    int zuoweihao = 1;
                    string shishihao = kvp.Key;
                    // 一个考场需安排的考生数
                    while (zuoweihao <= kvp.Value && BanJiKaoHaoListDict.Count > 0)
                    {
                        // 随机产生一个班级Id
                        int index = random.Next(BanJiIdList.Count);
                        string banjiId = BanJiIdList[index];
                        // 班级里的第一个考生的考号
                        string kaohao = BanJiKaoHaoListDict[banjiId][0];
                        // 落实到考场中 班级内按序取出孔号
                        string sql = string.Format("insert into BianPai(NianJi, ShiShiHao, ZuoWeiHao, KaoHao, KeMu) values('{0}','{1}',{2},'{3}','{4}')", SqlText(nianji), SqlText(shishihao), zuoweihao, SqlText(kaohao),
                            SqlText(sso.KeMu));
                        // Issued once per seat, as a separate statement for each student placed.
                        DB.exec(sql);

                        // Taking from the front keeps each class's shuffled order or query order.
                        // The class's key is dropped as soon as its list is empty.
                        BanJiKaoHaoListDict[banjiId].RemoveAt(0);
                        if (BanJiKaoHaoListDict[banjiId].Count == 0)
                        {
                            BanJiKaoHaoListDict.Remove(banjiId);
                            // 相应的班级ID移除
                            BanJiIdList.Remove(banjiId);
                        }
                        // 完事之后，落实下一个考生到座位表中
                        zuoweihao++;
                    }
                }

                #endregion
            }

            // Shown once, after every KeMu group has been processed.
            MessageBox.Show("编排完成！");
        }

        /// <summary>
        /// 获取指定科目实际编排人数
        /// </summary>
        /// <param name="nianji"></param>
        /// <param name="kemu"></param>
        /// <returns></returns>
        public static int getBianPaiShu(string nianji, string kemu)
        {
            // Counts only rows whose KeMu equals the given text exactly, with no splitting of
            // separators.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select count(*) from BianPai where NianJi='{0}' and KeMu='{1}' ",
                SqlText(nianji), SqlText(kemu)));
            int count = 0;
            if (dataReader.HasRows && dataReader.Read())
            {
                count = int.Parse(dataReader[0].ToString());
            }
            dataReader.Close();
            return count;
        }

        /// <summary>
        /// 获取考场座位数
        /// </summary>
        /// <param name="shishihao"></param>
        /// <param name="kemu"></param>
        /// <returns></returns>
        public static int getZuoWeiShu(string shishihao, string kemu)
        {
            // Like the ShiShiHao-only overload but also matches KeMu; only the first row is used,
            // and the result is 0 when none matches.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select ZuoWeiShu from ShiShi where ShiShiHao='{0}' and KeMu='{1}'", SqlText(shishihao), SqlText(kemu)));
            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    string zuoweishu = dataReader["ZuoWeiShu"].ToString();
                    dataReader.Close();
                    return int.Parse(zuoweishu);
                }
            }
            dataReader.Close();
            return 0;
        }

        /// <summary>
        /// 获取座位上考生信息（科目级）
        /// </summary>
        /// <param name="shishihao"></param>
        /// <param name="zuoweihao"></param>
        /// <param name="kemu"></param>
        /// <returns></returns>
        public static string getStudentInfo(string shishihao, string zuoweihao, string kemu)
        {
            // Adds a KeMu filter to the join, so a position reused by several KeMu groups resolves
            // to that KeMu's student.
            OleDbDataReader dataReader = DB.getDataReader("select xs.KaoHao, xs.XingMin, xs.BanJi, xs.NianJi from XueSheng as xs, BianPai as bp "
                + string.Format(" where xs.KaoHao=bp.KaoHao and bp.ShiShiHao='{0}' and bp.ZuoWeiHao={1} and bp.KeMu='{2}'", SqlText(shishihao), SqlNumber(zuoweihao), SqlText(kemu)));
            string info = "";
            if (dataReader.HasRows && dataReader.Read())
            {
                info = string.Format("{0} {1}班 {2} {3}", dataReader["NianJi"].ToString(), dataReader["BanJi"].ToString(), dataReader["KaoHao"].ToString(), dataReader["XingMin"].ToString());
            }
            dataReader.Close();
            return info;
        }

        /// <summary>
        /// 调换座位(科目级)
        /// </summary>
        /// <param name="shishihao1"></param>
        /// <param name="zuoweihao1"></param>
        /// <param name="shishihao2"></param>
        /// <param name="zuoweihao2"></param>
        /// <param name="kemu"></param>
        /// <returns></returns>
        public static int exchangeZuoWei(string shishihao1, string zuoweihao1, string shishihao2, string zuoweihao2, string kemu)
        {
            // 找考生
            string id1 = "";
            string id2 = "";
            // Both lookups are restricted to the same KeMu. The updates below go by id, so only
            // those two rows change position, and their KeMu stays the same.
            OleDbDataReader dataReader = DB.getDataReader(string.Format("select id from BianPai where ShiShiHao='{0}' and ZuoWeiHao={1} and KeMu='{2}'",
                SqlText(shishihao1), SqlNumber(zuoweihao1), SqlText(kemu)));
            if (dataReader.HasRows)
            {
                if (dataReader.Read())
                {
                    id1 = dataReader["id"].ToString();
                }
            }
            dataReader.Close();
            dataReader = DB.getDataReader(string.Format("select id from BianPai where ShiShiHao='{0}' and ZuoWeiHao={1} and KeMu='{2}'",
                SqlText(shishihao2), SqlNumber(zuoweihao2), SqlText(kemu)));
            if (dataReader.HasRows)
            {
                if (dataReader.Read())
                {
                    id2 = dataReader["id"].ToString();
                }
            }
            dataReader.Close();

            if (id1 != "" && id2 != "")
            {
                DB.exec(string.Format("update BianPai set ShiShiHao='{0}',ZuoWeiHao={1} where id={2}  ", SqlText(shishihao2), SqlNumber(zuoweihao2), id1));
                DB.exec(string.Format("update BianPai set ShiShiHao='{0}',ZuoWeiHao={1} where id={2}  ", SqlText(shishihao1), SqlNumber(zuoweihao1), id2));
                return 1;
            }
            return 0;
        }

    }

}
