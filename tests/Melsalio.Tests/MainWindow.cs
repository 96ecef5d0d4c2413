// API: MainWindow.Start(args) | Form | Find<T>(name) | Do(action) | Get(func) | Click(name) | SetText(name, text) | Select(name, item) | RightClick(grid, row, column) | WaitFor(cond, seconds) | OnDialog(title, action) | Answer(title, text, button) | Close() / Dispose()
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Melsalio.Tests
{
    // Runs Melsalio's main window as Program.Main does, on its own STA thread with its own message
    // loop; every call below is marshalled to that thread.
    sealed class MainWindow : IDisposable
    {
        public frmMain Form { get; private set; }
        readonly Thread thread;
        Exception failure;

        MainWindow(string[] args)
        {
            thread = new Thread(() =>
            {
                try
                {
                    // Program.Main's lines; the window counts as started once frmMain_Load has run.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    frmMain main = new frmMain();
                    main.startServices = args.Contains("-start");
                    main.Load += (s, e) => Form = main;
                    Application.Run(main);
                    // A window that Application.Exit left open goes with the process in Program.Main;
                    // here the thread ends, so it disposes what is left on the thread that made it.
                    if (!main.IsDisposed) main.Dispose();
                }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        // Starts the program and waits until frmMain_Load has shown the window.
        public static MainWindow Start(params string[] args)
        {
            var window = new MainWindow(args);
            for (int i = 0; i < 600 && window.Form == null; i++)
            {
                if (window.failure != null || !window.thread.IsAlive) throw new Exception("Melsalio did not start", window.failure);
                Thread.Sleep(100);
            }
            if (window.Form == null) throw new TimeoutException("Melsalio's window did not show");
            return window;
        }

        // A control by name (Controls.Find), or else a designer field of that name (menu items, timers, ...).
        public T Find<T>(string name) where T : class
        {
            return Get(() =>
            {
                Control[] found = Form.Controls.Find(name, true);
                if (found.Length > 0) return found[0] as T;
                FieldInfo field = typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                return field == null ? null : field.GetValue(Form) as T;
            });
        }

        public void Do(Action action)
        {
            Get(() => { action(); return true; });
        }

        // Fails instead of hanging when the window is stuck (an unanswered modal window, ...).
        public T Get<T>(Func<T> func)
        {
            if (!Form.InvokeRequired) return func();
            IAsyncResult call = Form.BeginInvoke(func);
            if (!call.AsyncWaitHandle.WaitOne(60000)) throw new TimeoutException("The window did not answer; is a modal window open?");
            return (T)Form.EndInvoke(call);
        }

        // Clicks a button, menu item, link or any other control (its Click event, as a mouse click does).
        public void Click(string name)
        {
            object target = Find<object>(name);
            if (target == null) throw new ArgumentException("No control or item named " + name);
            Do(() =>
            {
                if (target is ToolStripItem) ((ToolStripItem)target).PerformClick();
                else if (target is Button) ((Button)target).PerformClick();
                else typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { EventArgs.Empty });
            });
        }

        public void SetText(string name, string text)
        {
            Control control = Find<Control>(name);
            Do(() => control.Text = text);
        }

        // A ComboBox/ListBox item, or the page of that name on a TabControl.
        public void Select(string name, object item)
        {
            Control control = Find<Control>(name);
            Do(() =>
            {
                if (control is TabControl) ((TabControl)control).SelectedTab = Find<TabPage>((string)item);
                else if (control is ComboBox) ((ComboBox)control).SelectedItem = item;
                else ((ListBox)control).SelectedItem = item;
            });
        }

        // Presses the right mouse button on a grid cell, as the right-click that opens a row's menu does.
        public void RightClick(string grid, int row, int column = 0)
        {
            DataGridView view = Find<DataGridView>(grid);
            var args = new DataGridViewCellMouseEventArgs(column, row, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0));
            Do(() => typeof(DataGridView).GetMethod("OnCellMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { args }));
        }

        // Polls the condition on the window's thread while its loop runs.
        public bool WaitFor(Func<bool> condition, int seconds = 15)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                if (Get(condition)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        // Runs the action on the next modal window with this title (frmServer, an InputBox, a
        // MessageBox, ...) on the window's thread once it is open. Call it before the click that opens
        // the window; that click returns when the action has closed it.
        public void OnDialog(string title, Action<Form> action)
        {
            new Thread(() =>
            {
                for (int i = 0; i < 300; i++)
                {
                    Thread.Sleep(100);
                    bool done = Get(() =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible && f.Modal);
                        if (dialog != null) action(dialog);
                        return dialog != null;
                    });
                    if (done) return;
                }
            }) { IsBackground = true }.Start();
        }

        // Answers the next modal window with this title: types text into its first TextBox, if
        // given, and clicks the button with that caption.
        public void Answer(string title, string text = null, string button = "OK")
        {
            OnDialog(title, dialog =>
            {
                if (text != null) dialog.Controls.OfType<TextBox>().First().Text = text;
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        // Closes the window as the title bar's close box does and waits for Program.Main to return.
        public void Close()
        {
            if (thread.IsAlive && !Form.IsDisposed) Form.BeginInvoke((Action)(() => Form.Close()));
            if (!thread.Join(30000)) throw new TimeoutException("Melsalio did not end");
            if (failure != null) throw new Exception("Melsalio failed", failure);
        }

        public void Dispose()
        {
            if (thread.IsAlive) Close();
        }
    }
}
