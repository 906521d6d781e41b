// Test helpers: the pty pairs of the program's working directory (COM1 with the SMS-531 stand-in
// from stubs/ on its other end, COM2 with nothing on it), and the main window with answers to its
// modal windows, driven as a user drives them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SMS_Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One Rig is built for the whole collection and disposed after its last test.
/// </summary>
[CollectionDefinition("Module")]
public class ModuleCollection : ICollectionFixture<Rig> { }

public sealed class Rig : IDisposable
{
    /// <summary>
    /// The names of the tree's branches, as used by GetGridData and SetGridData.
    /// </summary>
    public static readonly string SYS = clsPartsInfo.TreeName_SYSTEM, COM = clsPartsInfo.TreeName_RS232,
        BOOK = clsPartsInfo.TreeName_PBOOK, ALARM = clsPartsInfo.TreeName_ALARMMSG;
    /// <summary>
    /// Reaches private and protected members of frmMain and of Mono's forms.
    /// </summary>
    public const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// These are static so helpers can use them without the fixture. They are set only once the
    /// fixture has been built.
    /// </summary>
    public static string Dir, SDCard;
    static Process pStub;
    readonly List<Process> pLines = new List<Process>();

    public Rig()
    {
        // A fresh directory for each run, so no pty links or project files are left from another
        // run.
        Dir = Path.Combine(Path.GetTempPath(), "sms531-" + Guid.NewGuid().ToString("N"));
        SDCard = Path.Combine(Dir, "SDCard");
        Directory.CreateDirectory(SDCard);
        Environment.CurrentDirectory = Dir;   // the program opens COM1 here
        // socat creates the links in the working directory, which is Dir.
        pLines.Add(Start("socat", "pty,link=COM1,raw,echo=0 pty,link=DEVICE,raw,echo=0"));
        pLines.Add(Start("socat", "pty,link=COM2,raw,echo=0 pty,link=LINE2,raw,echo=0"));
        while (!File.Exists("DEVICE") || !File.Exists("LINE2")) Thread.Sleep(50);
        StartModule();
    }

    // (Re)starts the stand-in with its command-line options
    public static void StartModule(params string[] args)
    {
        StopModule();
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SMS531Stub.exe");
        pStub = Start("mono", exe + " DEVICE --sd " + SDCard + " " + string.Join(" ", args));
        Thread.Sleep(1000);
    }

    public static void StopModule()
    {
        if (pStub != null && !pStub.HasExited) pStub.Kill();
        if (pStub != null) pStub.WaitForExit();
        pStub = null;
    }

    // A pty pair of its own: the program's end and the test's end
    public static Process StartLine(string strPort, string strLine)
    {
        Process p = Start("socat", "pty,link=" + strPort + ",raw,echo=0 pty,link=" + strLine + ",raw,echo=0");
        while (!File.Exists(Path.Combine(Dir, strPort)) || !File.Exists(Path.Combine(Dir, strLine))) Thread.Sleep(50);
        return p;
    }

    static Process Start(string file, string args)
    {
        // Started in Dir so that relative link names land there.
        var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, WorkingDirectory = Dir };
        return Process.Start(psi);
    }

    public void Dispose()
    {
        StopModule();
        // Lines started by StartLine are killed by the tests that start them.
        foreach (Process p in pLines) p.Kill();
    }

    public static T Field<T>(object o, string name)
    {
        Type t = o.GetType();
        while (t.GetField(name, All) == null) t = t.BaseType;
        return (T)t.GetField(name, All).GetValue(o);
    }
}

// The main window as Program.Main opens it; message boxes are answered OK and kept in Messages
public sealed class MainWindow : IDisposable
{
    public readonly frmMain Form;
    public readonly List<string> Messages = new List<string>();
    public Func<Form, bool> OnDialog;          // acts on another modal window; true once it may close
    /// <summary>
    /// Forms already answered, so a form that is still visible while closing is not answered twice.
    /// </summary>
    readonly HashSet<Form> hsDone = new HashSet<Form>();
    /// <summary>
    /// A Forms timer ticks on the window's thread, also inside a modal loop, so modal windows
    /// opened by a click get answered.
    /// </summary>
    readonly System.Windows.Forms.Timer tmrAnswer = new System.Windows.Forms.Timer();

    public MainWindow()
    {
        Form = new frmMain();
        Form.Show();
        Application.DoEvents();
        Parts.DefaultData();   // the tables are static: start as Project > New leaves them
        tmrAnswer.Interval = 50;
        tmrAnswer.Tick += Answer;
        tmrAnswer.Start();
    }

    void Answer(object sender, EventArgs e)
    {
        // Copied first, because closing a form changes OpenForms.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            if (f == Form || !f.Visible || hsDone.Contains(f)) continue;
            // Mono's message box form, matched by name. Its text is read from a private field.
            if (f.GetType().Name == "MessageBoxForm")
            {
                Messages.Add(Rig.Field<string>(f, "msgbox_text"));
                f.DialogResult = DialogResult.OK;
                hsDone.Add(f);
            }
            else if (OnDialog != null && OnDialog(f))
            {
                hsDone.Add(f);
                f.VisibleChanged += Forget;   // Mono's file dialog shows the same form again
                f.Close();
            }
        }
    }

    void Forget(object sender, EventArgs e)
    {
        hsDone.Remove((Form)sender);
        ((Form)sender).VisibleChanged -= Forget;
    }

    public T Get<T>(string name)
    {
        return Rig.Field<T>(Form, name);
    }

    public object Call(string name, params object[] args)
    {
        return typeof(frmMain).GetMethod(name, Rig.All).Invoke(Form, args);
    }

    public clsPartsInfo Parts
    {
        get { return Get<clsPartsInfo>("ParsInfo"); }
    }

    public string Status
    {
        get { return Get<ToolStripStatusLabel>("tsplblCmdStatus").Text; }
    }

    public TreeNode Branch(string name)
    {
        return Get<TreeView>("tvwSysPars").Nodes[0].Nodes[name];
    }

    // Selects a node of the tree as a click does, and returns the grid it fills
    public DataGridView Select(TreeNode node)
    {
        // Setting SelectedNode raises the tree's select events, and these fill the grid.
        Get<TreeView>("tvwSysPars").SelectedNode = node;
        Application.DoEvents();
        return Get<DataGridView>("dgvParsTable");
    }

    // Types a value into row's Value cell of the grid and leaves the cell, as a user does
    public string Edit(int row, string text)
    {
        DataGridView grid = Get<DataGridView>("dgvParsTable");
        grid.CurrentCell = grid[1, row];
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.EndEdit();
        Application.DoEvents();
        // The value after the program's own checks, which may differ from the typed text.
        return (string)grid[1, row].Value;
    }

    // Right-clicks a node of the tree and clicks an item of its menu, disabled or not; false where it is disabled
    public bool GroupMenu(TreeNode node, string item)
    {
        TreeView tree = Get<TreeView>("tvwSysPars");
        ContextMenuStrip menu = Get<ContextMenuStrip>("cmeuGroup");
        node.EnsureVisible();
        // The handlers are called by reflection, at a point inside the node so the hit lands on
        // it.
        Call("tvwSysPars_MouseDown", tree, new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0));
        // The menu is shown so its items get their bounds.
        menu.Show(tree, node.Bounds.Location);
        ToolStripItem tsi = menu.Items[item];
        // Read before the click, because the click may change the menu.
        bool bEnabled = tsi.Enabled;
        Call("cmeuGroup_MouseClick", menu, new MouseEventArgs(MouseButtons.Left, 1, tsi.Bounds.X + 5, tsi.Bounds.Y + 5, 0));
        menu.Close();
        Application.DoEvents();
        return bEnabled;
    }

    public void Click(string item)
    {
        Get<ToolStripItem>(item).PerformClick();
        Application.DoEvents();
    }

    public string Label(string name)
    {
        return Get<ToolStripItem>(name).Text;
    }

    public bool Enabled(string name)
    {
        return Get<ToolStripItem>(name).Enabled;
    }

    public void Connect()
    {
        Click("tspConnect");
        Assert.Equal("Disconnect", Get<ToolStripButton>("tspConnect").Text);
    }

    public void Dispose()
    {
        tmrAnswer.Stop();
        // The port and the address are statics of frmMain. Resetting them lets the next window
        // start disconnected.
        if (frmMain.COMPort.IsOpen) frmMain.COMPort.Close();
        frmMain.Current_Modbus_Address = 0;
        Form.Dispose();
        Application.DoEvents();
    }
}
