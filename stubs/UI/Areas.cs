// Stand-in for the Welririx framework's page controls, which cannot be had: written from the
// callers in src/, with only the members they call. It is not the framework.
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Welririx.UI.Web.Controls
{
    /// <summary>
    /// The cells of an area's table: each control placed at a column and a row is a child of the
    /// area.
    /// </summary>
    public class PositionedControlCollection
    {
        private readonly Control m_Owner;
        private readonly Dictionary<Control, Tuple<int, int>> m_Cells = new Dictionary<Control, Tuple<int, int>>();

        public PositionedControlCollection(Control p_Owner)
        {
            m_Owner = p_Owner;
        }

        /// <summary>
        /// The number of rows in use: the highest row + 1, 0 when empty.
        /// </summary>
        public int RowCount { get; private set; }

        /// <summary>
        /// Makes p_Control a child of the area and records its cell.
        /// </summary>
        public void AddAtPosition(Control p_Control, int p_iColumn, int p_iRow)
        {
            m_Owner.Controls.Add(p_Control);
            m_Cells[p_Control] = Tuple.Create(p_iColumn, p_iRow);
            RowCount = Math.Max(RowCount, p_iRow + 1);
        }

        /// <summary>
        /// The (column, row) of a placed control, or null when it was not placed here.
        /// </summary>
        public Tuple<int, int> GetCell(Control p_Control)
        {
            Tuple<int, int> l_oCell;
            return m_Cells.TryGetValue(p_Control, out l_oCell) ? l_oCell : null;
        }
    }

    /// <summary>
    /// An area that lays out its children in a table of cells.
    /// </summary>
    public abstract class Area : Control
    {
        private PositionedControlCollection m_PositionedControls;

        public PositionedControlCollection PositionedControls
        {
            get { return m_PositionedControls ?? (m_PositionedControls = new PositionedControlCollection(this)); }
        }
    }

    /// <summary>
    /// A titled area of a page.
    /// </summary>
    public class GroupArea : Area
    {
        public enum AutoLayoutStyle
        {
            Table
        }

        public GroupArea()
        {
        }

        public GroupArea(string p_Title, string p_IconUrl)
        {
            Title = p_Title;
            IconUrl = p_IconUrl;
        }

        public string Title { get; set; }
        public string IconUrl { get; set; }
        public AutoLayoutStyle LayoutStyle { get; set; }
    }

    /// <summary>
    /// An area drawn with a background colour.
    /// </summary>
    public class ColorGroupArea : Area
    {
    }

    /// <summary>
    /// The group area that holds a page's search fields.
    /// </summary>
    public class SearchRange : GroupArea
    {
    }

    /// <summary>
    /// A framed box whose children go into Controls.
    /// </summary>
    public class GroupBox : Control
    {
    }

    /// <summary>
    /// Holds a user control; its children go into Controls.
    /// </summary>
    public class UserControlContainer : Control
    {
    }
}
