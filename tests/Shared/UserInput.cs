using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck;

// Shared by the test projects that link it (with tests/Shared/ProgramStart.cs): a user's input to a started program.
/// <summary>A test class whose every test starts the program as the README does (admin admin 1), with a user at it, and
/// closes it after the test.</summary>
public abstract class StartedProgram : IDisposable
{
    internal readonly MainForm form = ProgramStart.Start("admin", "admin", "1");
    internal readonly UserInput user;

    protected StartedProgram()
    {
        user = new UserInput(form);
    }

    public virtual void Dispose()
    {
        ProgramStart.Close(form);
    }
}

/// <summary>
/// What a user does in the started main window: clicks a ribbon item (by the caption it shows, or its name), shows the map
/// tab, and presses, drags or clicks the mouse on the map at map coordinates (the events go to the map control as
/// the mouse's do, so the current tool gets them and whatever it tracks sees them).
/// </summary>
internal sealed class UserInput
{
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    private readonly MainForm form;

    public UserInput(MainForm form)
    {
        this.form = form;
    }

    private T Field<T>(string name)
    {
        return (T)typeof(MainForm).GetField(name, Any).GetValue(form);
    }

    public AxMapControl Map
    {
        get { return Field<AxMapControl>("axMapControl1"); }
    }

    /// <summary>Clicks the ribbon item that shows this caption (its 标题 in the ribbon XML).</summary>
    public void Ribbon(string caption)
    {
        var items = Field<RibbonControl>("ribbon").Items.Cast<BarItem>().ToList();
        (items.FirstOrDefault(i => i.Caption == caption) ?? items.Single(i => i.Name == caption)).PerformClick();
        Application.DoEvents();
    }

    /// <summary>The 地图 tab beside 数据浏览.</summary>
    public void ShowMap()
    {
        Field<XtraTabControl>("xtraTabControl1").SelectedTabPage = Field<XtraTabPage>("xtraTabPage2");
        Application.DoEvents();
    }

    private MouseEventArgs At(double x, double y, MouseButtons button, int clicks = 1)
    {
        IPoint p = new PointClass();
        p.PutCoords(x, y);
        int px, py;
        Map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(p, out px, out py);
        return new MouseEventArgs(button, clicks, px, py, 0);
    }

    private void Send(string handler, MouseEventArgs e)
    {
        typeof(Control).GetMethod(handler, Any).Invoke(Map, new object[] { e });
        Application.DoEvents();
    }

    /// <summary>A left click at a map point.</summary>
    public void Click(double x, double y)
    {
        Send("OnMouseDown", At(x, y, MouseButtons.Left));
        Send("OnMouseUp", At(x, y, MouseButtons.Left));
    }

    /// <summary>A polygon (or line) clicked vertex by vertex at map points (x1, y1, x2, y2, ...), ended by a double click at the
    /// last (its second press, the double click and the release come as WinForms sends them).</summary>
    public void Polygon(params double[] xy)
    {
        // The press at the first vertex may start the tracking in its own event loop: the other vertices come while it runs.
        Timer rest = new Timer { Interval = 50 };
        rest.Tick += delegate
        {
            rest.Dispose();
            for (int i = 2; i < xy.Length; i += 2)
            {
                Send("OnMouseDown", At(xy[i], xy[i + 1], MouseButtons.Left));
                Send("OnMouseUp", At(xy[i], xy[i + 1], MouseButtons.Left));
            }
            Send("OnMouseDown", At(xy[xy.Length - 2], xy[xy.Length - 1], MouseButtons.Left, 2));
            Send("OnMouseDoubleClick", At(xy[xy.Length - 2], xy[xy.Length - 1], MouseButtons.Left, 2));
            Send("OnMouseUp", At(xy[xy.Length - 2], xy[xy.Length - 1], MouseButtons.Left, 2));
        };
        rest.Start();
        Send("OnMouseDown", At(xy[0], xy[1], MouseButtons.Left));
        Send("OnMouseUp", At(xy[0], xy[1], MouseButtons.Left));
        while (rest.Enabled)
            Application.DoEvents();
    }

    /// <summary>A drag with the left button from one map point to another (a tool tracking a rectangle sees it).</summary>
    public void Drag(double x1, double y1, double x2, double y2)
    {
        // The tool pressed may track the drag in its own event loop: the rest of the drag comes while it runs.
        Timer rest = new Timer { Interval = 50 };
        rest.Tick += delegate
        {
            rest.Dispose();
            Send("OnMouseMove", At(x2, y2, MouseButtons.Left));
            Send("OnMouseUp", At(x2, y2, MouseButtons.Left));
        };
        rest.Start();
        Send("OnMouseDown", At(x1, y1, MouseButtons.Left));
        while (rest.Enabled)
            Application.DoEvents();
    }
}
