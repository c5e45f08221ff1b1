using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using static LANROTROBlackpointGeneral.Definitions;
using LANROTROBlackpointGeneral.Melvofen;
using VelnoVex;

namespace CynoVia.Melvofen.MelvofenExcel
{
    /// <summary>
    /// This class is used for generating a Melvofen 2.3.1 Excel file for Melvofen Upload.
    /// For every BusinessUnitID / OptionString combo in the use list a BOM row
    /// is written, followed by the rollout rows that match that combo.
    /// </summary>
    public class MelvofenExcel231 : MelvofenExcelBase
    {
        private List<BomUseOptionStringData> _useList;

        // fields
        public List<BomUseOptionStringData> UseList
        {
            get
            {
                return _useList;
            }
            set
            {
                _useList = value;
            }
        }

        /// <summary>
        /// The main constructor to create a new Melvofen 2.3.1 file.
        /// </summary>
        /// <param name="outputFolder">The output folder for this report</param>
        /// <param name="adjustedRolloutTable">The rollout table from controller.</param>
        /// <param name="useList">The distinct Business Unit / OptionString combos to write as BOMs</param>
        /// <param name="projectName">The project name, also used as the sheet name and BOM name prefix.</param>
        public MelvofenExcel231(string outputFolder, DataTable adjustedRolloutTable, List<BomUseOptionStringData> useList, string projectName)
        {
                ProjectName = projectName;
                UseList = useList;
                RolloutTable = adjustedRolloutTable;
                OutputFolder = outputFolder;
                FullFileName = CreateMelvofenFullFileName("2.3.1_UploadBOMData");
        }

        /// <summary>
        /// This method will create the Excel 231 template.
        /// </summary>
        /// <returns>true, if excel export operation is successful</returns>
        public bool Generate231ExcelFile()
        {
            bool reportSaved = true;
            InitalizeExcel();
            FillIn231TemplateCells();
            WriteDataTo231();
            // The order matters: the workbook must exist before cells are written, and heading
            // rows 8 and 9 go in before the data that starts at row 10.
            SaveAndClose();
            return reportSaved;
        }

        #region Methods
        /// <summary>
        /// Fills in the header and the column headings of the 2.3.1 template.
        /// </summary>
        private void FillIn231TemplateCells()
        {
            ExcelFirstWorkSheet.Select();

            #region Header Materials
            // Cells are indexed [row, column] from 1, so column 3 is C.
            ExcelFirstWorkSheet.Cells[2, 3] = "UploadMode"; // in Row 2
            ExcelFirstWorkSheet.Cells[2, 5] = "Partial"; // in Row 2
            #endregion

            // The headings fill rows 8 and 9, and WriteDataTo231 begins at row 10 directly beneath
            // them.
            int rowCount = 8;
            #region Melvofen 2.3.1 Template Column Headings
            ExcelFirstWorkSheet.Cells[rowCount, 3] = "Key:BOM";
            ExcelFirstWorkSheet.Cells[rowCount, 4] = "Sort";
            ExcelFirstWorkSheet.Cells[rowCount, 5] = "BOM ID";
            ExcelFirstWorkSheet.Cells[rowCount, 6] = "Type";
            ExcelFirstWorkSheet.Cells[rowCount, 7] = "Name";
            ExcelFirstWorkSheet.Cells[rowCount, 8] = "Description";
            rowCount++;
            ExcelFirstWorkSheet.Cells[rowCount, 3] = "Key:BOMPrt";
            ExcelFirstWorkSheet.Cells[rowCount, 4] = "N/A";
            ExcelFirstWorkSheet.Cells[rowCount, 5] = "BOM ID";
            ExcelFirstWorkSheet.Cells[rowCount, 6] = "Activity";
            ExcelFirstWorkSheet.Cells[rowCount, 7] = "BOM Item ID";
            ExcelFirstWorkSheet.Cells[rowCount, 8] = "BOM Part Name (*)";
            ExcelFirstWorkSheet.Cells[rowCount, 9] = "Quantity";
            ExcelFirstWorkSheet.Cells[rowCount, 10] = "Use";
            ExcelFirstWorkSheet.Cells[rowCount, 11] = "Remarks";
            ExcelFirstWorkSheet.Cells[rowCount, 12] = "StrOptCond";
            ExcelFirstWorkSheet.Cells[rowCount, 13] = "Location";
            ExcelFirstWorkSheet.Cells[rowCount, 14] = "OS";
            ExcelFirstWorkSheet.Cells[rowCount, 15] = "OV";
            ExcelFirstWorkSheet.Cells[rowCount, 16] = "S1 (hand)";
            ExcelFirstWorkSheet.Cells[rowCount, 17] = "S2";
            ExcelFirstWorkSheet.Cells[rowCount, 18] = "D1";
            ExcelFirstWorkSheet.Cells[rowCount, 19] = "D2";
            ExcelFirstWorkSheet.Cells[rowCount, 20] = "D3";
            ExcelFirstWorkSheet.Cells[rowCount, 21] = "Specification";
            ExcelFirstWorkSheet.Cells[rowCount, 22] = "FilterCondition";
            ExcelFirstWorkSheet.Cells[rowCount, 23] = "Effective Date";
            ExcelFirstWorkSheet.Cells[rowCount, 24] = "Expiration Date";
            // take the two heading rows and add styling for header
            Excel.Style excelHeaderStyle = ExcelWorkBook.Styles.Add("MelvofenHeaderStyle");
            // Styles.Add fails if the workbook already has a style with this name, so this method
            // can run only once per workbook.
            excelHeaderStyle.Font.Bold = true;
            excelHeaderStyle.Interior.Color = ColorTranslator.ToOle(Color.LightBlue);
            excelHeaderStyle.Interior.Pattern = Excel.XlPattern.xlPatternSolid;
            // This covers both heading rows across columns A to X, which are columns 1 to 24,
            // ending at the last BOMPrt heading. With rowCount at 9 the range is A8:X9.
            Excel.Range headerRange = ExcelFirstWorkSheet.get_Range("A" + (rowCount - 1), "X" + rowCount);
            headerRange.Style = excelHeaderStyle;
            #endregion

            #region Final Sheet Cleanup
            ExcelFirstWorkSheet.Columns.AutoFit();
            // now fill in the border color black
            headerRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            #endregion
        }   // private void FillIn231TemplateCells()

        /// <summary>
        /// Filling in the cells of the melvofen 231 excel file here.
        /// </summary>
        private void WriteDataTo231()
        {
            string lmn = VelnoVex.Settings.GeneralSettings.GetProjectSettingValue(ProjectSettingsKey.LMNNumber);

            string activityPCD = ProjectName;

            int excelRow = 10;

            int boms = 1;
            int x = 1;
            foreach (BomUseOptionStringData useData in _useList)
            {
                UpdateStatus("writing 231 Excel rows for option string business unit combo...", x, _useList.Count);

                // For example, an LMN of 1234 and an IdKey of A12 give the BOM ID 1234-A12. The
                // same ID is repeated on the BOM row and on every BOMPrt row under it.
                string bomId = string.Format("{0}-{1}", lmn, useData.IdKey);

                // "BOM" and "BOMPrt" in column C match the Key:BOM and Key:BOMPrt heading rows and
                // mark which layout each row follows.
                ExcelFirstWorkSheet.Cells[excelRow, 3] = "BOM";
                ExcelFirstWorkSheet.Cells[excelRow, 5] = bomId;  // BOM ID
                ExcelFirstWorkSheet.Cells[excelRow, 6] = "Home"; // type
                ExcelFirstWorkSheet.Cells[excelRow, 7] = activityPCD + "-" + useData.IdKey;  // name of Activity PCD + optionstring

                ++excelRow;
                // x is raised after the status call, so the first update reads 1 of Count.
                ++x;
                // now add all BOMUseList's from the main RolloutTable that have a matching BU
                // and OptionString
                foreach (DataRow currentRow in RolloutTable.Rows)
                {
                    string optionString = currentRow["OptionString"].ToString();
                    int bu = 0;
                    // A missing, empty or non-numeric BusinessUnitId leaves bu at 0.
                    int.TryParse(currentRow["BusinessUnitId"].ToString(), out bu);
                    // The option string must match exactly, including case.
                    if (useData.OptionString.Equals(optionString))
                    {
                        // A row with BU 0 matches every combo that shares its option string, so it
                        // is written under each of those BOMs.
                        if (useData.BusinessUnitId == bu || bu == 0)
                        {
                            ExcelFirstWorkSheet.Cells[excelRow, 3] = "BOMPrt";
                            ExcelFirstWorkSheet.Cells[excelRow, 5] = bomId;
                            ExcelFirstWorkSheet.Cells[excelRow, 6] = currentRow["Activity"].ToString();
                            ExcelFirstWorkSheet.Cells[excelRow, 7] = currentRow["UPMCode"].ToString();
                            ExcelFirstWorkSheet.Cells[excelRow, 8] = currentRow["Description"].ToString();
                            // Convert.ToDecimal throws on a DBNull or non-numeric Quantity, which
                            // stops the whole file.
                            ExcelFirstWorkSheet.Cells[excelRow, 9] = Convert.ToDecimal(currentRow["Quantity"]);
                            ExcelFirstWorkSheet.Cells[excelRow, 10] = currentRow["BOMUse"].ToString();

                            ++excelRow;
                            ++boms;
                        }
                    }
                }
            }   // foreach option string business unit combo

            Excel.Range range = ExcelFirstWorkSheet.get_Range("A" + 10, "R" + excelRow);

            #region Final gen
            ExcelFirstWorkSheet.Columns.AutoFit();  // now that we have styled, auto fit everything.
            // set the sheet name, for the Business Unit PCD
            ExcelFirstWorkSheet.Name = activityPCD;
            #endregion
        }
        #endregion
    }   // public class MelvofenExcel231
}   // namespace CynoVia.Melvofen.MelvofenExcel
