/*
 * Builds the 4.1.1 BOM use upload workbook in Excel. The full constructor stores the project,
 * output folder and use list, derives a time-stamped file name and opens a new workbook.
 * Generate411ExcelFile then writes a styled header on row 8 and one data row per use entry from
 * row 9, and saves and closes through the base class. After that call the workbook references are
 * null, so each instance produces one file.
 */
using Microsoft.Office.Interop.Excel;
using static LANROTROBlackpointGeneral.Definitions;
using LANROTROBlackpointGeneral.Melvofen;
using VelnoVex.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using WorkBook = Microsoft.Office.Interop.Excel.Workbook;
using WorkSheet = Microsoft.Office.Interop.Excel.Worksheet;

namespace CynoVia.Melvofen.MelvofenExcel
{
    public class MelvofenExcel411 : MelvofenExcelBase
    {
        private List<BomUseOptionStringData> _useList;
        public List<BomUseOptionStringData> UseList
        {
            get { return _useList; }
            set { _useList = value; }
        }

        /// <summary>
        /// Leaves Excel unopened and UseList null. Before Generate411ExcelFile, a caller must set
        /// ProjectName, OutputFolder, FullFileName and UseList, and call InitalizeExcel.
        /// </summary>
        public MelvofenExcel411()
        {
            
        }

        /// <summary>
        /// ProjectName and OutputFolder must be set before CreateMelvofenFullFileName, which reads
        /// both. InitalizeExcel opens a new workbook that stays open until Generate411ExcelFile
        /// saves and closes it.
        /// </summary>
        public MelvofenExcel411(string outputFolder, List<BomUseOptionStringData> useList, string projectName)
        {
            ProjectName = projectName;
            UseList = useList;
            OutputFolder = outputFolder;
            FullFileName = CreateMelvofenFullFileName("4.1.1_UploadBOMUseData");
            InitalizeExcel();
        }

        public bool Generate411ExcelFile()
        {
            // Always true; a failing Excel call throws instead of returning false.
            const bool result = true;

            FillIn411TemplateCells();
            WriteDataTo411();
            SaveAndClose();

            return result;
        }
        
        /// <summary>
        /// Cells take 1-based row and column numbers, so the headers in columns 3 to 18 fill C8 to
        /// R8. The style and borders span A8:R8, so A8 and B8 are styled but empty.
        /// </summary>
        private void FillIn411TemplateCells()
        {
            ExcelFirstWorkSheet.Name = "Upload";
            ExcelFirstWorkSheet.Select(Missing.Value);

            ExcelFirstWorkSheet.Cells[2, 3] = "UploadMode";
            ExcelFirstWorkSheet.Cells[2, 5] = "Partial";

            ExcelFirstWorkSheet.Cells[8, 3] = "Key";
            ExcelFirstWorkSheet.Cells[8, 4] = "N/A";
            ExcelFirstWorkSheet.Cells[8, 5] = "BOM ID";
            ExcelFirstWorkSheet.Cells[8, 6] = "Name";
            ExcelFirstWorkSheet.Cells[8, 7] = "Vendor Line Item Description - Except UPM";
            ExcelFirstWorkSheet.Cells[8, 8] = "B/U";
            ExcelFirstWorkSheet.Cells[8, 9] = "MODEL";
            ExcelFirstWorkSheet.Cells[8, 10] = "OPT SEL";
            ExcelFirstWorkSheet.Cells[8, 11] = "Opt.Val.Type";
            ExcelFirstWorkSheet.Cells[8, 12] = "OPT VAL";
            ExcelFirstWorkSheet.Cells[8, 13] = "Condition";
            ExcelFirstWorkSheet.Cells[8, 14] = "Qty";
            ExcelFirstWorkSheet.Cells[8, 15] = "Offical Name Flag";
            ExcelFirstWorkSheet.Cells[8, 16] = "Date Effective";
            ExcelFirstWorkSheet.Cells[8, 17] = "Date Expiration";
            ExcelFirstWorkSheet.Cells[8, 18] = "FilterCondition";

            // The named style is added to the workbook's style collection. Each instance opens its
            // own new workbook, so the name is added once per workbook.
            Style headerStyle = ExcelWorkBook.Styles.Add("MelvofenHeaderStyle");
            headerStyle.Font.Bold = true;
            headerStyle.Interior.Color = ColorTranslator.ToOle(Color.LightBlue);
            headerStyle.Interior.Pattern = XlPattern.xlPatternSolid;

            Microsoft.Office.Interop.Excel.Range headerRange = ExcelFirstWorkSheet.get_Range("A" + 8, "R" + 8);
            headerRange.Style = headerStyle;

            ExcelFirstWorkSheet.Columns.AutoFit();

            headerRange.Cells.Borders.LineStyle = XlLineStyle.xlContinuous;
        }

        private void WriteDataTo411()
        {
            string projectName = ProjectName;
            int row = 9;
            int counter = 1;
            // Read once before the loop and reused as the BOM key prefix and as the model for
            // every row.
            string sapCode = GeneralSettings.GetProjectSettingValue(ProjectSettingsKey.SapCode);

            foreach (BomUseOptionStringData bomUseOptionStringData in _useList)
            {
                // counter is 1-based, so three entries report 1/3, 2/3 and 3/3.
                UpdateStatus("writing 411 Excel rows...", counter, _useList.Count);

                ExcelFirstWorkSheet.Cells[row, 3] = "BOMUse"; //Type
                // With SAP code X1, project P and IdKey 7, column E gets X1-7 and column F gets
                // P-7. Columns D, G, J to L and O to R stay blank.
                ExcelFirstWorkSheet.Cells[row, 5] = sapCode + "-" + bomUseOptionStringData.IdKey;//BOM key
                ExcelFirstWorkSheet.Cells[row, 6] = projectName + "-" + bomUseOptionStringData.IdKey;//Name
                ExcelFirstWorkSheet.Cells[row, 8] = bomUseOptionStringData.BusinessUnit; //BU
                ExcelFirstWorkSheet.Cells[row, 9] = sapCode;//Model
                ExcelFirstWorkSheet.Cells[row, 13] = bomUseOptionStringData.OptionString;//opt ex
                ExcelFirstWorkSheet.Cells[row, 14] = "1";//Qty

                row++;
                counter++;
            }

            Microsoft.Office.Interop.Excel.Range tableRange = ExcelFirstWorkSheet.get_Range("A" + 9, "R" + row);
            ExcelFirstWorkSheet.Columns.AutoFit();
        }
    }
}
