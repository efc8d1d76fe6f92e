/*
 * Drives the arrangement workflow from one window. Selecting a grade in the tree refreshes the
 * counts, the per-subject grid, the subject list and both room lists. Arranging re-runs the
 * arrangement for that grade and reloads everything that depends on it. The query tab looks up two
 * room/seat pairs, optionally narrowed by subject, and can swap them. Export and print choose from
 * the grades returned by getBianPaiNianJi, and printing builds a PrintDocument whose page handlers
 * come from one DaYinUtils instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace ShiShiBianPai
{
    /// <summary>
    /// 主窗口：年级树、编排、座位查询与调换、导出、打印
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 软件激活标志，未激活时每次打印只出第一页
        /// </summary>
        public static bool bSoftActive = false;

        /// <summary>
        /// 打印标题字体
        /// </summary>
        private Font titleFont = new Font("微软雅黑", 16F, FontStyle.Bold);
        /// <summary>
        /// 打印表头字体
        /// </summary>
        private Font headFont = new Font("微软雅黑", 11F, FontStyle.Bold);
        /// <summary>
        /// 打印数据字体
        /// </summary>
        private Font dataFont = new Font("微软雅黑", 10F);

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前选中的年级
        /// </summary>
        private string selectedNianJi
        {
            // Yields an empty string when no node is selected; btnBianPai_Click treats that as no
            // grade, while showGaiKuang passes it to the queries unchanged.
            get { return tvGU.SelectedNode == null ? "" : tvGU.SelectedNode.Text; }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            BianPaiUtils.fillTreeView(tvGU, null);
            // Without this the index starts at -1, which genPrintDocument would send to its
            // default branch.
            cbDaYinLeiXing.SelectedIndex = 0;
            fillBianPaiNianJi();
        }

        /// <summary>
        /// 载入已编排的年级
        /// </summary>
        private void fillBianPaiNianJi()
        {
            // 两个下拉框各用一份列表，选择互不牵连
            List<string> nianjiList = BianPaiUtils.getBianPaiNianJi();
            cbDaoChuNianJi.DataSource = nianjiList;
            // A second list instance is needed because two controls bound to the same list share
            // one position through the form's BindingContext.
            cbDaYinNianJi.DataSource = new List<string>(nianjiList);
        }

        private void tvGU_AfterSelect(object sender, TreeViewEventArgs e)
        {
            showGaiKuang();
            // Distinct collapses repeated room numbers so each room appears once, and cbShiShi2
            // gets its own copy for the same binding reason.
            List<string> shishihaoList = BianPaiUtils.getShiShiHaoList(selectedNianJi).Distinct().ToList();
            cbShiShi1.DataSource = shishihaoList;
            cbShiShi2.DataSource = new List<string>(shishihaoList);
        }

        /// <summary>
        /// 显示年级概况
        /// </summary>
        private void showGaiKuang()
        {
            string nianji = selectedNianJi;
            int studentCount = BianPaiUtils.getStudentCount(nianji);
            int seatCount = BianPaiUtils.getSeatCount(nianji);
            lblXueShengShu.Text = "考生数：" + studentCount;
            lblShiShiShu.Text = "考场数：" + BianPaiUtils.getRoomCount(nianji);
            lblZuoWeiShu.Text = "座位数：" + seatCount;
            lblBianPaiShu.Text = "已编排：" + BianPaiUtils.getBianPaiCount(nianji);
            lblCheck.Text = BianPaiUtils.check(studentCount, seatCount) ? "座位检查：通过" : "座位检查：座位不足";
            DataTable viewData = BianPaiUtils.getViewData(nianji);
            dgvView.DataSource = viewData;
            cbKeMu.Items.Clear();
            // The blank first item lets the user clear the subject. A blank or whitespace-only
            // subject sends the seat lookup, seat count and swap to their overloads without a
            // subject. cbKeMu is not a drop-down list, so typed text counts as well.
            cbKeMu.Items.Add("");
            foreach (DataRow row in viewData.Rows)
            {
                cbKeMu.Items.Add(row["KeMu"].ToString());
            }
        }

        private void rbCeLue_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, and it fires for the one unchecked as well as
            // the one checked; reading rbShuiJi.Checked gives the same result either time. The
            // choice lands in a static field used by later arrangements.
            BianPaiUtils.celue = rbShuiJi.Checked ? BianPaiUtils.CeLue.ShuiJi : BianPaiUtils.CeLue.ShunXu;
        }

        private void btnBianPai_Click(object sender, EventArgs e)
        {
            string nianji = selectedNianJi;
            if (nianji == "")
            {
                MessageBox.Show("请先选择年级！");
                return;
            }
            // The seat check comes before DeleteBianPai, so when seats are short the grade's
            // existing result is left as it was.
            if (!BianPaiUtils.check(BianPaiUtils.getStudentCount(nianji), BianPaiUtils.getSeatCount(nianji)))
            {
                MessageBox.Show("座位数少于考生数，无法编排！");
                return;
            }
            BianPaiUtils.DeleteBianPai(nianji);
            BianPaiUtils.BianPai(nianji);
            // Both reloads follow BianPai so the grid and the export and print grade lists include
            // the grade just arranged.
            showGaiKuang();
            fillBianPaiNianJi();
        }

        /// <summary>
        /// 座位上的考生信息，填了科目时按科目查
        /// </summary>
        private string studentInfo(string shishihao, string zuoweihao)
        {
            string kemu = cbKeMu.Text.Trim();
            return kemu == "" ? BianPaiUtils.getStudentInfo(shishihao, zuoweihao) : BianPaiUtils.getStudentInfo(shishihao, zuoweihao, kemu);
        }

        /// <summary>
        /// 考场座位数，填了科目时按科目查
        /// </summary>
        private int zuoWeiShu(string shishihao)
        {
            string kemu = cbKeMu.Text.Trim();
            return kemu == "" ? BianPaiUtils.getZuoWeiShu(shishihao) : BianPaiUtils.getZuoWeiShu(shishihao, kemu);
        }

        /// <summary>
        /// 显示两个座位的考生及考场座位数
        /// </summary>
        private void showZuoWei()
        {
            lblInfo1.Text = "考生：" + studentInfo(cbShiShi1.Text, tbZuoWei1.Text);
            lblZuoWeiShu1.Text = "座位数：" + zuoWeiShu(cbShiShi1.Text);
            lblInfo2.Text = "考生：" + studentInfo(cbShiShi2.Text, tbZuoWei2.Text);
            lblZuoWeiShu2.Text = "座位数：" + zuoWeiShu(cbShiShi2.Text);
        }

        private void btnChaXun_Click(object sender, EventArgs e)
        {
            showZuoWei();
        }

        private void btnDiaoHuan_Click(object sender, EventArgs e)
        {
            string kemu = cbKeMu.Text.Trim();
            int result = kemu == ""
                ? BianPaiUtils.exchangeZuoWei(cbShiShi1.Text, tbZuoWei1.Text, cbShiShi2.Text, tbZuoWei2.Text)
                : BianPaiUtils.exchangeZuoWei(cbShiShi1.Text, tbZuoWei1.Text, cbShiShi2.Text, tbZuoWei2.Text, kemu);
            // Only a return of exactly 1 counts as success; any other count is reported as no
            // swap.
            MessageBox.Show(result == 1 ? "调换成功！" : "未调换：两个座位上都须有考生。");
            showZuoWei();
        }

        private void btnDaoChu_Click(object sender, EventArgs e)
        {
            string nianji = cbDaoChuNianJi.Text;
            if (nianji == "")
            {
                MessageBox.Show("没有已编排的年级！");
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel 文件(*.xls)|*.xls";
            // The default name is the grade text plus a fixed suffix, for example grade 高一 gives
            // 高一考场编排.xls.
            dialog.FileName = nianji + "考场编排.xls";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            DaoChuUtils daoChu = new DaoChuUtils();
            daoChu.genDataBianPai(nianji);
            // genDataBianPai must run first to load the grade's data into daoChu; a false return
            // from DataTableToExcel is shown as a failure.
            MessageBox.Show(daoChu.DataTableToExcel(dialog.FileName) ? "导出成功！" : "导出失败，文件未写入！");
        }

        /// <summary>
        /// 按所选年级与打印内容生成打印文档，没有已编排年级时返回 null
        /// </summary>
        private PrintDocument genPrintDocument()
        {
            string nianji = cbDaYinNianJi.Text;
            if (nianji == "")
            {
                MessageBox.Show("没有已编排的年级！");
                return null;
            }
            DaYinUtils daYin = new DaYinUtils();
            daYin.examName = tbExamName.Text;
            // The designer limits nudPageCols to whole numbers from 1 to 6, so the cast yields 1
            // to 6.
            daYin.pageCols = (int)nudPageCols.Value;
            daYin.titleFont = titleFont;
            daYin.headFont = headFont;
            daYin.dataFont = dataFont;
            daYin.selectedGrade = nianji;
            PrintDocument document = new PrintDocument();
            // Indexes follow the order of cbDaYinLeiXing's items. Entries 0 and 1 are the two
            // arrangement tables, and entries 2 and 3 load the same label data but attach
            // different page handlers. Entry 4, or -1 with nothing chosen, falls to the overview
            // table.
            switch (cbDaYinLeiXing.SelectedIndex)
            {
                case 0:
                    daYin.printType = DaYinUtils.PrintType.BanJi;
                    daYin.getBianPaiBanData(nianji);
                    document.PrintPage += daYin.printBanJi;
                    break;
                case 1:
                    daYin.printType = DaYinUtils.PrintType.ShiShi;
                    daYin.getShiShiData(nianji);
                    document.PrintPage += daYin.printShiShi;
                    break;
                case 2:
                    daYin.printType = DaYinUtils.PrintType.BiaoQian;
                    daYin.getBiaoQianData(nianji);
                    document.PrintPage += daYin.printBiaoQian;
                    break;
                case 3:
                    daYin.printType = DaYinUtils.PrintType.BiaoQian;
                    daYin.getBiaoQianData(nianji);
                    document.PrintPage += daYin.printBiaoQian2;
                    break;
                default:
                    daYin.printType = DaYinUtils.PrintType.GaiKuang;
                    daYin.getGaiKuangData(nianji);
                    document.PrintPage += daYin.printGaiKuang;
                    break;
            }
            // 每次打印（含预览窗口中的打印）都重新生成版式
            document.BeginPrint += delegate { daYin.bGenModal = true; };
            // The page handler and the BeginPrint delegate both hold daYin, so its loaded data
            // lives as long as the document.
            return document;
        }

        private void btnYuLan_Click(object sender, EventArgs e)
        {
            PrintDocument document = genPrintDocument();
            if (document != null)
            {
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = document;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// 打印到默认打印机：先把各页画成图，再逐页打印这些图
        /// （Mono 的预览窗口中的打印按钮不打印，其 PostScript 打印又把文字画错位置）
        /// </summary>
        private void btnDaYin_Click(object sender, EventArgs e)
        {
            PrintDocument document = genPrintDocument();
            if (document == null)
            {
                return;
            }
            // With PreviewPrintController, Print runs the page handlers but records each page as
            // an image instead of sending it to a printer. GetPreviewPageInfo then returns those
            // images in page order.
            PreviewPrintController preview = new PreviewPrintController();
            document.PrintController = preview;
            document.Print();
            PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
            // The handler captures pageIndex and advances it once per page. With 3 images it draws
            // 0, 1 and 2; after the third, pageIndex is 3, HasMorePages becomes false and printing
            // stops.
            int pageIndex = 0;
            PrintDocument pageDocument = new PrintDocument();
            pageDocument.PrintPage += delegate (object pageSender, PrintPageEventArgs pageArgs)
            {
                // PageBounds is the whole sheet, so each image is stretched to the full paper size
                // of pageDocument's settings.
                pageArgs.Graphics.DrawImage(pages[pageIndex].Image, pageArgs.PageBounds);
                pageIndex++;
                pageArgs.HasMorePages = pageIndex < pages.Length;
            };
            // pageDocument has its own default PrinterSettings, so output goes to the default
            // printer.
            pageDocument.Print();
        }
    }
}
