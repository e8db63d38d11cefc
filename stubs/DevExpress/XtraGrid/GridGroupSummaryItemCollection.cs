// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.GridGroupSummaryItemCollection): the group summaries of a grid view, kept as added (the stand-in draws no group rows).
using System.Collections.ObjectModel;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public class GridGroupSummaryItemCollection : Collection<GridGroupSummaryItem>
    {
        public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter)
        {
            GridGroupSummaryItem item = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter);
            Add(item);
            return item;
        }
    }
}
