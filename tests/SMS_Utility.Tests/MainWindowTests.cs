/*
 * Checks the main form without connecting to a module: the parameter tree, the grid each node
 * shows, the limits an edit keeps, adding and deleting phone-book groups, the "all groups" tick
 * box, and saving and opening project files. Tests move through the tree with Branch and Select,
 * edit a cell with Edit, and read the stored value back with m.Parts.GetGridData(table, node,
 * column, row), so both the shown grid and the data behind it are checked.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SMS_Utility;
using Xunit;
using static Rig;

[Collection("Module")]
public class MainWindowTests
{
    [Fact]
    public void Start_ShowsTheTreeAndTheSystemRows()
    {
        using (var m = new MainWindow())
        {
            TreeNode root = m.Get<TreeView>("tvwSysPars").Nodes[0];
            Assert.Equal("Project", root.Text);
            Assert.Equal(new[] { "COM2", "COM3" }, m.Branch("ComInfo").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Empty(m.Branch("PBook").Nodes);
            // At start the phone book has no groups, while all 128 alarm channels are listed.
            Assert.Equal(128, m.Branch("AlarmSms").Nodes.Count);

            DataGridView grid = m.Select(m.Branch("System"));
            Assert.Equal(8, grid.Rows.Count);
            Assert.Equal("Modbus ID", grid[0, 1].Value);
            Assert.Equal("1", grid[1, 1].Value);
            // Row 0's value cell is read-only, and row 1, the Modbus ID, can be edited.
            Assert.True(grid[1, 0].ReadOnly);
            Assert.False(grid[1, 1].ReadOnly);
        }
    }

    [Fact]
    public void Edit_KeepsEachValueInItsRange()
    {
        using (var m = new MainWindow())
        {
            m.Select(m.Branch("System"));
            Assert.Equal("1", m.Edit(1, "300"));          // out of range: the minimum
            Assert.Equal("1", m.Edit(1, "abc"));
            // A valid 12 is kept both in the cell and in column 1, row 1 of the system table.
            Assert.Equal("12", m.Edit(1, "12"));
            Assert.Equal("12", m.Parts.GetGridData(SYS, 0, 1, 1));

            // a list cell offers its list; the third click opens it under Mono
            DataGridView grid = m.Select(m.Branch("ComInfo").Nodes[1]);
            grid.CurrentCell = grid[1, 3];
            grid.CurrentCell = grid[0, 3];
            grid.CurrentCell = grid[1, 3];
            var list = Assert.IsType<DataGridViewComboBoxCell>(grid[1, 3]);
            Assert.Equal(new object[] { "none", "odd", "even" }, list.Items.Cast<object>());
            grid.BeginEdit(true);
            ((ComboBox)grid.EditingControl).SelectedItem = "even";
            grid.EndEdit();
            Application.DoEvents();
            Assert.Equal("even", m.Parts.GetGridData(COM, 1, 1, 3));
            // Once the edit ends the cell is a text box again, so the list cell exists only while
            // the value is being chosen.
            Assert.IsType<DataGridViewTextBoxCell>(grid[1, 3]);

            Assert.True(m.GroupMenu(m.Branch("PBook"), "tsmiAddGroup"));
            m.Select(m.Branch("PBook").Nodes[0]);
            Assert.Equal("12345678901234567890", m.Edit(1, "12345678901234567890123"));   // too long: cut
            Assert.Equal("Office", m.Edit(0, "Office"));
            // The group's name row is also its node text in the tree.
            Assert.Equal("Office", m.Branch("PBook").Nodes[0].Text);
            Assert.Equal("group0", m.Edit(0, ""));          // an empty group name gets a default one
            // Group names also fill the alarm channels' grids, row 7 holding group 0, as channel 5
            // shows.
            Assert.Equal("group0", m.Parts.GetGridData(ALARM, 5, 0, 7));
        }
    }

    [Fact]
    public void GroupMenu_AddsAndDeletesGroupsOnEveryAlarmChannel()
    {
        using (var m = new MainWindow())
        {
            TreeNode book = m.Branch("PBook");
            for (int i = 0; i < 3; i++) Assert.True(m.GroupMenu(book, "tsmiAddGroup"));
            Assert.Equal(new[] { "group0", "group1", "group2" }, book.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // An alarm channel's grid has 7 fixed rows and one tick-box row per group: 3 groups
            // give 10 rows.
            Assert.Equal(3 + 7, m.Select(m.Branch("AlarmSms").Nodes[40]).Rows.Count);
            m.Parts.SetGridData(BOOK, 2, 1, 16, "0987654321");
            m.Parts.SetGridData(ALARM, 40, 1, 9, "True");

            // Deleting group1 moves group2 down to slot 1 with its phone number, clears slot 2,
            // and moves each alarm channel's group rows up with it: channel 40's tick for group2
            // goes from row 9 to row 8.
            Assert.True(m.GroupMenu(book.Nodes[1], "tsmiDelGroup"));
            Assert.Equal(new[] { "group0", "group2" }, book.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("group2", m.Parts.GetGridData(BOOK, 1, 1, 0));
            Assert.Equal("0987654321", m.Parts.GetGridData(BOOK, 1, 1, 16));
            for (int row = 0; row < clsPartsInfo.iPhoneBookLen; row++)   // the last group is cleared
                Assert.Equal("", m.Parts.GetGridData(BOOK, 2, 1, row));
            Assert.Equal("group2", m.Parts.GetGridData(ALARM, 40, 0, 8));
            Assert.Equal("True", m.Parts.GetGridData(ALARM, 40, 1, 8));
            Assert.Equal("0", m.Parts.GetGridData(ALARM, 40, 8, 9));

            while (book.Nodes.Count < 16) Assert.True(m.GroupMenu(book, "tsmiAddGroup"));
            Assert.False(m.GroupMenu(book, "tsmiAddGroup"));            // 16 at most
            Assert.False(m.GroupMenu(book, "tsmiDelGroup"));            // the book itself is not deleted
            Assert.Equal(16, m.Branch("PBook").Nodes.Count);
        }
    }

    [Fact]
    public void AllGroupsBox_TicksOrClearsEveryGroupBox()
    {
        using (var m = new MainWindow())
        {
            for (int i = 0; i < 3; i++) m.GroupMenu(m.Branch("PBook"), "tsmiAddGroup");
            DataGridView grid = m.Select(m.Branch("AlarmSms").Nodes[7]);

            ClickBox(grid, 6);                                            // "all" on: every group on
            for (int row = 7; row < 10; row++)
            {
                Assert.Equal(true, grid[1, row].Value);
                Assert.Equal("True", m.Parts.GetGridData(ALARM, 7, 1, row));
            }
            ClickBox(grid, 8);                                            // one group off: "all" off
            Assert.Equal(false, grid[1, 6].Value);
            Assert.Equal("False", m.Parts.GetGridData(ALARM, 7, 1, 6));
            Assert.Equal("True", m.Parts.GetGridData(ALARM, 7, 1, 7));
            ClickBox(grid, 6);
            m.Select(m.Branch("AlarmSms").Nodes[8]);                      // shown again, as stored
            m.Select(m.Branch("AlarmSms").Nodes[7]);
            ClickBox(grid, 6);                                            // "all" off: every group off
            Assert.Equal("False", m.Parts.GetGridData(ALARM, 7, 1, 7));
            Assert.Equal("False", m.Parts.GetGridData(ALARM, 7, 1, 9));
            ClickBox(grid, 7);                                            // a box clicked twice in a row: off again
            ClickBox(grid, 7);
            // The click on row 1 takes the current cell off the box before the stored value is
            // checked.
            ClickBox(grid, 1);
            Assert.Equal("False", m.Parts.GetGridData(ALARM, 7, 1, 7));
            ClickBox(grid, 8);                                            // a box left stays ticked, and clicked again goes off
            ClickBox(grid, 1);
            Assert.Equal(true, grid[1, 8].Value);
            ClickBox(grid, 8);
            ClickBox(grid, 1);
            Assert.Equal("False", m.Parts.GetGridData(ALARM, 7, 1, 8));
        }
    }

    // Clicks row's cell in the Value column (its box, where it has one) as the grid receives a mouse click
    static void ClickBox(DataGridView grid, int row)
    {
        // GetCellDisplayRectangle gives an empty rectangle for a cell that isn't displayed, so the
        // row must be on screen for the click to land on it.
        System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(1, row, false);
        var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
        // OnMouseDown, OnMouseUp and OnMouseClick are protected, so reflection calls them in the
        // order a real click raises them; DoEvents then runs any messages the grid posted while
        // handling them.
        foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            typeof(DataGridView).GetMethod(name, Rig.All).Invoke(grid, new object[] { e });
        Application.DoEvents();
    }

    [Fact]
    public void Project_NewSaveSaveAsOpen_KeepTheValues()
    {
        string strFirst = Path.Combine(Rig.Dir, "first.prj"), strSecond = Path.Combine(Rig.Dir, "second.prj");
        using (var m = new MainWindow())
        {
            // prjNew opens a file dialog, which is answered with first.prj.
            m.OnDialog = f => Answer(m, f, strFirst);
            m.Click("prjNew");
            Assert.True(m.Get<ToolStripMenuItem>("prjSave").Enabled);
            m.GroupMenu(m.Branch("PBook"), "tsmiAddGroup");
            m.Select(m.Branch("System"));
            m.Edit(1, "7");
            m.Click("prjSave");
            Assert.Equal("Save the project file...Successful.", m.Messages.Last());
            // A saved project file has a fixed size, 1024 + 8192 + 32768 = 41984 bytes, even with
            // one group and one changed value.
            Assert.Equal(1024 + 8192 + 32768, new FileInfo(strFirst).Length);
            m.OnDialog = f => Cancel(m);                                   // a cancelled Save As or New keeps the project
            m.Click("prjSaveAs");
            m.Click("prjNew");
            // With both dialogs cancelled, the project is still open and Save still succeeds.
            m.Click("prjSave");
            Assert.Equal("Save the project file...Successful.", m.Messages.Last());

            m.Select(m.Branch("System"));
            m.Edit(1, "9");
            m.OnDialog = f => Answer(m, f, strSecond);
            m.Click("prjSaveAs");
            m.Select(m.Branch("System"));
            // The 3 is never saved: opening first.prj brings back 7 and group0, and opening
            // second.prj brings back 9.
            m.Edit(1, "3");

            m.OnDialog = f => Answer(m, f, strFirst);
            m.Click("prjOpen");
            Assert.Equal("7", m.Parts.GetGridData(SYS, 0, 1, 1));
            Assert.Equal("group0", m.Branch("PBook").Nodes[0].Text);
            m.OnDialog = f => Answer(m, f, strSecond);
            m.Click("prjOpen");
            Assert.Equal("9", m.Parts.GetGridData(SYS, 0, 1, 1));
            m.Click("tspExit");
        }
    }

    // Mono's file dialog: types the file name and clicks its Open/Save button
    static bool Answer(MainWindow m, Form f, string strFile)
    {
        // Mono's file dialog keeps its file-name box and Open/Save button in private fields,
        // reached through Rig.Field; true ends the callback, as the dialog has been answered.
        OpenFileDialog ofd = m.Get<OpenFileDialog>("ofdOpenPrj");
        Rig.Field<ComboBox>(ofd, "fileNameComboBox").Text = strFile;
        Rig.Field<Button>(ofd, "openSaveButton").PerformClick();
        return true;
    }

    static bool Cancel(MainWindow m)
    {
        // Presses the Cancel button of the same Mono file dialog instead.
        Rig.Field<Button>(m.Get<OpenFileDialog>("ofdOpenPrj"), "cancelButton").PerformClick();
        return true;
    }
}
