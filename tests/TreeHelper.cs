using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing.Tests
{
    /// <summary>
    /// Reads the control tree that DynamicGUI built.
    /// </summary>
    internal static class TreeHelper
    {
        /// <summary>
        /// The first control with the ID p_Id under p_Root, depth first, or null.
        /// </summary>
        public static Control Find(Control p_Root, string p_Id)
        {
            foreach (Control l_oChild in p_Root.Controls)
            {
                Control l_oFound = l_oChild.ID == p_Id ? l_oChild : Find(l_oChild, p_Id);
                if (l_oFound != null)
                    return l_oFound;
            }
            return null;
        }

        /// <summary>
        /// The (column, row) of p_Control in the area that holds it.
        /// </summary>
        public static Tuple<int, int> Cell(Control p_Control)
        {
            return ((Area)p_Control.Parent).PositionedControls.GetCell(p_Control);
        }
    }
}
