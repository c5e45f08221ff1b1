using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using static VelnoVex.MasterData;
using System.Drawing;

namespace CynoVia.BOM
{
  public static class ObjectClassColumn
  {
    /// <summary>
    /// Gets the object class name associated with the given string value.
    /// </summary>
    /// <param name="value"></param>
    public static string GetObjectClassName(string value)
    {
      // Non-numeric text, including null, yields an empty string. A number with no registered
      // display name yields the input unchanged, e.g. "42" returns "42".
      string name = string.Empty;
      int ObjectClass = 0;
      if (int.TryParse(value, out ObjectClass))
      {
        ItemDefinitionsBC.CollectedItemDefinitionDictionaryDisplayNames.TryGetValue(ObjectClass, out name);

      }

      return name ?? value.ToString();
    }

    /// <summary>
    /// Adds the ObjectClass column to the provided grid view.
    /// </summary>
    /// <param name="gv"></param>
    public static void AddObjectClassColumn(GridView gv)
    {
      // The column is an unbound string column, so its cell values must come from the grid's
      // unbound-data handling.
      GridColumn objectClass = gv.Columns.AddField("ObjectClass");
      objectClass.UnboundType = DevExpress.Data.UnboundColumnType.String;
      objectClass.Name = "ObjectClass";
      objectClass.FieldName = "ObjectClass";
      objectClass.Caption = "Object Class";
      objectClass.OptionsColumn.ReadOnly = true;
      objectClass.AppearanceCell.BackColor = Color.LightGray;
      objectClass.AppearanceCell.FontStyleDelta = FontStyle.Italic;
      // Filtering uses cell values rather than display text.
      objectClass.FilterMode = ColumnFilterMode.Value;
      // Count already includes this new column, so it is placed last.
      objectClass.VisibleIndex = gv.Columns.Count;
    }
  }
}
