/*
 * Exports a DataTable to a .xlsx or .xls workbook on disk, and reads a workbook from a path or URL
 * back into a DataTable of string cells. Both directions store the open stream in the fs field,
 * and Dispose closes it. Each instance is meant for a single call followed by Dispose.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Data;
using System.IO;
using System.Net;

namespace Meltalix.LorriRia.Document.Service.Repository
{
    /// <summary>
    /// Holds the current workbook and stream, so one instance should not run both conversions at
    /// once.
    /// </summary>
    class ExcelHelper : IDisposable
    {
        private static LogHelper log = LogHelper.GetLogger(typeof(ExcelHelper));
        private string fileName; //文件名
        private string filepath; //新建文件时的路径
        private IWorkbook workbook;//工作薄
        private Stream fs;//文件流
        private bool disposed;//是否释放
        public ExcelHelper(string filepath, string fileName, string filebase)
        {   
            // The path and file name are joined with no separator, so filepath must already end
            // with one.
            this.filepath = filepath + fileName;
            this.fileName = fileName;
            disposed = false;
        }
        /// <summary>
        /// 将DataTable数据导入到excel中
        /// </summary>
        /// <param name="data">要导入的数据</param>
        /// <param name="sheetName">要导入的excel的sheet的名称</param>
        /// <param name="isColumnWritten">DataTable的列名是否要导入</param> 
        /// <returns>文件名</returns>
        public string DataTableToExcel(DataTable data, string sheetName, bool isColumnWritten)
        {
            int i = 0;
            int j = 0;
            int count = 0;
            ISheet sheet = null;

            // The target file is created or truncated before the extension check, so it exists
            // even when no workbook type matches.
            fs = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite);
            // ".xlsx" has to be tested first because ".xls" is also found inside ".xlsx". IndexOf
            // > 0 also requires the extension to appear after the first character.
            if (fileName.IndexOf(".xlsx") > 0) // 2007版本
                workbook = new XSSFWorkbook();
            else if (fileName.IndexOf(".xls") > 0) // 2003版本
                workbook = new HSSFWorkbook();

            if (workbook != null)
            {
                sheet = workbook.CreateSheet(sheetName);
            }
            else
            {
                // With an unrecognised extension, nothing is written and the name is returned
                // unchanged.
                return fileName;
            }
            //写入DataTable的列名
            if (isColumnWritten == true) //写入DataTable的列名
            {

                IRow row = sheet.CreateRow(0);
                for (j = 0; j < data.Columns.Count; ++j)
                {
                    row.CreateCell(j).SetCellValue(data.Columns[j].ColumnName);
                }
                // count is the next sheet row to write. With a header row, data starts at row 1.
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
                    // Every value is written as text via ToString, so numbers and dates lose their
                    // cell type.
                    row.CreateCell(j).SetCellValue(data.Rows[i][j].ToString());
                }
                ++count;
            }
            // Writing to fs does not close it; Dispose does.
            workbook.Write(fs); //写入到excel
            return fileName;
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
                var client = new WebClient();
                client.Credentials = CredentialCache.DefaultCredentials;
                // WebClient.OpenRead takes a URL or a local path, using the process's default
                // credentials.
                fs = client.OpenRead(filepath);
                if (filepath.IndexOf(".xlsx") > 0) // 2007版本
                    workbook = new XSSFWorkbook(fs);
                else if (filepath.IndexOf(".xls") > 0) // 2003版本
                    workbook = new HSSFWorkbook(fs);
                else                    
                    workbook = new XSSFWorkbook(fs); 

                if (sheetName != null)
                {
                    sheet = workbook.GetSheet(sheetName);
                    if (sheet == null) //如果没有找到指定的sheetName对应的sheet，则尝试获取第一个sheet
                    {
                        // A sheet name that is not found falls back to the first sheet instead of
                        // failing.
                        sheet = workbook.GetSheetAt(0);
                    }
                }
                else
                {
                    sheet = workbook.GetSheetAt(0);
                }
                
                if (sheet != null)
                {
                    IRow firstRow = sheet.GetRow(sheet.FirstRowNum);
                    // NPOI's LastCellNum is one past the last cell index. For cells 0 to 4 it
                    // returns 5, which is the column count.
                    int cellCount = firstRow == null ? 0 : firstRow.LastCellNum; //一行最后一个cell的编号 即总的列数
                    int rowCount; 

                    if (isFirstRowColumn)
                    {
                        //每个单元格编号各一列，空白的表头取默认列名
                        for (int i = 0; i < cellCount; ++i)
                        {
                            ICell cell = firstRow.GetCell(i);
                            string cellValue = cell == null ? null : cell.ToString();
                            // A null or empty header gets a default name such as Column1 when
                            // added. A repeated header name throws, which the catch below turns
                            // into a null result.
                            DataColumn column = new DataColumn(cellValue);
                            data.Columns.Add(column);
                        }
                        startRow = sheet.FirstRowNum + 1;
                    }
                    else
                    { 
                        for (int i = 0; i < cellCount; ++i)
                        {
                            data.Columns.Add(new DataColumn());
                        }
                        startRow = sheet.FirstRowNum; //DataRow从第几行开始
                    }
                    
                    //最后一行的标号
                    rowCount = sheet.LastRowNum;
                    //遍历每一行
                    for (int i = startRow; i <= rowCount; ++i)
                    {
                        IRow row = sheet.GetRow(i);
                        // Rows that were never written come back as null and produce no DataRow.
                        if (row == null) continue; //没有数据的行默认是null       
                        DataRow dataRow = data.NewRow();
                        //将一行的每个单元格数据存入DataRow中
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
                log.ErrorFormat(ex, "出错了！");
                Console.WriteLine("Exception: " + ex.Message);
                return null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The stream is closed only on an explicit Dispose. The flag makes repeated calls
                // do nothing.
                if (disposing && fs != null)
                    fs.Close();
                fs = null;
                disposed = true;
            }
        }
    }
}
