/*
 * Moves tabular data between a DataTable and an Excel workbook through NPOI, choosing the .xlsx or
 * .xls format from the file name. DataTableToExcel creates or overwrites the file and writes every
 * cell as text; ExcelToDataTable reads one sheet back into a table of string cells. Both close the
 * stream left by a previous call before opening their own, and Dispose closes the last one.
 */
using System;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace UHF_Reader.Tools
{
    /// <summary>
    /// Reads or writes the one workbook file named at construction; the stream a call opens stays
    /// open until the next call or Dispose.
    /// </summary>
    class ExcelHelper : IDisposable
    {
        private string fileName;
        /// <summary>
        /// Workbook from the most recent call; it is replaced whenever the file name has a
        /// recognised extension.
        /// </summary>
        private IWorkbook workbook;
        private FileStream fs;
        private bool disposed;

        public ExcelHelper(string fileName)
        {
            this.fileName = fileName;
            disposed = false;
        }

        /// <summary>
        /// 将DataTable数据导入到excel中
        /// </summary>
        /// <param name="data">要导入的数据</param>
        /// <param name="isColumnWritten">DataTable的列名是否要导入</param>
        /// <param name="sheetName">要导入的excel的sheet的名称</param>
        /// <returns>导入数据行数(包含列名那一行)</returns>
        public int DataTableToExcel(System.Data.DataTable data, string sheetName, bool isColumnWritten)
        {
            int i = 0;
            int j = 0;
            int count = 0;
            NPOI.SS.UserModel.ISheet sheet = null;

            // FileMode.Create truncates an existing file, so its old contents are gone even if
            // writing fails later.
            if (fs != null) fs.Close();
            fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
            // The .xlsx test must come first because a name ending in .xlsx also contains .xls.
            if (fileName.IndexOf(".xlsx") > 0) // 2007版本
                workbook = new XSSFWorkbook();
            else if (fileName.IndexOf(".xls") > 0) // 2003版本
                workbook = new HSSFWorkbook();

            try
            {
                if (workbook != null)
                {
                    sheet = workbook.CreateSheet(sheetName);
                }
                else
                {
                    // On a new helper a name with neither extension leaves workbook null and ends
                    // here with -1, after the file has already been created.
                    return -1;
                }

                if (isColumnWritten == true) //写入列名
                {
                    IRow row = sheet.CreateRow(0);
                    for (j = 0; j < data.Columns.Count; ++j)
                    {
                        row.CreateCell(j).SetCellValue(data.Columns[j].ColumnName);
                    }
                    // count is the next sheet row to write and ends as the number of rows written:
                    // a header plus 3 data rows returns 4.
                    count = 1;
                }
                else
                {
                    count = 0;
                }

                for (i = 0; i < data.Rows.Count; ++i)
                {
                    IRow row = sheet.CreateRow(count);
                    for (j = 0; j < data.Columns.Count; ++j)
                    {
                        // Every value is stored as its ToString text, so numbers and dates land in
                        // the sheet as strings.
                        row.CreateCell(j).SetCellValue(data.Rows[i][j].ToString());
                    }
                    ++count;
                }
                workbook.Write(fs); //写入到excel
                return count;
            }
            catch (Exception ex)
            {
                // Any exception from NPOI or the stream is written to the console and reported as
                // -1, leaving the stream open until the next call or Dispose.
                Console.WriteLine("Exception: " + ex.Message);
                return -1;
            }
        }


        /// <summary>
        /// 将excel中的数据导入到DataTable中
        /// </summary>
        /// <param name="sheetName">excel工作薄sheet的名称</param>
        /// <param name="isFirstRowColumn">第一行是否是DataTable的列名</param>
        /// <returns>返回的DataTable</returns>
        public DataTable ExcelToDataTable(string sheetName, bool isFirstRowColumn)
        {
            ISheet sheet = null;
            DataTable data = new DataTable();
            int startRow = 0;
            try
            {
                if (fs != null) fs.Close();
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                if (fileName.IndexOf(".xlsx") > 0) // 2007版本
                    workbook = new XSSFWorkbook(fs);
                else if (fileName.IndexOf(".xls") > 0) // 2003版本
                    workbook = new HSSFWorkbook(fs);

                // A null or unknown sheet name falls back to the first sheet.
                if (sheetName != null)
                {
                    sheet = workbook.GetSheet(sheetName);
                    if (sheet == null) //如果没有找到指定的sheetName对应的sheet，则尝试获取第一个sheet
                    {
                        sheet = workbook.GetSheetAt(0);
                    }
                }
                else
                {
                    sheet = workbook.GetSheetAt(0);
                }
                if (sheet != null)
                {
                    IRow firstRow = sheet.GetRow(0);
                    // LastCellNum is one past the last used cell index, so cells 0 to 4 give a
                    // count of 5.
                    int cellCount = firstRow.LastCellNum; //一行最后一个cell的编号 即总的列数

                    if (isFirstRowColumn)
                    {
                        // Header names come from row 0's string cells and null cells are skipped,
                        // so a gap in the header yields fewer columns than cellCount.
                        for (int i = firstRow.FirstCellNum; i < cellCount; ++i)
                        {
                            ICell cell = firstRow.GetCell(i);
                            if (cell != null)
                            {
                                string cellValue = cell.StringCellValue;
                                if (cellValue != null)
                                {
                                    DataColumn column = new DataColumn(cellValue);
                                    data.Columns.Add(column);
                                }
                            }
                        }
                        startRow = sheet.FirstRowNum + 1;
                    }
                    else
                    {
                        // Without a header the columns get DataTable's default names and data
                        // starts at the first stored row.
                        for (int i = 0; i < cellCount; ++i)
                            data.Columns.Add();
                        startRow = sheet.FirstRowNum;
                    }

                    //最后一行的标号
                    int rowCount = sheet.LastRowNum;
                    for (int i = startRow; i <= rowCount; ++i)
                    {
                        IRow row = sheet.GetRow(i);
                        if (row == null) continue; //没有数据的行默认是null　　　　　　　

                        DataRow dataRow = data.NewRow();
                        // Cells are placed by sheet column index, so sheet column j fills table
                        // column j; cells at or beyond cellCount are dropped.
                        for (int j = row.FirstCellNum; j < cellCount; ++j)
                        {
                            if (row.GetCell(j) != null) //同理，没有数据的单元格都默认是null
                                dataRow[j] = row.GetCell(j).ToString();
                        }
                        data.Rows.Add(dataRow);
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing file, is logged to the console and returned as
                // null instead of a table.
                Console.WriteLine("Exception: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Closes the stream from the last call, if any; later calls do nothing because of the
        /// disposed flag.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                fs = null;
                disposed = true;
            }
        }
    }
}
