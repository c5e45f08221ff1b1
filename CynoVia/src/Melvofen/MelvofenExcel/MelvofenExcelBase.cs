/*
 * Shared base for the Excel export classes. It keeps the output folder, file name and project
 * name, and owns the Excel application, workbook and first worksheet that subclasses write into.
 * The required order is InitalizeExcel, then writing, then SaveAndClose, which saves and releases
 * all three COM objects. Progress goes to subscribers through UpdateStatus.
 */
using Microsoft.Office.Interop.Excel;
using CynoVia.Events;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace CynoVia.Melvofen.MelvofenExcel
{
    public abstract class MelvofenExcelBase
    {
        private string _outputFolder;
        private string _fullFileName;
        private DataTable _rolloutTable;

        internal string ProjectName;

        private ApplicationClass _excelApp;
        public Workbook ExcelWorkBook;
        public Worksheet ExcelFirstWorkSheet;

        public string OutputFolder
        {
            get { return _outputFolder; }
            set { _outputFolder = value; }
        }

        public string FullFileName
        {
            get { return _fullFileName; }
            set { _fullFileName = value; }
        }

        public DataTable RolloutTable
        {
            get { return _rolloutTable; }
            set { _rolloutTable = value; }
        }


        public delegate void StatusUpdateHandler(object sender, ProgressEventArgs e);
        public event StatusUpdateHandler OnUpdateStatus;

        public void UpdateStatus(string status, int value, int maxNumber)
        {
            // With no subscriber nothing is raised; otherwise handlers run synchronously on the
            // calling thread.
            if (OnUpdateStatus == null) return;
            ProgressEventArgs args = new ProgressEventArgs(status, value, maxNumber);
            OnUpdateStatus(this, args);
        }

        public void InitalizeExcel()
        {
            _excelApp = new ApplicationClass();
            ExcelWorkBook = _excelApp.Workbooks.Add(Missing.Value);
            // Worksheets is 1-based, so index 1 is the first sheet of the new workbook.
            ExcelFirstWorkSheet = (Worksheet)ExcelWorkBook.Worksheets[1];
        }

        internal string CreateMelvofenFullFileName(string melvofenFileType)
        {
            // The timestamp is to the second, so two files of the same type and project made
            // within one second get the same name. Path.Combine throws if OutputFolder is still
            // null.
            string date = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            string fileName = string.Format("{0}-{1}-{2}.xlsx", melvofenFileType, ProjectName, date);

            return Path.Combine(_outputFolder, fileName);
        }

        internal void SaveAndClose()
        {
            ExcelWorkBook.SaveAs(
                FullFileName,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                XlSaveAsAccessMode.xlNoChange,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Type.Missing);

            // Objects are released in the order sheet, workbook, application, with Quit called
            // before the application's wrapper is released. The closing GC calls let any remaining
            // runtime wrappers be finalized so the Excel process can end.
            if (Marshal.IsComObject(ExcelFirstWorkSheet)) Marshal.ReleaseComObject(ExcelFirstWorkSheet);
            ExcelFirstWorkSheet = null;
            if (Marshal.IsComObject(ExcelWorkBook)) Marshal.ReleaseComObject(ExcelWorkBook);
            ExcelWorkBook = null;
            _excelApp.Quit();
            if (Marshal.IsComObject(_excelApp)) Marshal.ReleaseComObject(_excelApp);
            _excelApp = null;
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
