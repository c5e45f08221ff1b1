/*
 * Builds a printable report from a rollout optimization log. The constructor stacks a title, then
 * for each log entry a bold description and, where needed, a bordered table built by
 * CreateXRTable, all placed at fixed positions in the detail band. CreateXRTable trims the entry's
 * DataTable to a few columns, writes a header row and one row per kept record, and colors each row
 * by which change columns are set. SetCellWidth gives fixed widths by column position, and a
 * BeforePrint handler stretches each table to the printable page width.
 */
#region Using Directives

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using SyneTo.Tools;

#endregion

namespace CynoVia.BOM.Forms
{
	public class OptimizationReport : DevExpress.XtraReports.UI.XtraReport
	{
		private DetailBand _detail;
		private PageHeaderBand _pageHeader;
		private PageFooterBand _pageFooter;
		private XRLabel _headerLabel;

		private RolloutOptimizationLog _optLog;
		private const bool _hideSameTables = true;

		/// <summary>
		/// With fewer than two log entries the constructor returns at once, leaving a report with
		/// no bands or controls.
		/// </summary>
		public OptimizationReport(RolloutOptimizationLog optLog)
		{
			// Cancel creation of report if there is only one table state
			if(optLog.LogEntries.Count < 2)
				return;
			
			_optLog = optLog;

			// Initialize the report			
			_detail = new DetailBand();
			_pageHeader = new PageHeaderBand();
			_pageFooter = new PageFooterBand();

			_pageFooter.HeightF = 10;
			_pageHeader.HeightF = 10;

			Margins.Left = 20;
			Margins.Right = 20;
			Margins.Top = 20;
			Margins.Bottom = 20;
			// Printable width is the page width less the 20-unit left and right margins set above;
			// the title and description labels use it.
			int width = PageWidth - (Margins.Left + Margins.Right);
			int Ypos = 0;

			Bands.AddRange(new Band[] { _detail, _pageHeader, _pageFooter });

			// Create title label
			_headerLabel = new XRLabel();
			// Reads UPMCode from the first row of the first entry's table, so that table needs the
			// column and at least one row.
			string upmRpe = optLog.LogEntries[0].LogTableState.Rows[0]["UPMCode"].ToString();
			_headerLabel.Text = "Roll Out Optimization Report: " + upmRpe;
			_headerLabel.Font = new Font("Tahoma", 15, FontStyle.Bold);
			_headerLabel.SizeF = new SizeF(width, 20);
			_headerLabel.LocationF = new PointF(0, Ypos);
			Ypos += 20; // Increment ypos

			_detail.Controls.Add(_headerLabel);

			// Loop through log entries and display them			
			for(int i = 0; i < _optLog.LogEntries.Count; i++)
			{
				RolloutOptimizationLogEntry entry = optLog.LogEntries[i];

				// Create label for description
				XRLabel descLabel = new XRLabel();
				descLabel.AutoWidth = true;
				descLabel.Text = entry.LogDescription;
				descLabel.Font = new Font("Tahoma", 9, FontStyle.Bold);
				descLabel.LocationF = new PointF(0, Ypos);
				descLabel.SizeF = new SizeF(width, 10);

				// Add it.
				_detail.Controls.Add(descLabel);
				Ypos += 10;
				bool hideSameUnchangedRecords = true;
				// The first and last entries show every record; entries in between list only
				// records whose SourceChange or ResultChanged is set.
				if(i == 0 || i == _optLog.LogEntries.Count - 1)
					hideSameUnchangedRecords = false;

				// Create table
				if(i == 0 || (i == _optLog.LogEntries.Count - 1) || entry.TableChanged)
				{
					XRTable xtControl = CreateXRTable(entry.LogTableState, hideSameUnchangedRecords);
					xtControl.LocationF = new PointF(0, Ypos);
					_detail.Controls.Add(xtControl);
					// Ypos advances by the table height plus 33 units of spacing, so a 45-unit
					// table moves the next description down 78 units.
					Ypos += (int)xtControl.HeightF + 3;
					Ypos += 30; // Increment ypos
				}
			}
		}

		/// <summary>
		/// Creates a dynamic XRTable from a DataTable.
		/// </summary>
		public XRTable CreateXRTable(DataTable dt, bool ignoreUnchangedRecords)
		{
			// Walks columns from last to first so that removing one does not shift the indexes
			// still to be visited. A removal that throws is ignored and leaves that column in
			// place. The passed table itself is changed.
			for(int i = (dt.Columns.Count - 1); i >= 0; i--)
			{
				if(dt.Columns[i].ColumnName != "SourceChange" && 
					dt.Columns[i].ColumnName != "ResultChanged" && 
					dt.Columns[i].ColumnName != "Quantity" && 
					dt.Columns[i].ColumnName != "OptionString" &&
					dt.Columns[i].ColumnName != "BusinessUnit")
				{
					try{
					  dt.Columns.Remove(dt.Columns[i]);
					}catch{}
				}
			}


			int dataColumns = dt.Columns.Count;
			int dataRows = dt.Rows.Count;
			float cellHeight = 15;

			XRTable xtControl = new XRTable();
			xtControl.Borders = BorderSide.All;
			xtControl.BeginInit();


			// create the header row
			XRTableRow headerRow = new XRTableRow();
			headerRow.HeightF = cellHeight;

			for( int i = 0; i < dataColumns; i++)
			{
				XRTableCell cell = new XRTableCell();
				cell.Text = dt.Columns[i].ColumnName;
				if(dt.Columns[i].ColumnName.Equals( "CollectedID" ))
				{
					cell.Text = "ID";
				}

				SetCellWidth(i, ref cell);

				cell.CanShrink = false;
				cell.CanGrow = false;
				cell.BackColor = Color.LightBlue;

				headerRow.Cells.Add(cell);
			}

			xtControl.Rows.Add(headerRow);

			for(int i = 0; i < dataRows; i++)
			{
				bool sourceChanged = false;
				bool resultChanged = false;
				// Both SourceChange and ResultChanged columns must exist, since indexing a missing
				// column throws; any non-null value counts as a change.
				if(dt.Rows[i]["SourceChange"] != System.DBNull.Value)
					sourceChanged = true;

				if(dt.Rows[i]["ResultChanged"] != System.DBNull.Value)
					resultChanged = true;


				if(ignoreUnchangedRecords == true && sourceChanged == false && resultChanged == false)
					continue;
				else
				{

					XRTableRow dataRow = new XRTableRow();
					dataRow.HeightF = cellHeight;
				for( int j = 0; j < dataColumns; j++ )
				{
					XRTableCell cell = new XRTableCell();
					cell.Text = dt.Rows[i][j].ToString();
					cell.CanShrink = false;
					cell.CanGrow = true;
					cell.WordWrap = true;
					SetCellWidth(j, ref cell);

					// Color key: only SourceChange set gives yellow, only ResultChanged gives
					// green, both give pink, and neither gives white.
					if(sourceChanged == true && resultChanged == false)
						cell.BackColor = Color.LightYellow;
					else if(resultChanged == true && sourceChanged == false)
						cell.BackColor = Color.LightGreen;
					else if(resultChanged == true && sourceChanged == true)
						cell.BackColor = Color.LightPink;
					else
						cell.BackColor = Color.White;

					dataRow.Cells.Add(cell);
				}

				xtControl.Rows.Add(dataRow);
				}
			}

			xtControl.BeforePrint += new PrintEventHandler(table_BeforePrint);

			xtControl.AdjustSize();
			xtControl.EndInit();
			return xtControl;
		}

		/// <summary>
		/// Sets a XRTableCell's width with respect to the cell index and it's contents.
		/// </summary>
		private void SetCellWidth(int index, ref XRTableCell cell)
		{
			// Widths go by column position, not by name, so they depend on the order of the
			// columns left after trimming; positions past 5 keep the default width.
			switch(index)
			{
				case 0:
					cell.WidthF = 50;
				  break;
				case 1:
					cell.WidthF = 60;
				  break;
				case 2:
					cell.WidthF = 650;
				  break;
				case 3:
					cell.WidthF = 90;
				  break;
				case 4:
					cell.WidthF = 30;
				  break;
				case 5:
					cell.WidthF = 30;
				  break;
				default:
				  break;
			}
		}

		/// <summary>
		/// Handler function that sets the width of the whole table to the report page width once a page is created.
		/// </summary>
		private void table_BeforePrint(object sender, PrintEventArgs e)
		{
			// Get the table and set its width
			XRTable table = (XRTable)sender;
			// Runs for each table at print time and overrides the width that AdjustSize produced.
			table.WidthF = PageWidth - Margins.Left - Margins.Right;
		}
	}
}
