/*
 * Holds one component and, at most, one of its sub-components while they are read, written,
 * deleted or purged. Each constructor picks a starting source: transfer tables from an editor, a
 * tree node for a sub-component under a package, or a dragged grid row for a component. Every
 * constructor except the parameterless one also binds the private fields to the shared
 * MasterBOMDataSet tables. The write methods send the single transfer row through MasterData to
 * the database and then mirror it into those shared tables, so grids see the change. When both
 * write methods are used for a new copy, the sub-component row takes the ComponentID left by
 * WriteComponentData, so that call comes first.
 */
using System;
using System.Collections.Generic;
using CynoVia.BOM.Forms;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using static VelnoVex.MasterData;
using LANROTRODatabaseWrapper;
using VelnoVex.Tools;
using VelnoVex;
using LANROTROBlackpointGeneral;

namespace CynoVia.BOM.Data
{
    /// <summary>
    /// Disposing releases the transfer tables, including one built by WriteSubComponentData, so a
    /// caller that still needs those tables must not dispose this object first.
    /// </summary>
    public class ComponentData : IDisposable 
    {
        /// <summary>
        /// WriteComponentData needs exactly one row here. The table is passed by ref to
        /// InsertUpdateComponentRow, so that call may swap the instance.
        /// </summary>
        public DataTable TransferCompDataTable;
        /// <summary>
        /// When this is null or does not hold exactly one row, WriteSubComponentData rebuilds it
        /// from this object's fields.
        /// </summary>
        public DataTable TransferSubCompDataTable;
        /// <summary>
        /// New and updated rows are copied into these shared tables so that bound grids show them.
        /// </summary>
        private DataTable _dtComponents;
        private DataTable _dtSubComponents;

        /// <summary>
        /// Kept as text and written to the Quantity column only when it is not empty.
        /// </summary>
        public string Quantity { get; set; }
        public DataRow ComponentDataRow { get; set; }
        public DataRow SubComponentDataRow { get; set; }

        /// <summary>
        /// An id above zero counts as saved. InsertUpdateComponentRow gives -1 when an insert
        /// fails.
        /// </summary>
        public int ComponentID { get; set; }
        public int SubComponentID { get; set; }
        public int PackageId { get; set; }

        /// <summary>
        /// Filled only for a sub-component id above zero, otherwise it stays null. It is passed
        /// unchanged to InsertUpdateBusinessUnits.
        /// </summary>
        public List<int> BusinessUnitList { get; set; }
        public DataRow DragDataRow { get; set; }

        public ComponentData()
        {
            
        }

        /// <summary>
        /// The given tables are stored as they are, so they are disposed along with this object.
        /// </summary>
        public ComponentData(DataTable dtTransferCompTable, DataTable dtTransferSubCompTable)
        {
            TransferCompDataTable = dtTransferCompTable;
            TransferSubCompDataTable = dtTransferSubCompTable;
            InitalizeTables();
        }

        /// <summary>
        /// Reads PackageID from the node's parent and SubComponentID from the node itself.
        /// Convert.ToInt32 throws if either value cannot be converted.
        /// </summary>
        public ComponentData(BlackpointTreeNode activeNode)
        {
            InitalizeTables();
            FillDataFromNode(activeNode);
        }

        /// <summary>
        /// Only the ComponentID column of the dragged row is read, and the sub-component fields
        /// keep their defaults.
        /// </summary>
        public ComponentData(DataRow dragCompRow)
        {
            InitalizeTables();
            DragDataRow = dragCompRow;
            FillDataFromGridRow();
        }

        /// <summary>
        /// TransferSubCompDataTable stays null here, so a later WriteSubComponentData builds it.
        /// </summary>
        public ComponentData(DataTable dtTransferCompTable)
        {
            InitalizeTables();
            TransferCompDataTable = dtTransferCompTable;
        }

        /// <summary>
        /// Disposes the transfer tables. The component and sub-component fields refer to the shared
        /// MasterBOMDataSet tables, which the grids still use, so those are only let go.
        /// </summary>
        public void Dispose()
        {
            if (TransferCompDataTable != null)
            {
                TransferCompDataTable.Dispose();
                TransferCompDataTable = null;
            }

            if (TransferSubCompDataTable != null)
            {
                TransferSubCompDataTable.Dispose();
                TransferSubCompDataTable = null;
            }

            if (_dtComponents != null)
            {
                _dtComponents = null;
            }

            if (_dtSubComponents != null)
            {
                _dtSubComponents = null;
            }
        }

        /// <summary>
        /// Every method that touches _dtComponents or _dtSubComponents depends on this having run;
        /// the parameterless constructor leaves both null.
        /// </summary>
        private void InitalizeTables()
        {
            _dtComponents = MasterBOMDataSet.Tables["COMPONENTS"];
            _dtSubComponents = MasterBOMDataSet.Tables["SubComponents"];
        }

        private void FillBusinessUnitData()
        {
            if (SubComponentID > 0)
            {
                BusinessUnitList = BusinessUnitTools.GetBusinessUnitLinksForID("SubComponents", SubComponentID);
            }
        }

        private void FillDataFromNode(BlackpointTreeNode activeNode)
        {
            PackageId = Convert.ToInt32(activeNode.ParentNode.GetValue("PackageID"));
            SubComponentID = Convert.ToInt32(activeNode.GetValue("SubComponentID"));

            DataTable dtSubComps = MasterBOMDataSet.Tables["SubComponents"];
            // Rows.Find needs a primary key on SubComponents. With no match, ComponentID,
            // ComponentDataRow and BusinessUnitList keep their previous values.
            SubComponentDataRow = dtSubComps.Rows.Find(SubComponentID);

            if (SubComponentDataRow != null)
            {
                string compIDStr = SubComponentDataRow["ComponentID"].ToString();
                ComponentID = Convert.ToInt32(compIDStr);

                DataTable dtComps = MasterBOMDataSet.Tables["Components"];
                ComponentDataRow = dtComps.Rows.Find(ComponentID);
                FillBusinessUnitData();
            }
        }

        private void FillDataFromGridRow()
        {
            ComponentID = Convert.ToInt32(DragDataRow["ComponentID"]);
            ComponentDataRow = _dtComponents.Rows.Find(ComponentID);
        }

        /// <summary>
        /// Removes the sub-component, not the component. After the database calls, the cached row
        /// is deleted and accepted so it leaves the table with no pending change.
        /// </summary>
        public void DeleteComponent()
        {
            //Custom Data first
            DatabaseServiceWrapper.DeleteSubComponentCustomData(SubComponentID);

            //Subcomponent second
            DatabaseServiceWrapper.DeleteSubComponent(SubComponentID);

            DataRow delRow = MasterBOMDataSet.Tables["SubComponents"].Rows.Find(SubComponentID);

            if (delRow != null)
            {
                delRow.Delete();
                MasterBOMDataSet.Tables["SubComponents"].AcceptChanges();
            }
        }

        /// <summary>
        /// Removes the component and every cached sub-component that carries its ComponentID; the
        /// database side is handled by CleanoutComponent alone.
        /// </summary>
        public void PurgeComponent()
        {
            DatabaseServiceWrapper.CleanoutComponent(ComponentID);
            DataRow delTransCompRow = MasterBOMDataSet.Tables["Components"].Rows.Find(ComponentID);
            if (delTransCompRow != null)
            {
                delTransCompRow.Delete();
                MasterBOMDataSet.Tables["Components"].AcceptChanges();
            }

            // The filter is built from the integer id; for example, ComponentID 42 gives
            // "ComponentID = 42".
            DataRow[] rows = MasterBOMDataSet.Tables["SubComponents"].Select(string.Format("ComponentID = {0}", ComponentID));


            foreach (DataRow row in rows)
            {
                row.Delete();
            }
            // Select returned a fixed array, so the loop can delete freely, and one AcceptChanges
            // then drops all the deleted rows.
            MasterBOMDataSet.Tables["SubComponents"].AcceptChanges();
        }

        public void WriteComponentData(bool isNewComponent)
        {

            // For example, a table with two rows shows the message and writes nothing.
            if (TransferCompDataTable == null || TransferCompDataTable.Rows.Count != 1)
            {
                MessageBox.Show("bad Transfer Component table");
                return;
            }

            DataRow compRow = TransferCompDataTable.Rows[0];

            if (isNewComponent)
            {
                ComponentID = MasterData.InsertUpdateComponentRow(ref TransferCompDataTable);

                bool isFksOK = true;
                if (ComponentID == -1)
                {
                    isFksOK = false;
                    MessageBox.Show("problem adding Component to database.  Please refresh your data and try again.");
                }

                if (isFksOK)
                {
                    //copy the row for the datagrids
                    DataRow newCompRow = _dtComponents.NewRow();
                    DatabaseTools.CopyRowFields(compRow, ref newCompRow, false);
                    // The id returned by the database replaces whatever id the copied transfer row
                    // held.
                    newCompRow["ComponentID"] = ComponentID;
                    _dtComponents.Rows.Add(newCompRow);
                }
            }
            else
            {
                // The returned id locates the cached row. If the id is not above zero or no row is
                // found, the cache is left as it was.
                ComponentID = MasterData.InsertUpdateComponentRow(ref TransferCompDataTable);
                DataRow origCompRow = _dtComponents.Rows.Find(ComponentID);
                if (ComponentID > 0 && origCompRow != null)
                {
                    DatabaseTools.CopyRowFields(compRow, ref origCompRow, false);
                }
            }
        }

        public void WriteSubComponentData(bool isNewComponentCopy)
        {
            if (TransferSubCompDataTable == null || TransferSubCompDataTable.Rows.Count != 1)
            {
                // The clone has the SubComponents schema and no rows, so the row added below
                // becomes index 0.
                TransferSubCompDataTable = MasterBOMDataSet.Tables["SubComponents"].Clone();
                DataRow tTempSubCompRow = TransferSubCompDataTable.NewRow();
                if (SubComponentDataRow != null)
                {
                    // Copies every column by name from the loaded sub-component row.
                    for (int i = 0; i < TransferSubCompDataTable.Columns.Count; i++)
                    {
                        string columnName = TransferSubCompDataTable.Columns[i].ColumnName;
                        tTempSubCompRow[columnName] = SubComponentDataRow[columnName];
                    }
                }
                else if (isNewComponentCopy)
                {
                    SubComponentID = -1;

                    if (string.IsNullOrEmpty(Quantity))
                    {
                        Quantity = "1";
                    }
                }
                TransferSubCompDataTable.Columns["SubComponentID"].AutoIncrement = false;
                // These three ids always overwrite the copied values, so the row follows this
                // object's fields.
                tTempSubCompRow["SubComponentID"] = SubComponentID;
                tTempSubCompRow["ComponentID"] = ComponentID;
                tTempSubCompRow["PackageID"] = PackageId;

                if (!string.IsNullOrEmpty(Quantity))
                {
                    tTempSubCompRow["Quantity"] = Quantity;
                }

                TransferSubCompDataTable.Rows.Add(tTempSubCompRow);
            }

            DataRow subCompRow = TransferSubCompDataTable.Rows[0];

            // A copy is always inserted with id -1, whatever id the row held. ReadOnly is cleared
            // so the id can be assigned even if the cloned column was read-only.
            if (isNewComponentCopy)
            {
                subCompRow["ComponentID"] = ComponentID;
                TransferSubCompDataTable.Columns["SubComponentID"].AutoIncrement = false;
                TransferSubCompDataTable.Columns["SubComponentID"].ReadOnly = false;
                subCompRow["SubComponentID"] = -1;

                SubComponentID = MasterData.InsertUpdateSubComponentRow(ref TransferSubCompDataTable);

                DataRow newSubComponent = _dtSubComponents.NewRow();
                DatabaseTools.CopyRowFields(subCompRow, ref newSubComponent, false);
                newSubComponent["SubComponentID"] = SubComponentID;
                _dtSubComponents.Rows.Add(newSubComponent);
                // Accepting at once keeps the cached table from holding the row as a pending
                // insert.
                newSubComponent.AcceptChanges();

                // Business unit links are saved under the new id, then BusinessUnitLinks is
                // reloaded so they show.
                DatabaseServiceWrapper.InsertUpdateBusinessUnits("SubComponents", SubComponentID, BusinessUnitList);
                MasterData.LoadTable("BusinessUnitLinks",MasterData.BusinessUnitDataSet);
            }
            else
            {
                // An update needs the parent component in the cache with an id above zero;
                // otherwise nothing is written.
                DataRow compRow = _dtComponents.Rows.Find(ComponentID);

                if (ComponentID > 0 && compRow!=null)
                {
                    int newID = MasterData.InsertUpdateSubComponentRow(ref TransferSubCompDataTable);
                    DataRow origSubRow = _dtSubComponents.Rows.Find(newID);
                    if (origSubRow != null)
                    {
                        DatabaseTools.CopyRowFields(subCompRow, ref origSubRow, false);
                    }
                }

            }
        }
    }
}
