/*
 * Exercises each DynamicGUI job the way a page would call it. Every fact builds on a fresh
 * GroupArea held in m_Main, then checks where each control landed as a (column, row) cell and
 * which properties were set. In a GroupArea, ControlAlignment picks the column (Left 1, Center 2,
 * Right 3). The bool after it starts a new row when true and stays on the last row when false.
 * Plain appends go to column 1 of the row after the last used row, while areas take column 0.
 * Failed calls return an error code, and the assertions check that no control was added.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.UI.Web.Controls;
using Xunit;
using static Welririx.Billing.Tests.TreeHelper;
using Align = Welririx.Billing.DynamicGUI.ControlAlignment;
using Button = Welririx.UI.Web.Controls.Button;
using CheckBox = Welririx.UI.Web.Controls.CheckBox;
using Codes = Welririx.Billing.DynamicGUI.ResultCodesApplet;
using Label = Welririx.UI.Web.Controls.Label;
using RadioButton = Welririx.UI.Web.Controls.RadioButton;

namespace Welririx.Billing.Tests
{
    /// <summary>
    /// One test for each job DynamicGUI offers, called as a page's code calls it.
    /// </summary>
    public class DynamicGUIJobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so every test starts from an empty tree.
        /// </summary>
        private readonly GroupArea m_Main = new GroupArea();
        private readonly DynamicGUI m_Gui;

        public DynamicGUIJobTests()
        {
            m_Gui = new DynamicGUI(m_Main);
        }

        [Fact]
        public void SetParentChoosesWhereControlsGo()
        {
            m_Gui.AddGroupArea("Outer", "Outer", "outer.gif");
            m_Gui.SetParent("Outer");
            m_Gui.AddGroupArea("Inner", "Inner", "inner.gif");
            m_Gui.SetParent("Inner");
            m_Gui.AddLabel("InInner", "a");
            m_Gui.SetParent("Missing");
            m_Gui.AddLabel("FromMissing", "b");
            m_Gui.SetParent("Inner");
            m_Gui.SetToDefaultParent();
            m_Gui.AddLabel("FromDefault", "c");

            Assert.Same(Find(m_Main, "Outer"), Find(m_Main, "Inner").Parent);
            Assert.Same(Find(m_Main, "Inner"), Find(m_Main, "InInner").Parent);
            Assert.Same(m_Main, Find(m_Main, "FromMissing").Parent);
            Assert.Same(m_Main, Find(m_Main, "FromDefault").Parent);
        }

        [Fact]
        public void AddRadioButtonPlacesBuiltAndGivenButtons()
        {
            Assert.True(m_Gui.AddRadioButton("Yes", "Yes", 60, true, "OnYes", "Answer", Align.Left, true).IsSuccess);
            Assert.True(m_Gui.AddRadioButton("No", "No", 60, false, "OnNo", "Answer", Align.Center, false).IsSuccess);
            RadioButton l_oGiven = new RadioButton();
            Assert.True(m_Gui.AddRadioButton(l_oGiven).IsSuccess);

            RadioButton l_oYes = (RadioButton)Find(m_Main, "Yes");
            Assert.True(l_oYes.Checked);
            Assert.Equal("Answer", l_oYes.GroupName);
            Assert.Equal("OnYes", l_oYes.SelectRuleId);
            Assert.Equal(Unit.Pixel(60), l_oYes.Width);
            Assert.False(((RadioButton)Find(m_Main, "No")).Checked);
            // Yes opened row 0 in column 1 (Left). No stayed on row 0 in column 2 (Center). The
            // given button was appended at (1, 1).
            Assert.Equal(Tuple.Create(1, 0), Cell(l_oYes));
            Assert.Equal(Tuple.Create(2, 0), Cell(Find(m_Main, "No")));
            Assert.Equal(Tuple.Create(1, 1), Cell(l_oGiven));

            // A null group name is rejected with GROUPIsNull, and the count of 3 shows nothing was
            // added.
            AssertError(m_Gui.AddRadioButton(null, "x", 60, false, "", "Answer", Align.Left, true), Codes.GROUPIsNull);
            Assert.Equal(3, m_Main.Controls.Count);
        }

        [Fact]
        public void AddCheckBoxAppendsOrAligns()
        {
            CheckBox l_oFirst = new CheckBox();
            CheckBox l_oSecond = new CheckBox();

            Assert.True(m_Gui.AddCheckBox(l_oFirst).IsSuccess);
            Assert.True(m_Gui.AddCheckBox(l_oSecond, Align.Right, true).IsSuccess);

            Assert.Equal(Tuple.Create(1, 0), Cell(l_oFirst));
            // Right alignment with a new row puts the second box at column 3, row 1.
            Assert.Equal(Tuple.Create(3, 1), Cell(l_oSecond));
        }

        [Fact]
        public void AddDropDownBoxPlacesAtCell()
        {
            DropDownBox l_oBox = new DropDownBox();

            Assert.True(m_Gui.AddDropDownBox(l_oBox, 2, 4).IsSuccess);

            Assert.Equal(Tuple.Create(2, 4), Cell(l_oBox));
            // Placing at row 4 makes the area five rows tall, rows 0 to 4.
            Assert.Equal(5, m_Main.PositionedControls.RowCount);
        }

        [Fact]
        public void AddEditBoxOverloadsAndAddChildEditBox()
        {
            m_Gui.AddEditBox("Name", false, 80, "Name", "Your name", 200, "Jo");
            m_Gui.AddEditBox("Amount", "12.5", true, 10, "AMT", "Bill.Amount", EditBox.TextFormats.Generic,
                true, true, 90, "100", "0", "OnAmount", "OnPopup", "Amount", "tip", 40, true, 2, 2, 3);
            EditBox l_oAtCell = new EditBox();
            m_Gui.AddEditBox(l_oAtCell, 3, 5);
            EditBox l_oGiven = new EditBox();
            m_Gui.AddEditBox(l_oGiven);
            m_Gui.AddEditBox("Code", 50, 8, true, "A1", false, EditBox.TextFormats.Generic, "1", "9",
                "OnCode", true, Align.Center, false);
            m_Gui.AddGroupArea("Inner", "Inner", "");

            Assert.True(m_Gui.AddChildEditBox("Inner", "Child", true, 20, "Child", "tip", 70, "c").IsSuccess);
            AssertError(m_Gui.AddChildEditBox("Missing", "Lost", true, 20, "Lost", "tip", 70, ""), Codes.TEXTTEMPLATEIsNull);

            EditBox l_oName = (EditBox)Find(m_Main, "Name");
            Assert.False(l_oName.Enabled);
            Assert.Equal(Unit.Pixel(80), l_oName.LabelOffset);
            Assert.Equal("Jo", l_oName.Text);
            Assert.Equal(Tuple.Create(1, 0), Cell(l_oName));
            EditBox l_oAmount = (EditBox)Find(m_Main, "Amount");
            Assert.True(l_oAmount.MultiLine);
            Assert.Equal("Bill.Amount", l_oAmount.Bind);
            Assert.Equal((short)2, l_oAmount.DecimalPlaces);
            Assert.Equal(Tuple.Create(2, 3), Cell(l_oAmount));
            Assert.Equal(Tuple.Create(3, 5), Cell(l_oAtCell));
            // The last used row is 5 (l_oAtCell), so the appended box goes to (1, 6). Code then
            // shares row 6 in column 2.
            Assert.Equal(Tuple.Create(1, 6), Cell(l_oGiven));
            Assert.Equal(Tuple.Create(2, 6), Cell(Find(m_Main, "Code")));
            Assert.Same(Find(m_Main, "Inner"), Find(m_Main, "Child").Parent);
            Assert.Null(Find(m_Main, "Lost"));
        }

        [Fact]
        public void AddLabelOverloadsAndAddChildLabel()
        {
            Label l_oGiven = new Label();
            m_Gui.AddLabel(l_oGiven, Align.Left, true);
            // The trailing 2, 0 place the link at column 2, row 0 beside the given label.
            m_Gui.AddLabel("Link", "Open", false, "tip", "ShowBill", true, 120, 2, 0);
            m_Gui.AddLabel("Space", "&nbsp;", false, "", "", true, 120, 1, 1);
            m_Gui.AddLabel("Plain", "Plain");
            m_Gui.AddLabel("Rule", "Rule", "ShowRule", true);
            m_Gui.AddLabel("Right", "Right", "", false, Align.Right, false);
            m_Gui.AddLabel("Wide", "Wide", "", false, Align.Left, true, 150, "tip", 7);
            m_Gui.AddLabel("NoAccess", "x", "", false, Align.Left, true, 150, "tip");
            m_Gui.AddLabel("Hidden", "h", "ShowHidden", false, Align.Center, false, 30, "tip", false);
            m_Gui.AddGroupArea("Inner", "Inner", "");
            m_Gui.AddChildLabel("Inner", "C1", "one");
            m_Gui.AddChildLabel("Inner", "C2", "two", "ShowTwo", true);
            m_Gui.AddChildLabel("Inner", "C3", "three", "", false, Align.Right, true);

            Assert.Equal(Tuple.Create(1, 0), Cell(l_oGiven));
            Label l_oLink = (Label)Find(m_Main, "Link");
            Assert.Equal("HtmlLink", l_oLink.CssClass);
            Assert.Equal(Unit.Pixel(120), l_oLink.Width);
            Assert.Equal(Tuple.Create(2, 0), Cell(l_oLink));
            // The spacer label ends up with zero width even though 120 is passed.
            Assert.Equal(Unit.Pixel(0), ((Label)Find(m_Main, "Space")).Width);
            // Space used row 1, so Plain is appended at (1, 2).
            Assert.Equal(Tuple.Create(1, 2), Cell(Find(m_Main, "Plain")));
            Assert.True(((Label)Find(m_Main, "Plain")).AllowInternalLineBreak);
            Assert.Equal("HtmlLink", ((Label)Find(m_Main, "Rule")).CssClass);
            // Rule was appended at (1, 3); Right stays on that row in column 3.
            Assert.Equal(Tuple.Create(3, 3), Cell(Find(m_Main, "Right")));
            Assert.Equal(7, ((Label)Find(m_Main, "Wide")).ViewAccessId);
            // Without the trailing access ID, ViewAccessId keeps NullDefault.IntDefault.
            Assert.Equal(Core.Business.NullDefault.IntDefault, ((Label)Find(m_Main, "NoAccess")).ViewAccessId);
            // The final false hides the label. Its cell is (2, 5), sharing NoAccess's row 5 in
            // column 2.
            Assert.False(((Label)Find(m_Main, "Hidden")).IsVisible);
            Assert.Equal(Tuple.Create(2, 5), Cell(Find(m_Main, "Hidden")));
            Assert.Equal(3, Find(m_Main, "Inner").Controls.Count);
            Assert.Equal("HtmlLink", ((Label)Find(m_Main, "C2")).CssClass);
            // Inside Inner, C1 and C2 take rows 0 and 1, and C3 opens row 2 in column 3.
            Assert.Equal(Tuple.Create(3, 2), Cell(Find(m_Main, "C3")));

            // All three AddChildLabel overloads report an unknown parent with the same code.
            AssertError(m_Gui.AddChildLabel("Missing", "Lost", "x"), Codes.TEXTTEMPLATEIsNull);
            AssertError(m_Gui.AddChildLabel("Missing", "Lost", "x", "", false), Codes.TEXTTEMPLATEIsNull);
            AssertError(m_Gui.AddChildLabel("Missing", "Lost", "x", "", false, Align.Left, true), Codes.TEXTTEMPLATEIsNull);
        }

        [Fact]
        public void AddTextTemplateOverloadsAndSetText()
        {
            TextTemplate l_oGiven = new TextTemplate();
            m_Gui.AddTextTemplate(l_oGiven);
            m_Gui.AddTextTemplate("Bullet", "Total", 200);
            m_Gui.AddTextTemplate("Star", "Star", 200, true, "Star.gif");
            m_Gui.AddTextTemplate("Bare", "Bare", 200, false);
            m_Gui.AddTextTemplate("AtCell", "Cell", 150, true, 2, 7);
            m_Gui.AddTextTemplate("Aligned", "Aligned", 100, Align.Right, false);
            m_Gui.AddGroupArea("Inner", "Inner", "");
            m_Gui.AddChildTextTemplate("Inner", "Child", "Child", 80);
            m_Gui.AddChildTextTemplate("Inner", "ChildBare", "Bare", 80, false);
            m_Gui.AddTextTemplateAndLabel("WithLabel", "Amount", "12.50", 300);
            m_Gui.AddTextTemplateAndLabel("Indented", "Note", "Paid", 300, DynamicGUI.ControlIndentation.Level2);

            Assert.Equal(Tuple.Create(1, 0), Cell(l_oGiven));
            TextTemplate l_oBullet = (TextTemplate)Find(m_Main, "Bullet");
            Assert.Equal("{img:BulletImage.gif}Total", l_oBullet.Template);
            Assert.Equal(Unit.Pixel(200), l_oBullet.Width);
            Assert.Equal("{img:Star.gif}Star", ((TextTemplate)Find(m_Main, "Star")).Template);
            Assert.Equal("Bare", ((TextTemplate)Find(m_Main, "Bare")).Template);
            TextTemplate l_oAtCell = (TextTemplate)Find(m_Main, "AtCell");
            Assert.Equal("{img:BulletImage.gif}Cell", l_oAtCell.Template);
            Assert.True(l_oAtCell.AllowVerticalExpansion);
            Assert.Equal(Tuple.Create(2, 7), Cell(l_oAtCell));
            Assert.Equal("Aligned", ((TextTemplate)Find(m_Main, "Aligned")).Template);
            // Right alignment without a new row joins AtCell's row 7 in column 3, and no bullet
            // prefix is added.
            Assert.Equal(Tuple.Create(3, 7), Cell(Find(m_Main, "Aligned")));
            Assert.Equal("{img:BulletImage.gif}Child", ((TextTemplate)Find(m_Main, "Child")).Template);
            Assert.Same(Find(m_Main, "Inner"), Find(m_Main, "ChildBare").Parent);
            TextTemplate l_oWithLabel = (TextTemplate)Find(m_Main, "WithLabel");
            // The template holds only the placeholder {0}; the single label supplies "12.50" for
            // it.
            Assert.Equal("{img:BulletImage.gif}{0}", l_oWithLabel.Template);
            Assert.Equal("12.50", Assert.Single(l_oWithLabel.Labels).Text);
            TextTemplate l_oIndented = (TextTemplate)Find(m_Main, "Indented");
            // An indentation level wraps the template in a container named "Parent_" plus its ID.
            // Level2 puts it at column 2 of that wrapper.
            Assert.Equal("Parent_Indented", l_oIndented.Parent.ID);
            Assert.Equal(Tuple.Create(2, 0), Cell(l_oIndented));
            Assert.Equal("Paid", Assert.Single(l_oIndented.Labels).Text);

            Assert.True(m_Gui.SetTextTemplateText("Indented", "Due {0}").IsSuccess);
            // SetTextTemplateText replaces the whole template and adds no bullet prefix.
            Assert.Equal("Due {0}", l_oIndented.Template);
        }

        [Fact]
        public void AddNestedAreas()
        {
            GroupArea l_oGiven = new GroupArea();
            m_Gui.AddGroupArea(l_oGiven);
            m_Gui.AddGroupArea("Titled", "Bills", "bill.gif");
            m_Gui.AddGroupArea("Aligned", Align.Center, true);
            m_Gui.AddChildGroupArea("Titled", "Child", "Child", "child.gif");
            m_Gui.AddChildGroupArea("Missing", "Fallback", "", "");
            ColorGroupArea l_oColor = new ColorGroupArea();
            UserControlContainer l_oUser = new UserControlContainer();

            Assert.True(m_Gui.AddColorGroupArea(l_oColor).IsSuccess);
            Assert.True(m_Gui.AddUserContrlContainer(l_oUser).IsSuccess);

            // Areas are placed in column 0, each on its own new row, unless aligned.
            Assert.Equal(Tuple.Create(0, 0), Cell(l_oGiven));
            GroupArea l_oTitled = (GroupArea)Find(m_Main, "Titled");
            Assert.Equal("Bills", l_oTitled.Title);
            Assert.Equal("bill.gif", l_oTitled.IconUrl);
            Assert.Equal(Tuple.Create(0, 1), Cell(l_oTitled));
            // Center alignment with a new row gives (2, 2).
            Assert.Equal(Tuple.Create(2, 2), Cell(Find(m_Main, "Aligned")));
            Assert.Same(l_oTitled, Find(m_Main, "Child").Parent);
            Assert.Equal("child.gif", ((GroupArea)Find(m_Main, "Child")).IconUrl);
            // An unknown parent does not fail here: Fallback is appended to the main area at row
            // 3.
            Assert.Equal(Tuple.Create(0, 3), Cell(Find(m_Main, "Fallback")));
            Assert.Equal(Tuple.Create(0, 4), Cell(l_oColor));
            Assert.Equal(Tuple.Create(0, 5), Cell(l_oUser));
        }

        [Fact]
        public void AddButtonAppendsOrPlacesAtCell()
        {
            Button l_oSave = new Button();
            Button l_oCancel = new Button();

            Assert.True(m_Gui.AddButton(l_oSave).IsSuccess);
            Assert.True(m_Gui.AddButton(l_oCancel, 3, 0).IsSuccess);
            AssertError(m_Gui.AddButton(null), Codes.GROUPIsNull);
            // Both the appending and the cell overload reject null with GROUPIsNull, leaving two
            // controls.
            AssertError(m_Gui.AddButton(null, 1, 1), Codes.GROUPIsNull);

            Assert.Equal(Tuple.Create(1, 0), Cell(l_oSave));
            Assert.Equal(Tuple.Create(3, 0), Cell(l_oCancel));
            Assert.Equal(2, m_Main.Controls.Count);
        }

        [Fact]
        public void AddGridsAndColumns()
        {
            Grid l_oGiven = new Grid();
            l_oGiven.ID = "Given";
            m_Gui.AddGrid(l_oGiven);
            m_Gui.AddGrid("Bills", "Bills", "Open bills");
            m_Gui.AddGrid("Items", "Items", "Items", "ItemNo");
            GridColumn l_oColumn = new GridColumn();
            l_oColumn.ID = "No";

            Assert.True(m_Gui.AddGridColumn("Bills", l_oColumn).IsSuccess);
            Assert.True(m_Gui.AddGridColumn("Bills", "Customer", "Customer", false, true, "Cust", "CU", "tip").IsSuccess);
            Assert.True(m_Gui.AddGridColumn("Items", "Price", "Price", false, false, "Price", "PR", "tip", 80).IsSuccess);
            Assert.True(m_Gui.SetGridColumnZoom("Bills", "Customer", "Zoom", "CustNo", "Delegate", "OpenCustomer").IsSuccess);
            Assert.True(m_Gui.SetGridColumnZoom("Items", "Price", "Zoom", "PriceNo", "Delegate", "OpenPrice", 9).IsSuccess);
            Assert.True(m_Gui.SetGridColumnFormat("Items", "Price", EditBox.TextFormats.Generic, 2).IsSuccess);
            AssertError(m_Gui.AddGridColumn("Missing", new GridColumn()), Codes.GRIDIsNull);

            Assert.Equal(Tuple.Create(1, 0), Cell(l_oGiven));
            Grid l_oBills = (Grid)Find(m_Main, "Bills");
            // A grid built by AddGrid allows no adding, editing or deleting.
            Assert.False(l_oBills.CanAdd || l_oBills.CanEdit || l_oBills.CanDelete);
            // Columns keep the order in which they were added.
            Assert.Equal(new[] { "No", "Customer" }, new[] { l_oBills.Columns[0].ID, l_oBills.Columns[1].ID });
            Assert.True(l_oBills.Columns["Customer"].IsUnique);
            Assert.Equal("OpenCustomer", l_oBills.Columns["Customer"].ZoomRule);
            Grid l_oItems = (Grid)Find(m_Main, "Items");
            Assert.Equal("ItemNo", l_oItems.KeyColumn);
            // The overload with a key column sets KeyColumn and makes the grid follow the bottom
            // and right edges.
            Assert.True(l_oItems.FollowsBottomEdge && l_oItems.FollowsRightEdge);
            GridColumn l_oPrice = l_oItems.Columns["Price"];
            Assert.Equal(80, l_oPrice.Width);
            // The trailing 9 of SetGridColumnZoom becomes ZoomAccessID; SetGridColumnFormat's 2
            // becomes DecimalPlaces.
            Assert.Equal(9, l_oPrice.ZoomAccessID);
            Assert.Equal((short)2, l_oPrice.DecimalPlaces);
        }

        [Fact]
        public void AddBlankLineAppendsEmptyRow()
        {
            m_Gui.AddLabel("Above", "Above");

            Assert.True(m_Gui.AddBlankLine().IsSuccess);

            // Index 1 is the blank line, since Above is at index 0.
            Label l_oBlank = (Label)m_Main.Controls[1];
            Assert.StartsWith("BlankLine_", l_oBlank.ID);
            Assert.Equal(string.Empty, l_oBlank.Text);
            Assert.Equal(Unit.Pixel(0), l_oBlank.Width);
            // Above used row 0, so the blank line opens row 1 in column 1.
            Assert.Equal(Tuple.Create(1, 1), Cell(l_oBlank));
        }
    }
}
