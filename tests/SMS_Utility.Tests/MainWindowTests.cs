using System.Windows.Forms;
using SMS_Utility;
using Xunit;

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
            Assert.Equal(new[] { "COM2", "COM3" }, new[] { m.Branch("ComInfo").Nodes[0].Text, m.Branch("ComInfo").Nodes[1].Text });
            Assert.Empty(m.Branch("PBook").Nodes);
            Assert.Equal(128, m.Branch("AlarmSms").Nodes.Count);

            DataGridView grid = m.Select(m.Branch("System"));
            Assert.Equal(8, grid.Rows.Count);
            Assert.Equal("Modbus ID", grid[0, 1].Value);
            Assert.Equal("1", grid[1, 1].Value);
            Assert.True(grid[1, 0].ReadOnly);
            Assert.False(grid[1, 1].ReadOnly);
        }
    }
}
