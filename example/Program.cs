/*
 * Sets two captions and two system settings on the shared SystemClass.General fields, then runs
 * one ExampleForm. The form's constructor fills the ribbon group with two ribbon hosts and the
 * base group box with a label, an amount box, a combo box, a Nepali date picker and two grids. The
 * settings come first, so they are already in place while that constructor builds the controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZenroLor;

namespace ZenroLor.Example
{
    /// <summary>
    /// The host's part: loads a caption table and the system settings, then opens one ribbon form
    /// with most of the library's controls on it.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the UI thread for clipboard and
        /// drag-and-drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Keys are captions as written in the code; General.GetLangCaptions returns the mapped
            // text for them and returns any other text unchanged.
            SystemClass.General.gblLangCaptions["Customer"] = "Customer Name";
            SystemClass.General.gblLangCaptions["Amount"] = "Amount (Rs)";
            SystemClass.General.objSystemDef.DateFormat = "dd/MM/yyyy";
            SystemClass.General.objSystemDef.AmountRoundOfFactor = 2;
            Application.Run(new ExampleForm());
        }
    }

    class ExampleForm : BrironexC1Form
    {
        public ExampleForm()
        {
            Text = "ZenroLor example";
            DataTable dtCustomers = new DataTable("Customer");
            dtCustomers.Columns.Add("CustomerID", typeof(long));
            dtCustomers.Columns.Add("Customer", typeof(string));
            dtCustomers.Rows.Add(1L, "Asha Traders");
            dtCustomers.Rows.Add(2L, "Bikash Stores");
            dtCustomers.Rows.Add(3L, "Chandra Suppliers");

            BrironexComboBoxHost cboHost = new BrironexComboBoxHost("cboCustomerHost", "Customer", 100, 150, true);
            // The ribbon combo gets a copy while cboCustomer below gets dtCustomers itself, so the
            // two combos hold separate DataTable objects.
            cboHost.SetData(dtCustomers.Copy(), "CustomerID", "Customer");
            BrironexTextBoxHost txtHost = new BrironexTextBoxHost("txtRemarkHost", "Remark", 60, 120, true, 1);
            rgbHome.Items.Add(cboHost);
            rgbHome.Items.Add(txtHost);

            gbBase.Controls.Add(new BrironexLabel { Location = new System.Drawing.Point(10, 20), Text = "Amount", Name = "lblAmount" });
            gbBase.Controls.Add(new BrironexTextBoxAmount(110, 20, 100, 20, "txtAmount", 0, true, true, null, false));
            BrironexComboBox cboCustomer = new BrironexComboBox(230, 20, 180, 21, "cboCustomer", 1, true);
            gbBase.Controls.Add(cboCustomer);
            cboCustomer.SetData(dtCustomers, "CustomerID", "Customer");
            NepaliDatePicker dtpNepali = new NepaliDatePicker();
            dtpNepali.Location = new System.Drawing.Point(430, 20);
            gbBase.Controls.Add(dtpNepali);
            // The value is set on the first Shown event, after the constructor has finished and
            // the form has its controls, not while the form is being built.
            Shown += (sender, e) => dtpNepali.Value = DateTime.Today;

            DataTable dtItems = new DataTable("Items");
            dtItems.Columns.Add("Product", typeof(string));
            dtItems.Columns.Add("Qty", typeof(decimal));
            dtItems.Columns.Add("Amount", typeof(decimal));
            dtItems.Rows.Add("Rice", 2m, 240.5m);
            dtItems.Rows.Add("Lentils", 1.5m, 180m);
            BrironexTrueDbGridNew grdItems = new BrironexTrueDbGridNew(10, 80, 480, 150, "grdItems", "", 2, true);
            gbBase.Controls.Add(grdItems);
            grdItems.SetBinding(dtItems, "", true);

            DataSet dsReport = new DataSet();
            // Copy keeps the table name "Items", which BindData asks for below, and gives the
            // report its own table, separate from the one bound to grdItems.
            dsReport.Tables.Add(dtItems.Copy());
            BrironexFlexGrid grdReport = new BrironexFlexGrid(500, 80, 480, 150, "grdReport", 3);
            gbBase.Controls.Add(grdReport);
            grdReport.BindData(dsReport, "Items");
        }
    }
}
