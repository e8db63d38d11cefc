using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Elredex.Framework;
using Elredex.GIS.Desktop.Framework;
using Elredex.Pipe.BaseBusiness;
using Elredex.Pipe.PipeCheck;
using Elredex.Pipe.PipeCheck.BusinessModules;

// Shared by the test projects that link it (tests/*/*.Tests.csproj, with 024's App.config as their AppConfig): one copy of
// the program's start.
/// <summary>
/// Starts the program as Program.Main and OnAppIdle do: the toolbar factory of the configured ToolbarStyle, a new
/// MainForm, with three arguments (account, password, systemid) the login, then PreLoad (the connection to the
/// attribute and SDE databases, the framework, the ribbon and its commands from the XML) and Show. The test sets no
/// state of its own: what the jobs need is what this start sets.
/// </summary>
internal static class ProgramStart
{
    // The program reads its data, ribbon XML and plug-ins under Application.StartupPath (bin/). Under dotnet test that
    // is the test host's own folder, so these are linked there from bin/ (the test's output folder). That folder is one
    // for every checkout on the machine: a run from another checkout points the links at its own bin/ (an older build's
    // Project/ without temp/data.mdb opens the default map's layers without their class, so with no rows), so each start
    // links them afresh to this test's bin/.
    private static void LinkProgramFolder()
    {
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        if (Path.GetFullPath(bin).TrimEnd('/') == Path.GetFullPath(Application.StartupPath).TrimEnd('/')) return;
        List<string> names = new List<string> { "sysdata", "Config", "oracle", "sde", "Project", "todwg", "BookMarks", "SCSZ.xml", "JCSZ.xml", "入库检查.chm", "ImpDataLog", "Styles", "Data" };
        XmlDocument ribbon = new XmlDocument();
        ribbon.Load(Path.Combine(bin, ConfigurationManager.AppSettings["RibbonMainFormUIConfig"].Replace('\\', '/')));
        foreach (XmlAttribute plugin in ribbon.SelectNodes("//@路径"))
            if (!names.Contains(plugin.Value)) names.Add(plugin.Value);
        foreach (string name in names)
            System.Diagnostics.Process.Start("ln", "-sfn \"" + Path.Combine(bin, name) + "\" \"" + Path.Combine(Application.StartupPath, name) + "\"").WaitForExit();
    }

    [DllImport("libc")] private static extern int sched_getcpu();
    [DllImport("libc")] private static extern int sched_setaffinity(int tid, IntPtr size, ref ulong mask);

    // Mono's WinForms leaves to the finalizer the Graphics of an X window that each new Form measures its font with
    // (XplatUIX11.GetAutoScaleSize), and cairo drops such a surface from its screen's list without a lock: the Finalizer
    // thread doing so while this thread draws corrupts the heap. The test host's threads keep to one processor.
    private static void OneProcessor()
    {
        ulong mask = 1UL << sched_getcpu();
        foreach (string task in Directory.GetDirectories("/proc/self/task"))
            sched_setaffinity(int.Parse(Path.GetFileName(task)), (IntPtr)sizeof(ulong), ref mask);
    }

    /// <summary>Starts the program with the given start arguments (none, or account, password and systemid).</summary>
    public static MainForm Start(params string[] args)
    {
        OneProcessor();
        LinkProgramFolder();
        // Without its SDE geodatabase the start stops at its settings dialog (FrmSystemSetting): said here instead.
        foreach (string key in ConfigurationManager.AppSettings.AllKeys)
            if (key.StartsWith("SdeDataSource.", StringComparison.OrdinalIgnoreCase)
                && !File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings[key])))
                throw new InvalidOperationException("The SDE geodatabase " + ConfigurationManager.AppSettings[key] + " is missing: the build makes it from data/sde.");
        ToolbarStyle style = (ToolbarStyle)EnumHelper.GetValueByName(typeof(ToolbarStyle), ConfigurationManager.AppSettings["ToolbarStyle"]);
        ToolbarFactories.CreateFactory(style);
        ForgetSystemTables();
        sharedBefore = Shared();
        MainForm form = new MainForm();
        if (args.Length > 0)
        {
            EnterpriseLibHandler.WriteDatabaseConfig();
            if (!GlobalBusinessHandler.Instance.LoginInfoValidation(args[0], args[1], args[2]))
            {
                form.Dispose();
                throw new InvalidOperationException("The program refuses the login " + args[0] + " (it ends there).");
            }
        }
        form.PreLoad();
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>Closes a started program, so that the next start finds what a new process finds.</summary>
    public static void Close(MainForm form)
    {
        // The next main window subscribes to the tab events afresh; a login lasts only for its start.
        foreach (string e in new[] { "OnTabPageIndexChanged", "OnTabPageIndexChangedDown" })
            typeof(SystemHandler).GetField(e, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(SystemHandler.Instance, null);
        GlobalBusinessHandler.Instance.CurrentPerson = null;
        GlobalBusinessHandler.Instance.IsAdministrator = false;
        form.Dispose();
        Application.DoEvents();
        ForgetSystemTables();
        // The settings the start put in the shared state (the connection's ComClass values, the framework's Global:
        // main window, map, user, version clause; the user's layer rights) end with its process: what was there
        // before comes back.
        foreach (KeyValuePair<FieldInfo, object> field in sharedBefore)
            field.Key.SetValue(null, field.Value);
    }

    /// <summary>The SDE sample and the Oracle-side database (bin/'s files, to which the program folder links) as they are
    /// now, for <see cref="PutBack"/>.</summary>
    public static Dictionary<string, byte[]> KeepDatabases()
    {
        Dictionary<string, byte[]> kept = new Dictionary<string, byte[]>();
        foreach (string db in new[] { "sde/PipeSDE.db", "oracle/PipeCheck.db" })
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, db);
            kept[file] = File.ReadAllBytes(file);
        }
        return kept;
    }

    /// <summary>Writes the kept databases back; the geodatabases this process keeps open are read again from their files by
    /// the next start.</summary>
    public static void PutBack(Dictionary<string, byte[]> kept)
    {
        foreach (KeyValuePair<string, byte[]> db in kept) File.WriteAllBytes(db.Key, db.Value);
        System.Collections.IDictionary open = (System.Collections.IDictionary)typeof(ESRI.ArcGIS.Geodatabase.MemoryWorkspaceFactory)
            .GetField("workspaces", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        lock (open)
        {
            foreach (object ws in open.Values)
                ws.GetType().GetMethod("Dropped", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(ws, null);
            open.Clear();
        }
    }

    private static Dictionary<FieldInfo, object> sharedBefore = new Dictionary<FieldInfo, object>();

    private static Dictionary<FieldInfo, object> Shared()
    {
        Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
        foreach (Type type in new[] { typeof(ComStructEnumLib.ComClass), typeof(ZenroZo.FrameWork.Global), Type.GetType("AlsaRel.AuthorityManager, AlsaRel") })
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsLiteral && !field.IsInitOnly)
                    values[field] = field.GetValue(null);
        return values;
    }

    // A new process has read no system tables yet: the layer, field and index lists that 015's Chi2EngConversion keeps
    // once read (from this start's database or another test's) go.
    private static void ForgetSystemTables()
    {
        foreach (FieldInfo table in typeof(ZenroZo.Utility.Chi2EngConversion).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            table.SetValue(ZenroZo.Utility.Chi2EngConversion.GetInstance, null);
    }
}
