// Stand-in for the Welririx framework's page controls, which cannot be had: written from the
// callers in src/, with only the members they call. It is not the framework.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
    /// <summary>
    /// A text whose "{0}"-style places are filled by its labels, in order.
    /// </summary>
    public class TextTemplate : WebControl
    {
        private readonly List<Label> m_Labels = new List<Label>();

        public string Template { get; set; }
        public bool AllowInternalLineBreak { get; set; }
        public bool AllowVerticalExpansion { get; set; }
        public List<Label> Labels { get { return m_Labels; } }
    }

    public class Label : System.Web.UI.WebControls.Label
    {
        public bool SetInnerHtml { get; set; }
        public bool IsVisible { get; set; }
        public string InfoViewer { get; set; }
        public bool AllowInternalLineBreak { get; set; }
        public int ViewAccessId { get; set; }
    }

    public class EditBox : TextBox
    {
        public enum TextFormats
        {
            Generic
        }

        public bool MultiLine
        {
            get { return TextMode == TextBoxMode.MultiLine; }
            set { TextMode = value ? TextBoxMode.MultiLine : TextBoxMode.SingleLine; }
        }

        public string Moniker { get; set; }
        public string Bind { get; set; }
        public TextFormats FormatType { get; set; }
        public bool HasPopupButton { get; set; }
        public string RangeMaxValid { get; set; }
        public string RangeMinValid { get; set; }
        public string OnTextChangedRule { get; set; }
        public string OnPopupSelectedRule { get; set; }
        public string LabelText { get; set; }
        public string LabelTip { get; set; }
        public Unit LabelOffset { get; set; }
        public bool LabelAboveEditArea { get; set; }
        public short DecimalPlaces { get; set; }
    }

    public class RadioButton : System.Web.UI.WebControls.RadioButton
    {
        public string SelectRuleId { get; set; }
    }

    public class CheckBox : System.Web.UI.WebControls.CheckBox
    {
    }

    public class DropDownBox : DropDownList
    {
    }

    public class Button : System.Web.UI.WebControls.Button
    {
    }

    /// <summary>
    /// A table of bound rows, whose columns are kept in Columns.
    /// </summary>
    public class Grid : System.Web.UI.Control
    {
        private readonly GridColumnCollection m_Columns = new GridColumnCollection();

        public string Bind { get; set; }
        public string Title { get; set; }
        public bool CanAdd { get; set; }
        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }
        public string KeyColumn { get; set; }
        public bool FollowsBottomEdge { get; set; }
        public bool FollowsRightEdge { get; set; }
        public GridColumnCollection Columns { get { return m_Columns; } }
    }

    /// <summary>
    /// A grid's columns, in order, also found by column ID.
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        /// <summary>
        /// The first column with the ID p_ColumnId, or null when there is none.
        /// </summary>
        public GridColumn this[string p_ColumnId]
        {
            get
            {
                foreach (GridColumn l_oColumn in this)
                {
                    if (l_oColumn.ID == p_ColumnId)
                        return l_oColumn;
                }
                return null;
            }
        }
    }

    public class GridColumn
    {
        public string ID { get; set; }
        public string DisplayName { get; set; }
        public bool HideAlways { get; set; }
        public bool IsUnique { get; set; }
        public string Bind { get; set; }
        public string Moniker { get; set; }
        public string ToolTip { get; set; }
        public int Width { get; set; }
        public string Zoom { get; set; }
        public string ZoomColumn { get; set; }
        public string ZoomDelegate { get; set; }
        public string ZoomRule { get; set; }
        public int ZoomAccessID { get; set; }
        public EditBox.TextFormats Format { get; set; }
        public short DecimalPlaces { get; set; }
    }
}
