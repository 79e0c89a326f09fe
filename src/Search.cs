using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace BRARANIX
{
    /// <summary>
    /// Excel exports of search results.
    /// </summary>
    public static class Search
    {
        /// <summary>
        /// Writes every row of the table to a sheet named Data, with a bold header row, and
        /// overwrites the chosen file.
        /// </summary>
        public static void ExportDataTableToExcel(DataTable table)
        {
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
                saveDialog.FileName = "Search Report.xlsx";
                saveDialog.Title = "Save Excel File";

                // Cancel returns here, so no file is written and no message is shown.
                if (saveDialog.ShowDialog() != DialogResult.OK) return;

                try
                {
                    IWorkbook workbook = new XSSFWorkbook();
                    ISheet sheet = workbook.CreateSheet("Data");
                    ICellStyle headerStyle = workbook.CreateCellStyle();
                    IFont boldFont = workbook.CreateFont();
                    boldFont.IsBold = true;
                    headerStyle.SetFont(boldFont);

                    // Row 0 is the header, so data row r goes to sheet row r + 1: a 150-row table
                    // fills 151 rows.
                    IRow headerRow = sheet.CreateRow(0);
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        ICell cell = headerRow.CreateCell(i);
                        cell.SetCellValue(table.Columns[i].ColumnName);
                        cell.CellStyle = headerStyle;
                    }

                    for (int r = 0; r < table.Rows.Count; r++)
                    {
                        IRow excelRow = sheet.CreateRow(r + 1);
                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            // Every value is written as text, so numbers and dates are not numeric
                            // cells; DBNull becomes an empty string.
                            excelRow.CreateCell(i).SetCellValue(Convert.ToString(table.Rows[r][i]));
                        }
                    }

                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        // Sizing runs after all cells exist, since it measures their content.
                        sheet.AutoSizeColumn(i);
                    }

                    using (FileStream fileStream = new FileStream(saveDialog.FileName, FileMode.Create, FileAccess.Write))
                    {
                        workbook.Write(fileStream);
                    }
                    // Shown only once the workbook has been written in full.
                    MessageBox.Show(MessageHelper.GetMessage("excel8"), MessageHelper.GetMessage("success1"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // Any failure, from building the sheet to writing the file, ends here with its
                    // message.
                    MessageBox.Show("An error occurred while exporting data to Excel: " + ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The rows the grid holds, as Live exports its grid.
        /// </summary>
        public static void ExportDataGridViewToExcel(DataGridView dgv)
        {
            Live.ExportDataGridViewToExcel(dgv);
        }
    }
}
