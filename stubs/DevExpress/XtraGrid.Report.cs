// Stand-in for DevExpress XtraGrid: the view's filter as a criteria, for the report's filter text.
using DevExpress.Data.Filtering;

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ColumnView
    {
        public CriteriaOperator ActiveFilterCriteria
        {
            get { return CriteriaOperator.Parse(ActiveFilterString); }
        }
    }
}
