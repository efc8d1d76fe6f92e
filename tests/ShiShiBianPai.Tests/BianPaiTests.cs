/*
 * xUnit tests for arranging exam seats by grade, the per-subject capacity view, grade counts, seat
 * lookup, seat swapping, apostrophes in values and re-arranging. Each test opens a fresh data file
 * through ShuJu, mostly the gaoYi fixture, runs ShuJu.arrange, and reads the BianPai table back as
 * rows of subject, room, seat number and exam number. checkGroups holds the invariant that both
 * strategies must keep. BianPaiUtils.celue is static, so ShuJu's constructor sets it back to
 * ShunXu before every test.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ShiShiBianPai.Tests
{
    /// <summary>
    /// 编排、统计、查询与调换
    /// </summary>
    public class BianPaiTests
    {
        /// <summary>
        /// 一组科目的应考考号，按查询顺序
        /// </summary>
        private static List<string> yingKao(string nianji, string kemu)
        {
            // The subjects are split on ',' only, and a candidate qualifies when their subject set
            // covers all of them: for "物理,化学" only K06 (物理,化学,语文) counts, while K07 with just 物理
            // does not.
            HashSet<string> kmSet = new HashSet<string>(kemu.Split(','));
            return BianPaiUtils.genStudentList(nianji).Where(s => s.KeMu.IsSupersetOf(kmSet)).Select(s => s.KaoHao).ToList();
        }

        /// <summary>
        /// 每个考场座位号从 1 连续编起且不超过座位数，每个应考考生在该组恰有一个座位
        /// </summary>
        private static void checkGroups(ShuJu shuJu, string nianji)
        {
            List<string[]> rows = shuJu.bianPai(nianji);
            foreach (BianPaiUtils.ShiShiObj sso in BianPaiUtils.genShiShiObjList(nianji))
            {
                List<string[]> group = rows.Where(r => r[0] == sso.KeMu).ToList();
                // Both sides are sorted, so the check holds for random seating too; a candidate
                // seated twice or a stranger in the group adds an element and fails it.
                Assert.Equal(yingKao(nianji, sso.KeMu).OrderBy(k => k), group.Select(r => r[3]).OrderBy(k => k));
                foreach (var kc in sso.KaoChang)
                {
                    // kc pairs a room number with its capacity; rows are matched on room and
                    // subject, because room 101 serves both 语文 and 数学.
                    List<int> seats = group.Where(r => r[1] == kc.Key).Select(r => int.Parse(r[2])).OrderBy(z => z).ToList();
                    Assert.True(seats.Count <= kc.Value);
                    // Equality with 1..n means the seats start at 1 and have no gaps or
                    // duplicates, e.g. three 语文 candidates in 101 must hold seats 1, 2 and 3.
                    Assert.Equal(Enumerable.Range(1, seats.Count), seats);
                }
            }
        }

        /// <summary>
        /// Sequential strategy: the seating must follow the query order exactly, and the view must
        /// report each group's capacity and candidate counts.
        /// </summary>
        [Fact]
        public void bianPaiShunXu()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                ShuJu.arrange("高一");

                checkGroups(shuJu, "高一");
                List<string[]> rows = shuJu.bianPai("高一");
                foreach (BianPaiUtils.ShiShiObj sso in BianPaiUtils.genShiShiObjList("高一"))
                {
                    // 顺序编排：按考场先后、座位号先后排列，正是查询顺序
                    List<string> seated = sso.KaoChang.Keys
                        .SelectMany(k => rows.Where(r => r[0] == sso.KeMu && r[1] == k).OrderBy(r => int.Parse(r[2])))
                        .Select(r => r[3]).ToList();
                    // For 语文 the query order K01, K02, K03, K04, K06 fills 101 seats 1–3 with
                    // K01–K03, then 102 seats 1–2 with K04 and K06.
                    Assert.Equal(yingKao("高一", sso.KeMu), seated);
                }

                DataTable view = BianPaiUtils.getViewData("高一");
                // ToDictionary throws on a repeated KeMu, so this also asserts one view row per
                // subject group.
                Dictionary<string, object[]> byKeMu = view.Rows.Cast<DataRow>().ToDictionary(r => r["KeMu"].ToString(), r => r.ItemArray);
                // The 6 is the summed capacity of 101 and 102 (3+3), the first 5 the candidates
                // K01–K04 and K06, and the last value the pass flag.
                Assert.Equal(new object[] { "语文", 6, 5, 5, true }, byKeMu["语文"]);
                // 4 candidates (K01, K02, K03, K05) are expected although K02 and K05 list
                // subjects with ';' and '；', so those separators must count like ','.
                Assert.Equal(new object[] { "数学", 4, 4, 4, true }, byKeMu["数学"]);
                Assert.Equal(new object[] { "物理,化学", 2, 1, 1, true }, byKeMu["物理,化学"]);
                // Three rows: K05's 英语 has no room in the fixture and gets no row.
                Assert.Equal(3, view.Rows.Count);
            }
        }

        [Fact]
        public void bianPaiShuiJi()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                // Random order is not checked, only the shared invariants and the row count.
                BianPaiUtils.celue = BianPaiUtils.CeLue.ShuiJi;
                ShuJu.arrange("高一");

                checkGroups(shuJu, "高一");
                // 10 = 5 语文 + 4 数学 + 1 物理,化学; K05's 英语 and K07's lone 物理 take no seat.
                Assert.Equal(10, shuJu.bianPai("高一").Count);
            }
        }

        [Fact]
        public void zuoWeiBuZuShiPassWeiFalse()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                // The view is read without arranging; K08 makes 5 数学 candidates for a capacity of
                // 4, so the pass flag turns false.
                shuJu.addXueSheng("高一", "4", "K08", "癸", "数学");
                DataRow shuXue = BianPaiUtils.getViewData("高一").Rows.Cast<DataRow>().Single(r => r["KeMu"].ToString() == "数学");
                Assert.Equal(5, shuXue["KaoShengShu"]);
                Assert.False((bool)shuXue["Pass"]);
            }
        }

        [Fact]
        public void nianJiTongJi()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                Assert.Equal(7, BianPaiUtils.getStudentCount("高一"));
                // Room 101 counts twice, once for 语文 and once for 数学, so the count is of room
                // entries rather than distinct room numbers.
                Assert.Equal(4, BianPaiUtils.getRoomCount("高一"));
                // 12 = 3 + 3 + 4 + 2 seats over the four 高一 room entries.
                Assert.Equal(12, BianPaiUtils.getSeatCount("高一"));
                // 高三 has a student but no room, so both counts are 0.
                Assert.Equal(0, BianPaiUtils.getRoomCount("高三"));
                Assert.Equal(0, BianPaiUtils.getSeatCount("高三"));
                // Before arranging there are no BianPai rows; afterwards only the arranged grade
                // has any.
                Assert.Equal(0, BianPaiUtils.getBianPaiCount("高一"));
                ShuJu.arrange("高一");
                Assert.Equal(10, BianPaiUtils.getBianPaiCount("高一"));
                Assert.Equal(0, BianPaiUtils.getBianPaiCount("高二"));

                // Equal candidate and seat counts pass; 高三's one candidate against 0 seats fails.
                Assert.True(BianPaiUtils.check(2, 2));
                Assert.False(BianPaiUtils.check(BianPaiUtils.getStudentCount("高三"), BianPaiUtils.getSeatCount("高三")));
            }
        }

        [Fact]
        public void chaXunZuoWei()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                ShuJu.arrange("高一");

                // Without a subject, room 201 seat 1 resolves to K06, the only 物理,化学 candidate,
                // formatted as grade, class with 班, exam number and name.
                Assert.Equal("高一 3班 K06 己", BianPaiUtils.getStudentInfo("201", "1"));
                Assert.Equal("高一 1班 K01 甲", BianPaiUtils.getStudentInfo("101", "1", "数学"));
                // Room 101 holds only 3 语文 seats, so seat 4 gives an empty string rather than an
                // error.
                Assert.Equal("", BianPaiUtils.getStudentInfo("101", "4", "语文"));
                // Seat numbers that are not digits give an empty string rather than an exception.
                Assert.Equal("", BianPaiUtils.getStudentInfo("201", "一"));
                Assert.Equal("", BianPaiUtils.getStudentInfo("101", "x", "数学"));

                // Unknown rooms report 0 seats; room 101 gives 4 when asked for 数学.
                Assert.Equal(3, BianPaiUtils.getZuoWeiShu("102"));
                Assert.Equal(4, BianPaiUtils.getZuoWeiShu("101", "数学"));
                Assert.Equal(0, BianPaiUtils.getZuoWeiShu("999"));
            }
        }

        [Fact]
        public void diaoHuanZuoWei()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                ShuJu.arrange("高一");
                string a = BianPaiUtils.getStudentInfo("102", "1");
                string b = BianPaiUtils.getStudentInfo("102", "2");
                // 1 marks a completed swap; the two exam numbers trade seats in 102.
                Assert.Equal(1, BianPaiUtils.exchangeZuoWei("102", "1", "102", "2"));
                Assert.Equal(b, BianPaiUtils.getStudentInfo("102", "1"));
                Assert.Equal(a, BianPaiUtils.getStudentInfo("102", "2"));

                string yuWen = BianPaiUtils.getStudentInfo("101", "1", "语文");
                // The swap names 数学, so K01 and K05 trade only their 数学 seats in 101 while K01's
                // 语文 seat 1 stays.
                Assert.Equal(1, BianPaiUtils.exchangeZuoWei("101", "1", "101", "4", "数学"));
                Assert.Equal("高一 3班 K05 戊", BianPaiUtils.getStudentInfo("101", "1", "数学"));
                Assert.Equal("高一 1班 K01 甲", BianPaiUtils.getStudentInfo("101", "4", "数学"));
                Assert.Equal(yuWen, BianPaiUtils.getStudentInfo("101", "1", "语文"));

                // 有一个座位空着：不调换
                List<string[]> before = shuJu.bianPai("高一");
                // Room 102 seats only K04 and K06, so seat 3 is empty; in 101 语文 seat 4 is past
                // the capacity of 3; both give 0.
                Assert.Equal(0, BianPaiUtils.exchangeZuoWei("102", "1", "102", "3"));
                Assert.Equal(0, BianPaiUtils.exchangeZuoWei("101", "3", "101", "4", "语文"));
                // The whole table, row order included, must be unchanged by the refused swaps.
                Assert.Equal(before, shuJu.bianPai("高一"));
            }
        }

        [Fact]
        public void danYinHaoBuShouYingXiang()
        {
            using (ShuJu shuJu = new ShuJu())
            {
                // Single quotes in grade, exam number, name, room and location must survive
                // arranging, the room list and seat lookup unchanged.
                shuJu.addXueSheng("初一'A", "1", "D'01", "O'Neil", "语文");
                shuJu.addShiShi("初一'A", "语文", "1'01", "楼'1", 1);
                ShuJu.arrange("初一'A");

                Assert.Equal(1, BianPaiUtils.getBianPaiCount("初一'A"));
                Assert.Equal(new List<string> { "1'01" }, BianPaiUtils.getShiShiHaoList("初一'A"));
                Assert.Equal("初一'A 1班 D'01 O'Neil", BianPaiUtils.getStudentInfo("1'01", "1", "语文"));
            }
        }

        [Fact]
        public void chongXinBianPai()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                ShuJu.arrange("高一");
                ShuJu.arrange("高二");

                // DeleteBianPai returns the 10 rows removed for 高一 only; 高二's single row must
                // remain.
                Assert.Equal(10, BianPaiUtils.DeleteBianPai("高一"));
                ShuJu.arrange("高一");

                Assert.Equal(10, shuJu.bianPai("高一").Count);
                checkGroups(shuJu, "高一");
                Assert.Equal(new[] { new[] { "语文", "301", "1", "G01" } }, shuJu.bianPai("高二"));
                // Only arranged grades are listed, in the order 高一, 高二.
                Assert.Equal(new List<string> { "高一", "高二" }, BianPaiUtils.getBianPaiNianJi());
            }
        }

        [Fact]
        public void fillTreeViewLieChuNianJi()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                TreeView tvGU = new TreeView();
                // 高三, which has a student but no room, is not listed.
                BianPaiUtils.fillTreeView(tvGU, null);
                Assert.Equal(new[] { "高一", "高二" }, tvGU.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }
    }
}
