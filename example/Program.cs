/*
 * Runs a console walk-through. It starts a BillingCommonApplet from a page path and reports its
 * view page. It then builds a control tree under one GroupArea through DynamicGUI, printing every
 * call's Result, prints the finished tree, and closes the applet. DynamicGUI keeps a current
 * parent: SetParent moves later Add calls into a named area until SetToDefaultParent returns them
 * to the GroupArea given to the constructor. Grid columns and zoom settings find their grid by ID,
 * so AddGrid must come before AddGridColumn and SetGridColumnZoom.
 */
using System;
using System.Web.UI;
using IButtonControl = System.Web.UI.WebControls.IButtonControl;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing.Example
{
    /// <summary>
    /// Plays the framework's part: starts a BillingCommonApplet, and builds a small page with
    /// DynamicGUI as a page's code would, then prints what was built.
    /// </summary>
    internal static class Program
    {
        #region Main

        private static void Main()
        {
            BillingCommonApplet l_oApplet = new BillingCommonApplet();
            l_oApplet.PagePath = "~/Billing/Common";
            // Start reports through a Result, and Print shows whether it succeeded before the view
            // page is read.
            Print("Start", l_oApplet.Start());
            Console.WriteLine("View page open: " + l_oApplet.ViewPage);

            GroupArea l_oMain = new GroupArea("Billing", "billing.gif");
            l_oMain.ID = "Main";
            // The GUI builder only reaches l_oMain through this constructor; l_oMain is kept so
            // the tree can be printed from its root afterwards.
            DynamicGUI l_oGui = new DynamicGUI(l_oMain);
            Print("AddGroupArea", l_oGui.AddGroupArea("Customer", "Customer", "customer.gif"));
            l_oGui.SetParent("Customer");
            Print("AddLabel", l_oGui.AddLabel("CustomerLabel", "Customer data"));
            // As the tests show for this overload, true leaves the box enabled, 80 is its label
            // offset and "Jane Doe" its text.
            Print("AddEditBox", l_oGui.AddEditBox("CustomerName", true, 80, "Name", "The customer's name", 200, "Jane Doe"));
            // Builds a bulleted template whose {0} is filled by one label holding "120.00".
            Print("AddTextTemplateAndLabel", l_oGui.AddTextTemplateAndLabel("Balance", "BalanceValue", "120.00", 300));
            l_oGui.SetToDefaultParent();
            // The last argument becomes the grid's KeyColumn.
            Print("AddGrid", l_oGui.AddGrid("Bills", "Bills", "Open bills", "BillNo"));
            // The true after false marks the BillNo column as unique.
            Print("AddGridColumn", l_oGui.AddGridColumn("Bills", "BillNo", "Bill", false, true, "BillNo", "BILLNO", "Bill number"));
            Print("AddGridColumn", l_oGui.AddGridColumn("Bills", "Amount", "Amount", false, false, "Amount", "AMOUNT", "Amount due", 80));
            // "ShowBill" becomes the column's ZoomRule, which PrintTree shows after the column
            // name.
            Print("SetGridColumnZoom", l_oGui.SetGridColumnZoom("Bills", "BillNo", "Bill", "BillNo", "OpenBill", "ShowBill"));
            // Adds an empty, zero-width label on a new row to space the form.
            Print("AddBlankLine", l_oGui.AddBlankLine());
            Button l_oSave = new Button();
            l_oSave.ID = "Save";
            l_oSave.Text = "Save";
            Print("AddButton", l_oGui.AddButton(l_oSave));
            // A harmless mistake: there is no control with the ID "Payments".
            Print("AddChildLabel", l_oGui.AddChildLabel("Payments", "PaymentsLabel", "No payments"));

            Console.WriteLine();
            Console.WriteLine("Page tree:");
            PrintTree(l_oMain, 0);
            Console.WriteLine();

            l_oApplet.Close();
            // Close clears ViewPage to null, hence the "none" fallback.
            Console.WriteLine("View page open: " + (l_oApplet.ViewPage ?? "none"));
        }

        #endregion Main

        #region Printing

        /// <summary>
        /// Prints a call's Result: "success", or each of its messages.
        /// </summary>
        private static void Print(string p_Call, Result p_Result)
        {
            // A Result with no entries counts as success; otherwise the loop prints each entry and
            // the success line is skipped.
            if (p_Result.Entries.Count == 0)
                Console.WriteLine(p_Call + ": success");
            foreach (Result.Entry l_oEntry in p_Result.Entries)
                Console.WriteLine(p_Call + ": " + l_oEntry.Severity + " " + l_oEntry.Code + ": " + l_oEntry.Message);
        }

        /// <summary>
        /// Prints a control and, one level deeper, its children, a text template's labels and a
        /// grid's columns: type, ID, cell (column, row) and text.
        /// </summary>
        private static void PrintTree(Control p_Control, int p_iDepth)
        {
            // Two spaces per level: depth 2 gives four spaces.
            string l_sIndent = new string(' ', p_iDepth * 2);
            Area l_oArea = p_Control.Parent as Area;
            // Only a child of an Area has a cell; anything else prints "-". A Tuple prints as "(1,
            // 0)".
            Tuple<int, int> l_oCell = l_oArea == null ? null : l_oArea.PositionedControls.GetCell(p_Control);
            Console.WriteLine(l_sIndent + p_Control.GetType().Name + " " + p_Control.ID + " " +
                (l_oCell == null ? "-" : l_oCell.ToString()) + " \"" + TextOf(p_Control) + "\"");

            foreach (Control l_oChild in p_Control.Controls)
                PrintTree(l_oChild, p_iDepth + 1);
            // A template's labels live in its Labels list, so they are walked here as well as its
            // Controls.
            if (p_Control is TextTemplate)
            {
                foreach (Label l_oLabel in ((TextTemplate)p_Control).Labels)
                    PrintTree(l_oLabel, p_iDepth + 1);
            }
            if (p_Control is Grid)
            {
                // Grid columns are printed as single lines, not walked as controls; a column
                // without a zoom rule shows "none".
                foreach (GridColumn l_oColumn in ((Grid)p_Control).Columns)
                    Console.WriteLine(l_sIndent + "  GridColumn " + l_oColumn.ID + " \"" + l_oColumn.DisplayName +
                        "\" zoom " + (l_oColumn.ZoomRule ?? "none"));
            }
        }

        /// <summary>
        /// The checks run in order and the first match wins; a control matching none of them gives
        /// an empty string.
        /// </summary>
        private static string TextOf(Control p_Control)
        {
            if (p_Control is ITextControl)
                return ((ITextControl)p_Control).Text;
            if (p_Control is IButtonControl)
                return ((IButtonControl)p_Control).Text;
            if (p_Control is TextTemplate)
                return ((TextTemplate)p_Control).Template;
            if (p_Control is GroupArea)
                return ((GroupArea)p_Control).Title;
            if (p_Control is Grid)
                return ((Grid)p_Control).Title;
            return string.Empty;
        }

        #endregion Printing
    }
}
