using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// Drives the program's windows the way a user would, on one STA thread with its message loop.
static class Gui
{
    /// <summary>
    /// The first failure of the current test. Later ones are dropped.
    /// </summary>
    static Exception _failure;
    /// <summary>
    /// When set, Start leaves the stored user information as it is.
    /// </summary>
    public static bool FirstStart;

    // Mono's Windows Forms keeps to the thread that first used it: every test runs on that one thread.
    static readonly System.Collections.Concurrent.BlockingCollection<Action> _work = new System.Collections.Concurrent.BlockingCollection<Action>();
    static Thread _uiThread;
    static readonly System.Collections.Generic.List<System.Windows.Forms.Timer> _timers = new System.Collections.Generic.List<System.Windows.Forms.Timer>();

    public static void OnSta(Action action)
    {
        if (_uiThread == null)
        {
            // Runs the queued actions in turn for the whole test run. Being a background thread,
            // it does not keep the process alive.
            _uiThread = new Thread(() => { foreach (var work in _work.GetConsumingEnumerable()) work(); });
            _uiThread.SetApartmentState(ApartmentState.STA);
            _uiThread.IsBackground = true;
            _uiThread.Start();
        }
        // Cleared before queueing, so only this test's failure is reported.
        _failure = null;
        var done = new ManualResetEventSlim();
        _work.Add(() =>
        {
            try { action(); }
            catch (Exception e) { _failure = _failure ?? e; }
            finally { _timers.ForEach(t => t.Dispose()); _timers.Clear(); done.Set(); }   // no answer outlives its test
        });
        // The action includes the program's whole run. Two minutes bounds a dialog that nobody
        // answers.
        if (!done.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException("the program did not finish");
        // Rethrown on the test's thread, with the first failure as inner exception.
        if (_failure != null) throw new Exception("on the UI thread", _failure);
    }

    // Starts the program as its entry point does, with these arguments; returns when its main window is gone.
    // A user is known already, unless the test has asked for a first start.
    public static void Start(params string[] args)
    {
        Environment.SetEnvironmentVariable("VPX_IP", "127.0.0.1");     // the VP-X stand-in, never the address the code names
        if (!FirstStart)
        {
            var user = new VpxConfigurator.Admin.UserInformation();
            // Filled in only when none is stored. Stored information is kept.
            if (!user.UserInformationExists) { user.Name = "Test Pilot"; user.TailNumber = "N1TP"; }
        }
        // each test reads only its own log (Mono's text box takes seconds for a long one)
        string log = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\BraneRia\\configurator.log";
        if (System.IO.File.Exists(log)) System.Diagnostics.Process.Start("truncate", "-s 0 '" + log + "'").WaitForExit();   // the program holds it open
        // Main is not public, so reflection calls it as the entry point would.
        typeof(VpxConfigurator.UserInterface.MainForm).Assembly.GetType("VpxConfigurator.VpxConfiguratorApp")
            .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
    }

    // Starts the program and connects over Ethernet to the VP-X stand-in from a computer already on the
    // VP-X's network (so the NIC is not reconfigured); runs the test on the main window, then ends it.
    public static void Connected(Action<VpxConfigurator.UserInterface.MainForm> test, Action whileConnecting = null, params string[] args)
    {
        string nic = VpxConfigurator.Connection.WmiHelper.GetNICNames().First();
        // Read before the change, so finally can put the adapter back as it was.
        var before = new VpxConfigurator.Connection.NicProfile(nic);
        VpxConfigurator.Connection.WmiHelper.SetIP(nic, "192.168.0.50", "255.255.255.0", "192.168.0.1", "192.168.0.1");
        try
        {
            OnSta(() =>
            {
                // All answers are registered before Start, which blocks until the main window
                // closes.
                ConnectOverEthernetWhenAsked();
                if (whileConnecting != null) whileConnecting();
                WhenAlone(main =>
                {
                    try { test(main); }
                    finally
                    {
                        var manager = VpxConfigurator.Connection.ConnectionManager.Instance;
                        // Leaves no connection behind for the next test.
                        if (manager.Connected()) manager.Disconnect(manager.Connection());
                    }
                });
                Start(args);
            });
        }
        finally
        {
            // Back to DHCP or the saved static address, whichever the adapter had.
            if (before.UseDHCP) VpxConfigurator.Connection.WmiHelper.SetDHCP(nic);
            else VpxConfigurator.Connection.WmiHelper.SetIP(nic, before.Ip, before.Subnet, before.Gateway, before.Dns);
        }
    }

    // Answers the next connection dialog with Connect Using Ethernet.
    public static void ConnectOverEthernetWhenAsked()
    {
        WhenShown<VpxConfigurator.UserInterface.ConnectionDialog>(dialog => Find<Button>(dialog, "button1").PerformClick());
    }

    // The screen of the work area held in this field, shown as its navigation button shows it.
    public static T Screen<T>(Form main, string name) where T : Control
    {
        var screen = Field<T>(Field<object>(main, "workAreaControl"), name);
        // The navigation button whose Tag matches the screen's Tag shows it. Single throws unless
        // exactly one matches.
        Field<VpxConfigurator.UserInterface.NavigationControl>(main, "navigationControl")._buttons
            .Single(button => (string)button.Tag == screen.Tag.ToString()).PerformClick();
        return screen;
    }

    // A failed answer ends every window, so that no modal loop waits on it.
    static void answering(Action answer)
    {
        try { answer(); }
        catch (Exception e)
        {
            _failure = _failure ?? e;
            // Disposing every form ends each modal loop, so the program returns and OnSta reports
            // the failure instead of timing out.
            foreach (var form in Application.OpenForms.Cast<Form>().ToArray()) form.Dispose();
        }
    }

    // Looks for a window every 100 ms while the message loop runs; answers the first one found.
    static void whenFound<T>(Func<T> find, Action<T> answer) where T : Form
    {
        // A Windows Forms timer ticks in whatever message loop is running, a modal dialog's
        // included, so it can answer modal windows.
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        // Disposed when the test's action ends.
        _timers.Add(timer);
        timer.Tick += delegate
        {
            var form = find();
            if (form == null) return;
            // Stopped before the answer runs. An answer may open a modal loop of its own, in which
            // the timer would tick again.
            timer.Stop();
            answering(() => answer(form));
        };
        timer.Start();
    }

    static Form[] visibleForms()
    {
        return Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
    }

    // Answers the main window once it is the only window open, then closes it.
    public static void WhenAlone(Action<VpxConfigurator.UserInterface.MainForm> answer)
    {
        int alone = 0;  // looks in a row: a dialog just closed has returned to its caller by the third
        whenFound(() =>
        {
            var forms = visibleForms();
            var main = forms.Length == 1 ? forms[0] as VpxConfigurator.UserInterface.MainForm : null;
            // Any tick with another window visible starts the count over.
            alone = main != null ? alone + 1 : 0;
            // Found on the third such tick in a row, at least 200 ms after the first.
            return alone < 3 ? null : main;
        }, main => { try { answer(main); } finally { main.Dispose(); } });
    }

    // Answers the next open form of type T (a modal dialog included) once it is shown.
    public static void WhenShown<T>(Action<T> answer) where T : Form
    {
        // Visible forms only: a form created but not yet shown is not answered.
        whenFound(() => visibleForms().OfType<T>().FirstOrDefault(), answer);
    }

    // Answers the next message box with this caption by pressing the named button; tells whether it has.
    public static Func<bool> WhenMessage(string caption, string button, Action then = null)
    {
        bool answered = false;
        whenFound(() => visibleForms().FirstOrDefault(f => f.Text == caption), box =>
        {
            answered = true;
            // Single throws if no button, or several, carry that text.
            box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            // Runs after the click, still in the timer tick, so it can register the answers that
            // follow.
            if (then != null) then();
        });
        // Meant to be read after the action that should show the box.
        return () => answered;
    }

    // Answers the next file dialog with this title: enters the file name and presses its button (Save or Open).
    public static void WhenFileChosen(string title, string fileName, string button)
    {
        whenFound(() => visibleForms().FirstOrDefault(f => f.Text == title), dialog =>
        {
            // The file-name field is the one combo box that can be typed into.
            dialog.Controls.OfType<ComboBox>().First(box => box.DropDownStyle != ComboBoxStyle.DropDownList).Text = fileName;
            dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        });
    }

    // Answers the next dialog of type T with its OK button once the button is enabled (its job done).
    public static void WhenDone<T>() where T : Form
    {
        WhenShown<T>(dialog =>
        {
            var ok = Find<Button>(dialog, "okButton");
            // Runs the message loop up to 60 s while the dialog works.
            Until(() => ok.Enabled, 60);
            ok.PerformClick();
        });
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches nested controls too. Single throws unless exactly one control has the name.
        return (T)parent.Controls.Find(name, true).Single();
    }

    public static T Field<T>(object owner, string name)
    {
        // Public fields count too. A field that does not exist ends in a NullReferenceException.
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
    }

    // Runs the message loop until the condition holds (or the time is up).
    public static bool Until(Func<bool> condition, int seconds = 20)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!condition() && DateTime.Now < end)
        {
            // Keeps the program's windows working while the UI thread waits.
            Application.DoEvents();
            Thread.Sleep(20);
        }
        // Checked once more, so a condition met at the deadline counts.
        return condition();
    }

    // A click as the mouse gives it (a check box's state changes with its events).
    public static void Click(Control control)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    // Holds the mouse button down on the control for this long (the message loop running), then lets it go.
    public static void Hold(Control control, int milliseconds)
    {
        var args = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        var end = DateTime.Now.AddMilliseconds(milliseconds);
        // Bounded by Until's default of 20 s, so a longer hold is cut to 20 s.
        Until(() => DateTime.Now > end);
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
    }

    // Enters the text in the field and leaves it: whether the field's validation refuses it.
    public static bool Refuses(TextBox field, string text)
    {
        field.Text = text;
        var leaving = new System.ComponentModel.CancelEventArgs();
        // Raises the field's Validating handlers. One that sets Cancel refuses the text.
        typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field, new object[] { leaving });
        return leaving.Cancel;
    }

    public static void DoubleClick(Control control)
    {
        typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0) });
    }
}
