using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// Shared by the test projects that link it (tests/*/*.Tests.csproj): one copy of the dialog answerer.
/// <summary>
/// Answers the modal dialogs a job shows while it runs on this thread (Mono's dialogs are forms): a file dialog
/// gets the given file name and its Save/Open button; a message box is noted and closed with OK; any other
/// form is handed to the given answer, if any.
/// </summary>
internal sealed class Dialogs : IDisposable
{
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    private readonly Timer timer = new Timer { Interval = 100 };
    public readonly List<string> Messages = new List<string>();

    public Dialogs(string fileName, Action<Form> answer = null)
    {
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
            {
                FieldInfo owner = f.GetType().GetField("owner", Any);
                FileDialog dialog = owner == null ? null : owner.GetValue(f) as FileDialog;
                if (dialog != null)
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = fileName;
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
                }
                else if (answer != null && f.GetType().GetField("msgbox_text", Any) == null)
                    answer(f);
                else
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    Messages.Add(text == null ? f.Text : Convert.ToString(text.GetValue(f)));
                    f.DialogResult = DialogResult.OK;
                }
            }
        };
        timer.Start();
    }

    public void Dispose()
    {
        timer.Dispose();
    }
}
