/*
 * Tests how the current parent's type decides what AddControlInContainer accepts and where it puts
 * a control, and how failures come back as Result codes and messages rather than exceptions. A
 * GroupArea places unaligned controls in column 1 and a ColorGroupArea in column 0. A GroupBox or
 * UserControlContainer takes children straight into Controls without cells, while a TextTemplate
 * accepts only labels. Indented templates sit in a wrapper control that is reused for the same
 * level. Several facts end by checking that a rejected call left the tree empty.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Xunit;
using static Welririx.Billing.Tests.TreeHelper;
using Align = Welririx.Billing.DynamicGUI.ControlAlignment;
using CheckBox = Welririx.UI.Web.Controls.CheckBox;
using Codes = Welririx.Billing.DynamicGUI.ResultCodesApplet;
using Indent = Welririx.Billing.DynamicGUI.ControlIndentation;
using Label = Welririx.UI.Web.Controls.Label;

namespace Welririx.Billing.Tests
{
    /// <summary>
    /// The placement rules of AddControlInContainer and the error paths the jobs rest on.
    /// </summary>
    public class PlacementRuleTests
    {
        [Fact]
        public void MainGroupMustBeAnAcceptedContainer()
        {
            // A null main group makes every lookup fail with TEXTTEMPLATEIsNull.
            AssertError(new DynamicGUI(null).AddLabel("L", "x"), Codes.TEXTTEMPLATEIsNull, "Unable to find");
            AssertError(new DynamicGUI(new UserControlContainer()).AddCheckBox(new CheckBox()),
                Codes.FAILOperation, "Invalid container object");

            // A Label main group cannot hold children. SetParent to an unknown ID leaves the label
            // as parent, so the add fails.
            DynamicGUI l_oGui = new DynamicGUI(new Label());
            l_oGui.SetParent("Anything");
            AssertError(l_oGui.AddCheckBox(new CheckBox()), Codes.FAILOperation, "Invalid container object");
        }

        [Fact]
        public void ColorGroupAreaAppendsEveryControlInColumnZero()
        {
            ColorGroupArea l_oMain = new ColorGroupArea();
            DynamicGUI l_oGui = new DynamicGUI(l_oMain);

            l_oGui.AddLabel("L", "x");
            l_oGui.AddGroupArea("G", "G", "");
            l_oGui.AddLabel("Aligned", "y", "", false, Align.Right, false);

            Assert.Equal(Tuple.Create(0, 0), Cell(Find(l_oMain, "L")));
            Assert.Equal(Tuple.Create(0, 1), Cell(Find(l_oMain, "G")));
            // Unaligned controls start at column 0 on a new row; Right alignment without a new row
            // joins G's row 1 in column 3.
            Assert.Equal(Tuple.Create(3, 1), Cell(Find(l_oMain, "Aligned")));
        }

        [Fact]
        public void GroupBoxAndUserControlContainerTakeChildrenInControls()
        {
            GroupBox l_oBox = new GroupBox();
            new DynamicGUI(l_oBox).AddLabel("InBox", "x");
            GroupArea l_oMain = new GroupArea();
            DynamicGUI l_oGui = new DynamicGUI(l_oMain);
            UserControlContainer l_oUser = new UserControlContainer();
            l_oUser.ID = "User";
            l_oGui.AddUserContrlContainer(l_oUser);
            l_oGui.SetParent("User");
            l_oGui.AddLabel("InUser", "y");

            Assert.Same(l_oBox, Find(l_oBox, "InBox").Parent);
            Assert.Same(l_oUser, Find(l_oMain, "InUser").Parent);
            // A UserControlContainer parent takes unaligned children but rejects an aligned add.
            AssertError(l_oGui.AddLabel("Aligned", "z", "", false, Align.Left, true),
                Codes.FAILOperation, "Invalid container object");
        }

        [Fact]
        public void TextTemplateTakesLabelsOnly()
        {
            GroupArea l_oMain = new GroupArea();
            DynamicGUI l_oGui = new DynamicGUI(l_oMain);
            l_oGui.AddTextTemplate("Tpl", "{0} {1}", 100, false);
            l_oGui.SetParent("Tpl");

            Assert.True(l_oGui.AddLabel("First", "a").IsSuccess);
            Assert.True(l_oGui.AddLabel("Second", "b", "", false, Align.Left, true).IsSuccess);
            AssertError(l_oGui.AddCheckBox(new CheckBox()), Codes.FAILOperation, "Only labels");
            AssertError(l_oGui.AddCheckBox(new CheckBox(), Align.Left, true), Codes.FAILOperation, "Only labels");

            TextTemplate l_oTemplate = (TextTemplate)Find(l_oMain, "Tpl");
            // Both the unaligned and the aligned label are accepted and kept in Labels in the
            // order added; check boxes are refused with "Only labels".
            Assert.Equal(new[] { "First", "Second" }, l_oTemplate.Labels.ConvertAll(l_oLabel => l_oLabel.ID).ToArray());
        }

        [Fact]
        public void ControlThatTakesNoChildrenIsAnInvalidContainer()
        {
            GroupArea l_oMain = new GroupArea();
            DynamicGUI l_oGui = new DynamicGUI(l_oMain);
            l_oGui.AddLabel("Leaf", "x");
            l_oGui.SetParent("Leaf");

            AssertError(l_oGui.AddCheckBox(new CheckBox()), Codes.FAILOperation, "Invalid container object");
            AssertError(l_oGui.AddLabel("L", "y", "", false, Align.Left, true), Codes.FAILOperation, "Invalid container object");
            AssertError(l_oGui.AddTextTemplateAndLabel("T", "L", "z", 10, Indent.Level1), Codes.FAILOperation, "Invalid container object");
            // All three kinds of add fail on a leaf parent, and the leaf gains no children.
            Assert.Empty(Find(l_oMain, "Leaf").Controls);
        }

        [Fact]
        public void NullControlIsReportedNotThrown()
        {
            DynamicGUI l_oGui = new DynamicGUI(new GroupArea());

            // A null control produces an error Result through both CheckBox overloads.
            AssertError(l_oGui.AddCheckBox(null), Codes.TEXTTEMPLATEIsNull, "Error occurred while adding Control");
            AssertError(l_oGui.AddCheckBox(null, Align.Left, true), Codes.TEXTTEMPLATEIsNull, "Error occurred while adding Control");
        }

        [Fact]
        public void LookupsByUnknownIdReportErrors()
        {
            DynamicGUI l_oGui = new DynamicGUI(new GroupArea());
            l_oGui.AddGrid("Bills", "Bills", "Bills");
            l_oGui.AddGridColumn("Bills", "No", "No", false, true, "No", "NO", "");

            AssertError(l_oGui.AddGridColumn("Missing", "C", "C", false, false, "", "", ""), Codes.GRIDIsNull, "Unable to find grid");
            AssertError(l_oGui.AddGridColumn("Missing", "C", "C", false, false, "", "", "", 10), Codes.GRIDIsNull, "Unable to find grid");
            AssertError(l_oGui.SetGridColumnZoom("Missing", "No", "", "", "", ""), Codes.GRIDIsNull, "Unable to find grid");
            AssertError(l_oGui.SetGridColumnZoom("Missing", "No", "", "", "", "", 1), Codes.GRIDIsNull, "Unable to find grid");
            AssertError(l_oGui.SetGridColumnFormat("Missing", "No", EditBox.TextFormats.Generic, 0), Codes.GRIDIsNull, "Unable to find grid");
            // With a known grid, a null column name fails with FAILOperation instead of
            // GRIDIsNull.
            AssertError(l_oGui.SetGridColumnZoom("Bills", null, "", "", "", ""), Codes.FAILOperation, "Grid column name");
            AssertError(l_oGui.SetGridColumnZoom("Bills", null, "", "", "", "", 1), Codes.FAILOperation, "Grid column name");
            AssertError(l_oGui.SetGridColumnFormat("Bills", null, EditBox.TextFormats.Generic, 0), Codes.FAILOperation, "Grid column name");
            AssertError(l_oGui.AddChildTextTemplate("Missing", "T", "t", 10), Codes.GROUPIsNull, "Unable to find Missing");
            AssertError(l_oGui.AddChildTextTemplate("Missing", "T", "t", 10, false), Codes.GROUPIsNull, "Unable to find Missing");
            AssertError(l_oGui.SetTextTemplateText("Missing", "t"), Codes.GROUPIsNull, "Unable to find Missing");
        }

        [Fact]
        public void NullNamesAndWrongParentsAreErrors()
        {
            GroupBox l_oMain = new GroupBox();
            DynamicGUI l_oGui = new DynamicGUI(l_oMain);

            AssertError(l_oGui.AddGroupArea((GroupArea)null), Codes.GROUPIsNull, "Group Name cannot be null");
            AssertError(l_oGui.AddGroupArea(null, "t", ""), Codes.GROUPIsNull, "Group Name cannot be null");
            AssertError(l_oGui.AddGroupArea(null, Align.Left, true), Codes.GROUPIsNull, "Group Area Name cannot be null");
            // A null child ID reports "Unable to find Main Group Area" for AddChildGroupArea.
            AssertError(l_oGui.AddChildGroupArea("Any", null, "t", ""), Codes.GROUPIsNull, "Unable to find Main Group Area");
            AssertError(l_oGui.AddColorGroupArea(null), Codes.GROUPIsNull, "Group Name cannot be null");
            AssertError(l_oGui.AddColorGroupArea(new ColorGroupArea()), Codes.FAILOperation, "Cannot Add ColorGroupArea");
            AssertError(l_oGui.AddUserContrlContainer(null), Codes.ContainerIsNull, "User Control Container");
            AssertError(l_oGui.AddTextTemplate("T", "t", 10, false), Codes.FAILOperation, "Pparent object is not a group area");
            AssertError(l_oGui.AddUserContrlContainer(new UserControlContainer()), Codes.FAILOperation, "Cannot Add UserControlContainer");
            Assert.Empty(l_oMain.Controls);
        }

        [Fact]
        public void IndentationWrapperIsKeptForTheSameLevel()
        {
            GroupArea l_oMain = new GroupArea();
            DynamicGUI l_oGui = new DynamicGUI(l_oMain);

            l_oGui.AddTextTemplateAndLabel("A", "LA", "a", 100, Indent.Level2);
            l_oGui.AddTextTemplateAndLabel("B", "LB", "b", 100, Indent.Level2);
            l_oGui.AddTextTemplateAndLabel("C", "LC", "c", 100, Indent.Level3);

            Control l_oWrapper = Find(l_oMain, "Parent_A");
            Assert.Same(l_oWrapper, Find(l_oMain, "B").Parent);
            // B reuses A's Level2 wrapper and goes on its next row at column 2. C's Level3 needs a
            // new wrapper, appended at (1, 1), so main holds only the two wrappers.
            Assert.Equal(Tuple.Create(2, 1), Cell(Find(l_oMain, "B")));
            Assert.Equal(Tuple.Create(1, 1), Cell(Find(l_oMain, "Parent_C")));
            Assert.Equal(2, l_oMain.Controls.Count);

            ColorGroupArea l_oColor = new ColorGroupArea();
            l_oColor.ID = "Color";
            l_oGui.AddGroupArea("Inner", "", "");
            l_oGui.AddColorGroupArea(l_oColor);
            l_oGui.SetParent("Inner");
            l_oGui.AddTextTemplateAndLabel("D", "LD", "d", 100, Indent.Level3);
            l_oGui.SetParent("Color");
            Assert.True(l_oGui.AddTextTemplateAndLabel("E", "LE", "e", 100, Indent.Level3).IsSuccess);
            // Under Inner and under the ColorGroupArea, the Level3 wrapper is created inside that
            // current parent.
            Assert.Same(Find(l_oMain, "Inner"), Find(l_oMain, "D").Parent.Parent);
            Assert.Same(l_oColor, Find(l_oMain, "E").Parent.Parent);
        }

        [Fact]
        public void IndentationUnderColorGroupAreaStacksInItsWrapper()
        {
            ColorGroupArea l_oMain = new ColorGroupArea();
            DynamicGUI l_oGui = new DynamicGUI(l_oMain);

            l_oGui.AddTextTemplateAndLabel("A", "LA", "a", 100, Indent.Level1);
            Assert.True(l_oGui.AddTextTemplateAndLabel("B", "LB", "b", 100, Indent.Level1).IsSuccess);

            Assert.IsType<ColorGroupArea>(Find(l_oMain, "B").Parent);
            // Under a ColorGroupArea the wrapper is itself a ColorGroupArea. B stacks in it at (1,
            // 1) below A.
            Assert.Equal(Tuple.Create(1, 1), Cell(Find(l_oMain, "B")));
        }

        [Fact]
        public void BulletTemplateUnderNonAreaParentIsAnError()
        {
            GroupBox l_oMain = new GroupBox();
            DynamicGUI l_oGui = new DynamicGUI(l_oMain);

            // The bulleted overload needs an area parent; a GroupBox gives FAILOperation and stays
            // empty.
            AssertError(l_oGui.AddTextTemplate("T", "t", 10), Codes.FAILOperation, "Parent object is not a group area");
            Assert.Empty(l_oMain.Controls);
        }
    }
}
