/*
 * User control wrapping a single filter editor. FilterExpression reads and writes the editor's
 * filter string directly. SetFilterColumnsCollection turns each operand into an unbound column,
 * passing Caption, ID as the field name, Type, ColumnEdit and ClauseClass, and then replaces the
 * editor's whole column set.
 */
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraFilterEditor;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CynoVia.FilterExpressionBuilder
{
    public partial class ucFilterExpressionBuilder : UserControl
    {
        public ucFilterExpressionBuilder()
        {
            InitializeComponent();
        }

        public string FilterExpression
        {
            get { return this.filterEditorControl1.FilterString; }
            set { this.filterEditorControl1.FilterString = value; }
        }

        public void SetFilterColumnsCollection(IEnumerable<CustomFilterOperand> operands)
        {
            FilterColumnCollection columns = new FilterColumnCollection();
            foreach (CustomFilterOperand operand in operands)
            {
                columns.Add(new UnboundFilterColumn(operand.Caption, operand.ID, operand.Type, operand.ColumnEdit, operand.ClauseClass));
            }
            this.filterEditorControl1.SetFilterColumnsCollection(columns);
        }
    }
}
