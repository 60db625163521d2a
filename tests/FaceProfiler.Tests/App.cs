using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FaceProfiler;
using Xunit;

namespace FaceProfiler.Tests
{
    /// <summary>Every test class shares the one program, which ends after the last test.</summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramCollection.Closer>
    {
        public class Closer : IDisposable
        {
            public void Dispose()
            {
                App.Stop();
            }
        }
    }

    /// <summary>
    /// Runs the program through its own entry point on a thread of its own, and lets the tests
    /// drive it on that thread as a user would: clicks, typed answers, message boxes answered.
    /// </summary>
    public static class App
    {
        private static Thread uiThread;

        public static frmMain Main { get { return Globals.frmMain; } }

        /// <summary>Starts the program unless it runs, and waits for its main window.</summary>
        public static void Start()
        {
            if (uiThread != null && uiThread.IsAlive)
                return;
            Globals.frmMain = null;
            uiThread = new Thread(() => typeof(Globals).Assembly.EntryPoint.Invoke(null, null));
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (Globals.frmMain == null || !Globals.frmMain.IsHandleCreated || !Globals.frmMain.Visible)
            {
                // A box shown before the main window is closed, not left waiting, and fails the start.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (box != null)
                {
                    string text = box.Text;
                    box.Invoke(new Action(() => box.Close()));
                    Assert.Fail("the start showed a box: " + text);
                }
                Assert.True(DateTime.Now < end, "the main window did not open");
                Thread.Sleep(50);
            }
        }

        /// <summary>Ends the program, as after the last test.</summary>
        public static void Stop()
        {
            if (uiThread == null || !uiThread.IsAlive || Main == null)
                return;
            Ui(() => Application.Exit());
            WaitForExit();
        }

        /// <summary>Waits until the program has ended (after Exit).</summary>
        public static void WaitForExit()
        {
            Assert.True(uiThread.Join(30000), "the program did not exit");
        }

        /// <summary>
        /// A fresh start for a test: the program on its start screen, the data folder holding the
        /// sample jobs only.
        /// </summary>
        public static void Reset()
        {
            Start();
            Ui(() =>
            {
                foreach (Control c in Main.CurrentControl.Parent.Controls)
                    c.Visible = false;
                Main.ActivateControl(Main.MainMenu);
                Main.DisableMenus();
            });
            foreach (string f in Directory.GetFiles(Globals.DATA_DIR))
                File.Delete(f);
            foreach (string f in Directory.GetFiles(Path.Combine(TestDir, "data")))
                File.Copy(f, Globals.DATA_DIR + Path.GetFileName(f));
        }

        public static string TestDir
        {
            get { return Path.GetDirectoryName(typeof(App).Assembly.Location); }
        }

        public static string JobFile(string name)
        {
            return File.ReadAllText(Globals.DATA_DIR + name);
        }

        public static void Ui(Action a)
        {
            Main.Invoke(a);
        }

        public static T Ui<T>(Func<T> f)
        {
            return (T)Main.Invoke(f);
        }

        /// <summary>
        /// Runs the action on the program's thread; every modal box it opens is answered as a user
        /// would (OK or Cancel), and its text is returned, one entry a box.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            return Answering(answer, null, action);
        }

        /// <summary>
        /// As above; an input box gets the text typed in and OK clicked. Its prompt is returned,
        /// then the text it offered, if any.
        /// </summary>
        public static List<string> Answering(DialogResult answer, string typed, Action action)
        {
            List<string> seen = new List<string>();
            Ui(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f == Main || !f.Modal || !f.Visible)
                            continue;
                        if (f is frmInputText)
                        {
                            seen.Add(Field<Label>(f, "lblPrompt").Text);
                            TextBox input = Field<TextBox>(f, "txtUserInput");
                            if (input.Text.Length > 0)
                                seen.Add(input.Text);
                            input.Text = typed;
                            Click(Field<Control>(f, "btnOK"));
                            continue;
                        }
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
                        IButtonControl button = answer == DialogResult.OK ? f.AcceptButton : f.CancelButton;
                        if (button != null)
                            button.PerformClick();
                        else
                            f.DialogResult = answer;
                    }
                };
                timer.Start();
                try
                {
                    action();
                }
                finally
                {
                    timer.Dispose();
                }
            });
            return seen;
        }

        /// <summary>Text typed into a box of a screen.</summary>
        public static void Type(Control screen, string box, string text)
        {
            Ui(() => Field<TextBox>(screen, box).Text = text);
        }

        /// <summary>A click on a control, as the mouse gives it.</summary>
        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        public static T Field<T>(object o, string name)
        {
            Type t = o.GetType();
            while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null)
                t = t.BaseType;
            return (T)t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Calls a handler of a screen, as its control's event would.</summary>
        public static void Handler(object screen, string name, EventArgs e = null)
        {
            screen.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(screen, new object[] { screen, e ?? EventArgs.Empty });
        }

        /// <summary>Opens a job from the start screen's Open and the job list.</summary>
        public static void OpenJob(string fileName)
        {
            Ui(() =>
            {
                Click(Field<Control>(Main.MainMenu, "btnOpen"));
                ListBox lb = Field<ListBox>(Main.JobsMenu, "LB");
                lb.SelectedIndex = lb.Items.Cast<string>().ToList().FindIndex(i => i.StartsWith(fileName + ":"));
                Click(Field<Control>(Main.JobsMenu, "btnJobAction"));
            });
        }

        /// <summary>Opens a job, then a drill hole and a profile from their menus.</summary>
        public static void OpenProfile(string fileName, string hole, string profile)
        {
            OpenJob(fileName);
            Ui(() =>
            {
                Field<ListBox>(Main.DrillHoleMenu, "LB").SelectedItem = hole;
                Click(Field<Control>(Main.DrillHoleMenu, "btnOpen"));
                if (Main.ProfileMenu.Visible)
                {
                    Field<ListBox>(Main.ProfileMenu, "LB").SelectedItem = Strings.TXT_PROFILE + " " + profile;
                    Click(Field<Control>(Main.ProfileMenu, "btnOpenProfile"));
                }
            });
            Assert.Equal(profile, Globals.Profile.Name);
        }
    }
}
