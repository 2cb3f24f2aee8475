using System;
using System.Web.UI;
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Xunit;

namespace Welririx.Billing.Tests
{
    /// <summary>
    /// Reads the control tree and the Results that DynamicGUI gave.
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

        /// <summary>
        /// Asserts that p_Result failed, and that its first entry has p_Code and starts with
        /// p_MessageStart.
        /// </summary>
        public static void AssertError(Result p_Result, long p_Code, string p_MessageStart = "")
        {
            Assert.False(p_Result.IsSuccess);
            Assert.Equal(p_Code, p_Result.Entries[0].Code);
            Assert.StartsWith(p_MessageStart, p_Result.Entries[0].Message);
        }
    }
}
