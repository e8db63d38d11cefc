// Stand-in for DevExpress WinForms (DevExpress.Data.SummaryItemType): the kind of a summary (sum, count, ...).
namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}
