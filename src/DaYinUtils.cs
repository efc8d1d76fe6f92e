/*
 * Lays out and prints exam seating tables and seat labels through PrintPage events. A get...Data
 * method first fills printData with the joined rows for one grade. Then a print... handler runs.
 * On its first event of a job (bGenModal true) it resets the paging state and calls the matching
 * genModal_ method, which measures the fonts and page margins once and stores a GridTable template
 * of title, header and first-row cells. Each page event clones those template cells, shifts them
 * to the current table column and row, fills in the field values and draws them with printCell.
 * Progress is kept across events in curDataRowIdx, curPrintRowIdx, titleVar and titleVars.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace ShiShiBianPai
{

    /// <summary>
    /// Holds the print settings set by callers (fonts, examName, pageCols), the loaded rows and the
    /// paging cursor. All progress lives in fields rather than being passed between page events, so
    /// one instance serves one print job at a time.
    /// </summary>
    class DaYinUtils
    {
        /// <summary>
        /// Counts the pages requested in the current job. It is reset to 1 when a layout is built
        /// and incremented each time a handler sets HasMorePages.
        /// </summary>
        public int pageCount = 1;
        /// <summary>
        /// Number of tables or label columns placed side by side on one page; each genModal_ method
        /// copies it into GridTable.tableCount.
        /// </summary>
        public int pageCols;
        private int pageNum = 1;
        /// <summary>
        /// Fills the {0} slot of every title template, because it is always the first entry put
        /// into titleVars.
        /// </summary>
        public string examName;
        public string selectedGrade;
        /// <summary>
        /// The three fonts must be assigned before printing. The genModal_ methods measure them to
        /// get cell heights, and the cells draw with them. calColWidth measures both header and
        /// data text with dataFont.
        /// </summary>
        public Font titleFont;
        public Font headFont;
        public Font dataFont;
        /// <summary>
        /// Rows loaded by one of the get...Data methods. The genModal_ and print methods index
        /// these rows by column name, so the query that filled them has to supply every field the
        /// chosen layout names.
        /// </summary>
        private DataTable printData;


        /// <summary>
        /// Layout template built by a genModal_ method on the first page event and reused for every
        /// later page of the same job.
        /// </summary>
        private GridTable gridTable;
        /// <summary>
        /// Format arguments for the title template. Index 0 is examName and the later slots hold
        /// the current group's values. The list must have at least as many entries as the title has
        /// placeholders, or string.Format throws.
        /// </summary>
        private List<string> titleVars = new List<string>();
        /// <summary>
        /// Position of the next row or label inside the current table column, counted from 0. When
        /// it reaches tableRowCount, printing moves to the next column or to a new page.
        /// </summary>
        public int curPrintRowIdx = 0;
        /// <summary>
        /// 指示下一个要预印的数据行编号
        /// </summary>
        public int curDataRowIdx = 0;

        /// <summary>
        /// Set this to true before a job starts. The first page event then resets the cursors and
        /// rebuilds the layout from that page's Graphics and margins. It clears the flag so later
        /// pages keep the same layout.
        /// </summary>
        public bool bGenModal;
        public PrintType printType;
        /// <summary>
        /// Key of the group being printed: the class for the class lists, the exam room for the
        /// other grouped printouts. Empty means the key has not yet been taken from the data, so
        /// the first page reads it from the first row.
        /// </summary>
        private string titleVar = "";

        /// <summary>
        /// One drawable box: a rectangle plus text, font and brushes. The grid templates are Cells,
        /// and printing works only on clones, so the templates keep their original positions and
        /// format strings from page to page.
        /// </summary>
        private class Cell : System.ICloneable
        {
            /// <summary>
            /// Position and size in page units. For data templates this is the first row of the
            /// first table; the print methods add row and column offsets to it.
            /// </summary>
            public Rectangle rect;

            //边框
            public Pen pen;

            //字体
            public Font font;

            //前景字体笔刷
            public Brush brush;

            //背景填充色，设置为null则不填充
            public Brush backBrush;

            /// <summary>
            /// Either literal text (titles, headers) or a format string with {0} that receives the
            /// field value when printed.
            /// </summary>
            public string text;
            /// <summary>
            /// Column of printData whose value fills {0}. An empty name leaves the printed text
            /// empty.
            /// </summary>
            public string fieldName;

            /// <summary>
            /// Stores every visual setting as given. Here it builds only the title cells; fieldName
            /// defaults to empty because the title text is formatted from titleVars instead.
            /// </summary>
            public Cell(Rectangle rect, string text, Pen pen, Font font, Brush brush, Brush backBrush, string fieldName = "")
            {
                this.rect = rect;
                this.text = text;
                this.pen = pen;
                this.font = font;
                this.brush = brush;
                this.backBrush = backBrush;
                this.fieldName = fieldName;
            }

            /// <summary>
            /// 默认字体，各 Cell 共用，不为每个 Cell 新建
            /// </summary>
            private static readonly Font defaultFont = new Font(new FontFamily("微软雅黑"), 10);

            /// <summary>
            /// 使用几个默认值构造Cell
            /// </summary>
            public Cell()
            {
                // The defaults give a 100 by 100 box at the origin, with black text and border and
                // a white background. The genModal_ methods then overwrite rect, text and font,
                // and set a grey back brush on header cells.
                rect = new Rectangle(0, 0, 100, 100);
                text = "";
                fieldName = "";
                pen = Pens.Black;
                font = defaultFont;
                brush = Brushes.Black;
                backBrush = Brushes.White;
            }

            /// <summary>
            /// MemberwiseClone copies the rect struct and the text reference, but pen, font and
            /// brushes stay shared with the template. The print code replaces only text and rect on
            /// a clone, so the template itself is left unchanged.
            /// </summary>
            public object Clone()
            {
                return this.MemberwiseClone();
            }
        }

        /// <summary>
        /// Layout template for one page: the title cell, one header cell per column and one cell
        /// per field for the first data row or label. It also holds the counts and gaps the print
        /// loops use to repeat those cells across tables and rows.
        /// </summary>
        private class GridTable
        {
            /// <summary>
            /// Title template whose text holds placeholders that are filled from titleVars on each
            /// page.
            /// </summary>
            public Cell TitleCell;
            public List<Cell> headCells;
            public List<Cell> rowCells;
            /// <summary>
            /// Tables or label columns side by side on a page, taken from pageCols.
            /// </summary>
            public int tableCount;
            /// <summary>
            /// Data rows per table, or labels per column in the label layouts, that fit below the
            /// title and header.
            /// </summary>
            public int tableRowCount;
            /// <summary>
            /// Horizontal gap between neighbouring tables or label columns, added once per column
            /// step in the print loops.
            /// </summary>
            public int tableSpace;
            /// <summary>
            /// Vertical gap between labels. It stays 0 for ordinary tables, whose rows stack
            /// without gaps.
            /// </summary>
            public int rowSpace;
            public GridTable()
            {
                rowSpace = 0;
                // Default gap between side-by-side tables, converted from millimetres by
                // Utils.MM2Inch. genModal_BiaoQian2 replaces it with a smaller value.
                tableSpace = Utils.MM2Inch(5);
            }
        }

        public enum PrintType
        {
            /// <summary>
            /// 安排表(1)  按班组打印，包括考号，姓名，考试科目，考场号，地点，座位
            /// </summary>
            BanJi,
            /// <summary>
            /// 安排表(2)  按考场组打印，包括座位、考号、姓名、班级
            /// </summary>
            ShiShi,
            /// <summary>
            /// 座位标签(1)  按考场打印，每个座位的标签。包括年级、考场、姓名、考号、座位号
            /// </summary>
            BiaoQian,
            /// <summary>
            /// 考场概况表  按考场打印，显示各考场安排情况。每页按考场进行列表，包括考场号，考场地点，人数
            /// </summary>
            GaiKuang,

            None
        }
        /// <summary>
        /// 根据data及列名数组、表头名数组，在Graph g上预计算列宽，表格的列宽与data相匹配
        /// </summary>
        /// <param name="colNames">data列名</param>
        /// <param name="headNames">表格列名</param>
        /// <param name="g">在g上计算列宽</param>
        /// <returns></returns>
        public List<double> calColWidth(string[] colNames, string[] headNames, Graphics g)
        {
            // For each column, the longest text by character count is taken from the header and
            // every row, measured once with dataFont, and the widths are scaled to fractions of
            // their sum. Example: measured widths 40, 60 and 100 total 200 and give 0.2, 0.3 and
            // 0.5, which the caller multiplies by the table width. printData must already be
            // loaded; if it has no rows, the header texts alone decide the widths.
            int colNum = colNames.Length;
            List<double> colWidths = new List<double>();
            List<string> strColLongest = new List<string>();


            for (int i = 0; i < colNum; i++)
            {
                //先把表头的长度存入
                strColLongest.Add(headNames[i]);
                // Placeholder so the list has one slot per column; the measured width overwrites
                // it below.
                colWidths.Add(1);
            }

            foreach (DataRow row in printData.Rows)
            {
                for (int i = 0; i < colNum; i++)
                {
                    // Only a strictly longer value replaces the current one, so on a tie the
                    // header or the earlier row is kept. A DBNull field converts to an empty
                    // string and never wins.
                    if (row[colNames[i]].ToString().Length > strColLongest[i].Length)
                        strColLongest[i] = row[colNames[i]].ToString();
                }
            }

            // Sum of all measured widths, used as the divisor that turns each width into a share
            // of the table.
            double totalLongest = 0;
            for (int i = 0; i < colNum; i++)
            {
                ///计算文本所需宽度。暂不考虑文本位空的情况
                colWidths[i] = g.MeasureString(strColLongest[i], dataFont).Width;
                totalLongest += colWidths[i];
            }
            // Dividing by the total makes the fractions add up to 1, so the columns fill the table
            // width except for the truncation to int done by the caller.
            for (int i = 0; i < colNum; i++)
            {
                colWidths[i] = colWidths[i] / totalLongest;
            }

            return colWidths;
        }


        /// <summary>
        /// Builds the class-list layout: a title cell, six header cells and six data-cell
        /// templates, all placed for the first table column. The print loop shifts them for the
        /// other columns and rows. Column widths come from calColWidth on the loaded rows, so
        /// getBianPaiBanData has to run first.
        /// </summary>
        public void genModal_BanJi(PrintPageEventArgs e)
        {
            // A fixed sample string gives each font's line height, also when examName is empty.
            // Width is not used.
            SizeF titleFontSize = e.Graphics.MeasureString("考试", titleFont);
            SizeF headFontSize = e.Graphics.MeasureString("考试", headFont);
            SizeF dataFontSize = e.Graphics.MeasureString("考试", dataFont);

            //计算当前的宽度和高度
            int pageWidth = e.MarginBounds.Width;
            // MarginBounds is the printable area inside the page margins; every cell position
            // below is measured from its top-left corner.
            int pageHeight = e.MarginBounds.Height;
            int pageL = e.MarginBounds.Left;
            int pageT = e.MarginBounds.Top;

            //固定值
            gridTable = new GridTable();
            gridTable.tableCount = pageCols;   //每页列数     



            //计算测试名
            Rectangle titleRect = new Rectangle(pageL, pageT, pageWidth, (int)titleFontSize.Height + 10);
            // {0} takes examName and {1} the class from titleVars. printBanJi keeps exactly two
            // values for it.
            gridTable.TitleCell = new Cell(titleRect, "{0}{1}班座位安排表", Pens.Black, titleFont, Brushes.Black, Brushes.White);


            //预计算列宽
            string[] rdDataCols = { "KaoHao", "XingMin", "KeMu", "ShiShiHao", "ShiShiMinChen", "ZuoWeiHao" };
            string[] rdHeadCols = { "考号", "姓名", "科目", "考场", "地点", "座号" };
            // Fractions per column, adding up to 1, taken from the longest text in each column of
            // the loaded rows.
            List<double> colWidths = calColWidth(rdDataCols, rdHeadCols, e.Graphics);

            //计算表头
            List<Cell> headCells = new List<Cell>();
            int headWidth = pageWidth;
            // With several tables, the gaps between them are taken off first and the remainder is
            // split evenly. Example: width 700, two tables and a tableSpace of 20 give (700 - 20)
            // / 2 = 340 per table.
            if (gridTable.tableCount > 1)
                headWidth = (pageWidth - gridTable.tableSpace * (gridTable.tableCount - 1)) / gridTable.tableCount;

            // The header row starts below the title height plus one header-font height of spacing.
            // headHeight is the part of the margin area left from there down, and the header and
            // the data rows must both fit into it.
            int headTop = pageT + (int)(titleFontSize.Height + headFontSize.Height);
            int headLeft = pageL;
            int headHeight = pageHeight - (int)(titleFontSize.Height + headFontSize.Height);
            int headRowSpaceFor = 8;
            // Header cells get 8 units of padding above and below the text; data rows later use 4.
            int headCellHeight = (int)headFontSize.Height + headRowSpaceFor * 2;
            //按列数分割宽度
            int[] colWidth = { (int)(colWidths[0] * headWidth), (int)(colWidths[1] * headWidth),(int)(colWidths[2] * headWidth), (int)(colWidths[3] * headWidth), (int)(colWidths[4] * headWidth), (int)(colWidths[5] * headWidth) };

            // Each column width is its fraction times headWidth, truncated to int, so a table can
            // end a few units short of headWidth. Example: 0.2 × 340 = 68.
            int ccLeft = headLeft;
            int ccTop = headTop;
            // Header cells are laid out left to right from the table's left edge. Array.IndexOf
            // gives the column's position, which matches the loop order because the names are
            // distinct.
            foreach (string colName in rdDataCols)
            {
                Cell hCell = new Cell();
                hCell.rect = new Rectangle(ccLeft, ccTop, colWidth[Array.IndexOf(rdDataCols, colName)], headCellHeight);
                hCell.text = rdHeadCols[Array.IndexOf(rdDataCols, colName)];
                hCell.font = headFont;
                // Only header cells are drawn with a fill, so this shade is what marks them. Data
                // cells keep the default brush, but the print code does not ask for their fill.
                hCell.backBrush = Brushes.WhiteSmoke;
                headCells.Add(hCell);

                ccLeft += colWidth[Array.IndexOf(rdDataCols, colName)];
            }
            gridTable.headCells = headCells;

            //计算每一行
            headRowSpaceFor = 4;  //Cell行距
            List<Cell> rowCells = new List<Cell>();
            // The data row height is the data font height plus 4 above and 4 below.
            int dataRowCellHeight = (int)dataFontSize.Height + headRowSpaceFor * 2;

            // Rows per table are the area under the title, minus the header row, divided by the
            // row height and rounded down. Example: (900 - 36) / 28 = 864 / 28 = 30 rows.
            gridTable.tableRowCount = (headHeight - headCellHeight) / dataRowCellHeight;//每页行数       

            // Data templates sit directly below the header row. The print loop adds curPrintRowIdx
            // row heights to this top.
            headTop = headTop + headCellHeight;

            foreach (string colName in rdDataCols)
            {
                Cell dataCell = new Cell();
                dataCell.rect = new Rectangle(headLeft, headTop, colWidth[Array.IndexOf(rdDataCols, colName)], dataRowCellHeight);
                // {0} is replaced with the value of fieldName for each printed row.
                dataCell.text = "{0}";
                dataCell.fieldName = colName;
                dataCell.font = dataFont;

                rowCells.Add(dataCell);

                // headLeft is reused as the running left edge, so each data cell lines up under
                // its header.
                headLeft = headLeft + colWidth[Array.IndexOf(rdDataCols, colName)];
            }
            gridTable.rowCells = rowCells;
        }

        /// <summary>
        /// Builds the room-list table: columns for seat, exam number, name and class, following the
        /// same steps as the class list. The title takes exam name, room number, room name and
        /// subject.
        /// </summary>
        public void genModal_ShiShi(PrintPageEventArgs e)
        {
            SizeF titleFontSize = e.Graphics.MeasureString("考试", titleFont);
            SizeF headFontSize = e.Graphics.MeasureString("考试", headFont);
            SizeF dataFontSize = e.Graphics.MeasureString("考试", dataFont);

            //计算当前的宽度和高度
            int pageWidth = e.MarginBounds.Width;
            int pageHeight = e.MarginBounds.Height;
            int pageL = e.MarginBounds.Left;
            int pageT = e.MarginBounds.Top;

            //固定值
            gridTable = new GridTable();
            gridTable.tableCount = pageCols;   //每页列数     



            //计算测试名
            Rectangle titleRect = new Rectangle(pageL, pageT, pageWidth, (int)titleFontSize.Height + 10);
            // This title has four placeholders, and printShiShi keeps four values in titleVars to
            // match.
            gridTable.TitleCell = new Cell(titleRect, "{0} {1}({2})[{3}]考场座位安排表", Pens.Black, titleFont, Brushes.Black, Brushes.White);

            //预计算列宽
            string[] rdDataCols = { "ZuoWeiHao", "KaoHao", "XingMin", "BanJi" };
            string[] rdHeadCols = { "座号", "考号", "姓名", "班级" };
            // Widths follow the longest seat number, exam number, name and class in the rows
            // loaded by getShiShiData.
            List<double> colWidths = calColWidth(rdDataCols, rdHeadCols, e.Graphics);

            //计算表头
            List<Cell> headCells = new List<Cell>();
            int headWidth = pageWidth;
            // Example with three tables, width 700 and a tableSpace of 20: (700 - 40) / 3 = 220
            // per table.
            if (gridTable.tableCount > 1)
                headWidth = (pageWidth - gridTable.tableSpace * (gridTable.tableCount - 1)) / gridTable.tableCount;

            int headTop = pageT + (int)(titleFontSize.Height + headFontSize.Height);
            int headLeft = pageL;
            int headHeight = pageHeight - (int)(titleFontSize.Height + headFontSize.Height);
            int headRowSpaceFor = 8;
            int headCellHeight = (int)headFontSize.Height + headRowSpaceFor * 2;
            //按列数分割宽度
            int[] colWidth = { (int)(colWidths[0] * headWidth), (int)(colWidths[1] * headWidth), (int)(colWidths[2] * headWidth), (int)(colWidths[3] * headWidth) };

            int ccLeft = headLeft;
            int ccTop = headTop;
            foreach (string colName in rdDataCols)
            {
                Cell hCell = new Cell();
                hCell.rect = new Rectangle(ccLeft, ccTop, colWidth[Array.IndexOf(rdDataCols, colName)], headCellHeight);
                hCell.text = rdHeadCols[Array.IndexOf(rdDataCols, colName)];
                hCell.font = headFont;
                hCell.backBrush = Brushes.WhiteSmoke;
                headCells.Add(hCell);

                ccLeft += colWidth[Array.IndexOf(rdDataCols, colName)];
            }
            gridTable.headCells = headCells;

            //计算每一行
            headRowSpaceFor = 4;  //Cell行距
            List<Cell> rowCells = new List<Cell>();
            int dataRowCellHeight = (int)dataFontSize.Height + headRowSpaceFor * 2;

            // Example: headHeight 1000, header row 40 and data row 30 give (1000 - 40) / 30 = 32
            // rows per table.
            gridTable.tableRowCount = (headHeight - headCellHeight) / dataRowCellHeight;//每页行数       

            headTop = headTop + headCellHeight;

            foreach (string colName in rdDataCols)
            {
                Cell dataCell = new Cell();
                dataCell.rect = new Rectangle(headLeft, headTop, colWidth[Array.IndexOf(rdDataCols, colName)], dataRowCellHeight);
                dataCell.text = "{0}";
                dataCell.fieldName = colName;
                dataCell.font = dataFont;

                rowCells.Add(dataCell);

                headLeft = headLeft + colWidth[Array.IndexOf(rdDataCols, colName)];
            }
            gridTable.rowCells = rowCells;
        }

        /// <summary>
        /// Builds seat label layout 1. Each label is four stacked full-width lines (seat, exam
        /// number, name, class) with no header row. Labels repeat down each column with rowSpace
        /// between them.
        /// </summary>
        public void genModal_BiaoQian(PrintPageEventArgs e)
        {
            SizeF titleFontSize = e.Graphics.MeasureString("考试", titleFont);
            SizeF headFontSize = e.Graphics.MeasureString("考试", headFont);
            SizeF dataFontSize = e.Graphics.MeasureString("考试", dataFont);

            //计算当前的宽度和高度
            int pageWidth = e.MarginBounds.Width;
            int pageHeight = e.MarginBounds.Height;
            int pageL = e.MarginBounds.Left;
            int pageT = e.MarginBounds.Top;

            //固定值
            gridTable = new GridTable();
            gridTable.tableCount = pageCols;   //每页列数     
            // Vertical gap between two labels; the table layouts keep 0.
            gridTable.rowSpace = 16;

            //计算测试名
            Rectangle titleRect = new Rectangle(pageL, pageT, pageWidth, (int)titleFontSize.Height + 10);
            // Three placeholders: exam name, room number and room name.
            gridTable.TitleCell = new Cell(titleRect, "{0} {1}（{2}）考场座位标签", Pens.Black, titleFont, Brushes.Black, Brushes.White);


            //not need to calc width , col num is fixed

            //计算表头
            List<Cell> headCells = new List<Cell>();
            int headWidth = pageWidth;
            if (gridTable.tableCount > 1)   //多列时，去掉列间距占用的空间  宽度不去掉tableSpace，应该没有太多影响
                headWidth = (pageWidth - gridTable.tableSpace * (gridTable.tableCount - 1)) / gridTable.tableCount;

            int headTop = pageT + (int)(titleFontSize.Height + headFontSize.Height);
            int headLeft = pageL;
            // Extra gap above the first label. It is 0 here, but it appears in both the height and
            // the row-count formulas, so changing it moves and recounts the labels together.
            int labelTopSpace = 0;
            // Label layouts have no header row, but labels start one header-font height below the
            // title, as headTop does, so both heights are subtracted.
            int headHeight = pageHeight - (int)(titleFontSize.Height + headFontSize.Height + labelTopSpace);
            //整列宽数组
            int[] colWidth = { headWidth, headWidth, headWidth, headWidth };

            // Every label line spans the whole column width, so all four widths equal headWidth.
            int ccLeft = headLeft;
            int ccTop = headTop;

            //每一行
            Cell dataCell;
            int headRowSpaceFor = 2;  //Cell行距
            List<Cell> rowCells = new List<Cell>();
            // Label lines use 2 units of padding above and below, tighter than table rows.
            int dataRowCellHeight = (int)dataFontSize.Height + headRowSpaceFor * 2;
            //每个标签高度
            int labelHeight = dataRowCellHeight * 4;            //按标签高度计算标签总行数
            // n labels need only n - 1 gaps, so one rowSpace is added to the height before
            // dividing by label height plus gap. Example: headHeight 900, labelHeight 100,
            // rowSpace 16 give 916 / 116 = 7 labels, which use 7×100 + 6×16 = 796. An eighth label
            // would need 912.
            gridTable.tableRowCount = (headHeight - labelTopSpace + gridTable.rowSpace) / (labelHeight + gridTable.rowSpace);//每页行数 
            //Left不变
            ccLeft = headLeft;
            //Top等于表标题行高
            ccTop = ccTop + labelTopSpace;

            //第1行
            dataCell = new Cell();
            // The first line sits at the top of the label area; each following line is placed one
            // line height lower.
            dataCell.rect = new Rectangle(ccLeft, ccTop, colWidth[0], dataRowCellHeight);
            // The leading space keeps the text off the left border, because labels are drawn
            // left-aligned.
            dataCell.text = " 座位号：{0}";
            dataCell.fieldName = "ZuoWeiHao";
            dataCell.font = dataFont;
            rowCells.Add(dataCell);
            ccTop = ccTop + dataRowCellHeight;

            //第2行
            dataCell = new Cell();
            dataCell.rect = new Rectangle(ccLeft, ccTop, colWidth[1], dataRowCellHeight);
            dataCell.text = " 考  号：{0}";
            dataCell.fieldName = "KaoHao";
            dataCell.font = dataFont;
            rowCells.Add(dataCell);
            ccTop = ccTop + dataRowCellHeight;

            //第3行
            dataCell = new Cell();
            dataCell.rect = new Rectangle(ccLeft, ccTop, colWidth[2], dataRowCellHeight);
            dataCell.text = " 姓  名：{0}";
            dataCell.fieldName = "XingMin";
            dataCell.font = dataFont;
            rowCells.Add(dataCell);
            ccTop = ccTop + dataRowCellHeight;

            //第4行
            dataCell = new Cell();
            dataCell.rect = new Rectangle(ccLeft, ccTop, colWidth[3], dataRowCellHeight);
            dataCell.text = " 班  级：{0}";
            dataCell.fieldName = "BanJi";
            dataCell.font = dataFont;
            rowCells.Add(dataCell);
            // ccTop ends at the bottom of the label. printBiaoQian places later labels from the
            // line height times the number of lines, not from this value.
            ccTop = ccTop + dataRowCellHeight;

            gridTable.rowCells = rowCells;
        }

        /// <summary>
        /// 生成座位标签2，比1要宽一些，多一行科目
        /// </summary>
        /// <param name="e"></param>
        public void genModal_BiaoQian2(PrintPageEventArgs e)
        {
            // Label layout 2 splits each label into two parts. A left block, 30% of the column
            // width, shows the seat number in a large bold font over the full label height. Four
            // lines on the right show exam number, name, class and subject.
            SizeF titleFontSize = e.Graphics.MeasureString("考试", titleFont);
            SizeF headFontSize = e.Graphics.MeasureString("考试", headFont);
            SizeF dataFontSize = e.Graphics.MeasureString("考试", dataFont);

            //计算当前的宽度和高度
            int pageWidth = e.MarginBounds.Width;
            int pageHeight = e.MarginBounds.Height;
            int pageL = e.MarginBounds.Left;
            int pageT = e.MarginBounds.Top;

            //固定值
            gridTable = new GridTable();
            gridTable.tableCount = pageCols;   //每页列数     
            // A smaller gap between labels than in layout 1, so more labels fit in a column.
            gridTable.rowSpace = 8;
            // A narrower gap between label columns than the GridTable default.
            gridTable.tableSpace = Utils.MM2Inch(3);

            //计算测试名
            Rectangle titleRect = new Rectangle(pageL, pageT, pageWidth, (int)titleFontSize.Height + 10);
            // Four placeholders: exam name, room number, room name and subject.
            gridTable.TitleCell = new Cell(titleRect, "{0} {1}({2})[{3}]考场座位标签", Pens.Black, titleFont, Brushes.Black, Brushes.White);


            //not need to calc width , col num is fixed

            //计算表头
            List<Cell> headCells = new List<Cell>();
            int headWidth = pageWidth;
            if (gridTable.tableCount > 1)   //多列时，去掉列间距占用的空间  宽度不去掉tableSpace，应该没有太多影响
                headWidth = (pageWidth - gridTable.tableSpace * (gridTable.tableCount - 1)) / gridTable.tableCount;

            int headTop = pageT + (int)(titleFontSize.Height + headFontSize.Height);
            int headLeft = pageL;
            int labelTopSpace = 0;
            int headHeight = pageHeight - (int)(titleFontSize.Height + headFontSize.Height + labelTopSpace);
            //整列宽数组
            int[] colWidth = { (int)(0.3f * headWidth), (int)(0.7f * headWidth), (int)(0.7f * headWidth), (int)(0.7f * headWidth), (int)(0.7f * headWidth) };

            int ccLeft = headLeft;
            int ccTop = headTop;

            //每一行
            Cell dataCell;
            int headRowSpaceFor = 2;  //Cell行距
            List<Cell> rowCells = new List<Cell>();
            int dataRowCellHeight = (int)dataFontSize.Height + headRowSpaceFor * 2;
            //每个标签高度
            int labelHeight = dataRowCellHeight * 4;            //按标签高度计算标签总行数
            // Same gap-aware count as label layout 1. Example: headHeight 900, labelHeight 88,
            // rowSpace 8 give 908 / 96 = 9 labels, which use 9×88 + 8×8 = 856.
            gridTable.tableRowCount = (headHeight - labelTopSpace + gridTable.rowSpace) / (labelHeight + gridTable.rowSpace);//每页行数 
            //Left不变
            ccLeft = headLeft;
            //Top等于表标题行高
            ccTop = ccTop + labelTopSpace;

            //第1行
            dataCell = new Cell();
            // The seat cell is as tall as the four text lines together, so the number fills the
            // whole label height.
            dataCell.rect = new Rectangle(ccLeft, ccTop, colWidth[0], labelHeight);
            dataCell.text = "{0}";
            dataCell.fieldName = "ZuoWeiHao";
            // A new 30-point bold font is created each time this layout is built and is shared by
            // every clone of this cell.
            Font zzhFont = new Font(new FontFamily("黑体"), 30, FontStyle.Bold);
            dataCell.font = zzhFont;
            rowCells.Add(dataCell);


            dataCell = new Cell();
            // Text lines start to the right of the seat block, at the label's left edge plus
            // colWidth[0].
            dataCell.rect = new Rectangle(ccLeft + colWidth[0], ccTop, colWidth[1], dataRowCellHeight);
            dataCell.text = " 考号：{0}";
            dataCell.fieldName = "KaoHao";
            dataCell.font = dataFont;
            rowCells.Add(dataCell);
            ccTop = ccTop + dataRowCellHeight;

            dataCell = new Cell();
            dataCell.rect = new Rectangle(ccLeft + colWidth[0], ccTop, colWidth[2], dataRowCellHeight);
            dataCell.text = " 姓名：{0}";
            dataCell.fieldName = "XingMin";
            dataCell.font = dataFont;
            rowCells.Add(dataCell);
            ccTop = ccTop + dataRowCellHeight;

            dataCell = new Cell();
            dataCell.rect = new Rectangle(ccLeft + colWidth[0], ccTop, colWidth[3], dataRowCellHeight);
            dataCell.text = " 班级：{0}";
            dataCell.fieldName = "BanJi";
            dataCell.font = dataFont;
            rowCells.Add(dataCell);
            ccTop = ccTop + dataRowCellHeight;

            dataCell = new Cell();
            dataCell.rect = new Rectangle(ccLeft + colWidth[0], ccTop, colWidth[4], dataRowCellHeight);
            // This fourth text line (subject) is the line that label layout 1 lacks. It makes the
            // four text lines match labelHeight, which was computed from four lines.
            dataCell.text = " 科目：{0}";
            dataCell.fieldName = "KeMu";
            dataCell.font = dataFont;
            rowCells.Add(dataCell);
            ccTop = ccTop + dataRowCellHeight;

            gridTable.rowCells = rowCells;
        }

        /// <summary>
        /// Builds the room-overview table with room number, room name, subject and student count.
        /// Its title takes only the exam name.
        /// </summary>
        public void genModal_GaiKuang(PrintPageEventArgs e)
        {
            SizeF titleFontSize = e.Graphics.MeasureString("考试", titleFont);
            SizeF headFontSize = e.Graphics.MeasureString("考试", headFont);
            SizeF dataFontSize = e.Graphics.MeasureString("考试", dataFont);

            //计算当前的宽度和高度
            int pageWidth = e.MarginBounds.Width;
            int pageHeight = e.MarginBounds.Height;
            int pageL = e.MarginBounds.Left;
            int pageT = e.MarginBounds.Top;


            //固定值
            gridTable = new GridTable();
            gridTable.tableCount = pageCols;   //每页列数     



            //计算测试名
            Rectangle titleRect = new Rectangle(pageL, pageT, pageWidth, (int)titleFontSize.Height + 10);
            // Only {0}, so titleVars needs just examName.
            gridTable.TitleCell = new Cell(titleRect, "{0}考场安排概况表", Pens.Black, titleFont, Brushes.Black, Brushes.White);


            //预计算列宽
            string[] rdDataCols = { "ShiShiHao", "ShiShiMinChen", "KeMu", "ZuoWeiShu" };
            string[] rdHeadCols = { "考场", "考场地点", "科目", "考试人数" };
            // Widths follow the loaded overview rows, including the ZuoWeiShu count column.
            List<double> colWidths = calColWidth(rdDataCols, rdHeadCols, e.Graphics);

            //计算表头
            List<Cell> headCells = new List<Cell>();
            int headWidth = pageWidth;
            if (gridTable.tableCount > 1)
                headWidth = (pageWidth - gridTable.tableSpace * (gridTable.tableCount - 1)) / gridTable.tableCount;

            int headTop = pageT + (int)(titleFontSize.Height + headFontSize.Height);
            int headLeft = pageL;
            int headHeight = pageHeight - (int)(titleFontSize.Height + headFontSize.Height);
            int headRowSpaceFor = 8;
            int headCellHeight = (int)headFontSize.Height + headRowSpaceFor * 2;
            //按列数分割宽度
            int[] colWidth = { (int)(colWidths[0] * headWidth), (int)(colWidths[1] * headWidth), (int)(colWidths[2] * headWidth), (int)(colWidths[3] * headWidth) };

            int ccLeft = headLeft;
            int ccTop = headTop;
            foreach (string colName in rdDataCols)
            {
                Cell hCell = new Cell();
                hCell.rect = new Rectangle(ccLeft, ccTop, colWidth[Array.IndexOf(rdDataCols, colName)], headCellHeight);
                hCell.text = rdHeadCols[Array.IndexOf(rdDataCols, colName)];
                hCell.font = headFont;
                hCell.backBrush = Brushes.WhiteSmoke;
                headCells.Add(hCell);

                ccLeft += colWidth[Array.IndexOf(rdDataCols, colName)];
            }
            gridTable.headCells = headCells;

            //计算每一行
            headRowSpaceFor = 4;  //Cell行距
            List<Cell> rowCells = new List<Cell>();
            int dataRowCellHeight = (int)dataFontSize.Height + headRowSpaceFor * 2;

            // Same rounded-down row count as the other tables: the area below the header divided
            // by the data row height.
            gridTable.tableRowCount = (headHeight - headCellHeight) / dataRowCellHeight;//每页行数       

            headTop = headTop + headCellHeight;

            foreach (string colName in rdDataCols)
            {
                Cell dataCell = new Cell();
                dataCell.rect = new Rectangle(headLeft, headTop, colWidth[Array.IndexOf(rdDataCols, colName)], dataRowCellHeight);
                dataCell.text = "{0}";
                dataCell.fieldName = colName;
                dataCell.font = dataFont;

                rowCells.Add(dataCell);

                headLeft = headLeft + colWidth[Array.IndexOf(rdDataCols, colName)];
            }
            gridTable.rowCells = rowCells;
        }
        /// <summary>
        /// 根据年级，获得按班级排序的考生编排数据
        /// </summary>
        /// <param name="NianJi"></param>
        public void getBianPaiBanData(string NianJi)
        {
            // Joins seating, student and room rows of one grade. Ordering by class keeps each
            // class's rows together, and printBanJi relies on that to start a new page per class.
            // A null grade becomes empty, and each single quote is doubled so it stays inside the
            // SQL string literal.
            string strNJ = string.Format("select xs.BanJi, xs.KaoHao, xs.XingMin, bp.ShiShiHao, ss.ShiShiMinChen, bp.ZuoWeiHao, bp.KeMu from BianPai as bp, XueSheng as xs, ShiShi as ss where xs.KaoHao=bp.KaoHao and ss.ShiShiHao=bp.ShiShiHao and ss.KeMu=bp.KeMu and bp.NianJi='{0}' order by xs.BanJi,xs.XingMin, bp.KeMu", (NianJi ?? "").Replace("'", "''"));
            
            // Replaces any earlier rows. The print cursors are reset only when bGenModal causes a
            // new layout, so set it before printing the new data.
            printData= DB.getTable(strNJ);
        }

        /// <summary>
        /// 根据年级，获得按考场排序的考生编排数据
        /// </summary>
        /// <param name="NianJi"></param>
        public void getShiShiData(string NianJi)
        {
            // Ordering by room, subject and seat keeps each room-and-subject run together in seat
            // order, which matches where printShiShi breaks pages.
            string strSS = string.Format("select xs.BanJi, xs.KaoHao, xs.XingMin, bp.ShiShiHao, ss.ShiShiMinChen, bp.ZuoWeiHao,bp.KeMu from BianPai as bp, XueSheng as xs, ShiShi as ss where xs.KaoHao=bp.KaoHao and ss.ShiShiHao=bp.ShiShiHao and bp.KeMu=ss.KeMu and bp.NianJi='{0}' order by bp.ShiShiHao, bp.KeMu, bp.ZuoWeiHao ", (NianJi ?? "").Replace("'", "''"));
            printData = DB.getTable(strSS);
        }

        /// <summary>
        /// 根据年级，获得各考场的安排概况
        /// </summary>
        /// <param name="NianJi"></param>
        public void getGaiKuangData(string NianJi)
        {
            // Grouping by subject and room makes count(*) the number of seating rows per room and
            // subject, returned as ZuoWeiShu for the overview table.
            string strGK = string.Format("select bp.ShiShiHao, ss.ShiShiMinChen, count(*) as ZuoWeiShu,bp.KeMu from BianPai as bp, ShiShi as ss where ss.ShiShiHao=bp.ShiShiHao and bp.KeMu=ss.KeMu and bp.NianJi='{0}' group by bp.KeMu, bp.ShiShiHao, ss.ShiShiMinChen  order by bp.KeMu, bp.ShiShiHao ", (NianJi ?? "").Replace("'", "''"));
            printData = DB.getTable(strGK);
        }

        /// <summary>
        /// 根据年级，获得座位标签数据
        /// </summary>
        /// <param name="NianJi"></param>
        public void getBiaoQianData(string NianJi)
        {
            // Same rows and ordering as getShiShiData. printBiaoQian breaks pages by room alone,
            // printBiaoQian2 by room and subject.
            string strGK = string.Format("select xs.BanJi, xs.KaoHao, xs.XingMin, bp.ShiShiHao, ss.ShiShiMinChen, bp.ZuoWeiHao,bp.KeMu from BianPai as bp, XueSheng as xs, ShiShi as ss where xs.KaoHao=bp.KaoHao and ss.ShiShiHao=bp.ShiShiHao and bp.KeMu=ss.KeMu and bp.NianJi='{0}' order by bp.ShiShiHao, bp.KeMu, bp.ZuoWeiHao ", (NianJi ?? "").Replace("'", "''"));
            printData = DB.getTable(strGK);
        }

        /// <summary>
        /// 打印按班打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void printBanJi(Object sender, PrintPageEventArgs e)
        {

            // PrintPage handler for the class lists. On the first event of a job it resets the
            // cursors and title values and builds the layout. Each event then draws one page, and
            // it returns early with HasMorePages set when another page is needed.
            if (bGenModal)
            {
                titleVars.Clear();
                titleVars.Add(this.examName);
                // Slot for the class name, filled from the data below.
                titleVars.Add("");
                curDataRowIdx = 0;
                curPrintRowIdx = 0;
                pageCount = 1;
                titleVar = "";

                genModal_BanJi(e);
                bGenModal = false;
            }

            // With no rows left nothing is drawn, and HasMorePages keeps its default false, which
            // ends the job.
            if (curDataRowIdx < printData.Rows.Count)
            {
                // Only the first page of a job finds titleVar empty. Later pages got their class
                // when the previous page ended on a class change.
                if (string.Empty.Equals(titleVar))
                {
                    titleVar = printData.Rows[curDataRowIdx]["BanJi"].ToString();
                    titleVars[1] = titleVar;
                }

                //打印抬头Cell
                Cell titleCell = (Cell)gridTable.TitleCell.Clone();
                // Only the clone's text is formatted and the template keeps its placeholders, so
                // the next page can format it again with new titleVars.
                titleCell.text = string.Format(gridTable.TitleCell.text, titleVars.ToArray());
                StringFormat drawFormat = new StringFormat();//打印的时候数据的模式
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Near;
                // The title is drawn centred at the top, with no border and no fill.
                printCell(titleCell, e.Graphics, drawFormat, false, false);

                //打印表头
                drawFormat.LineAlignment = StringAlignment.Center;

                //多行时每一行的表头高度-列头高度相同
                int eachHeadWidth = gridTable.headCells.Aggregate(0, (acc, el) => acc + el.rect.Width);
                //先打印头行
                for (int k = 0; k < gridTable.tableCount; k++)
                {
                    //k为列数,多列，对每一列而言
                    if (curDataRowIdx >= printData.Rows.Count)
                    {
                        // Stops adding tables once the data has run out in an earlier column, so
                        // no header is drawn without rows under it.
                        break;
                    }
                    //表头打印
                    //这里得到当前宽度，标题高度等
                    for (int j = 0; j < gridTable.headCells.Count; j++)
                    {
                        // Each table's header is the template shifted right by k times (sum of
                        // header widths + tableSpace). Example: header widths totalling 338 and a
                        // tableSpace of 20 put table 1 at +358 and table 2 at +716.
                        Rectangle cellRect = new Rectangle(gridTable.headCells[j].rect.Left + (eachHeadWidth + gridTable.tableSpace) * k, gridTable.headCells[j].rect.Top, gridTable.headCells[j].rect.Width, gridTable.headCells[j].rect.Height);
                        Cell headCell = (Cell)gridTable.headCells[j].Clone();//原始克隆
                        headCell.rect = cellRect;

                        // Header cells get both the grey fill and a border.
                        printCell(headCell, e.Graphics, drawFormat, true, true);
                    }

                    {
                        //用一个循环来打印单元格数据，每次一行
                        int dataColLeft = (eachHeadWidth + gridTable.tableSpace) * k;
                        //计算每张打印表的数据
                        while (curDataRowIdx < printData.Rows.Count)
                        {
                            //区分班级进行划分
                            if (printData.Rows[curDataRowIdx]["BanJi"].ToString() != titleVar)
                            {
                                //只保留当前的班级，在下一轮打印中保留下一个班级的班名
                                titleVar = printData.Rows[curDataRowIdx]["BanJi"].ToString();
                                // A new class starts on a new page. The title values switch now,
                                // but curDataRowIdx is not advanced, so the first row of the new
                                // class prints on the next page under its own title.
                                titleVars[1] = titleVar;   //刷新抬头班级数据
                                curPrintRowIdx = 0;    //刷新显示行号
                                // pageCount starts at 1 and only grows, so this test depends only
                                // on MainForm.bSoftActive. When that flag is false the handler
                                // returns without HasMorePages, and the job ends with this page.
                                if (!MainForm.bSoftActive && pageCount >= 1)
                                {
                                    return;
                                }
                                pageCount++;
                                // Requests another PrintPage event; the fields carry the cursor
                                // over to it.
                                e.HasMorePages = true;
                                return;//需要换页了
                            }
                            else if (curPrintRowIdx == gridTable.tableRowCount && k == gridTable.tableCount - 1)
                            {
                                //当前行达到数量
                                curPrintRowIdx = 0;
                                if (!MainForm.bSoftActive && pageCount >= 1)
                                {
                                    return;
                                }
                                // The last column on the page is full, so the next data row opens
                                // a new page and continues at row 0 of table 0.
                                pageCount++;
                                e.HasMorePages = true;
                                return;

                            }
                            else if (curPrintRowIdx == gridTable.tableRowCount)
                            {
                                //当前行已达顶，进入下一行
                                curPrintRowIdx = 0;
                                // A full column that is not the last moves on to the next k. The
                                // header is drawn again there, and rows restart at the top.
                                break;
                            }
                            else
                            {
                                // Each cell's top is the template top plus curPrintRowIdx row
                                // heights, and its left is shifted by the table offset. Example:
                                // template top 120, row height 28 and row index 2 give 120 + 56 =
                                // 176.
                                for (int j = 0; j < gridTable.rowCells.Count; j++)
                                {
                                    //top 等于第一行的top+curRow*height
                                    Rectangle cellRect = new Rectangle(gridTable.rowCells[j].rect.Left + dataColLeft, gridTable.rowCells[j].rect.Top + curPrintRowIdx * gridTable.rowCells[j].rect.Height, gridTable.rowCells[j].rect.Width, gridTable.rowCells[j].rect.Height);
                                    string strText = "";
                                    // An empty field name leaves the cell text empty; otherwise
                                    // the column value replaces {0}.
                                    if (gridTable.rowCells[j].fieldName != "")
                                        strText = string.Format(gridTable.rowCells[j].text, printData.Rows[curDataRowIdx][gridTable.rowCells[j].fieldName].ToString());

                                    //克隆
                                    Cell dataCell = (Cell)gridTable.rowCells[j].Clone();
                                    dataCell.text = strText;
                                    dataCell.rect = cellRect;

                                    // Data cells get a border but no fill.
                                    printCell(dataCell, e.Graphics, drawFormat, true, false);
                                }

                                // Both counters move together: one row is placed in this column
                                // and one row is consumed from the data.
                                curPrintRowIdx++;
                                curDataRowIdx++;
                            }
                        }

                    }
                }// for tableCount
            }
        }

        /// <summary>
        /// 打印按考场打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void printShiShi(Object sender, PrintPageEventArgs e)
        {

            // Paging works as in printBanJi, but a group is a run of equal room number and
            // subject, and the title carries four values.
            if (bGenModal)
            {
                titleVars.Clear();
                titleVars.Add(this.examName);
                titleVars.Add("");
                titleVars.Add("");
                titleVars.Add("");

                curDataRowIdx = 0;
                curPrintRowIdx = 0;
                pageCount = 1;
                titleVar = "";

                genModal_ShiShi(e);
                bGenModal = false;
            }

            if (curDataRowIdx < printData.Rows.Count)
            {
                // On the first page, the room number, room name and subject all come from the
                // first row.
                if (string.Empty.Equals(titleVar))
                {
                    titleVar = printData.Rows[curDataRowIdx]["ShiShiHao"].ToString();
                    titleVars[1] = titleVar;
                    titleVars[2] = printData.Rows[curDataRowIdx]["ShiShiMinChen"].ToString();
                    titleVars[3] = printData.Rows[curDataRowIdx]["KeMu"].ToString();
                }

                //打印抬头Cell
                Cell titleCell = (Cell)gridTable.TitleCell.Clone();
                titleCell.text = string.Format(gridTable.TitleCell.text, titleVars.ToArray());
                StringFormat drawFormat = new StringFormat();//打印的时候数据的模式
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Near;
                printCell(titleCell, e.Graphics, drawFormat, false, false);


                //打印表头
                drawFormat.LineAlignment = StringAlignment.Center;

                //多行时每一行的表头高度-列头高度相同
                int eachHeadWidth = gridTable.headCells.Aggregate(0, (acc, el) => acc + el.rect.Width);
                //先打印头行
                for (int k = 0; k < gridTable.tableCount; k++)
                {
                    //k为列数,多列，对每一列而言
                    if (curDataRowIdx >= printData.Rows.Count)
                    {
                        break;
                    }
                    //表头打印
                    //这里得到当前宽度，标题高度等
                    for (int j = 0; j < gridTable.headCells.Count; j++)
                    {
                        Rectangle cellRect = new Rectangle(gridTable.headCells[j].rect.Left + (eachHeadWidth + gridTable.tableSpace) * k, gridTable.headCells[j].rect.Top, gridTable.headCells[j].rect.Width, gridTable.headCells[j].rect.Height);
                        Cell headCell = (Cell)gridTable.headCells[j].Clone();//原始克隆
                        headCell.rect = cellRect;

                        printCell(headCell, e.Graphics, drawFormat, true, true);
                    }

                    {
                        //用一个循环来打印单元格数据，每次一行
                        int dataColLeft = (eachHeadWidth + gridTable.tableSpace) * k;
                        //计算每张打印表的数据
                        while (curDataRowIdx < printData.Rows.Count)
                        {
                            //区分考场和科目进行划分
                            if (printData.Rows[curDataRowIdx]["ShiShiHao"].ToString() != titleVar
                                || printData.Rows[curDataRowIdx]["KeMu"].ToString() != titleVars[3])
                            {
                                //只保留当前的考场，在下一轮打印中保留下一个考场的信息
                                titleVar = printData.Rows[curDataRowIdx]["ShiShiHao"].ToString();
                                // A change in either room or subject starts a new page.
                                // titleVars[3] keeps the current subject for the next comparison.
                                titleVars[1] = titleVar;   //刷新抬头考场数据
                                titleVars[2] = printData.Rows[curDataRowIdx]["ShiShiMinChen"].ToString();
                                titleVars[3] = printData.Rows[curDataRowIdx]["KeMu"].ToString();
                                curPrintRowIdx = 0;    //刷新显示行号
                                // As in printBanJi, without MainForm.bSoftActive no further page
                                // is requested.
                                if (!MainForm.bSoftActive && pageCount >= 1)
                                {
                                    return;
                                }
                                pageCount++;
                                e.HasMorePages = true;
                                return;//需要换页了
                            }
                            else if (curPrintRowIdx == gridTable.tableRowCount && k == gridTable.tableCount - 1)
                            {
                                //当前行达到数量
                                curPrintRowIdx = 0;
                                if (!MainForm.bSoftActive && pageCount >= 1)
                                {
                                    return;
                                }
                                pageCount++;
                                e.HasMorePages = true;
                                return;

                            }
                            else if (curPrintRowIdx == gridTable.tableRowCount)
                            {
                                //当前行已达顶，进入下一行
                                curPrintRowIdx = 0;
                                break;
                            }
                            else
                            {
                                // Same row placement as the class list: the template top plus
                                // curPrintRowIdx row heights, offset by the table's column
                                // position.
                                for (int j = 0; j < gridTable.rowCells.Count; j++)
                                {
                                    //top 等于第一行的top+curRow*height
                                    Rectangle cellRect = new Rectangle(gridTable.rowCells[j].rect.Left + dataColLeft, gridTable.rowCells[j].rect.Top + curPrintRowIdx * gridTable.rowCells[j].rect.Height, gridTable.rowCells[j].rect.Width, gridTable.rowCells[j].rect.Height);
                                    string strText = "";
                                    if (gridTable.rowCells[j].fieldName != "")
                                        strText = string.Format(gridTable.rowCells[j].text, printData.Rows[curDataRowIdx][gridTable.rowCells[j].fieldName].ToString());

                                    //克隆
                                    Cell dataCell = (Cell)gridTable.rowCells[j].Clone();
                                    dataCell.text = strText;
                                    dataCell.rect = cellRect;

                                    printCell(dataCell, e.Graphics, drawFormat, true, false);
                                }

                                curPrintRowIdx++;
                                curDataRowIdx++;
                            }
                        }

                    }
                }// for tableCount
            }
        }

        /// <summary>
        /// 打印考场概况表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void printGaiKuang(Object sender, PrintPageEventArgs e)
        {
            // The overview table has no group key. Pages break only when the last column is full
            // or the data ends, and the title shows only the exam name.
            if (bGenModal)
            {
                titleVars.Clear();
                // One title value, matching the single placeholder of the overview title.
                titleVars.Add(this.examName);

                curDataRowIdx = 0;
                curPrintRowIdx = 0;
                pageCount = 1;
                titleVar = "";

                genModal_GaiKuang(e);
                bGenModal = false;
            }

            // Each page repeats the title and, for every table column that has rows, the header
            // above them.
            if (curDataRowIdx < printData.Rows.Count)
            {
                //打印抬头Cell
                Cell titleCell = (Cell)gridTable.TitleCell.Clone();
                titleCell.text = string.Format(gridTable.TitleCell.text, titleVars.ToArray());
                StringFormat drawFormat = new StringFormat();//打印的时候数据的模式
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Near;
                printCell(titleCell, e.Graphics, drawFormat, false, false);


                //打印表头
                drawFormat.LineAlignment = StringAlignment.Center;

                //多行时每一行的表头高度-列头高度相同
                int eachHeadWidth = gridTable.headCells.Aggregate(0, (acc, el) => acc + el.rect.Width);
                //先打印头行
                for (int k = 0; k < gridTable.tableCount; k++)
                {
                    //k为列数,多列，对每一列而言
                    if (curDataRowIdx >= printData.Rows.Count)
                    {
                        break;
                    }
                    //表头打印
                    //这里得到当前宽度，标题高度等
                    for (int j = 0; j < gridTable.headCells.Count; j++)
                    {
                        Rectangle cellRect = new Rectangle(gridTable.headCells[j].rect.Left + (eachHeadWidth + gridTable.tableSpace) * k, gridTable.headCells[j].rect.Top, gridTable.headCells[j].rect.Width, gridTable.headCells[j].rect.Height);
                        Cell headCell = (Cell)gridTable.headCells[j].Clone();//原始克隆
                        headCell.rect = cellRect;

                        printCell(headCell, e.Graphics, drawFormat, true, true);
                    }

                    {
                        //用一个循环来打印单元格数据，每次一行
                        int dataColLeft = (eachHeadWidth + gridTable.tableSpace) * k;
                        //计算每张打印表的数据
                        while (curDataRowIdx < printData.Rows.Count)
                        {
                            //当前行达到数量
                            if (curPrintRowIdx == gridTable.tableRowCount && k == gridTable.tableCount - 1)
                            {
                                // Only fullness is checked here, so overview rows of different
                                // subjects and rooms share pages.
                                curPrintRowIdx = 0;
                                if (!MainForm.bSoftActive && pageCount >= 1)
                                {
                                    return;
                                }
                                pageCount++;
                                e.HasMorePages = true;
                                return;

                            }
                            else if (curPrintRowIdx == gridTable.tableRowCount)
                            {
                                //当前行已达顶，进入下一行
                                curPrintRowIdx = 0;
                                break;
                            }
                            else
                            {
                                for (int j = 0; j < gridTable.rowCells.Count; j++)
                                {
                                    //top 等于第一行的top+curRow*height
                                    Rectangle cellRect = new Rectangle(gridTable.rowCells[j].rect.Left + dataColLeft, gridTable.rowCells[j].rect.Top + curPrintRowIdx * gridTable.rowCells[j].rect.Height, gridTable.rowCells[j].rect.Width, gridTable.rowCells[j].rect.Height);
                                    string strText = "";
                                    if (gridTable.rowCells[j].fieldName != "")
                                        strText = string.Format(gridTable.rowCells[j].text, printData.Rows[curDataRowIdx][gridTable.rowCells[j].fieldName].ToString());

                                    //克隆
                                    Cell dataCell = (Cell)gridTable.rowCells[j].Clone();
                                    dataCell.text = strText;
                                    dataCell.rect = cellRect;

                                    printCell(dataCell, e.Graphics, drawFormat, true, false);
                                }

                                curPrintRowIdx++;
                                curDataRowIdx++;
                            }
                        }

                    }
                }// for tableCount
            }
        }

        /// <summary>
        /// 座位标签1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void printBiaoQian(Object sender, PrintPageEventArgs e)
        {
            // Draws seat labels from layout 1. There is no header, and each data row becomes one
            // label of four stacked lines.
            if (bGenModal)
            {
                titleVars.Clear();
                titleVars.Add(examName);
                titleVars.Add("");
                // Slots for room number and room name.
                titleVars.Add("");

                curDataRowIdx = 0;
                curPrintRowIdx = 0;
                pageCount = 1;
                titleVar = "";

                genModal_BiaoQian(e);
                bGenModal = false;
            }

            if (curDataRowIdx < printData.Rows.Count)
            {
                if (string.Empty.Equals(titleVar))
                {
                    titleVar = printData.Rows[curDataRowIdx]["ShiShiHao"].ToString();
                    titleVars[1] = titleVar;
                    titleVars[2] = printData.Rows[curDataRowIdx]["ShiShiMinChen"].ToString();
                }

                //打印抬头Cell
                Cell titleCell = (Cell)gridTable.TitleCell.Clone();
                titleCell.text = string.Format(gridTable.TitleCell.text, titleVars.ToArray());
                StringFormat drawFormat = new StringFormat();//打印的时候数据的模式
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Near;
                printCell(titleCell, e.Graphics, drawFormat, false, false);


                // Label lines are centred vertically in their cells; the horizontal alignment is
                // switched to left further down.
                drawFormat.LineAlignment = StringAlignment.Center;

                //每个标签的宽度
                int eachHeadWidth = gridTable.rowCells[0].rect.Width;
                // Label columns are one label width apart plus tableSpace. The first line's width
                // is the label width, because all four lines are equally wide.
                for (int k = 0; k < gridTable.tableCount ; k++)
                {
                    //k为列数,多列，对每一列而言
                    if (curDataRowIdx >= printData.Rows.Count)
                    {
                        break;
                    }

                    {
                        //用一个循环来打印单元格数据，每次一行
                        int dataColLeft = (eachHeadWidth + gridTable.tableSpace) * k;
                        //标签仅左对齐
                        drawFormat.Alignment = StringAlignment.Near;

                        //计算每张打印表的数据
                        while (curDataRowIdx < printData.Rows.Count)
                        {
                            //区分考场进行划分
                            if (printData.Rows[curDataRowIdx]["ShiShiHao"].ToString() != titleVar)
                            {
                                //只保留当前的考场，在下一轮打印中保留下一个考场的信息
                                titleVar = printData.Rows[curDataRowIdx]["ShiShiHao"].ToString();
                                // Labels break pages by room only. Rows of one room with different
                                // subjects stay on the same page, and the title shows room number
                                // and name without a subject.
                                titleVars[1] = titleVar;   //刷新抬头考场数据
                                titleVars[2] = printData.Rows[curDataRowIdx]["ShiShiMinChen"].ToString();
                                curPrintRowIdx = 0;    //刷新显示行号
                                if (!MainForm.bSoftActive && pageCount >= 1)
                                {
                                    return;
                                }
                                pageCount++;
                                e.HasMorePages = true;
                                return;//需要换页了
                            }
                            //当前行达到数量
                            else if (curPrintRowIdx == gridTable.tableRowCount && k == gridTable.tableCount - 1)
                            {
                                curPrintRowIdx = 0;
                                if (!MainForm.bSoftActive && pageCount >= 1)
                                {
                                    return;
                                }
                                pageCount++;
                                e.HasMorePages = true;
                                return;

                            }
                            else if (curPrintRowIdx == gridTable.tableRowCount)
                            {
                                //当前行已达顶，进入下一行
                                curPrintRowIdx = 0;
                                break;
                            }
                            else
                            {
                                // The label on row r has top = line template top + r × (line
                                // height × line count + rowSpace), so each step moves one label
                                // height plus one gap. Example: line height 22, four lines and
                                // rowSpace 16 put each label 104 below the previous one.
                                for (int j = 0; j < gridTable.rowCells.Count; j++)
                                {
                                    //每个标签格式
                                    Rectangle cellRect = new Rectangle(gridTable.rowCells[j].rect.Left + dataColLeft, gridTable.rowCells[j].rect.Top + curPrintRowIdx * (gridTable.rowCells[j].rect.Height * gridTable.rowCells.Count + gridTable.rowSpace), gridTable.rowCells[j].rect.Width, gridTable.rowCells[j].rect.Height);
                                    string strText = "";
                                    if (gridTable.rowCells[j].fieldName != "")
                                        strText = string.Format(gridTable.rowCells[j].text, printData.Rows[curDataRowIdx][gridTable.rowCells[j].fieldName].ToString());

                                    //克隆
                                    Cell dataCell = (Cell)gridTable.rowCells[j].Clone();
                                    dataCell.text = strText;
                                    dataCell.rect = cellRect;

                                    printCell(dataCell, e.Graphics, drawFormat, true, false);
                                }

                                curPrintRowIdx++;
                                curDataRowIdx++;
                            }
                        }

                    }
                }// for tableCount
            }
        }

        /// <summary>
        /// 座位标签2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void printBiaoQian2(Object sender, PrintPageEventArgs e)
        {
            // Paging works as in printBiaoQian, but pages break on room or subject, and the
            // label-2 layout with its separate seat block is used.
            if (bGenModal)
            {
                titleVars.Clear();
                titleVars.Add(examName);
                titleVars.Add("");
                titleVars.Add("");
                titleVars.Add("");

                curDataRowIdx = 0;
                curPrintRowIdx = 0;
                pageCount = 1;
                titleVar = "";

                //注意：这里与1不同
                genModal_BiaoQian2(e);
                bGenModal = false;
            }

            if (curDataRowIdx < printData.Rows.Count)
            {
                if (string.Empty.Equals(titleVar))
                {
                    // On the first page, the room number, room name and subject come from the
                    // first row, filling all four title slots.
                    titleVar = printData.Rows[curDataRowIdx]["ShiShiHao"].ToString();
                    titleVars[1] = titleVar;
                    titleVars[2] = printData.Rows[curDataRowIdx]["ShiShiMinChen"].ToString();
                    titleVars[3] = printData.Rows[curDataRowIdx]["KeMu"].ToString();
                }

                //打印抬头Cell
                Cell titleCell = (Cell)gridTable.TitleCell.Clone();
                titleCell.text = string.Format(gridTable.TitleCell.text, titleVars.ToArray());
                StringFormat drawFormat = new StringFormat();//打印的时候数据的模式
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Near;
                printCell(titleCell, e.Graphics, drawFormat, false, false);


                drawFormat.LineAlignment = StringAlignment.Center;

                //每个标签的宽度
                int eachHeadWidth = gridTable.rowCells[0].rect.Width+ gridTable.rowCells[1].rect.Width;//注意：为了宽度与格子序号相同，只取1 2两格的宽度
                // The column step uses the seat block plus one text line, which together make the
                // label width. Adding all five cell widths would count the stacked text lines
                // several times.
                for (int k = 0; k < gridTable.tableCount; k++)
                {
                    //k为列数,多列，对每一列而言
                    if (curDataRowIdx >= printData.Rows.Count)
                    {
                        break;
                    }

                    {
                        //用一个循环来打印单元格数据，每次一行
                        int dataColLeft = (eachHeadWidth + gridTable.tableSpace) * k;
                        //标签仅左对齐
                        drawFormat.Alignment = StringAlignment.Near;

                        //计算每张打印表的数据
                        while (curDataRowIdx < printData.Rows.Count)
                        {
                            //区分考场和科目进行划分
                            if (printData.Rows[curDataRowIdx]["ShiShiHao"].ToString() != titleVar
                                || printData.Rows[curDataRowIdx]["KeMu"].ToString() != titleVars[3])
                            {
                                //只保留当前的考场，在下一轮打印中保留下一个考场的信息
                                titleVar = printData.Rows[curDataRowIdx]["ShiShiHao"].ToString();
                                // Subject is part of the key here, so each subject of a room
                                // starts its own page with the subject shown in the title.
                                titleVars[1] = titleVar;   //刷新抬头考场数据
                                titleVars[2] = printData.Rows[curDataRowIdx]["ShiShiMinChen"].ToString();
                                titleVars[3] = printData.Rows[curDataRowIdx]["KeMu"].ToString();
                                curPrintRowIdx = 0;    //刷新显示行号
                                if (!MainForm.bSoftActive && pageCount >= 1)
                                {
                                    return;
                                }
                                pageCount++;
                                e.HasMorePages = true;
                                return;//需要换页了
                            }
                            //当前行达到数量
                            else if (curPrintRowIdx == gridTable.tableRowCount && k == gridTable.tableCount - 1)
                            {
                                curPrintRowIdx = 0;
                                if (!MainForm.bSoftActive && pageCount >= 1)
                                {
                                    return;
                                }
                                pageCount++;
                                e.HasMorePages = true;
                                return;

                            }
                            else if (curPrintRowIdx == gridTable.tableRowCount)
                            {
                                //当前行已达顶，进入下一行
                                curPrintRowIdx = 0;
                                break;
                            }
                            else
                            {
                                // The vertical step is the seat cell's height, which equals the
                                // four text lines, plus rowSpace. Example: line height 22 gives a
                                // seat cell of 88, and with rowSpace 8 each label sits 96 below
                                // the previous one.
                                for (int j = 0; j < gridTable.rowCells.Count; j++)
                                {
                                    //每个标签格式
                                    Rectangle cellRect = new Rectangle(gridTable.rowCells[j].rect.Left + dataColLeft, gridTable.rowCells[j].rect.Top + curPrintRowIdx * (gridTable.rowCells[0].rect.Height + gridTable.rowSpace), gridTable.rowCells[j].rect.Width, gridTable.rowCells[j].rect.Height);
                                    string strText = "";
                                    if (gridTable.rowCells[j].fieldName != "")
                                        strText = string.Format(gridTable.rowCells[j].text, printData.Rows[curDataRowIdx][gridTable.rowCells[j].fieldName].ToString());

                                    //克隆
                                    Cell dataCell = (Cell)gridTable.rowCells[j].Clone();
                                    dataCell.text = strText;
                                    dataCell.rect = cellRect;
                                    // Alignment is set for every cell because one StringFormat
                                    // object serves all cells: the seat number is centred in its
                                    // block and the text lines are left-aligned.
                                    if (j == 0)
                                    {
                                        //座位号居中
                                        drawFormat.Alignment = StringAlignment.Center;
                                    }
                                    else
                                    {
                                        //标签仅左对齐
                                        drawFormat.Alignment = StringAlignment.Near;
                                    }

                                    printCell(dataCell, e.Graphics, drawFormat, true, false);
                                }

                                curPrintRowIdx++;
                                curDataRowIdx++;
                            }
                        }

                    }
                }// for tableCount
            }
        }

        /// <summary>
        /// 将Cell打印到Grahp上
        /// </summary>
        /// <param name="cell">目标Cell</param>
        /// <param name="g">打印引擎的Graphics</param>
        /// <param name="alignment">对齐方式，ps:对齐不准，等做其它工作时可能要调整</param>
        /// <param name="bDrawRect">是否绘制边框</param>
        /// <param name="bFillBack">是否绘制背景颜色</param>
        private void printCell(Cell cell, Graphics g, StringFormat alignment, bool bDrawRect = false, bool bFillBack = false)
        {
            // The fill is drawn first so the text drawn next is not covered, and the border last
            // so it sits on top of the fill. The border always uses Pens.Black, not the cell's
            // pen.
            if (bFillBack)
                g.FillRectangle(cell.backBrush, cell.rect);

            // Drawing into the cell rectangle wraps the text within it and places it by the given
            // StringFormat's horizontal and vertical alignment.
            g.DrawString(cell.text, cell.font, cell.brush, cell.rect, alignment);

            if (bDrawRect)
                g.DrawRectangle(Pens.Black, cell.rect);
        }




    }
}
