/*
 * Describes one filterable field for the filter editor: an ID, a display caption and a .NET type,
 * from which it derives an editor and a clause class. Assigning Type, including from either
 * constructor, runs GetEditor and replaces both ColumnEdit and ClauseClass, so an editor set
 * before Type is overwritten. Enum types get a lookup list of their members, and other types are
 * mapped by their TypeCode.
 */
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Linq;

namespace CynoVia.FilterExpressionBuilder
{
  public class CustomFilterOperand
  {
    /// <summary>
    /// Row object for the enum lookup list. The lookup binds Name as its display member and Value
    /// as its value member, so a chosen member is stored as a long.
    /// </summary>
    private class EnumValues
    {

      private Enum value;

      public EnumValues(System.Enum value)
      {
        this.value = value;
      }
      public long Value
      {
        get
        {
          // Convert.ToInt64 goes through the enum's underlying type, so a ulong-backed member
          // above long.MaxValue throws OverflowException.
          return Convert.ToInt64(value);
        }
      }
      public string Name
      {
        get
        {
          return Enum.GetName(value.GetType(), value);
        }
      }
    }
    private string _caption;
    private string _id;
    private Type _type;
    public RepositoryItem ColumnEdit { get; set; } = new RepositoryItemTextEdit();
    public string ID
    {
      get { return _id; }
    }
    public Type Type
    {
      get { return _type; }
      set
      {
        this._type = value;
        FilterColumnClauseClass clauseClass;
        this.ColumnEdit = GetEditor(_type, out clauseClass);
        this.ClauseClass = clauseClass;
      }
    }
    public string Caption
    {
      get { return _caption; }
      set { _caption = value; }
    }
    public FilterColumnClauseClass ClauseClass { get; set; }
    public CustomFilterOperand(string id, Type t)
    {
      this._id = id;
      this._caption = id;
      this.Type = t;
    }
    public CustomFilterOperand(string id, string caption, Type t)
    {
      this._id = id;
      this._caption = caption;
      this.Type = t;
    }
    private RepositoryItem GetEditor(Type type, out FilterColumnClauseClass columnClass)
    {
      // Checked before the TypeCode switch because Type.GetTypeCode of an enum returns its
      // underlying integer code, which would otherwise give a spin editor. A null type throws
      // here.
      if (type.IsEnum)
      {
        columnClass = FilterColumnClauseClass.Lookup;
        RepositoryItemLookUpEdit discLeft = new RepositoryItemLookUpEdit();
        Array enumValues = Enum.GetValues(type);
        EnumValues[] values = new EnumValues[enumValues.Length];
        for (int index = 0;index < enumValues.Length; index++)
        {
          values[index] = new EnumValues((Enum)Enum.GetValues(type).GetValue(index));
        }
        discLeft.DataSource = values;
        discLeft.DisplayMember = "Name";
        discLeft.ValueMember = "Value";
        discLeft.TextEditStyle = TextEditStyles.DisableTextEditor;
        return discLeft;
      }
      columnClass = FilterColumnClauseClass.Generic;
      // Integer types get a spin editor with Generic clauses, while Byte, SByte, Char, Single,
      // Double and Decimal fall to default. Nullable types report TypeCode.Object, so int? gets a
      // text editor with Blob clauses.
      switch (Type.GetTypeCode(type))
      {
        case TypeCode.Boolean:
          return new RepositoryItemCheckEdit();
        case TypeCode.Int16:
        case TypeCode.UInt16:
        case TypeCode.Int32:
        case TypeCode.UInt32:
        case TypeCode.Int64:
        case TypeCode.UInt64:
          return new RepositoryItemSpinEdit();
        case TypeCode.DateTime:
          columnClass = FilterColumnClauseClass.DateTime;
          return new RepositoryItemDateEdit();
        case TypeCode.String:
          columnClass = FilterColumnClauseClass.String;
          return new RepositoryItemTextEdit();
        case TypeCode.Object:
          columnClass = FilterColumnClauseClass.Blob;
          return new RepositoryItemTextEdit();
        default:
          return new RepositoryItemTextEdit();
      }
    }
  }
}
