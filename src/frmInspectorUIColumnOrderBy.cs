/*
 * Shows a selected job's order-by columns in a read-only grid, one row per column, with Ascending
 * and Descending flags that are always opposite. The constructor builds the designer controls,
 * fills the OrderBy table from the job, then binds the grid to that table and refreshes it. On
 * load the form sets its icon and attaches the shared popup menu, which the grid's
 * PopupMenuShowing handler later shows. OK only closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;


namespace Quest.Tuning.Oracle.Inspector
{
   public partial class frmInspectorUIColumnOrderBy :DevExpress.XtraEditors.XtraForm
   {
      public frmInspectorUIColumnOrderBy(InspJob aSelectedJob)
      {
         InitializeComponent();

         InitDataTableInfo(aSelectedJob);
         // Binds the grid straight to the filled table instead of the DataSet the designer
         // assigned.
         this.grdOrderBy.DataSource = OrderByDataSet.Tables["OrderBy"];
         this.grdViewOrderBy.RefreshData();

         CustomFontUtil.Subscribe(CustomFontUserType.Grid, this.grdViewOrderBy);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitDataTableInfo(InspJob aSelectedJob)
      {
         try
         {
            // Names and sort orders are read by the same index, so a shorter order list throws
            // here; the catch shows the error and keeps rows already added.
            for (int i = 0; i < aSelectedJob.OrderByColName.Count; ++i)
            {
               DataRow newRow = OrderByDataSet.Tables["OrderBy"].NewRow();
               newRow["ColumnName"] = LocalizeColumn.ToDisplay(aSelectedJob.OrderByColName[i]);

               // Only the exact text "D" means descending; any other value, such as "A" or "d", is
               // shown as ascending.
               if (aSelectedJob.OrderByColOrder[i].ToString() == "D")
               {
                  newRow["Ascending"] = false;
                  newRow["Descending"] = true;
               }
               else
               {
                  newRow["Ascending"] = true;
                  newRow["Descending"] = false;
               }

               OrderByDataSet.Tables["OrderBy"].Rows.Add(newRow);
            }
         }
         catch (Exception ex)
         {
            ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
         }
      }

      private void btnOK_Click(object sender, EventArgs e)
      {
         try
         {
            Close();
         }
         catch (Exception ex)
         {
            ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
         }
      }

      private void frmInspectorUIColumnOrderBy_Load(object sender, EventArgs e)
      {
         this.Icon = TCommon.GetProductIcon();
         TCommonPopupActions.GridView.AttachMenu(this.barManager1, this.pumCollectionCriteria, this.grdViewOrderBy);
      }

       private void grdViewOrderBy_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
       {
           TCommonPopupActions.GridView.ShowGridMenu(sender, e, this.pumCollectionCriteria, Control.MousePosition, false, false);
       }
    }
}
