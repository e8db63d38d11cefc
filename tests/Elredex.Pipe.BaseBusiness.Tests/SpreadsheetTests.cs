/*
 * Exercises spreadsheet reading and writing with real .xls files. One test writes a workbook with
 * NPOI and reads a named sheet back through ExcelHandler. The other exports a grid bound to
 * TopoCheckItem rows through GridControlToExcel, then reopens the file with NPOI to check captions
 * and cells. TempFile gives every file its own new folder, so fixed names, including the Chinese
 * one, never collide between runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Elredex.Pipe.BaseBusiness;
using Xunit;

namespace Elredex.Pipe.BaseBusiness.Tests
{
    /// <summary>
    /// The spreadsheet import (024 MainForm error/topology import, 023 check forms) and the grid export to a
    /// workbook (023 TPYZXJCFrm, CFGXCheckFrm) of the check results.
    /// </summary>
    public class SpreadsheetTests
    {
        /// <summary>
        /// A new GUID folder is made on each call; only the file name is chosen by the caller.
        /// </summary>
        private static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "bb021_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void ExcelToDataTable_ReadsTheNamedSheetWithHeaderRow()
        {
            string path = TempFile("拓扑检查.xls");
            HSSFWorkbook book = new HSSFWorkbook();
            // A decoy sheet comes first, so the reader has to pick the sheet by name, not by
            // position.
            book.CreateSheet("其他");
            ISheet sheet = book.CreateSheet("拓扑检查");
            string[][] rows =
            {
                new[] { "图层名称", "管点编号", "X坐标", "Y坐标", "错误类型" },
                new[] { "YSPOINT", "YS001", "500123.5", "3300456.25", "孤立点" },
                new[] { "WSPOINT", "WS002", "500200", "3300500", "重复点" },
            };
            // Row 0 becomes the column names, and rows 1 and 2 become the table's two data rows.
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                    row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            using (FileStream fs = File.Create(path))
                book.Write(fs);

            // As 024 mnuTopoImport: the sheet named after the file.
            DataTable table = ExcelHandler.ExcelToDataTable(path, Path.GetFileNameWithoutExtension(path));

            Assert.Equal(new[] { "图层名称", "管点编号", "X坐标", "Y坐标", "错误类型" },
                new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName, table.Columns[2].ColumnName, table.Columns[3].ColumnName, table.Columns[4].ColumnName });
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("WS002", table.Rows[1]["管点编号"].ToString());
            // X is stored as the text "500123.5" and parsed back to the number.
            Assert.Equal(500123.5, double.Parse(table.Rows[0]["X坐标"].ToString()));
        }

        [Fact]
        public void ExportGridViewToExcel_WritesCaptionsAndRowsOfCheckResults()
        {
            // Topology check results shown in a grid whose columns come from the entity (captions: DisplayName).
            GridControl grid = new GridControl();
            GridView view = new GridView(grid);
            grid.MainView = view;
            // The grid's columns come from the entity's properties, with no columns added by hand.
            grid.DataSource = new List<TopoCheckItem>
            {
                new TopoCheckItem { GDBH = "YS001", ErrorType = "孤立点", LayerName = "YSPOINT", XZB = "500123.5", YZB = "3300456.25" },
                new TopoCheckItem { GDBH = "WS002", ErrorType = "重复点", LayerName = "WSPOINT", XZB = "500200", YZB = "3300500" },
            };
            string path = TempFile("topo.xls");

            // The sheet takes the name passed here, which is what GetSheet looks for below.
            GridControlToExcel.ExportGridViewToExcel(view, "拓扑一致性检查", path);

            HSSFWorkbook book;
            using (FileStream fs = File.OpenRead(path))
                book = new HSSFWorkbook(fs);
            ISheet sheet = book.GetSheet("拓扑一致性检查");
            Assert.NotNull(sheet);
            // Row 0 holds the captions. Rows 1 and 2 hold the two items in list order, so row 2
            // column 0 is the second GDBH and row 1 column 4 is the first YZB.
            Assert.Equal(new[] { "管点编号", "错误类型", "图层名称", "X坐标", "Y坐标" },
                new[] { 0, 1, 2, 3, 4 }.Select(c => sheet.GetRow(0).GetCell(c).StringCellValue));
            Assert.Equal("WS002", sheet.GetRow(2).GetCell(0).StringCellValue);
            Assert.Equal("3300456.25", sheet.GetRow(1).GetCell(4).StringCellValue);
            // Nothing is written after the two data rows.
            Assert.Null(sheet.GetRow(3));
        }
    }
}
