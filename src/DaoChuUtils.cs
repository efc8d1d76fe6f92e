/*
 * Exports one NianJi's BianPai rows, joined with XueSheng and ShiShi, to an .xls workbook through
 * NPOI's HSSFWorkbook. genDataBianPai must run first to fill the public data table.
 * DataTableToExcel then writes a fixed header row and every data cell as text.
 */
using NPOI.HSSF.UserModel;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ShiShiBianPai
{
    class DaoChuUtils
    {
        public DataTable data = null;

        /// <summary>
        /// 生成编排数据
        /// </summary>
        public void genDataBianPai(string nianji)
        {
            // A BianPai row is exported only when it has a XueSheng row with the same KaoHao and a
            // ShiShi row with both the same ShiShiHao and KeMu. The eight selected columns follow
            // the header order used in the export.
            string sql = string.Format("select xs.NianJi,xs.BanJi, xs.KaoHao, xs.XingMin, bp.ShiShiHao, ss.ShiShiMinChen, bp.ZuoWeiHao, bp.KeMu from BianPai as bp, XueSheng as xs, ShiShi as ss where xs.KaoHao=bp.KaoHao and ss.ShiShiHao=bp.ShiShiHao and ss.KeMu=bp.KeMu and bp.NianJi='{0}' order by bp.ShiShiHao, bp.KeMu,bp.ZuoWeiHao",
                BianPaiUtils.SqlText(nianji));
            data = DB.getTable(sql);
        }

        /// <summary>
        /// 把DataTable中的数据写入Excel文件中
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public bool DataTableToExcel(string filepath)
        {
            bool result = false;

            NPOI.SS.UserModel.IWorkbook workbook = null;
            FileStream fs = null;
            NPOI.SS.UserModel.IRow row = null;
            NPOI.SS.UserModel.ISheet sheet = null;
            NPOI.SS.UserModel.ICell cell = null;
            try
            {
                // With no data loaded or zero rows, no file is created and the method returns
                // false.
                if (data != null && data.Rows.Count > 0)
                {
                    workbook = new HSSFWorkbook();

                    sheet = workbook.CreateSheet("Sheet0");

                    int rowCount = data.Rows.Count;
                    int colCount = data.Columns.Count;

                    row = sheet.CreateRow(0);
                    cell = row.CreateCell(0);
                    cell.SetCellValue("年级");

                    cell = row.CreateCell(1);
                    cell.SetCellValue("班级");

                    cell = row.CreateCell(2);
                    cell.SetCellValue("考号");

                    cell = row.CreateCell(3);
                    cell.SetCellValue("姓名");

                    cell = row.CreateCell(4);
                    cell.SetCellValue("考场");

                    cell = row.CreateCell(5);
                    cell.SetCellValue("考场地点");

                    cell = row.CreateCell(6);
                    cell.SetCellValue("座位号");

                    cell = row.CreateCell(7);
                    cell.SetCellValue("科目");


                    for (int i = 0; i < rowCount; i++)
                    {
                        row = sheet.CreateRow(i + 1);
                        for (int j = 0; j < colCount; j++)
                        {
                            cell = row.CreateCell(j);
                            // Every value is written with ToString, so numbers such as ZuoWeiHao
                            // become text cells, and a DBNull becomes an empty cell.
                            cell.SetCellValue(data.Rows[i][j].ToString());
                        }
                    }
                    // File.Create replaces any existing file at filepath; result becomes true only
                    // after Write returns.
                    using (fs = File.Create(filepath))
                    {
                        workbook.Write(fs);
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box and reported as false, and the stream is
                // closed if it had been opened.
                MessageBox.Show(ex.Message);
                if (fs != null)
                {
                    fs.Close();
                }
                return false;
            }
        }

    }
}
