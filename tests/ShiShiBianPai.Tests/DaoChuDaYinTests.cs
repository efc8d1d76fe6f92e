/*
 * Tests the Excel export of DaoChuUtils, read back with NPOI's HSSF reader, and the page handlers
 * of DaYinUtils. printFirstPage sets the exam name, column count, fonts and bGenModal, calls one
 * handler once on an 850×1100 bitmap with a 750-wide margin area of chosen height, and returns
 * curDataRowIdx as the number of data rows drawn on that page. Each test arranges 高一 from the
 * gaoYi fixture before loading data into the utility object.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace ShiShiBianPai.Tests
{
    /// <summary>
    /// 导出与打印
    /// </summary>
    public class DaoChuDaYinTests
    {
        [Fact]
        public void daoChuExcel()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                ShuJu.arrange("高一");
                // A fixed temp name is shared only because tests run one at a time; the file is
                // deleted right after reading.
                string file = Path.Combine(Path.GetTempPath(), "ssbp-daochu.xls");
                DaoChuUtils daoChu = new DaoChuUtils();
                daoChu.genDataBianPai("高一");
                Assert.True(daoChu.DataTableToExcel(file));

                ISheet sheet;
                using (FileStream fs = File.OpenRead(file))
                {
                    sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                }
                File.Delete(file);
                Assert.Equal(new[] { "年级", "班级", "考号", "姓名", "考场", "考场地点", "座位号", "科目" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
                Assert.Equal(10, daoChu.data.Rows.Count);
                // LastRowNum is zero-based, so 10 means the header row plus 10 data rows.
                Assert.Equal(10, sheet.LastRowNum);
                for (int i = 0; i < daoChu.data.Rows.Count; i++)
                {
                    // Every cell is written as text, so each value is compared through ToString.
                    Assert.Equal(daoChu.data.Rows[i].ItemArray.Select(v => v.ToString()), sheet.GetRow(i + 1).Cells.Select(c => c.StringCellValue));
                }
                // K01's 数学 seat, room 101 seat 1 in 一楼, is expected as the first data row.
                Assert.Equal(new[] { "高一", "1", "K01", "甲", "101", "一楼", "1", "数学" }, sheet.GetRow(1).Cells.Select(c => c.StringCellValue));

                // 没有编排记录：不写文件
                daoChu.genDataBianPai("高二");
                Assert.False(daoChu.DataTableToExcel(file));
                Assert.False(File.Exists(file));
            }
        }

        /// <summary>
        /// 在位图上打印第一页，返回打印了多少行数据
        /// </summary>
        private static int printFirstPage(DaYinUtils daYin, PrintPageEventHandler handler, int height = 1000, int pageCols = 1)
        {
            daYin.examName = "期末";
            daYin.pageCols = pageCols;
            daYin.titleFont = new Font("微软雅黑", 16F, FontStyle.Bold);
            daYin.headFont = new Font("微软雅黑", 11F, FontStyle.Bold);
            daYin.dataFont = new Font("微软雅黑", 10F);
            daYin.bGenModal = true;
            using (Bitmap page = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(page))
            {
                // MarginBounds starts at (50, 50) with the given height, so a small height limits
                // how many rows fit.
                PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, height), new Rectangle(0, 0, 850, 1100), null);
                handler(null, e);
                // 未激活：只打第一页
                Assert.False(e.HasMorePages);
            }
            // Calls on the same DaYinUtils are expected to count from zero again, as
            // daYinAnKaoChang's repeated calls show.
            return daYin.curDataRowIdx;
        }

        /// <summary>
        /// Paged by class: the first page stops after class 1's rows although 1000 pixels would fit
        /// all 10.
        /// </summary>
        [Fact]
        public void daYinAnBanJi()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                ShuJu.arrange("高一");
                DaYinUtils daYin = new DaYinUtils();
                daYin.getBianPaiBanData("高一");
                // 1 班两人各两科
                Assert.Equal(4, printFirstPage(daYin, daYin.printBanJi));
            }
        }

        [Fact]
        public void daYinAnKaoChang()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                ShuJu.arrange("高一");
                DaYinUtils daYin = new DaYinUtils();
                daYin.getShiShiData("高一");
                // 101 考场数学 4 人
                Assert.Equal(4, printFirstPage(daYin, daYin.printShiShi));

                // 页面只够放几行时：一页打满为止，两列则多打一倍
                int oneCol = printFirstPage(daYin, daYin.printShiShi, 140);
                // A height of 140 leaves room for title and header plus one or two data rows,
                // depending on font metrics, so a range is asserted.
                Assert.InRange(oneCol, 1, 2);
                // Two columns on the same page area must print exactly twice the one-column count.
                Assert.Equal(2 * oneCol, printFirstPage(daYin, daYin.printShiShi, 140, 2));
            }
        }

        [Fact]
        public void daYinBiaoQian()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                ShuJu.arrange("高一");
                DaYinUtils daYin = new DaYinUtils();
                daYin.getBiaoQianData("高一");
                // 标签(1)按考场分页：101 考场数学 4 人、语文 3 人
                Assert.Equal(7, printFirstPage(daYin, daYin.printBiaoQian));
                // 标签(2)按考场和科目分页
                Assert.Equal(4, printFirstPage(daYin, daYin.printBiaoQian2));
            }
        }

        [Fact]
        public void daYinGaiKuang()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            {
                ShuJu.arrange("高一");
                DaYinUtils daYin = new DaYinUtils();
                daYin.getGaiKuangData("高一");
                // 4 equals the number of 高一 room entries in gaoYi.
                Assert.Equal(4, printFirstPage(daYin, daYin.printGaiKuang));
            }
        }
    }
}
