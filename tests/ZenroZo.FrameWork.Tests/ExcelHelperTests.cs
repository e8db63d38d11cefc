/*
 * Checks ExcelHelper.DataTableToExcel against a one-sheet .xls template written with NPOI into a
 * fresh temp directory. A three-row table with a text column and a double column, split two rows
 * to a sheet, must give two sheets named from the prefix with " - 1" and " - 2". Each sheet keeps
 * the template's title row, with the header and data placed below it.
 */
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using ZenroZo.FrameWork;

namespace ZenroZo.FrameWork.Tests
{
    public class ExcelHelperTests
    {
        [Fact]
        public void WritesTheTableIntoTemplateSheetsOfAtMostRowsEach()
        {
            // GetRandomFileName gives each run its own directory.
            string dir = Path.Combine(Path.GetTempPath(), "zz_excel_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string template = Path.Combine(dir, "template.xls");
            HSSFWorkbook book = new HSSFWorkbook();
            book.CreateSheet("模板").CreateRow(0).CreateCell(0).SetCellValue("管线统计");
            using (FileStream fs = File.Create(template))
                book.Write(fs);

            DataTable dt = new DataTable();
            dt.Columns.Add("管线编号");
            dt.Columns.Add("长度", typeof(double));
            dt.Rows.Add("JS1", 10.5);
            dt.Rows.Add("JS2", 20.0);
            dt.Rows.Add("JS3", 30.25);
            string output = Path.Combine(dir, "out.xls");

            // With two rows to a sheet, JS1 and JS2 fill rows 2 and 3 of the first sheet and JS3
            // starts again at row 2 of the second.
            new ExcelHelper().DataTableToExcel(template, output, dt, 2, 2, 1, "管线");

            HSSFWorkbook result;
            using (FileStream fs = File.OpenRead(output))
                result = new HSSFWorkbook(fs);
            Assert.Equal(2, result.NumberOfSheets);
            ISheet first = result.GetSheetAt(0);
            ISheet second = result.GetSheetAt(1);
            Assert.Equal("管线 - 1", first.SheetName);
            Assert.Equal("管线 - 2", second.SheetName);
            // The template's title row stays; the header goes on row "top", the data below it.
            Assert.Equal("管线统计", first.GetRow(0).GetCell(0).StringCellValue);
            // The header sits on row index 1, under the title kept on row 0.
            Assert.Equal("长度", first.GetRow(1).GetCell(1).StringCellValue);
            Assert.Equal("JS2", first.GetRow(3).GetCell(0).StringCellValue);
            // No row 4 exists, so the first sheet stops after two data rows.
            Assert.Null(first.GetRow(4));
            Assert.Equal("JS3", second.GetRow(2).GetCell(0).StringCellValue);
            // The double column is written as a numeric cell, not as text.
            Assert.Equal(30.25, second.GetRow(2).GetCell(1).NumericCellValue);
        }
    }
}
