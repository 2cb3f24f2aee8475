/*
 * Builds a web form's layout at run time by creating controls and placing them in a tree rooted at
 * the container given to the constructor. Each public Add method either builds a control from its
 * arguments or takes a ready one. It then passes the control to one of four AddControlInContainer
 * overloads, which choose a position from the container type, an alignment, an indentation level
 * or an explicit column and row. Most calls target m_CurrentParent, which SetParent and
 * SetToDefaultParent switch, while the AddChild methods and the grid setters first look up their
 * target by ID under the base group. Expected failures such as a missing parent are added to the
 * returned Result instead of being thrown. The remembered grid and the indentation wrappers are
 * kept between calls, so the order of calls changes where later controls land.
 */
using System;
using System.Collections;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Welririx.Billing
{
    /// <summary>
    /// Holds one layout session: the base group fixed at construction, the current parent, the last
    /// grid used and the indentation wrappers. All of these fields change as calls are made, so two
    /// builders interleaving calls on one instance share them.
    /// </summary>
    public class DynamicGUI
    {
        /// <summary>
        /// The values are also column indexes, because the alignment overload of
        /// AddControlInContainer casts them to int: Left places in column 1, Center in 2 and Right
        /// in 3. default(ControlAlignment) is 0, which no member names; the AddLabelControl helpers
        /// test p_Align &gt; 0 so that 0 means no alignment was given.
        /// </summary>
        public enum ControlAlignment
        {
            Left = 1,
            Center,
            Right
        }

        /// <summary>
        /// Cast directly to a column inside an indentation wrapper: Level1 is column 1 and Level5
        /// is column 5. m_CurrentIndentLevel starts at 0, which matches no level, and both wrapper
        /// fields start null, so the first indented add into each container type builds a new
        /// wrapper.
        /// </summary>
        public enum ControlIndentation
        {
            Level1 = 1,
            Level2,
            Level3,
            Level4,
            Level5
        }

        /// <summary>
        /// Codes 0 to 6, passed as the second argument of each error Result built in this class. A
        /// name does not limit where a code is used. GROUPIsNull also reports a null radio button
        /// ID, a null button and a missing template in SetTextTemplateText. TEXTTEMPLATEIsNull also
        /// reports missing parents and caught exceptions. Callers telling errors apart need the
        /// message as well as the code.
        /// </summary>
        public struct ResultCodesApplet
        {
            public static long ComponentIsNull = 0;
            public static long GROUPIsNull = 1;
            public static long TEXTTEMPLATEIsNull = 2;
            public static long LABELIsNull = 3;
            public static long FAILOperation = 4;
            public static long GRIDIsNull = 5;
            public static long ContainerIsNull = 6;
        }

        /// <summary>
        /// Target of every add call that takes no parent ID. It stays null when the constructor
        /// gets null or a type it does not accept. A null container then matches no type test in
        /// AddControlInContainer and ends in the invalid-container error, unless the calling method
        /// checks for null first.
        /// </summary>
        private Control m_CurrentParent;
        /// <summary>
        /// Root of every ID search. It starts as an empty plain Control, so searches from it simply
        /// find nothing, and it is replaced only when the constructor accepts its argument. While
        /// the placeholder is in place, SetParent falls back to it and adds to it fail the
        /// container type test.
        /// </summary>
        private Control m_BaseGroup = new Control();
        /// <summary>
        /// The grid found by the last AddGridColumn search. A run of columns for one grid therefore
        /// skips the tree search. A different grid ID makes the next AddGridColumn search again and
        /// replace it. Only AddGridColumn and the seven-argument SetGridColumnZoom read this field,
        /// and only AddGridColumn writes it.
        /// </summary>
        private Grid m_CurrentGrid;
        /// <summary>
        /// The last GroupArea wrapper built by the indentation overload of AddControlInContainer.
        /// Later adds at the same level into the same GroupArea become new rows of this wrapper
        /// instead of new wrappers.
        /// </summary>
        private GroupArea m_CurrentIndentGroupArea;
        /// <summary>
        /// The ColorGroupArea counterpart of m_CurrentIndentGroupArea. It is tracked separately,
        /// but it is compared against the same shared m_CurrentIndentLevel.
        /// </summary>
        private ColorGroupArea m_CurrentIndentColorGroupArea;
        /// <summary>
        /// One level shared by both wrapper fields. Example: Level2 into a GroupArea, then Level3
        /// into a ColorGroupArea, then Level2 back into the GroupArea builds three wrappers,
        /// because the level differs from the stored one on every call.
        /// </summary>
        private ControlIndentation m_CurrentIndentLevel;

        /// <summary>
        /// Supplies numeric suffixes for the IDs of blank-line labels in AddBlankLine. It is seeded
        /// with the current millisecond, a value from 0 to 999, when the instance is built, and
        /// Next returns a non-negative int.
        /// </summary>
        private Random _RandomNumberGenerator = new Random(DateTime.Now.Millisecond);

        /// <summary>
        /// Accepts only a GroupArea, SearchRange, GroupBox or ColorGroupArea as the root, and then
        /// uses it as both the base group and the current parent. Null or any other control leaves
        /// the placeholder base group and a null current parent.
        /// </summary>
        public DynamicGUI(Control p_MainGroup)
        {
            // assign the initial (default) parent. Everything is added to the m_CurrentParent unless
            // a different one is registered by the user.
            if (p_MainGroup != null)
            {
                if ((p_MainGroup is GroupArea) || (p_MainGroup is SearchRange) || (p_MainGroup is GroupBox) ||
                    (p_MainGroup is ColorGroupArea))
                {
                    m_BaseGroup = p_MainGroup;
                    m_CurrentParent = p_MainGroup;
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Depth-first search of p_Container's Controls in child order. It returns the first
        /// descendant whose ID equals p_ControlId by exact, case-sensitive string comparison; the
        /// container itself is never tested. Example: for a root with children A (holding X) and X,
        /// searching for X returns A's child, because A's subtree is searched before the next
        /// sibling. A null container, a null ID or no match gives null.
        /// </summary>
        private Control FindDynamicControl(Control p_Container, string p_ControlId)
        {
            Control l_FoundControl = null;
            if (p_Container != null)
            {
                IEnumerator l_Iterator = p_Container.Controls.GetEnumerator();
                while (l_Iterator.MoveNext())
                {
                    Control l_Child = (Control)l_Iterator.Current;
                    // A child whose ID matches is returned without searching below it. A child
                    // without an ID never matches, but its subtree is still searched.
                    if (l_Child.ID != null && l_Child.ID.Equals(p_ControlId))
                    {
                        l_FoundControl = l_Child;
                        break;
                    }
                    else
                    {
                        // A match from a subtree returns at once. A null result just lets the loop
                        // move to the next sibling, and if no sibling matches, the final return
                        // gives null.
                        l_FoundControl = FindDynamicControl(l_Child, p_ControlId);
                        if (l_FoundControl != null)
                            return l_FoundControl;
                    }
                }
            }
            return l_FoundControl;
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Sends later adds to the control with this ID under the base group. An unknown ID resets
        /// the target to the base group instead of keeping the previous parent, and nothing is
        /// returned, so a misspelt ID sends controls to the root. The found control's type is not
        /// checked here; an unsupported container shows up only as an error on the next add.
        /// </summary>
        public void SetParent(string p_ControlId)
        {
            m_CurrentParent = FindDynamicControl(m_BaseGroup, p_ControlId);
            if (m_CurrentParent == null)
                m_CurrentParent = m_BaseGroup;
        }

        /// <summary>
        /// Undoes SetParent. The base group itself can only be set by the constructor.
        /// </summary>
        public void SetToDefaultParent()
        {
            m_CurrentParent = m_BaseGroup;
        }

        #endregion Public Methods

        #region AddRadioButton

        /// <summary>
        /// Adds a ready radio button with default placement: column 1 of a new row in a GroupArea,
        /// column 0 in a ColorGroupArea, or Controls.Add in a GroupBox or UserControlContainer.
        /// </summary>
        public Result AddRadioButton(RadioButton p_radioButton)
        {
            Result l_oResult = Result.Success;

            l_oResult += AddControlInContainer(m_CurrentParent, p_radioButton);

            return l_oResult;
        }

        /// <summary>
        /// Add Radio Button in GroupArea
        /// </summary>
        /// <param name="p_sID">Radio Button ID</param>
        /// <param name="p_sText">Radio Button text</param>
        /// <param name="p_iWidth">Radio Button width</param>
        /// <param name="p_bIsDefault">Radio Button check status</param>
        /// <param name="p_sSelectRule">Radio Button select rule. Rule should be pre-defined</param>
        /// <param name="p_sGroupName">Group name of Radio buttons</param>
        /// <param name="p_Align">Radio Button position</param>
        /// <param name="p_ShowNextLine">Go to next line</param>
        /// <returns></returns>
        public Result AddRadioButton(string p_sID, string p_sText, int p_iWidth, 
                                         bool p_bIsDefault, string p_sSelectRule, string p_sGroupName,
                                         ControlAlignment p_Align, bool p_ShowNextLine)
        {
            // The button is built only when p_sID is non-null. A null ID returns an error without
            // touching the layout. Checked is set only for a default button, so false leaves the
            // RadioButton's initial checked state.
            Result l_oResult = Result.Success;

            if (p_sID != null)
            {
                RadioButton l_oRadio = new RadioButton();
                l_oRadio.ID = p_sID;
                l_oRadio.Text = p_sText;
                l_oRadio.Width = p_iWidth;
                l_oRadio.SelectRuleId = p_sSelectRule;
                l_oRadio.GroupName = p_sGroupName;

                if (p_bIsDefault)
                    l_oRadio.Checked = true;
                
                // Placed by alignment. When p_ShowNextLine is true the button starts a new row at
                // column (int)p_Align; when false it joins the last row. Example: Center with
                // false and a RowCount of 4 gives column 2, row 3.
                l_oResult += AddControlInContainer(m_CurrentParent, l_oRadio, p_Align, p_ShowNextLine);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Radio Button Name cannot be null in AddRadioButton()");
            }
            return l_oResult;
        }
        #endregion AddRadioButton

        #region AddCheckBox

        /// <summary>
        /// Add Check Box control
        /// </summary>
        /// <param name="p_ChkBox"></param>
        /// <returns></returns>
        public Result AddCheckBox(CheckBox p_ChkBox)
        {
            // Default placement, the same as AddRadioButton with a ready button. A TextTemplate
            // parent refuses it, because only labels go into a TextTemplate.
            Result l_oResult = Result.Success;

            l_oResult += AddControlInContainer(m_CurrentParent, p_ChkBox);
            
            return l_oResult;
        }

        public Result AddCheckBox(CheckBox p_ChkBox, ControlAlignment p_Align, bool p_ShowAtNextLine)
        {
            // Goes straight to the alignment overload with no p_Align > 0 test. Passing
            // default(ControlAlignment) therefore places the check box in column 0, not through
            // the default placement.
            Result l_oResult = Result.Success; 
            
            l_oResult += AddControlInContainer(m_CurrentParent, p_ChkBox,
                p_Align, p_ShowAtNextLine);
            
            return l_oResult;
        }

        #endregion AddCheckBox
     
        #region AddDropDownBox
        /// <summary>
        /// Add DropDownBox control
        /// </summary>
        /// <param name="p_DropDownBox">DropDownBox control</param>
        /// <param name="p_iColumn">Column position</param>
        /// <param name="p_iRow">Row position</param>
        /// <returns>Result</returns>
        public Result AddDropDownBox(DropDownBox p_DropDownBox, int p_iColumn, int p_iRow)
        {
            // Uses the explicit column and row overload, so it succeeds only when the current
            // parent is a GroupArea or ColorGroupArea. A TextTemplate, GroupBox or
            // UserControlContainer parent gets the invalid-container error.
            Result l_oResult = Result.Success;

            l_oResult += AddControlInContainer(m_CurrentParent, p_DropDownBox, 
                p_iColumn, p_iRow);
            
            return l_oResult;
        }

        #endregion AddDropDownBox

        #region AddEditBox

        /// <summary>
        /// Adds Edit Box control
        /// </summary>
        /// <param name="p_EditBoxId">Edit Box ID</param>
        /// <param name="p_IsEnabled">Enable/Disable edit box</param>
        /// <param name="p_LabelOffset">Label right side offset</param>
        /// <param name="p_LabelText">Left side label name</param>
        /// <param name="p_LabelTip">Tooltip text</param>
        /// <param name="p_Width">Edit box width</param>
        /// <param name="p_EditBoxText"></param>
        /// <returns></returns>
        public Result AddEditBox(string p_EditBoxId, bool p_IsEnabled, int p_LabelOffset, string p_LabelText,
                    string p_LabelTip, int p_Width, string p_EditBoxText)
        {
            // Delegates to the helper that builds a Generic-format edit box with its label
            // settings and places it by default placement, which is column 1 of a new row in a
            // GroupArea.
            Result l_oResult = Result.Success;
            
            l_oResult += AddEditBoxControl(m_CurrentParent, p_EditBoxId, p_IsEnabled, p_LabelOffset, p_LabelText,
                                    p_LabelTip, p_Width, p_EditBoxText);
            
            return l_oResult;
        }

        /// <summary>
        /// Adds Edit Box control
        /// </summary>
        /// <param name="p_sEditBoxId">Edit Box ID</param>
        /// <param name="p_sEditBoxText"></param>
        /// <param name="p_bMultiLine">Multi line Edit box</param>
        /// <param name="p_iMaxLength">Max length</param>
        /// <param name="p_sMoniker">Moniker</param>
        /// <param name="p_sBind">Bind control</param>
        /// <param name="p_eTextFormat">Text format type</param>
        /// <param name="p_bHasPopup">Popup required</param>
        /// <param name="p_bEnabled">Enable/Disable edit box</param>
        /// <param name="p_iWidth">Edit box width</param>
        /// <param name="p_sRangeMaxValid"></param>
        /// <param name="p_sRangeMinValid"></param>
        /// <param name="p_sTextChangeRuleID">Text change rule</param>
        /// <param name="p_sPopupSelectedRuleID">Popup change rule</param>
        /// <param name="p_sLabelText">Left side label text</param>
        /// <param name="p_sLabelTip">Tooltip text</param>
        /// <param name="p_iLabelOffset">Label right side offset</param>
        /// <param name="p_bLabelAboveEditArea"></param>
        /// <param name="p_shDecimalPlaces"></param>
        /// <param name="p_iColumn">Column position</param>
        /// <param name="p_iRow">Row position</param>
        /// <returns>Result</returns>
        public Result AddEditBox(string p_sEditBoxID, string p_sEditBoxText, bool p_bMultiLine, 
                                int p_iMaxLength, string p_sMoniker, string p_sBind, 
                                EditBox.TextFormats p_eTextFormat, 
                                bool p_bHasPopup, bool p_bEnabled, int p_iWidth, 
                                string p_sRangeMaxValid, string p_sRangeMinValid, 
                                string p_sTextChangeRuleID, 
                                string p_sPopupSelectedRuleID, 
                                string p_sLabelText,string p_sLabelTip, 
                                int p_iLabelOffset, 
                                bool p_bLabelAboveEditArea, short p_shDecimalPlaces, 
                                int p_iColumn, int p_iRow)
        {
            // Copies every argument onto a new EditBox without validating any of them. Unlike the
            // shorter overloads, the format, decimal places and range bounds are taken as given,
            // and the label offset is assigned straight from the int.
            Result l_oResult = Result.Success;
            EditBox l_EditBox = new EditBox();
            l_EditBox.ID = p_sEditBoxID;
            l_EditBox.Text = p_sEditBoxText;
            l_EditBox.MultiLine = p_bMultiLine;
            l_EditBox.MaxLength = p_iMaxLength;
            l_EditBox.Moniker = p_sMoniker;
            l_EditBox.Bind = p_sBind;
            l_EditBox.FormatType = p_eTextFormat;
            l_EditBox.HasPopupButton = p_bHasPopup;
            l_EditBox.Enabled = p_bEnabled;
            l_EditBox.Width = p_iWidth;
            l_EditBox.RangeMaxValid = p_sRangeMaxValid;
            l_EditBox.RangeMinValid = p_sRangeMinValid;
            l_EditBox.OnTextChangedRule = p_sTextChangeRuleID;
            l_EditBox.OnPopupSelectedRule = p_sPopupSelectedRuleID;
            l_EditBox.LabelText = p_sLabelText;
            l_EditBox.LabelTip = p_sLabelTip;
            l_EditBox.LabelOffset = p_iLabelOffset;
            l_EditBox.LabelAboveEditArea = p_bLabelAboveEditArea;
            l_EditBox.DecimalPlaces = p_shDecimalPlaces;
            
            // Explicit coordinates: the caller keeps track of rows and columns, and this class
            // does not check whether the cell already holds a control.
            l_oResult += AddControlInContainer(m_CurrentParent, l_EditBox, 
                                    p_iColumn, p_iRow);
            
            return l_oResult;
        }

        /// <summary>
        /// Adds Edit Box control
        /// </summary>
        /// <param name="p_EditBox">Edit Box Control</param>
        /// <param name="p_iColumn">Column position</param>
        /// <param name="p_iRow">Row position</param>
        /// <returns>Result</returns>
        public Result AddEditBox(EditBox p_EditBox, 
                                int p_iColumn, int p_iRow)
        {
            // Places a ready edit box at explicit coordinates. Only GroupArea and ColorGroupArea
            // parents accept it.
            Result l_oResult = Result.Success;

            l_oResult += AddControlInContainer(m_CurrentParent, p_EditBox, 
                                    p_iColumn, p_iRow);
            
            return l_oResult;
        }

        public Result AddEditBox(EditBox p_Control)
        {
            // Takes the same path as the seven-argument string overload without the building step:
            // the helper only forwards the box to default placement.
            Result l_oResult = Result.Success;

            l_oResult += AddEditBoxControl(m_CurrentParent, p_Control);

            return l_oResult;
        }

        /// <summary>
        /// Add EditBox inside the Template
        /// </summary>
        /// <param name="p_ParentId">Control ID of the Parent</param>
        /// <param name="p_EditBoxId">Edit Box ID</param>
        /// <param name="p_IsEnabled">Enable/Disable edit box</param>
        /// <param name="p_LabelOffset">Label right side offset</param>
        /// <param name="p_LabelText">Left side label name</param>
        /// <param name="p_LabelTip">Tooltip text</param>
        /// <param name="p_Width">Edit box width</param>
        /// <param name="p_EditBoxText"></param>
        /// <returns></returns>
        public Result AddChildEditBox(string p_ParentId, string p_EditBoxId, bool p_IsEnabled, int p_LabelOffset, string p_LabelText,
                                    string p_LabelTip, int p_Width, string p_EditBoxText)
        {
            // Looks up the parent anywhere under the base group, not under the current parent, and
            // leaves m_CurrentParent unchanged. A missing parent gives a TEXTTEMPLATEIsNull error
            // naming the ID. If the ID belongs to a TextTemplate, the edit box is refused because
            // only labels go there.
            Result l_oResult = Result.Success;

            Control p_Parent = FindDynamicControl(m_BaseGroup, p_ParentId);
            if (p_Parent != null)
            {
                l_oResult += AddEditBoxControl(p_Parent, p_EditBoxId, p_IsEnabled, p_LabelOffset, p_LabelText,
                                        p_LabelTip, p_Width, p_EditBoxText);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.TEXTTEMPLATEIsNull,
                            ResultSeverity.Error,
                            "Unable to find " + p_ParentId + " Text Template in GetTextTemplate()");
            }

            return l_oResult;
        }

        /// <summary>
        /// Adds Edit Box control
        /// </summary>
        /// <param name="p_EditBoxID">Edit Box ID</param>
        /// <param name="p_iWidth">Edit Box width</param>
        /// <param name="p_iMaxLength">Max input length</param>
        /// <param name="p_bCausesValidation">Validation Required?</param>
        /// <param name="p_sText">EditBox text</param>
        /// <param name="p_bHasPopup">Popup required</param>
        /// <param name="p_FormatType">Text format type</param>
        /// <param name="p_sMinRange">Minimum range</param>
        /// <param name="p_sMaxRange">Max range</param>
        /// <param name="p_sTextChangeRule">TextChange rule</param>
        /// <param name="p_bEnabled">Enable/disable control</param>
        /// <param name="p_Align">Control alignment</param>
        /// <param name="p_bShowNextLine">Go to next line</param>
        /// <returns></returns>
        public Result AddEditBox(string p_EditBoxID, int p_iWidth, int p_iMaxLength, bool p_bCausesValidation, 
            string p_sText, bool p_bHasPopup, EditBox.TextFormats p_FormatType, string p_sMinRange, 
            string p_sMaxRange, string p_sTextChangeRule, bool p_bEnabled, ControlAlignment p_Align, 
            bool p_bShowNextLine)
        {
            // Forwards everything to the private builder, which always uses m_CurrentParent and
            // places the box by alignment. A null current parent therefore ends in the
            // invalid-container error.
            Result l_oResult = Result.Success;

            l_oResult += AddEditBoxControl(p_EditBoxID, p_iWidth, p_iMaxLength, p_bCausesValidation, p_sText,
                p_bHasPopup, p_FormatType, p_sMinRange, p_sMaxRange, p_sTextChangeRule, p_bEnabled, p_Align,
                p_bShowNextLine);

            return l_oResult;
        }

        #endregion AddEditBox

        #region AddLabel

        /// <summary>
        /// Add Label control
        /// </summary>
        /// <param name="p_LabelControl">Label control</param>
        /// <param name="p_Align">Label alignment</param>
        /// <param name="p_ShowAtNextLine">Go to next line</param>
        /// <returns></returns>
        public Result AddLabel(Label p_LabelControl, ControlAlignment p_Align, bool p_ShowAtNextLine)
        {
            // Goes through AddLabelControl, so default(ControlAlignment) falls back to default
            // placement and p_ShowAtNextLine is then ignored. A null current parent gives
            // TEXTTEMPLATEIsNull rather than the generic invalid-container error.
            Result l_oResult = Result.Success;

            l_oResult += AddLabelControl(m_CurrentParent, p_LabelControl, p_Align, p_ShowAtNextLine);
            
            return l_oResult;
        }

        /// <summary>
        /// Add Label control
        /// </summary>
        /// <param name="p_sLabelID">Label ID</param>
        /// <param name="p_sLabelText">Label text</param>
        /// <param name="p_bIsInnerHtml">Inner html data</param>
        /// <param name="p_sToolTip">Tooltip text</param>
        /// <param name="p_sInfoViewer">Navigation rule for info</param>
        /// <param name="p_bVisible">Visibility of Label</param>
        /// <param name="p_iWidth">Label width</param>
        /// <param name="p_iColumn">Column position</param>
        /// <param name="p_iRow">Row position</param>
        /// <returns></returns>
        public Result AddLabel(string p_sLabelID, string p_sLabelText, bool p_bIsInnerHtml, 
                                string p_sToolTip, string p_sInfoViewer, bool p_bVisible, int p_iWidth, 
                                int p_iColumn, int p_iRow)
        {
            // Builds the label here instead of in AddLabelControl, and places it at explicit
            // coordinates, so only a GroupArea or ColorGroupArea parent accepts it.
            Result l_oResult = Result.Success;
            Label l_oLabel = new Label();
            l_oLabel.ID = p_sLabelID;
            l_oLabel.SetInnerHtml = p_bIsInnerHtml;
            l_oLabel.Text = p_sLabelText;
            l_oLabel.ToolTip = p_sToolTip;
            l_oLabel.IsVisible = p_bVisible;

            // Equals is called on p_sInfoViewer, so it must be non-null, with string.Empty meaning
            // no link. Empty gives a plain label allowed to wrap. Any other value makes the label
            // an InfoViewer link with the HtmlLink CSS class.
            if (!p_sInfoViewer.Equals(String.Empty))
            {
                l_oLabel.InfoViewer = p_sInfoViewer;
                l_oLabel.CssClass = "HtmlLink";
            }
            else
                l_oLabel.AllowInternalLineBreak = true;

            // Width is applied only for positive values, so 0 or a negative value leaves the
            // Label's own default width.
            if (p_iWidth > 0)
                l_oLabel.Width = p_iWidth;
            
            // Empty text or a lone "&nbsp;" forces width 0, overriding any width given above, so
            // placeholder labels take no horizontal space.
            if (string.IsNullOrEmpty(p_sLabelText) || p_sLabelText == "&nbsp;")
                l_oLabel.Width = 0;

            // The label goes to the exact cell given. Nothing here moves other controls or checks
            // that the cell is free.
            l_oResult += AddControlInContainer(m_CurrentParent, l_oLabel, 
                                    p_iColumn, p_iRow);
            
            return l_oResult;
        }

        /// <summary>
        /// Add Label control
        /// </summary>
        /// <param name="p_LabelId">Label ID</param>
        /// <param name="p_LabelText">Label text</param>
        /// <param name="p_InfoviewerRule">InfoViewer</param>
        /// <param name="p_InnerHtml">Inner html data are allowed</param>
        /// <param name="p_Align">Alignment of label</param>
        /// <param name="p_ShowAtNextLine">Go to next line</param>
        /// <param name="p_LabelWidth">Label width</param>
        /// <param name="p_ToolTip">Tooltip for label</param>
        /// <param name="p_Visible">Visibility of Label</param>
        /// <returns></returns>
        public Result AddLabel(string p_LabelId, string p_LabelText, string p_InfoviewerRule, bool p_InnerHtml, ControlAlignment p_Align, bool p_ShowAtNextLine, int p_LabelWidth, string p_ToolTip, bool p_Visible)
        {
            // Differs from the nine-argument coordinate overload: InfoViewer is assigned even when
            // empty, and a non-empty rule does not set the HtmlLink class. Placement goes straight
            // to the alignment overload, so default(ControlAlignment) here means column 0, not the
            // fallback used by AddLabelControl.
            Result l_oResult = Result.Success;
            
            Label l_oLabel = new Label();
            l_oLabel.ID = p_LabelId;
            l_oLabel.Text = p_LabelText;
            l_oLabel.InfoViewer = p_InfoviewerRule;
            l_oLabel.SetInnerHtml = p_InnerHtml;
            l_oLabel.ToolTip = p_ToolTip;
            l_oLabel.IsVisible = p_Visible;
            
            // Equals is called on p_InfoviewerRule, so it must be non-null, and an empty rule
            // turns on internal line breaks. The assignment inside repeats the unconditional one
            // above.
            if (!p_InfoviewerRule.Equals(string.Empty))
            {
                l_oLabel.InfoViewer = p_InfoviewerRule;
            }
            else
                l_oLabel.AllowInternalLineBreak = true;
            
            if (p_LabelWidth > 0)
                l_oLabel.Width = p_LabelWidth;

            // Example: text "&nbsp;" with p_LabelWidth 120 first sets Width to 120, then resets it
            // to 0 here.
            if (string.IsNullOrEmpty(p_LabelText) || p_LabelText == "&nbsp;")
                l_oLabel.Width = 0;

            l_oResult += AddControlInContainer(m_CurrentParent, l_oLabel, 
                                    p_Align, p_ShowAtNextLine);
            
            return l_oResult;
        }

        public Result AddLabel(string p_LabelId, string p_LabelText)
        {
            // Shortcut with no InfoViewer, no inner HTML and default(ControlAlignment). Since that
            // default is 0, AddLabelControl uses default placement: column 1 of a new row in a
            // GroupArea, column 0 in a ColorGroupArea, or appended to a TextTemplate's Labels.
            Result l_oResult = Result.Success;
            
            l_oResult += AddLabelControl(m_CurrentParent, p_LabelId,
                                            p_LabelText, string.Empty,
                                            false, default(ControlAlignment), true);
            
            return l_oResult;
        }

        public Result AddLabel(string p_LabelId, string p_LabelText, string p_InfoviewerRule, bool p_InnerHtml)
        {
            // Same as the two-argument shortcut but passes the InfoViewer rule and inner-HTML
            // flag. The rule must be non-null, with string.Empty meaning no link.
            Result l_oResult = Result.Success;
            
            l_oResult += AddLabelControl(m_CurrentParent, p_LabelId,
                                    p_LabelText, p_InfoviewerRule, p_InnerHtml, 
                                    default(ControlAlignment), true);
            
            return l_oResult;
        }

        public Result AddLabel(string p_LabelId, string p_LabelText, string p_InfoviewerRule, bool p_InnerHtml, ControlAlignment p_Align, bool p_ShowAtNextLine)
        {
            // A real alignment switches AddLabelControl to placement by column and row. With the
            // default value the label falls back to default placement, as in the shorter
            // overloads, and p_ShowAtNextLine has no effect.
            Result l_oResult = Result.Success;
            
            l_oResult += AddLabelControl(m_CurrentParent, p_LabelId, 
                                        p_LabelText, p_InfoviewerRule, 
                                        p_InnerHtml, p_Align, p_ShowAtNextLine);
            
            return l_oResult;
        }

        /// <summary>
        /// Add Label control inside the group
        /// </summary>
        /// <param name="p_ParentId">Control ID of the Parent</param>
        /// <param name="p_LabelId">Label Id</param>
        /// <param name="p_LabelText">Label text</param>
        /// <returns></returns>
        public Result AddChildLabel(string p_ParentId, string p_LabelId, string p_LabelText)
        {
            // The parent is looked up from the base group, so it can be any container in the tree,
            // and the current parent is left unchanged. A TextTemplate parent receives the label
            // in its Labels collection; a GroupArea parent gets it as a new row.
            Result l_oResult = Result.Success;

            Control p_Parent = FindDynamicControl(m_BaseGroup, p_ParentId);
            if (p_Parent != null)
            {
                l_oResult += AddLabelControl(p_Parent, p_LabelId,
                                                p_LabelText, string.Empty,
                                                false, default(ControlAlignment), true);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.TEXTTEMPLATEIsNull,
                            ResultSeverity.Error,
                            "Unable to find " + p_ParentId + " Text Template in GetTextTemplate()");
            }

            return l_oResult;
        }

        /// <summary>
        /// Add Label control inside the group
        /// </summary>
        /// <param name="p_ParentId">Control ID of the Parent</param>
        /// <param name="p_LabelId">Label ID</param>
        /// <param name="p_LabelText">Label text</param>
        /// <param name="p_InfoviewerRule">InfoViewer</param>
        /// <param name="p_InnerHtml">Inner html data are allowed</param>
        /// <returns></returns>
        public Result AddChildLabel(string p_ParentId, string p_LabelId, string p_LabelText, string p_InfoviewerRule, bool p_InnerHtml)
        {
            // Same lookup and error as the three-argument AddChildLabel, with the InfoViewer rule
            // and inner-HTML flag passed through. The rule must not be null.
            Result l_oResult = Result.Success;

            Control p_Parent = FindDynamicControl(m_BaseGroup, p_ParentId);
            if (p_Parent != null)
            {
                l_oResult += AddLabelControl(p_Parent, p_LabelId,
                                        p_LabelText, p_InfoviewerRule, p_InnerHtml,
                                        default(ControlAlignment), true);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.TEXTTEMPLATEIsNull,
                            ResultSeverity.Error,
                            "Unable to find " + p_ParentId + " Text Template in GetTextTemplate()");
            }
            return l_oResult;
        }

        /// <summary>
        /// Add Label control inside the group
        /// </summary>
        /// <param name="p_ParentId">Control ID of the Parent</param>
        /// <param name="p_LabelId">Label ID</param>
        /// <param name="p_LabelText">Label text</param>
        /// <param name="p_InfoviewerRule">Infoviewer text</param>
        /// <param name="p_InnerHtml">Inner Html Data are allowed ?</param>
        /// <param name="p_Align">Label Align</param>
        /// <param name="p_ShowAtNextLine">Go to next line</param>
        /// <returns></returns>
        public Result AddChildLabel(string p_ParentId, string p_LabelId, string p_LabelText, string p_InfoviewerRule, bool p_InnerHtml, ControlAlignment p_Align, bool p_ShowAtNextLine)
        {
            // Same as the other AddChildLabel overloads, but the alignment reaches
            // AddLabelControl. Any value above 0 places by column and row; a TextTemplate parent
            // ignores the alignment and just appends the label.
            Result l_oResult = Result.Success;

            Control p_Parent = FindDynamicControl(m_BaseGroup, p_ParentId);
            if (p_Parent != null)
            {
                l_oResult += AddLabelControl(p_Parent, p_LabelId,
                                        p_LabelText, p_InfoviewerRule, p_InnerHtml,
                                        p_Align, p_ShowAtNextLine);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.TEXTTEMPLATEIsNull,
                            ResultSeverity.Error,
                            "Unable to find " + p_ParentId + " Text Template in GetTextTemplate()");
            }
            return l_oResult;
        }

        public Result AddLabel(string p_LabelId, string p_LabelText, string p_InfoviewerRule, bool p_InnerHtml, ControlAlignment p_Align, bool p_ShowAtNextLine, int p_LabelWidth, string p_ToolTip, int p_iAccessID)
        {
            // Uses the most complete helper, which also sets Width, ToolTip and ViewAccessId on
            // the label before placing it.
            Result l_oResult = Result.Success;
            l_oResult += AddLabelControl(m_CurrentParent, p_LabelId, 
                                        p_LabelText, p_InfoviewerRule, 
                                        p_InnerHtml, p_Align, p_ShowAtNextLine, p_LabelWidth, p_ToolTip, p_iAccessID);
            return l_oResult;
        }

        public Result AddLabel(string p_LabelId, string p_LabelText, string p_InfoviewerRule, bool p_InnerHtml, ControlAlignment p_Align, bool p_ShowAtNextLine, int p_LabelWidth, string p_ToolTip)
        {
            // Same as the overload above, with NullDefault.IntDefault passed as the access ID.
            Result l_oResult = Result.Success;

            l_oResult += AddLabelControl(m_CurrentParent, p_LabelId,
                                        p_LabelText, p_InfoviewerRule, p_InnerHtml,
                                        p_Align, p_ShowAtNextLine, p_LabelWidth, p_ToolTip, NullDefault.IntDefault);
            return l_oResult;
        }

        private Result AddLabelControl(Control p_Control, Label p_LabelControl, ControlAlignment p_Align, bool p_ShowAtNextLine)
        {
            // Adds an already built label to p_Control without changing any of its properties. In
            // particular, the zero width for empty text applied by the string overloads does not
            // happen here.
            Result l_oResult = Result.Success;

            if (p_Control != null)
            {
                // Alignment 0 means none was given: the label goes through default placement and
                // p_ShowAtNextLine is dropped. Example: Left (1) passes the test and places at
                // column 1; default(ControlAlignment) (0) falls back.
                if (p_Align > 0)
                    l_oResult += AddControlInContainer(p_Control,
                                            p_LabelControl, p_Align, p_ShowAtNextLine);
                else
                    l_oResult += AddControlInContainer(p_Control,
                                            p_LabelControl);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.TEXTTEMPLATEIsNull,
                            ResultSeverity.Error,
                            "Unable to find parent control in AddLabelControl()");
            }

            return l_oResult;
        }

        private Result AddLabelControl(Control p_Control, string p_LabelId, string p_LabelText, 
                                        string p_InfoviewerRule, bool p_InnerHtml, ControlAlignment p_Align, bool p_ShowAtNextLine)
        {
            Result l_oResult = Result.Success;

            if (p_Control != null)
            {
                // The label keeps the Label's default width unless its text is empty or "&nbsp;";
                // this overload takes no width or tooltip.
                Label p_Label = new Label();
                p_Label.ID = p_LabelId;
                p_Label.Text = p_LabelText;
                p_Label.SetInnerHtml = p_InnerHtml;
                // Equals is called on the rule, so it must be non-null. An empty rule gives a
                // plain label that may wrap; any other value gives an HtmlLink-styled InfoViewer
                // link.
                if (!p_InfoviewerRule.Equals(string.Empty))
                {
                    p_Label.InfoViewer = p_InfoviewerRule;
                    p_Label.CssClass = "HtmlLink";
                }
                else
                    p_Label.AllowInternalLineBreak = true;

                if (string.IsNullOrEmpty(p_LabelText) || p_LabelText == "&nbsp;")
                    p_Label.Width = 0;

                // Same alignment test as the label-object overload: 0 means default placement, any
                // positive value means the alignment overload.
                if (p_Align > 0)
                    l_oResult += AddControlInContainer(p_Control,
                                            p_Label, p_Align, p_ShowAtNextLine);
                else
                    l_oResult += AddControlInContainer(p_Control,
                                            p_Label);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.TEXTTEMPLATEIsNull,
                            ResultSeverity.Error,
                            "Unable to find Text Template in AddLabelControl()");
            }

            return l_oResult;
        }

        private Result AddLabelControl(Control p_Control, string p_LabelId, string p_LabelText, 
                                        string p_InfoviewerRule, bool p_InnerHtml, ControlAlignment p_Align, 
                                        bool p_ShowAtNextLine, int p_LabelWidth, string p_ToolTip, int p_iAccessID)
        {
            // Sets width, tooltip and access ID on every call. The shorter public AddLabel
            // overload passes NullDefault.IntDefault as the access ID.
            Result l_oResult = Result.Success;

            if (p_Control != null)
            {
                Label p_Label = new Label();
                p_Label.ID = p_LabelId;
                p_Label.Text = p_LabelText;
                p_Label.SetInnerHtml = p_InnerHtml;
                // The given width is applied first, but empty or "&nbsp;" text still resets it to
                // 0 below.
                p_Label.Width = p_LabelWidth;
                p_Label.ToolTip = p_ToolTip;
                p_Label.ViewAccessId = p_iAccessID;
                if (!p_InfoviewerRule.Equals(string.Empty))
                {
                    p_Label.InfoViewer = p_InfoviewerRule;
                    p_Label.CssClass = "HtmlLink";
                }
                else
                    p_Label.AllowInternalLineBreak = true;

                // Runs after the width assignment above, so an empty or "&nbsp;" label always ends
                // with width 0 whatever width was passed.
                if (string.IsNullOrEmpty(p_LabelText) || p_LabelText == "&nbsp;")
                    p_Label.Width = 0;

                if (p_Align > 0)
                    l_oResult += AddControlInContainer(p_Control,
                                            p_Label, p_Align, p_ShowAtNextLine);
                else
                    l_oResult += AddControlInContainer(p_Control,
                                            p_Label);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.TEXTTEMPLATEIsNull,
                            ResultSeverity.Error,
                            "Unable to find Text Template in AddLabelControl()");
            }

            return l_oResult;
        }

        #endregion AddLabel

        #region AddTextTemplate

        /// <summary>
        /// Add Text template inside the group area
        /// </summary>
        /// <param name="p_GroupAreaId">Control ID of the GroupArea to which text template needs to be added inside</param>
        /// <param name="p_TemplateId">Text template ID</param>
        /// <param name="p_TemplateText">Display Text. Use '{0}' to display label in place of required, otherwise TextTemplate text will be just addded as labels at the end of the control</param>
        /// <param name="p_Width">Wide of the text template</param>
        /// <returns></returns>
        public Result AddChildTextTemplate(string p_GroupAreaId, string p_TemplateId, string p_TemplateText, int p_Width)
        {
            // Always bulleted: true is passed for p_Bullet, so the template text is prefixed with
            // the BulletImage.gif image token. The group area is looked up under the base group,
            // and a missing one gives GROUPIsNull naming the ID.
            Result l_oResult = Result.Success;

            Control p_Parent = FindDynamicControl(m_BaseGroup, p_GroupAreaId);
            if (p_Parent != null)
            {
                l_oResult += AddTextTemplateControl(p_Parent, p_TemplateId, p_TemplateText, p_Width, true);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Unable to find " + p_GroupAreaId + " GroupArea in AddTextTemplate()");
            }

            return l_oResult;
        }

        /// <summary>
        /// Add Text template inside the group area
        /// </summary>
        /// <param name="p_GroupAreaId">Control ID of the GroupArea to which text template needs to be added inside</param>
        /// <param name="p_TemplateId">Text template ID</param>
        /// <param name="p_TemplateText">Display Text. Use '{0}' to display label in place of required, otherwise TextTemplate text will be just addded as labels at the end of the control</param>
        /// <param name="p_Width">Wide of the text template</param>
        /// <param name="p_Bullet">Whether to begin the text with a bullet</param>
        /// <returns></returns>
        public Result AddChildTextTemplate(string p_GroupAreaId, string p_TemplateId, string p_TemplateText, int p_Width, bool p_Bullet)
        {
            // Same as the four-argument AddChildTextTemplate, but the caller chooses whether the
            // bullet token is prefixed. If the ID names a TextTemplate, the new template is
            // refused because only labels go there.
            Result l_oResult = Result.Success;

            Control p_Parent = FindDynamicControl(m_BaseGroup, p_GroupAreaId);
            if (p_Parent != null)
            {
                l_oResult += AddTextTemplateControl(p_Parent, p_TemplateId, p_TemplateText, p_Width, p_Bullet);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Unable to find " + p_GroupAreaId + " GroupArea in AddTextTemplate()");
            }

            return l_oResult;
        }

        /// <summary>
        /// Add Text template control
        /// </summary>
        /// <param name="p_Control">Text template instance</param>
        /// <returns></returns>
        public Result AddTextTemplate(TextTemplate p_Control)
        {
            // Default placement. A ColorGroupArea parent puts the template in column 0 and a
            // GroupArea parent in column 1, each in a new row.
            Result l_oResult = Result.Success;

            l_oResult += AddControlInContainer(m_CurrentParent, p_Control);

            return l_oResult;
        }

        public Result AddTextTemplate(string p_TemplateId, string p_TemplateText, int p_Width, bool addBullet = true, string imgType = "BulletImage.gif") 
        {
            // Returns the first error directly instead of accumulating it. A call with exactly
            // four arguments binds to the four-parameter overload below, because C# prefers a
            // candidate that needs no default arguments; this one is reached with three arguments
            // or with imgType given.
            Result l_oResult = Result.Success;

            if (m_CurrentParent == null)
            {
                return new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Unable to find Parent GroupArea in AddTextTemplate()");
            }

            // The parent must be an Area. Which containers the later placement accepts is still
            // decided by AddControlInContainer, which reports any container type it does not
            // handle.
            if (!(m_CurrentParent is Area)) 
            {
                return new Result(this,
                    ResultCodesApplet.FAILOperation,
                    ResultSeverity.Error,
                    "Parent object is not a group area. Error occurred in AddTextTemplate().");
            }
            

                // imgType ends up inside the token as "{img:" + imgType + "}" and names the image
                // file shown as the bullet.
                l_oResult += AddTextTemplateControl(m_CurrentParent,
                    p_TemplateId, p_TemplateText, p_Width,
                    addBullet, imgType);

                return l_oResult;
        }
       
        /// <summary>
        /// Add Text template inside the group area
        /// </summary>
        /// <param name="p_TemplateId">Text template ID</param>
        /// <param name="p_TemplateText">Display Text. Use '{0}' to display label in place of required, otherwise TextTemplate text will be just addded as labels at the end of the control</param>
        /// <param name="p_Width">Wide of the text template</param>
        /// <returns></returns>
        public Result AddTextTemplate(string p_TemplateId, string p_TemplateText, int p_Width, bool p_Bullet)
        {
            // Accepts only GroupArea and ColorGroupArea parents. Both go through the same builder
            // with the default BulletImage.gif image, and any other parent gets FAILOperation.
            Result l_oResult = Result.Success;
            
            if (m_CurrentParent == null)
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Unable to find Parent GroupArea in AddTextTemplate()");
            }
            else if (m_CurrentParent is GroupArea)
            {
                l_oResult += AddTextTemplateControl(m_CurrentParent,
                                    p_TemplateId, p_TemplateText, p_Width, 
                                    p_Bullet);
            }
            else if (m_CurrentParent is ColorGroupArea)
            {
                l_oResult += AddTextTemplateControl(m_CurrentParent,
                                    p_TemplateId, p_TemplateText, p_Width, 
                                    p_Bullet);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.FAILOperation,
                            ResultSeverity.Error,
                            "Pparent object is not a group area. Error occurred in AddTextTemplate().");
            }
            
            return l_oResult;
        }

        /// <summary>
        /// Add Text template and label
        /// </summary>
        /// <param name="p_TemplateId">Text template ID</param>
        /// <param name="p_LabelId">Label id of child</param>
        /// <param name="p_LabelText">Label text of child</param>
        /// <param name="p_Width">Wide of the text template</param>
        /// <returns></returns>
        public Result AddTextTemplateAndLabel(string p_TemplateId,
                            string p_LabelId, string p_LabelText, int p_Width)
        {
            Result l_oResult = Result.Success;

            // Creates a bulleted template whose text is just "{0}", so the label added next
            // supplies its content. The label step runs only if the template was added
            // successfully.
            l_oResult += AddTextTemplateControl(m_CurrentParent, p_TemplateId, 
                                    "{0}", p_Width, true);
            
            if (l_oResult.IsSuccess)
            {
                // The lookup starts at m_CurrentParent, not the base group. With duplicate IDs,
                // the first control in search order is used. If nothing is found, the label is
                // skipped and the Result still reports success.
                Control p_Parent = FindDynamicControl(m_CurrentParent, p_TemplateId);
                if (p_Parent != null)
                {
                    l_oResult += AddLabelControl((TextTemplate)p_Parent, p_LabelId,
                                                    p_LabelText, string.Empty,
                                                    false, default(ControlAlignment), 
                                                    true);
                }
            }
            
            return l_oResult;
        }

        /// <summary>
        /// Add Text template and label
        /// </summary>
        /// <param name="p_TemplateId">Text template ID</param>
        /// <param name="p_LabelId">Label id of child</param>
        /// <param name="p_LabelText">Label text of child</param>
        /// <param name="p_Width">Wide of the text template</param>
        /// <param name="p_Indent">Indentation of the text template</param>
        /// <returns></returns>
        public Result AddTextTemplateAndLabel(string p_TemplateId,
                            string p_LabelId, string p_LabelText, int p_Width, ControlIndentation p_Indent)
        {
            Result l_oResult = Result.Success;

            // Places the template through the indentation overload, so it lands inside a wrapper
            // area at column (int)p_Indent. The lookup below must descend through that wrapper to
            // reach the template.
            l_oResult += AddTextTemplateControl(m_CurrentParent, p_TemplateId,
                                    "{0}", p_Width, p_Indent, true);

            if (l_oResult.IsSuccess)
            {
                Control p_Parent = FindDynamicControl(m_CurrentParent, p_TemplateId);
                if (p_Parent != null)
                {
                    l_oResult += AddLabelControl((TextTemplate)p_Parent, p_LabelId,
                                                    p_LabelText, string.Empty,
                                                    false, default(ControlAlignment),
                                                    true);
                }
            }

            return l_oResult;
        }

        /// <summary>
        /// Add Text template inside the group area
        /// </summary>
        /// <param name="p_sTemplateID">Text template ID</param>
        /// <param name="p_sTemplateText">Display Text. Use '{0}' to display label in place of required, otherwise TextTemplate text will be just addded as labels at the end of the control</param>
        /// <param name="p_iWidth">Wide of the text template</param>
        /// <param name="p_bBullet">Whether to begin the text with a bullet</param>
        /// <param name="p_iColumn">Text Template column position</param>
        /// <param name="p_iRow">Text Template row position</param>
        /// <returns>Result</returns>
        public Result AddTextTemplate(string p_sTemplateID, string p_sTemplateText, 
                                int p_iWidth, bool p_bBullet, int p_iColumn, int p_iRow)
        {
            // Main Result
            Result l_oResult = Result.Success;

            // Unlike the private builders, this turns on AllowVerticalExpansion instead of
            // AllowInternalLineBreak and uses the fixed BulletImage.gif token. It places at
            // explicit coordinates, so only a GroupArea or ColorGroupArea parent accepts it.
            TextTemplate l_TextTemplate = new TextTemplate();
            l_TextTemplate.ID = p_sTemplateID;
            if (p_bBullet)
                l_TextTemplate.Template = "{img:BulletImage.gif}" + p_sTemplateText;
            else
                l_TextTemplate.Template = p_sTemplateText;
            l_TextTemplate.Width = p_iWidth;
            l_TextTemplate.AllowVerticalExpansion = true;

            l_oResult += AddControlInContainer(m_CurrentParent,
                                    l_TextTemplate, p_iColumn, p_iRow);

            return l_oResult;
        }

        /// <summary>
        /// Add Text template inside the group area
        /// </summary>
        /// <param name="p_TemplateId">Text template ID</param>
        /// <param name="p_TemplateText">Display Text. Use '{0}' to display label in place of required, otherwise TextTemplate text will be just addded as labels at the end of the text</param>
        /// <param name="p_Width">Wide of the text template in pixels</param>
        /// <param name="p_Align">Alignment of the text template</param>
        /// <param name="p_bShowNextLine">Go to next line</param>
        /// <returns></returns>
        public Result AddTextTemplate(string p_TemplateId, string p_TemplateText,
                    int p_Width, ControlAlignment p_Align, bool p_bShowNextLine)
        {
            Result l_oResult = Result.Success;

            // Only the null check happens here. The private builder adds no bullet, allows
            // internal line breaks and places by alignment into m_CurrentParent.
            if (m_CurrentParent != null)
            {
                l_oResult += AddTextTemplateControl(
                                            p_TemplateId, p_TemplateText, 
                                            p_Width, p_Align, p_bShowNextLine);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Unable to find Parent GroupArea in AddTextTemplate()");
            }

            return l_oResult;
        }

        public Result SetTextTemplateText(string p_TemplateId, string p_TemplateText)
        {
            // Replaces the whole Template string of a template found anywhere under the base
            // group. No bullet token is added again, so a bulleted template loses its bullet
            // unless the new text contains the token.
            Result l_oResult = Result.Success;

            //Look recursively through the control hierarchy.
            Control control = FindDynamicControl(m_BaseGroup, p_TemplateId);
            if (control != null)
            {
                ((TextTemplate)control).Template = p_TemplateText;
                
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Unable to find " + p_TemplateId + " Text Template in SetTextTemplateText()");
            }

            return l_oResult;
        }
        #endregion AddTextTemplate

        #region AddColorGroupArea
        /// <summary>
        /// Add Color Group Control
        /// </summary>
        /// <param name="p_Control">Color Group Area instance</param>
        /// <returns></returns>
        public Result AddColorGroupArea(ColorGroupArea p_Control)
        {
            // Nested color areas are accepted only under a GroupArea or ColorGroupArea, where
            // default placement puts them at column 0 of a new row. A null control is reported
            // with GROUPIsNull and a message naming AddGroupArea.
            Result l_oResult = Result.Success;

            if (p_Control != null)
            {
                if (m_CurrentParent is GroupArea ||
                    m_CurrentParent is ColorGroupArea)
                {
                    l_oResult += AddControlInContainer(m_CurrentParent, p_Control);
                }
                else
                {
                    l_oResult += new Result(this,
                                ResultCodesApplet.FAILOperation,
                                ResultSeverity.Error,
                                "Cannot Add ColorGroupArea - Parent control is not Group Area or Color Group Area");
                }
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Group Name cannot be null in AddGroupArea()");
            }

            return l_oResult;
        }
        #endregion AddColorGroupArea

        #region AddButton

        /// <summary>
        /// Add Button control
        /// </summary>
        /// <param name="p_Control">Button control</param>
        /// <param name="p_iColumn">Column position</param>
        /// <param name="p_iRow">Row position</param>
        /// <returns>Result</returns>
        public Result AddButton(Button p_Control, int p_iColumn, int p_iRow)
        {
            // Explicit coordinates. A null button is refused before placement, and a parent other
            // than GroupArea or ColorGroupArea gets the invalid-container error.
            Result l_oResult = Result.Success;

            if (p_Control != null)
            {
                            l_oResult += AddControlInContainer(m_CurrentParent, 
                                        p_Control, p_iColumn, p_iRow);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Button control cannot be null");
            }

            return l_oResult;
        }

        public Result AddButton(Button p_Control)
        {
            // Default placement. A GroupBox or UserControlContainer parent adds the button to its
            // Controls without a position.
            Result l_oResult = Result.Success;

            if (p_Control != null)
            {
                l_oResult += AddControlInContainer(m_CurrentParent,
                                        p_Control);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Button control cannot be null");
            }

            return l_oResult;
        }
        #endregion AddButton

        #region AddGroupArea
        /// <summary>
        /// Add Group Control
        /// </summary>
        /// <param name="p_Control">GroupArea Control</param>
        /// <returns></returns>
        public Result AddGroupArea(GroupArea p_Control)
        {
                       
            // The parent's type does not change the call made. A GroupArea or ColorGroupArea
            // parent places the area at column 0 of a new row, a GroupBox or UserControlContainer
            // parent adds it to Controls, and a TextTemplate refuses it.
            Result l_oResult = Result.Success;

            if (p_Control != null)
            {
                if (m_CurrentParent is GroupArea ||
                    m_CurrentParent is ColorGroupArea)
                {
                    l_oResult += AddControlInContainer(m_CurrentParent, p_Control);
                }
                else
                {
                    l_oResult += AddControlInContainer(m_CurrentParent, p_Control);
                }
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Group Name cannot be null in AddGroupArea()");
            }

            return l_oResult;
        }
        
        /// <summary>
        /// Add GroupArea control
        /// </summary>
        /// <param name="p_GroupAreaId">Group Area Id</param>
        /// <param name="p_Title">Group Area Title</param>
        /// <param name="p_Icon">Group Area Icon</param>
        /// <returns></returns>
        public Result AddGroupArea(string p_GroupAreaId, string p_Title, string p_Icon)
        {
            // Creates a table-layout GroupArea, passing the title and icon to its constructor; a
            // null ID is refused. The new area does not become the current parent, so call
            // SetParent with its ID before filling it.
            Result l_oResult = Result.Success;

            if (p_GroupAreaId != null)
            {
                GroupArea p_Area = new GroupArea(p_Title, p_Icon);
                p_Area.ID = p_GroupAreaId;
                p_Area.LayoutStyle = GroupArea.AutoLayoutStyle.Table;
                if (m_CurrentParent is GroupArea)
                {
                    l_oResult += AddControlInContainer(m_CurrentParent,
                    p_Area);
                }
                else
                {
                    l_oResult += AddControlInContainer(m_CurrentParent,
                                    p_Area);
                }
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Group Name cannot be null in AddGroupArea()");
            }

            return l_oResult;
        }

        /// <summary>
        /// Add GroupArea control
        /// </summary>
        /// <param name="p_GroupAreaId">Group Area ID</param>
        /// <returns></returns>
        public Result AddGroupArea(string p_GroupAreaId, ControlAlignment p_Align, bool p_bShowNextLine)
        {
            // The area is placed by alignment, so it lands at column (int)p_Align, not at column 0
            // as with default placement. The parent's type does not change the call made.
            Result l_oResult = Result.Success;

            if (p_GroupAreaId != null)
            {
                GroupArea p_Area = new GroupArea();
                p_Area.ID = p_GroupAreaId;
                p_Area.LayoutStyle = GroupArea.AutoLayoutStyle.Table;
                if (m_CurrentParent is GroupArea)
                {
                    l_oResult += AddControlInContainer(m_CurrentParent,
                                        p_Area,
                                        p_Align,
                                        p_bShowNextLine);
                }
                else
                {
                    l_oResult += AddControlInContainer(m_CurrentParent,
                                            p_Area, p_Align,
                                            p_bShowNextLine);
                }
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Group Area Name cannot be null in AddGroupArea()");
            }

            return l_oResult;
        }
        #endregion AddGroupArea

        #region AddUserContrlContainer
        /// <summary>
        /// Add UserControlContainer
        /// </summary>
        /// <param name="p_UserControlContainer">UserControlContainer Control</param>
        /// <returns></returns>
        public Result AddUserContrlContainer(UserControlContainer p_UserControlContainer)
        {

            // A null container is reported with ContainerIsNull, the only place that code is used.
            Result l_oResult = Result.Success;

            if (p_UserControlContainer != null)
            {
                // A UserControlContainer is added only under a GroupArea or a ColorGroupArea. Any
                // other current parent is reported as a failure.
                if (m_CurrentParent is GroupArea ||
                    m_CurrentParent is ColorGroupArea)
                {
                    l_oResult += AddControlInContainer(m_CurrentParent, p_UserControlContainer);
                }
                else
                {
                    l_oResult += new Result(this,
                                ResultCodesApplet.FAILOperation,
                                ResultSeverity.Error,
                                "Cannot Add UserControlContainer - Parent control is not Group Area or Color Group Area");
                }

            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.ContainerIsNull,
                            ResultSeverity.Error,
                            "User Control Container Name cannot be null in AddUserContrlContainer()");
            }

            return l_oResult;
        }
        #endregion AddUserContrlContainer

        public Result AddChildGroupArea(string p_ParentId, string p_GroupAreaId, string p_Title, string p_Icon)
        {
            // Unlike AddChildLabel and AddChildEditBox, an unknown parent ID is not an error: the
            // area is added to the base group instead. Title and icon are set only for a non-empty
            // title, which must not be null. The layout style is left at the GroupArea default.
            Result l_oResult = Result.Success;

            if (p_GroupAreaId != null)
            {
                GroupArea p_Area = new GroupArea();
                p_Area.ID = p_GroupAreaId;
                if (!p_Title.Equals(String.Empty))
                {
                    p_Area.Title = p_Title;
                    p_Area.IconUrl = p_Icon;
                }

                Control p_Parent = FindDynamicControl(m_BaseGroup, p_ParentId);
                if (p_Parent == null)
                    p_Parent = m_BaseGroup;

                l_oResult += AddControlInContainer(p_Parent,
                                        p_Area);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GROUPIsNull,
                            ResultSeverity.Error,
                            "Unable to find Main Group Area in AddGroupArea()");
            }

            return l_oResult;
        }

        #region AddGrid

        /// <summary>
        /// Add Grid with no Columns inside
        /// </summary>
        /// <param name="p_Grid"></param>
        /// <returns></returns>
        public Result AddGrid(Grid p_Grid)
        {
            // Adds a ready grid with default placement; its settings and columns are left as the
            // caller built them.
            Result l_oResult = Result.Success;

            l_oResult += AddControlInContainer(m_CurrentParent, p_Grid);

            return l_oResult;
        }

        /// <summary>
        /// Add Grid with no Columns inside
        /// </summary>
        /// <param name="p_GridId"></param>
        /// <param name="p_Bind"></param>
        /// <param name="p_Title"></param>
        /// <returns></returns>
        public Result AddGrid(string p_GridId, string p_Bind, string p_Title)
        {
            // Builds a grid with adding, editing and deleting turned off, places it with default
            // placement, and leaves columns to AddGridColumn.
            Result l_oResult = Result.Success;

            l_oResult += AddGridControl(p_GridId, p_Bind, p_Title);
            
            return l_oResult;
        }

        /// <summary>
        /// Add Grid with no Columns inside
        /// </summary>
        /// <param name="p_GridId"></param>
        /// <param name="p_Bind"></param>
        /// <param name="p_Title"></param>
        /// <param name="p_KeyColumn"></param>
        /// <returns></returns>
        public Result AddGrid(string p_GridId, string p_Bind, string p_Title, string p_KeyColumn)
        {
            // Same as the three-argument AddGrid, but it also sets the key column and turns on
            // FollowsBottomEdge and FollowsRightEdge.
            Result l_oResult = Result.Success;

            l_oResult += AddGridControl(p_GridId, p_Bind, p_Title, p_KeyColumn);

            return l_oResult;
        }

        #endregion AddGrid

        #region SetGridColumn
        public Result AddGridColumn(string p_GridId, GridColumn p_GridCol)
        {
            // Reuses m_CurrentGrid when its ID matches; otherwise searches the base group and
            // stores the match. Columns are appended in call order. Example: columns A and B for
            // grid G, then C for grid H, searches twice and leaves H stored.
            Result l_oResult = Result.Success;

            if (m_CurrentGrid != null && m_CurrentGrid.ID.Equals(p_GridId))
            {
                m_CurrentGrid.Columns.Add(p_GridCol);
            }
            else
            {
                Control p_Grid = FindDynamicControl(m_BaseGroup, p_GridId);
                if (p_Grid != null)
                {
                    m_CurrentGrid = (Grid)p_Grid;

                    m_CurrentGrid.Columns.Add(p_GridCol);
                }
                else
                {
                    l_oResult += new Result(this,
                                ResultCodesApplet.GRIDIsNull,
                                ResultSeverity.Error,
                                "Unable to find grid control in AddGridColumn()");
                }
            }
            return l_oResult;
        }

        /// <summary>
        /// Add Column inside Grid
        /// </summary>
        /// <param name="p_GridId"></param>
        /// <param name="p_ColumnId"></param>
        /// <param name="p_DisplayName"></param>
        /// <param name="p_HideAlways"></param>
        /// <param name="p_IsUnique"></param>
        /// <param name="p_Bind"></param>
        /// <param name="p_Moniker"></param>
        /// <param name="p_ToolTip"></param>
        /// <returns></returns>
        public Result AddGridColumn(string p_GridId, string p_ColumnId, string p_DisplayName, bool p_HideAlways, bool p_IsUnique, string p_Bind,
                                        string p_Moniker, string p_ToolTip)
        {
            Result l_oResult = Result.Success;
            // The new column is built before the grid is found, so a missing grid discards it and
            // returns GRIDIsNull.
            GridColumn p_GridCol = new GridColumn();

            p_GridCol.ID = p_ColumnId;
            p_GridCol.DisplayName = p_DisplayName;
            p_GridCol.HideAlways = p_HideAlways;
            p_GridCol.IsUnique = p_IsUnique;
            p_GridCol.Bind = p_Bind;
            p_GridCol.Moniker = p_Moniker;
            p_GridCol.ToolTip = p_ToolTip;

            if (m_CurrentGrid != null && m_CurrentGrid.ID.Equals(p_GridId))
            {
                m_CurrentGrid.Columns.Add(p_GridCol);
            }
            else
            {
                Control p_Grid = FindDynamicControl(m_BaseGroup, p_GridId);
                if (p_Grid != null)
                {
                    m_CurrentGrid = (Grid)p_Grid;

                    m_CurrentGrid.Columns.Add(p_GridCol);
                }
                else
                {
                    l_oResult += new Result(this,
                                    ResultCodesApplet.GRIDIsNull,
                                    ResultSeverity.Error,
                                    "Unable to find grid control in AddGridColumn()");
                }
            }

            return l_oResult;
        }

        /// <summary>
        /// Add Column inside Grid
        /// </summary>
        /// <param name="p_GridId"></param>
        /// <param name="p_ColumnId"></param>
        /// <param name="p_DisplayName"></param>
        /// <param name="p_HideAlways"></param>
        /// <param name="p_IsUnique"></param>
        /// <param name="p_Bind"></param>
        /// <param name="p_Moniker"></param>
        /// <param name="p_Tooltip"></param>
        /// <param name="p_Width"></param>
        /// <returns></returns>
        public Result AddGridColumn(string p_GridId, string p_ColumnId, string p_DisplayName, bool p_HideAlways, bool p_IsUnique, string p_Bind,
                                        string p_Moniker, string p_Tooltip, int p_Width)
        {
            Result l_oResult = Result.Success;
            // Same as the previous overload plus an explicit column width.
            GridColumn p_GridCol = new GridColumn();

            p_GridCol.ID = p_ColumnId;
            p_GridCol.DisplayName = p_DisplayName;
            p_GridCol.HideAlways = p_HideAlways;
            p_GridCol.IsUnique = p_IsUnique;
            p_GridCol.Bind = p_Bind;
            p_GridCol.Moniker = p_Moniker;
            p_GridCol.ToolTip = p_Tooltip;
            p_GridCol.Width = p_Width;

            if (m_CurrentGrid != null && m_CurrentGrid.ID.Equals(p_GridId))
            {
                m_CurrentGrid.Columns.Add(p_GridCol);
            }
            else
            {
                Control p_Grid = FindDynamicControl(m_BaseGroup, p_GridId);
                if (p_Grid != null)
                {
                    m_CurrentGrid = (Grid)p_Grid;
                    m_CurrentGrid.Columns.Add(p_GridCol);
                }
                else
                {
                    l_oResult += new Result(this,
                                    ResultCodesApplet.GRIDIsNull,
                                    ResultSeverity.Error,
                                    "Unable to find grid control in AddGridColumn()");
                }
            }

            return l_oResult;
        }

        /// <summary>
        /// Setss zoom properties
        /// </summary>
        /// <param name="p_GridId"></param>
        /// <param name="p_ColumnId"></param>
        /// <param name="p_Zoom"></param>
        /// <param name="p_ZoomColumn"></param>
        /// <param name="p_ZoomDelegate"></param>
        /// <param name="p_ZoomRule"></param>
        /// <returns></returns>
        public Result SetGridColumnZoom(string p_GridId, string p_ColumnId, string p_Zoom, 
                                        string p_ZoomColumn, string p_ZoomDelegate, string p_ZoomRule)
        {
            Result l_oResult = Result.Success;

            // Always searches from the base group and neither reads nor updates m_CurrentGrid.
            // Columns are looked up by ID, so a column with that ID must already have been added.
            Control p_Grid = FindDynamicControl(m_BaseGroup, p_GridId);
            if (p_Grid != null)
            {
                Grid l_Grid = (Grid)p_Grid;
                if (p_ColumnId != null)
                {
                    l_Grid.Columns[p_ColumnId].Zoom = p_Zoom;
                    l_Grid.Columns[p_ColumnId].ZoomColumn = p_ZoomColumn;
                    l_Grid.Columns[p_ColumnId].ZoomDelegate = p_ZoomDelegate;
                    l_Grid.Columns[p_ColumnId].ZoomRule = p_ZoomRule;
                }
                else
                {
                    l_oResult += new Result(this,
                                    ResultCodesApplet.FAILOperation,
                                    ResultSeverity.Error,
                                    "Grid column name could not be null in AddGridColumn()");
                }
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GRIDIsNull,
                            ResultSeverity.Error,
                            "Unable to find grid control in AddGridColumn()");
            }

            return l_oResult;
        }

        /// <summary>
        /// Setss zoom properties
        /// </summary>
        /// <param name="p_GridId"></param>
        /// <param name="p_ColumnId"></param>
        /// <param name="p_Zoom"></param>
        /// <param name="p_ZoomColumn"></param>
        /// <param name="p_ZoomDelegate"></param>
        /// <param name="p_ZoomRule"></param>
        /// <param name="p_ZoomAccessId"></param>
        /// <returns></returns>
        public Result SetGridColumnZoom(string p_GridId, string p_ColumnId, string p_Zoom,
                                       string p_ZoomColumn, string p_ZoomDelegate, 
                                        string p_ZoomRule, int p_ZoomAccessId)
        {
            Result l_oResult = Result.Success;
            Control p_Grid = null;
            // Uses m_CurrentGrid when the IDs match, so setting zoom right after adding columns
            // skips the search. A search here does not update the stored grid.
            if (m_CurrentGrid != null && m_CurrentGrid.ID.Equals(p_GridId))
            {
                p_Grid = m_CurrentGrid;
            }
            else
            {
                p_Grid = FindDynamicControl(m_BaseGroup, p_GridId);
            }
            if (p_Grid != null)
            {
                if (p_ColumnId != null)
                {
                    Grid l_Grid = (Grid)p_Grid;
                    l_Grid.Columns[p_ColumnId].Zoom = p_Zoom;
                    l_Grid.Columns[p_ColumnId].ZoomColumn = p_ZoomColumn;
                    l_Grid.Columns[p_ColumnId].ZoomDelegate = p_ZoomDelegate;
                    l_Grid.Columns[p_ColumnId].ZoomRule = p_ZoomRule;
                    l_Grid.Columns[p_ColumnId].ZoomAccessID = p_ZoomAccessId;
                }
                else
                {
                    l_oResult += new Result(this,
                                    ResultCodesApplet.FAILOperation,
                                    ResultSeverity.Error,
                                    "Grid column name could not be null in AddGridColumn()");
                }
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GRIDIsNull,
                            ResultSeverity.Error,
                            "Unable to find grid control in AddGridColumn()");
            }

            return l_oResult;
        }

        public Result SetGridColumnFormat(string p_GridId, string p_ColumnId, EditBox.TextFormats p_FormatType, short p_DecimalPlaces)
        {
            // Looks the grid up from the base group on every call. The column must already exist
            // under p_ColumnId for the format and decimal places to be set.
            Result l_oResult = Result.Success;

            Control p_Grid = FindDynamicControl(m_BaseGroup, p_GridId);
            if (p_Grid != null)
            {
                Grid l_Grid = (Grid)p_Grid;
                if (p_ColumnId != null)
                {
                    l_Grid.Columns[p_ColumnId].Format = p_FormatType;
                    l_Grid.Columns[p_ColumnId].DecimalPlaces = p_DecimalPlaces;
                }
                else
                {
                    l_oResult += new Result(this,
                                    ResultCodesApplet.FAILOperation,
                                    ResultSeverity.Error,
                                    "Grid column name could not be null in AddGridColumn()");
                }
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.GRIDIsNull,
                            ResultSeverity.Error,
                            "Unable to find grid control in AddGridColumn()");
            }

            return l_oResult;
        }
        #endregion SetGridColumn

        #region AddBlankline

        /// <summary>
        /// Returns a place holders to show blank line
        /// </summary>
        /// <returns></returns>
        public Result AddBlankLine()
        {
            // Adds an empty label whose ID is "BlankLine_" plus a random number. Its empty text
            // makes AddLabelControl set width 0, and default(ControlAlignment) sends it to default
            // placement, so in a GroupArea or ColorGroupArea it occupies a new row.
            Result l_oResult = Result.Success;

            string p_BlankLine = "BlankLine_" + Converter.CastToString(_RandomNumberGenerator.Next());
            
            l_oResult += AddLabelControl(m_CurrentParent, p_BlankLine,
                                            string.Empty, string.Empty,
                                            false, default(ControlAlignment), true);
            
            return l_oResult;
        }

        #endregion AddBlankline

        /// <summary>
        /// Builds a template with a pixel width and internal line breaks. Example: a bullet with
        /// imgType "Dot.gif" and text "Due {0}" gives the Template "{img:Dot.gif}Due {0}".
        /// Placement is default placement into p_Control.
        /// </summary>
        private Result AddTextTemplateControl(Control p_Control, 
                            string p_TemplateId, string p_TemplateText, int p_Width, bool p_Bullet,
                            string imgType = "BulletImage.gif")
        {
            Result l_oResult = Result.Success;

            TextTemplate p_Template = new TextTemplate();
            p_Template.ID = p_TemplateId;
            p_Template.Width = Unit.Pixel(p_Width);
            p_Template.AllowInternalLineBreak = true;
            
            if (p_Bullet)
                p_Template.Template = "{img:" + imgType + "}" + p_TemplateText;
            else
                p_Template.Template = p_TemplateText;
            
            l_oResult += AddControlInContainer(p_Control,
                                    p_Template);

            return l_oResult;
        }

        /// <summary>
        /// Unlike the other two builders, this one does not set AllowInternalLineBreak, and the
        /// bullet image is always BulletImage.gif. Placement uses the indentation overload, which
        /// reads and updates the shared indentation fields.
        /// </summary>
        private Result AddTextTemplateControl(Control p_Control, 
                            string p_TemplateId, string p_TemplateText, int p_Width, 
                            ControlIndentation p_Indent, bool p_Bullet)
        {
            Result l_oResult = Result.Success;

            TextTemplate p_Template = new TextTemplate();
            p_Template.ID = p_TemplateId;
            
            if (p_Bullet)
                p_Template.Template = "{img:BulletImage.gif}" + p_TemplateText;
            else
                p_Template.Template = p_TemplateText;
            p_Template.Width = Unit.Pixel(p_Width);
            l_oResult += AddControlInContainer(p_Control,
                                    p_Template, p_Indent);

            return l_oResult;
        }

        /// <summary>
        /// Takes no container: it always uses m_CurrentParent and never adds a bullet, placing by
        /// alignment.
        /// </summary>
        private Result AddTextTemplateControl(string p_TemplateId, 
                            string p_TemplateText, int p_Width,
                            ControlAlignment p_Align, bool p_ShowNextLine)
        {
            Result l_oResult = Result.Success;

            TextTemplate p_Template = new TextTemplate();
            p_Template.ID = p_TemplateId;
            p_Template.Template = p_TemplateText;
            p_Template.Width = Unit.Pixel(p_Width);
            p_Template.AllowInternalLineBreak = true;
            
            l_oResult += AddControlInContainer(m_CurrentParent,
                                    p_Template, p_Align, p_ShowNextLine);

            return l_oResult;
        }

        #region AddEditBox

        private Result AddEditBoxControl(Control p_Control, string p_EditBoxId, bool p_IsEnabled, int p_LabelOffset, 
                                        string p_LabelText, string p_LabelTip, int p_Width, string p_EditBoxText)
        {
            // The format is always Generic and the label offset is converted with Unit.Pixel, so
            // only the ID, enabled state, label, width and text come from the caller.
            Result l_oResult = Result.Success;

            EditBox p_EditBox = new EditBox();
            p_EditBox.ID = p_EditBoxId;
            p_EditBox.Enabled = p_IsEnabled;
            p_EditBox.FormatType = EditBox.TextFormats.Generic;
            p_EditBox.LabelOffset = Unit.Pixel(p_LabelOffset);
            p_EditBox.LabelText = p_LabelText;
            p_EditBox.LabelTip = p_LabelTip;
            p_EditBox.Width = p_Width;
            p_EditBox.Text = p_EditBoxText;

            l_oResult += AddControlInContainer(p_Control, p_EditBox); 
            
            return l_oResult;
        }

        private Result AddEditBoxControl(Control p_Container, EditBox p_Control)
        {
            // Only forwards the box to default placement in p_Container.
            Result l_oResult = Result.Success;
            l_oResult += AddControlInContainer(p_Container, p_Control); 
            return l_oResult;
        }

        private Result AddEditBoxControl(string p_EditBoxID, int p_iWidth, int p_iMaxLength, bool p_bCausesValidation, string p_sText,
            bool p_bHasPopup, EditBox.TextFormats p_FormatType, string p_sMinRange, string p_sMaxRange, string p_sTextChangeRule, bool p_bEnabled,
            ControlAlignment p_Align, bool p_bShowNextLine)
        {
            // Main Result
            Result l_oResult = Result.Success;

            // Always targets m_CurrentParent, unlike the eight-argument helper, which takes its
            // container. It is the only edit box builder here that sets CausesValidation.
            EditBox l_EditBox = new EditBox();
            l_EditBox.ID = p_EditBoxID;
            l_EditBox.Width = p_iWidth;
            l_EditBox.MaxLength = p_iMaxLength;
            l_EditBox.CausesValidation = p_bCausesValidation;
            l_EditBox.Text = p_sText;
            l_EditBox.HasPopupButton = p_bHasPopup;
            l_EditBox.FormatType = p_FormatType;
            l_EditBox.RangeMinValid = p_sMinRange;
            l_EditBox.RangeMaxValid = p_sMaxRange;
            l_EditBox.OnTextChangedRule = p_sTextChangeRule;
            l_EditBox.Enabled = p_bEnabled;

            l_oResult += AddControlInContainer(m_CurrentParent, l_EditBox, 
                                    p_Align, p_bShowNextLine);

            return l_oResult;
        }

        #endregion AddEditBox

        #region AddGrid

        private Result AddGridControl(string p_GridId, string p_Bind, string p_Title)
        {
            Result l_oResult = Result.Success;

            // Every grid built here starts with adding, editing and deleting turned off; callers
            // enable them on the grid afterwards.
            Grid p_Grid = new Grid();
            p_Grid.ID = p_GridId;
            p_Grid.Bind = p_Bind;
            p_Grid.Title = p_Title;
            p_Grid.CanAdd = false;
            p_Grid.CanEdit = false;
            p_Grid.CanDelete = false;

            l_oResult += AddControlInContainer(m_CurrentParent, p_Grid);

            return l_oResult;
        }

        private Result AddGridControl(string p_GridId, string p_Bind, string p_Title, string p_KeyColumn)
        {
            Result l_oResult = Result.Success;

            // Same read-only setup as the three-argument builder, plus the key column and
            // anchoring to the bottom and right edges.
            Grid p_Grid = new Grid();
            p_Grid.ID = p_GridId;
            p_Grid.Bind = p_Bind;
            p_Grid.Title = p_Title;
            p_Grid.CanAdd = false;
            p_Grid.CanEdit = false;
            p_Grid.CanDelete = false;
            p_Grid.KeyColumn = p_KeyColumn;
            p_Grid.FollowsBottomEdge = true;
            p_Grid.FollowsRightEdge = true;

            l_oResult += AddControlInContainer(m_CurrentParent, p_Grid);

            return l_oResult;
        }

        #endregion AddGrid

        #region GeneralPurposes

        private Result AddControlInContainer(Control p_Container, Control p_Control)
        {
            // Default placement, the only overload that accepts GroupBox and UserControlContainer
            // containers. It decides the cell from the container and control types, not from
            // caller coordinates.
            Result l_oResult = Result.Success;

            try
            {
                if (p_Container is GroupArea)
                {
                    GroupArea p_grpContainer = (GroupArea)p_Container;
                    // Nested GroupArea, UserControlContainer and ColorGroupArea children go to
                    // column 0, other controls to column 1, always at row index RowCount. Example:
                    // in a GroupArea with RowCount 2, a Label is placed at (1, 2) and a nested
                    // ColorGroupArea at (0, 2).
                    if (p_Control is GroupArea ||
                        p_Control is UserControlContainer ||
                        p_Control is ColorGroupArea)
                    {
                        p_grpContainer.PositionedControls.AddAtPosition(p_Control, 0,
                            p_grpContainer.PositionedControls.RowCount);
                    }
                    else
                    {
                        p_grpContainer.PositionedControls.AddAtPosition(p_Control, 1,
                                p_grpContainer.PositionedControls.RowCount);
                    }
                }
                else if (p_Container is ColorGroupArea)
                {
                    ColorGroupArea p_grpContainer = (ColorGroupArea)p_Container;
                    // In a ColorGroupArea both branches use column 0, so every child starts at the
                    // left of the row at index RowCount.
                    if (p_Control is GroupArea ||
                        p_Control is UserControlContainer ||
                        p_Control is ColorGroupArea)
                    {
                        p_grpContainer.PositionedControls.AddAtPosition(p_Control, 0,
                                            p_grpContainer.PositionedControls.RowCount);
                    }
                    else
                    {
                        p_grpContainer.PositionedControls.AddAtPosition(p_Control, 0,
                                p_grpContainer.PositionedControls.RowCount);
                    }
                }
                else if (p_Container is TextTemplate)
                {
                    // A TextTemplate only holds labels, appended to its Labels in call order.
                    // Anything else gives FAILOperation.
                    if (p_Control is Label)
                    {
                        TextTemplate p_grpContainer = (TextTemplate)p_Container;
                        p_grpContainer.Labels.Add((Label)p_Control);
                    }
                    else
                    {
                        l_oResult += new Result(this,
                                        ResultCodesApplet.FAILOperation,
                                        ResultSeverity.Error,
                                        "Only labels can be added in Text Template. AddControlInContainer().");
                    }
                }
                else if (p_Container is GroupBox)
                {
                    // GroupBox and UserControlContainer children are added to Controls without a
                    // position, in call order.
                    GroupBox p_grpContainer = (GroupBox)p_Container;
                    p_grpContainer.Controls.Add(p_Control);
                }
                else if (p_Container is UserControlContainer)
                {
                    UserControlContainer p_grpContainer = (UserControlContainer)p_Container;
                    p_grpContainer.Controls.Add(p_Control);
                }
                else
                {
                    // A null container also ends here, since it matches none of the type tests.
                    l_oResult += new Result(this,
                                ResultCodesApplet.FAILOperation,
                                ResultSeverity.Error,
                                "Invalid container object. Control should be added in Container control. AddControlInContainer()");
                }
            }
            catch (ArgumentNullException p_ArgumentNullException)
            {
                // Only ArgumentNullException and HttpException are turned into Results, both with
                // code TEXTTEMPLATEIsNull and the exception message appended. Other exceptions
                // leave the method.
                l_oResult += new Result(this,
                                ResultCodesApplet.TEXTTEMPLATEIsNull,
                                ResultSeverity.Error,
                                "Error occurred while adding Control in AddControlInContainer(). " + p_ArgumentNullException.Message);
            }
            catch (System.Web.HttpException p_HttpException)
            {
                l_oResult += new Result(this,
                                ResultCodesApplet.TEXTTEMPLATEIsNull,
                                ResultSeverity.Error,
                                "Error occurred while adding Control in AddControlInContainer(). " + p_HttpException.Message);
            }

            return l_oResult;
        }

        // to show the indentation, for textTemplate
        private Result AddControlInContainer(Control p_Container, Control p_Control, ControlIndentation p_Indent)
        {
            // Handles only GroupArea and ColorGroupArea containers. Every indented control is
            // placed inside a wrapper area, never directly in the container.
            Result l_oResult = Result.Success;

            try
            {
                if (p_Container is GroupArea)
                {
                    GroupArea p_grpContainer = (GroupArea)p_Container;

                    // A change of level, or of container, starts a new wrapper area and records
                    // it, so that following controls at the same level stack inside it.
                    if (m_CurrentIndentLevel != p_Indent || m_CurrentIndentGroupArea == null ||
                        m_CurrentIndentGroupArea.Parent != p_grpContainer)
                    {
                        GroupArea p_NewGroupArea = new GroupArea();
                        // The wrapper's ID is "Parent_" plus the child's ID, for example
                        // "Parent_Fee" for a template "Fee". It goes to column 1 of a new row in
                        // the container, and two children with the same ID give wrappers with the
                        // same ID.
                        p_NewGroupArea.ID = "Parent_" + p_Control.ID;
                        p_grpContainer.PositionedControls.AddAtPosition(p_NewGroupArea, 1,
                            p_grpContainer.PositionedControls.RowCount);
                        m_CurrentIndentGroupArea = p_NewGroupArea;
                        m_CurrentIndentLevel = p_Indent;
                        // The child goes to column (int)p_Indent of the wrapper's next row: Level3
                        // gives column 3.
                        p_NewGroupArea.PositionedControls.AddAtPosition(p_Control, (int)p_Indent,
                            p_NewGroupArea.PositionedControls.RowCount);
                    }
                    else
                    {
                        // Same level and same container: the child becomes a new row of the
                        // wrapper already stored, at that wrapper's current RowCount.
                        m_CurrentIndentGroupArea.PositionedControls.AddAtPosition(p_Control, (int)p_Indent,
                                    m_CurrentIndentGroupArea.PositionedControls.RowCount);
                    }
                }
                else if (p_Container is ColorGroupArea)
                {
                    ColorGroupArea p_grpContainer = (ColorGroupArea)p_Container;

                    // Uses the ColorGroupArea wrapper field but the level shared with GroupArea
                    // adds, so alternating container types at different levels builds new
                    // wrappers.
                    if (m_CurrentIndentLevel != p_Indent || m_CurrentIndentColorGroupArea == null ||
                        m_CurrentIndentColorGroupArea.Parent != p_grpContainer)
                    {
                        ColorGroupArea p_NewGroupArea = new ColorGroupArea();
                        p_NewGroupArea.ID = "Parent_" + p_Control.ID;
                        p_grpContainer.PositionedControls.AddAtPosition(p_NewGroupArea, 1,
                            p_grpContainer.PositionedControls.RowCount);
                        m_CurrentIndentColorGroupArea = p_NewGroupArea;
                        m_CurrentIndentLevel = p_Indent;
                        p_NewGroupArea.PositionedControls.AddAtPosition(p_Control, (int)p_Indent,
                            p_NewGroupArea.PositionedControls.RowCount);
                    }
                    else
                    {
                        m_CurrentIndentColorGroupArea.PositionedControls.AddAtPosition(p_Control, (int)p_Indent,
                                            m_CurrentIndentColorGroupArea.PositionedControls.RowCount);
                    }
                }
                else
                {
                    // Any other container, including a TextTemplate, GroupBox or null, gets the
                    // invalid-container error.
                    l_oResult += new Result(this,
                                ResultCodesApplet.FAILOperation,
                                ResultSeverity.Error,
                                "Invalid container object. Control should be added in Container control. AddControlInContainer()");
                }
            }
            catch (ArgumentNullException p_ArgumentNullException)
            {
                l_oResult += new Result(this,
                                ResultCodesApplet.TEXTTEMPLATEIsNull,
                                ResultSeverity.Error,
                                "Error occurred while adding Control in AddControlInContainer(). " + p_ArgumentNullException.Message);
            }
            catch (System.Web.HttpException p_HttpException)
            {
                l_oResult += new Result(this,
                                ResultCodesApplet.TEXTTEMPLATEIsNull,
                                ResultSeverity.Error,
                                "Error occurred while adding Control in AddControlInContainer(). " + p_HttpException.Message);
            }

            return l_oResult;
        }

        private Result AddControlInContainer(Control p_Container, Control p_Control, ControlAlignment p_Align, bool p_ShowAtNextLine)
        {
            // Places a control by alignment and line. GroupBox and UserControlContainer containers
            // are not handled here and get the invalid-container error.
            Result l_oResult = Result.Success;
            try
            {
                if (p_Container is GroupArea)
                {
                    GroupArea p_grpContainer = (GroupArea)p_Container;
                    // A new line uses row RowCount; otherwise the control joins row RowCount - 1,
                    // the last row. Example: with RowCount 5, Right and false give column 3, row
                    // 4. On an area with no rows, false passes row -1.
                    if (p_ShowAtNextLine)
                    {
                        p_grpContainer.PositionedControls.AddAtPosition(p_Control,
                                                (int)p_Align,
                                                p_grpContainer.PositionedControls.RowCount);
                    }
                    else
                    {
                        p_grpContainer.PositionedControls.AddAtPosition(p_Control,
                                                (int)p_Align,
                                                (p_grpContainer.PositionedControls.RowCount - 1));
                    }
                }
                else if (p_Container is ColorGroupArea)
                {
                    ColorGroupArea p_grpContainer = (ColorGroupArea)p_Container;
                    if (p_ShowAtNextLine)
                    {
                        p_grpContainer.PositionedControls.AddAtPosition(p_Control,
                                                (int)p_Align,
                                                p_grpContainer.PositionedControls.RowCount);
                    }
                    else
                    {
                        p_grpContainer.PositionedControls.AddAtPosition(p_Control,
                                                (int)p_Align,
                                                (p_grpContainer.PositionedControls.RowCount - 1));
                    }
                }
                else if (p_Container is TextTemplate)
                {
                    // A TextTemplate ignores alignment and line and just appends the label to
                    // Labels.
                    if (p_Control is Label)
                    {
                        TextTemplate p_grpContainer = (TextTemplate)p_Container;
                        p_grpContainer.Labels.Add((Label)p_Control);
                    }
                    else
                    {
                        l_oResult += new Result(this,
                                        ResultCodesApplet.FAILOperation,
                                        ResultSeverity.Error,
                                        "Only labels can be added in Text Template. AddControlInContainer().");
                    }
                }
                else
                {
                    l_oResult += new Result(this,
                                ResultCodesApplet.FAILOperation,
                                ResultSeverity.Error,
                                "Invalid container object. Control should be added in Container control. AddControlInContainer()");
                }
            }
            catch (ArgumentNullException p_ArgumentNullException)
            {
                l_oResult += new Result(this,
                                ResultCodesApplet.TEXTTEMPLATEIsNull,
                                ResultSeverity.Error,
                                "Error occurred while adding Control in AddControlInContainer(). " + p_ArgumentNullException.Message);
            }
            catch (System.Web.HttpException p_HttpException)
            {
                l_oResult += new Result(this,
                                ResultCodesApplet.TEXTTEMPLATEIsNull,
                                ResultSeverity.Error,
                                "Error occurred while adding Control in AddControlInContainer(). " + p_HttpException.Message);
            }
            return l_oResult;
        }

        /// <summary>
        /// Places a control at an explicit column and row. Only GroupArea and ColorGroupArea
        /// containers take it; any other container is reported as invalid. Nothing is caught in
        /// this method, so exceptions from AddAtPosition reach the caller.
        /// </summary>
        private Result AddControlInContainer(Control p_Container, Control p_Control, int p_iColumn, int p_iRow)
        {
            // Column and row are passed on exactly as given; a TextTemplate, GroupBox,
            // UserControlContainer or null container gets the invalid-container error.
            Result l_oResult = Result.Success;
            if (p_Container is GroupArea)
            {
                GroupArea p_grpContainer = (GroupArea)p_Container;

                p_grpContainer.PositionedControls.AddAtPosition(p_Control,
                                        p_iColumn, p_iRow);
            }
            else if (p_Container is ColorGroupArea)
            {
                ColorGroupArea p_grpContainer = (ColorGroupArea)p_Container;

                p_grpContainer.PositionedControls.AddAtPosition(p_Control,
                                        p_iColumn, p_iRow);
            }
            else
            {
                l_oResult += new Result(this,
                            ResultCodesApplet.FAILOperation,
                            ResultSeverity.Error,
                            "Invalid container object. Control should be added in Container control. AddControlInContainer()");
            }

            return l_oResult;
        }

        #endregion GeneralPurposes
        
    }
}
