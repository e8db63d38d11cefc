// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.GridGroupSummaryItem): a summary of a field computed per group.
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public class GridGroupSummaryItem
    {
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }

        public SummaryItemType SummaryType { get; }
        public string FieldName { get; }
        public GridColumn ShowInGroupColumnFooter { get; }
    }
}
