using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>
    /// The one UI thread (STA, with a message loop) that every Material Manager test runs its
    /// windows on: WinForms under Mono must stay on one thread. <see cref="Run{T}"/> runs test code
    /// there and hands back its result or exception. Modal windows (MessageBox and the program's
    /// own forms) are answered from a queue filled with <see cref="OnNextModal"/>; a modal window
    /// that opens with no answer queued is closed and fails the run.
    /// </summary>
    public static class Ui
    {
        private static readonly Control Invoker;
        private static readonly Queue<Action<Form>> Answers = new Queue<Action<Form>>();
        private static readonly HashSet<Form> Answered = new HashSet<Form>();
        private static readonly List<string> Unanswered = new List<string>();
        private static Exception _loopError;

        static Ui()
        {
            // Mono's file dialogs open on the last folder used (kept in ~/.mono/mwf_config), else
            // on the Desktop, and show an error box first where neither exists.
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            Control invoker = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += (s, e) => _loopError = _loopError ?? e.Exception;
                invoker = new Control();
                invoker.CreateControl();
                // Mono's WindowsFormsSynchronizationContext posts through one control, made on the
                // thread that first used the class (a test's own thread where it made a control
                // first): a BackgroundWorker's progress and completion go to this loop instead.
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, invoker);
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerModals();
                timer.Start();
                ready.Set();
                Application.Run();
            }) { IsBackground = true, Name = "Material Manager UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            Invoker = invoker;
        }

        /// <summary>Runs the action on the UI thread.</summary>
        public static void Run(Action action) => Run<object>(() => { action(); return null; });

        /// <summary>
        /// Runs the function on the UI thread and returns its result. Throws what it threw, what a
        /// handler threw in the message loop meanwhile, or when a queued answer found no modal
        /// window to answer or a modal window found no answer.
        /// </summary>
        public static T Run<T>(Func<T> function, int timeoutSeconds = 120)
        {
            T result = default(T);
            Exception error = null;
            var done = new ManualResetEventSlim();
            Invoker.BeginInvoke((MethodInvoker)(() =>
            {
                try { result = function(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            }));
            if (!done.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
                throw new TimeoutException("The UI did not finish; open windows: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text)));
            string[] unanswered;
            int unused;
            lock (Answers)
            {
                unanswered = Unanswered.ToArray();
                Unanswered.Clear();
                unused = Answers.Count;
                Answers.Clear();
            }
            Exception loopError = Interlocked.Exchange(ref _loopError, null);
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            if (loopError != null) throw new InvalidOperationException("A handler failed in the message loop.", loopError);
            if (unanswered.Length > 0) throw new InvalidOperationException("Modal windows opened with no answer: " + string.Join(" | ", unanswered));
            if (unused > 0) throw new InvalidOperationException(unused + " queued answers found no modal window.");
            return result;
        }

        /// <summary>
        /// Queues the answer for the next modal window that opens in the next <see cref="Run{T}"/>:
        /// it gets the window (on the UI thread) and closes it, e.g. <c>f => Ui.Click(f, "Yes")</c>
        /// or <c>f => f.DialogResult = DialogResult.OK</c>.
        /// </summary>
        public static void OnNextModal(Action<Form> answer)
        {
            lock (Answers) Answers.Enqueue(answer);
        }

        /// <summary>
        /// Answers the next modal window, a file prompt, with the file name: typed into the
        /// program's own prompt (frmGetFileName) and confirmed with OK, or into the name box of a
        /// save or open dialog and confirmed with Save or Open.
        /// </summary>
        public static void OnNextFileName(string fileName)
        {
            OnNextModal(f =>
            {
                TextBox box = All<TextBox>(f).FirstOrDefault(t => t.Name == "tbxFileName");
                if (box != null)
                {
                    box.Text = fileName;
                    Click(f, "OK");
                    return;
                }
                // Mono's file dialog lists its folder on a thread of its own, which fails (and ends
                // the process) when the dialog is closed before the listing is done.
                WhenReady(FolderListed, d =>
                {
                    All<ComboBox>(d).Single(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = fileName;
                    Click(d, All<Button>(d).Any(b => b.Text == "&Save" || b.Text == "Save") ? "Save" : "Open");
                })(f);
            });
        }

        /// <summary>Whether the folder listing of Mono's file dialog shown in the window is done.</summary>
        public static bool FolderListed(Form dialog)
        {
            Control view = All<Control>(dialog).First(c => c.GetType().Name == "MWFFileView");
            object listing = view.GetType().GetField("vfs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            var worker = (Thread)listing.GetType().GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(listing);
            return worker != null && !worker.IsAlive;
        }

        /// <summary>
        /// Clicks an entry of a bar's drop-down, answers the file prompts that follow with the file
        /// names, and returns the text of the message shown at the end (which it closes).
        /// </summary>
        public static string MessageAfter(Control root, string dropDown, string entry, params string[] fileNames)
        {
            string message = null;
            foreach (string fileName in fileNames) OnNextFileName(fileName);
            OnNextModal(f => { message = MessageText(f); f.Close(); });
            Run(() =>
            {
                Click(root, dropDown);
                Click(root, entry);
            });
            return message;
        }

        /// <summary>
        /// An answer that waits for the window to be ready (e.g. loaded in the background): it is
        /// tried again every 50 ms until the condition holds.
        /// </summary>
        public static Action<Form> WhenReady(Func<Form, bool> ready, Action<Form> answer)
        {
            return f =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    if (!ready(f)) return;
                    timer.Dispose();
                    answer(f);
                };
                timer.Start();
            };
        }

        /// <summary>Runs in the UI thread's loop and in every modal loop opened on it.</summary>
        private static void AnswerModals()
        {
            Answered.RemoveWhere(f => f.IsDisposed || !f.Visible);
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !Answered.Contains(f)).ToList())
            {
                Answered.Add(form);
                Action<Form> answer = null;
                lock (Answers)
                {
                    if (Answers.Count > 0) answer = Answers.Dequeue();
                    else Unanswered.Add(form.Text + ": " + MessageText(form));
                }
                // Posted, so that a modal window the answer opens is answered too (Mono's timer
                // does not tick again while its handler runs).
                Invoker.BeginInvoke((MethodInvoker)(() =>
                {
                    try
                    {
                        if (answer != null) answer(form);
                        else form.Close();
                    }
                    catch (Exception e)
                    {
                        _loopError = _loopError ?? e;
                        form.Close();
                    }
                }));
            }
        }

        /// <summary>The text of a message box (Mono's MessageBoxForm keeps it in a field), else the window's caption.</summary>
        public static string MessageText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? (string)text.GetValue(form) : form.Text;
        }

        /// <summary>
        /// Clicks what a user sees under this text in the window or control: a button, or a tool
        /// strip or menu item (bar items of the DevExpress stand-in are tool strip items whose
        /// text is their caption), searched through drop-down menus too; a menu entry before a
        /// drop-down of the same text.
        /// </summary>
        public static void Click(Control root, string text)
        {
            string Plain(string s) => (s ?? string.Empty).Replace("&", string.Empty);
            Button button = All<Button>(root).FirstOrDefault(b => Plain(b.Text) == text);
            if (button != null)
            {
                button.PerformClick();
                return;
            }
            IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
                items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
            ToolStripItem item = All<ToolStrip>(root).SelectMany(s => Items(s.Items)).Where(i => Plain(i.Text) == text && i.Available)
                .OrderBy(i => i is ToolStripDropDownItem d && d.HasDropDownItems).FirstOrDefault();
            if (item == null) throw new InvalidOperationException("Nothing to click shows \"" + text + "\" in " + root.Text);
            // A click on a drop-down button opens its list (a bar list item fills it then).
            if (item is ToolStripDropDownButton dropDown) dropDown.ShowDropDown();
            else item.PerformClick();
        }

        /// <summary>
        /// Chooses the entry of that text in a list of a bar (a tool strip combo box of the
        /// DevExpress stand-in's bar edit item), opening the list first as a user does.
        /// </summary>
        public static void Choose(Control root, string text)
        {
            ToolStripComboBox list = All<ToolStrip>(root).SelectMany(s => s.Items.OfType<ToolStripComboBox>())
                .FirstOrDefault(c => { c.ComboBox.DroppedDown = true; c.ComboBox.DroppedDown = false; return c.Items.Contains(text); });
            if (list == null) throw new InvalidOperationException("No list offers \"" + text + "\" in " + root.Text);
            list.SelectedItem = text;
        }

        /// <summary>
        /// Types into a cell of a grid as a user does: the cell is made current, edited and
        /// committed (grids of the DevExpress stand-in are drawn by a DataGridView; a list cell
        /// takes the text of an item). Row -1 is the last row, a grid's new item row where it
        /// has one.
        /// </summary>
        public static void TypeIntoCell(Control grid, int row, string column, string text)
        {
            DataGridView view = grid as DataGridView ?? All<DataGridView>(grid).First();
            view.Focus();
            view.CurrentCell = view.Rows[row < 0 ? view.RowCount + row : row].Cells[column];
            view.BeginEdit(true);
            view.EditingControl.Text = text;
            view.EndEdit();
        }

        /// <summary>A left click on a cell of a grid (a cell with its own editor opens it once the click is over).</summary>
        public static void ClickCell(Control grid, int row, string column)
        {
            DataGridView view = grid as DataGridView ?? All<DataGridView>(grid).First();
            DataGridViewCell cell = view.Rows[row].Cells[column];
            view.CurrentCell = cell;
            typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[]
            {
                new DataGridViewCellMouseEventArgs(cell.ColumnIndex, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)),
            });
        }

        /// <summary>Clicks a row of a grid or tree (drawn by a DataGridView): it becomes the current, selected row.</summary>
        public static DataGridView ClickRow(Control grid, int row)
        {
            DataGridView view = grid as DataGridView ?? All<DataGridView>(grid).First();
            view.CurrentCell = view.Rows[row].Cells[view.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index];
            return view;
        }

        /// <summary>
        /// Right-clicks a row of a grid or tree (drawn by a DataGridView) and clicks the entry of
        /// that text in the context menu that opens.
        /// </summary>
        public static void ContextMenu(Control grid, int row, string text)
        {
            DataGridView view = ClickRow(grid, row);
            Rectangle cell = view.GetCellDisplayRectangle(view.CurrentCell.ColumnIndex, row, false);
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0) });
            // Mono keeps each window it made in this table; the context menu is the one shown.
            var windows = (System.Collections.Hashtable)typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd").GetField("windows", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            ContextMenuStrip menu = windows.Keys.Cast<IntPtr>().Select(Control.FromHandle).OfType<ContextMenuStrip>().Last(m => m.Visible);
            ToolStripItem item = menu.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Text == text);
            if (item == null)
            {
                menu.Close();
                throw new InvalidOperationException("The context menu has no \"" + text + "\"");
            }
            item.PerformClick();
        }

        /// <summary>
        /// Ticks (or clears) the check box of the tree row that shows this text, as a user does
        /// with the keyboard: the row is made current and Space pressed.
        /// </summary>
        public static void CheckRow(Control tree, string text)
        {
            DataGridView view = tree as DataGridView ?? All<DataGridView>(tree).First();
            for (int row = 0; row < view.RowCount; row++)
            {
                if (view.Rows[row].Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value).Trim().EndsWith(text)))
                {
                    PressKey(ClickRow(view, row), Keys.Space);
                    return;
                }
            }
            throw new InvalidOperationException("No row shows \"" + text + "\" in " + tree.Name);
        }

        /// <summary>A key pressed while the window or control has the focus (its KeyDown is raised).</summary>
        public static void PressKey(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// Right-clicks the row of a grid or tree (of the DevExpress stand-in) that shows this text,
        /// with the mouse pointer moved onto it, and clicks the entry of that text in the context
        /// menu it opens.
        /// </summary>
        public static void ChooseFromMenu(Control gridOrTree, string rowText, string entry)
        {
            DataGridView view = All<DataGridView>(gridOrTree).First();
            Point at = PointOf(view, rowText);
            Cursor.Position = view.PointToScreen(at);
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0) });
            // Mono keeps every tool strip in a list; the context menu is the one shown.
            var strips = (List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            ContextMenuStrip menu = strips.Select(w => w.Target).OfType<ContextMenuStrip>().LastOrDefault(m => m.Visible)
                ?? throw new InvalidOperationException("No context menu opened on " + rowText);
            ToolStripItem item = menu.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Text == entry);
            menu.Close();
            if (item == null) throw new InvalidOperationException("The context menu on " + rowText + " has no " + entry + ": " + string.Join(", ", menu.Items.Cast<ToolStripItem>().Select(i => i.Text)));
            item.PerformClick();
        }

        /// <summary>
        /// Drops the data (a dragged grid row or tree node) onto the row of a grid or tree that shows
        /// this text, as a drag ends there; with Ctrl held when copy is true.
        /// </summary>
        public static void Drop(Control gridOrTree, object data, string rowText, bool copy = false)
        {
            DataGridView view = All<DataGridView>(gridOrTree).First();
            Point at = view.PointToScreen(PointOf(view, rowText));
            var args = new DragEventArgs(new DataObject(data), copy ? 9 : 1, at.X, at.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Move);
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { args });
        }

        /// <summary>The middle of the first cell whose text (a tree's expand mark aside) is this text.</summary>
        private static Point PointOf(DataGridView view, string text)
        {
            foreach (DataGridViewRow row in view.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (Convert.ToString(cell.FormattedValue).Trim().TrimStart('+', '-').Trim() != text) continue;
                    view.FirstDisplayedScrollingRowIndex = row.Index;
                    Rectangle bounds = view.GetCellDisplayRectangle(cell.ColumnIndex, row.Index, false);
                    return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
                }
            }
            throw new InvalidOperationException("No row shows " + text);
        }

        /// <summary>The control of that name (and type) in the window or control, at any depth.</summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            return All<T>(root).FirstOrDefault(c => c.Name == name) ?? throw new InvalidOperationException("No " + typeof(T).Name + " named " + name + " in " + root.Text);
        }

        /// <summary>The controls of the type in the window or control, at any depth.</summary>
        public static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T found) yield return found;
                foreach (T inner in All<T>(child)) yield return inner;
            }
        }

        /// <summary>The open window of the type, or null.</summary>
        public static T OpenForm<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault();

        /// <summary>
        /// Lets the UI thread's loop run (background workers complete, timers tick) until the
        /// condition, tested on the UI thread, holds.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, int timeoutSeconds = 30)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (!Run(condition))
            {
                if (DateTime.UtcNow > end) throw new TimeoutException("The UI did not reach the state waited for.");
                Thread.Sleep(20);
            }
        }
    }
}
