/*
 * Runs the program's own entry point on a separate STA thread inside the test process, so tests
 * can reach the live Main form and its private members by reflection while a background thread
 * answers its message boxes. Start wipes the data folder, the app-data folder and Mono's user
 * settings, reconfigures log4net, starts the answer loop before the UI thread, and blocks until a
 * Main form with a non-null timer_wcf field exists or the UI thread has died. Exit closes balloon
 * windows, clicks the tray exit item, waits up to 60 seconds for the entry point to return, and
 * only then stops the answer loop. The static helpers marshal work onto a form's thread, poll
 * conditions every 100 ms until a timeout, and read private fields or call private methods by
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI;

namespace HikariFAXDenwaCTI.Tests
{
    /// <summary>
    /// テスト側からプログラムを Program.Main で起動し、メッセージボックスに答える。
    /// 毎回、新しいユーザーとして（データフォルダ・内部DB・ユーザー設定なしで）起動する。
    /// </summary>
    internal sealed class AppRunner : IDisposable
    {
        /// <summary>
        /// Under Mono the Personal folder is the home folder; CtiServerTests expects this value
        /// back as the document path.
        /// </summary>
        public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly string DataFolder = Home + "/Hikari FAX Denwa CTI";
        public static readonly string AppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/AGRIMO.JP/ひかりFAX電話CTI";
        /// <summary>
        /// Db opens this file when no other file is given; it lies inside AppDataFolder, so NewUser
        /// deletes it as well.
        /// </summary>
        public static readonly string LiveDb = AppDataFolder + "/hd_fax_cti.sdf";

        private readonly object sync = new object();
        private readonly List<string> messages = new List<string>();
        // 答えたメッセージボックス → (押すボタン, 最後に押した時刻)
        private readonly Dictionary<Form, Tuple<string, DateTime>> answered = new Dictionary<Form, Tuple<string, DateTime>>();
        private Thread uiThread;
        private Thread answerThread;
        /// <summary>
        /// Set by Exit on the test thread and read by AnswerLoop on every 100 ms pass; volatile, so
        /// the loop sees the change without a lock.
        /// </summary>
        private volatile bool stopAnswering;

        /// <summary>メッセージボックスへの答え (キャプション, 本文) → ボタンの文字。null は既定の答え</summary>
        public Func<string, string, string> Answer;

        /// <summary>
        /// Set inside Start's wait condition; it stays null if the UI thread ended before any Main
        /// form opened.
        /// </summary>
        public Main MainForm { get; private set; }

        /// <summary>表示されたメッセージボックス（"キャプション|本文"）</summary>
        public string[] Messages
        {
            // Returns a copy under sync, because AnswerLoop appends from its own thread; entries
            // keep the order in which the boxes were first seen.
            get { lock (sync) { return messages.ToArray(); } }
        }

        internal static Hikari_FAX_Denwa_CTI.Properties.Settings Settings
        {
            // The program runs in the same process, so this is the very Settings.Default it uses;
            // tests change the program's settings by writing here.
            get { return Hikari_FAX_Denwa_CTI.Properties.Settings.Default; }
        }

        /// <summary>新しいユーザーの状態にする（データフォルダ、内部DB、ユーザー設定を消す）</summary>
        public static void NewUser()
        {
            if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
            if (Directory.Exists(AppDataFolder)) Directory.Delete(AppDataFolder, true);
            // Mono はユーザー設定 (user.config) を ~/.local/share の下に置く
            if (Directory.Exists(Home + "/.local/share")) Directory.Delete(Home + "/.local/share", true);
            // Reload comes after the deletes, so the values already loaded give way to what is
            // left on disk.
            Settings.Reload();
        }

        /// <summary>プログラムを起動し、メインフォームの Load が終わるまで待つ</summary>
        public AppRunner Start(bool newUser = true)
        {
            if (newUser) NewUser();
            // Relative paths, for the program too, now resolve against the folder that holds the
            // test and program assemblies.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // ログのフォルダを消した後なので、毎回 log4net を設定し直してログファイルを開き直す
            log4net.Config.XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Hikari_FAX_Denwa_CTI.exe.config")));
            // The answer loop starts before the UI thread, so a box raised while the form loads is
            // clicked instead of staying open with no one to answer it.
            answerThread = new Thread(AnswerLoop) { IsBackground = true };
            answerThread.Start();
            // The entry point is invoked with no arguments, which works only when it takes no
            // parameters; the thread ends when it returns, and Running and Exit watch for that.
            uiThread = new Thread(() => typeof(Main).Assembly.EntryPoint.Invoke(null, null));
            // Windows Forms expects a single-threaded apartment on its UI thread, and the state
            // must be set before Start.
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            // && binds tighter than ||, so the wait ends when a Main form exists and its timer_wcf
            // field is set, or as soon as the UI thread dies, so a crash during startup does not
            // sit out the full 60 seconds.
            WaitFor(() => (MainForm = OpenForms<Main>().FirstOrDefault()) != null && Field<object>(MainForm, "timer_wcf") != null || !uiThread.IsAlive, 60);
            return this;
        }

        public bool Running
        {
            get { return uiThread != null && uiThread.IsAlive; }
        }

        /// <summary>トレイメニューの項目をクリックする（モーダル画面を開くものもあるので待たない）</summary>
        public void ClickMenu(string field)
        {
            ToolStripMenuItem item = Field<ToolStripMenuItem>(MainForm, field);
            // BeginInvoke queues the click and returns at once, so a click that opens a modal
            // dialog does not block the test thread.
            MainForm.BeginInvoke(new Action(() => item.PerformClick()));
        }

        /// <summary>トレイメニューの「終了」で終わらせ、Program.Main が戻るまで待つ</summary>
        public void Exit()
        {
            if (Running && MainForm != null)
            {
                // Mono ではバルーン表示中にメインフォームを閉じると Application.Run が戻らないことがあるので、先に閉じる
                foreach (Form balloon in OpenForms<Form>().Where(f => f.GetType().Name == "BalloonWindow"))
                {
                    UI(balloon, () => balloon.Close());
                }
                ClickMenu("終了ToolStripMenuItem");
            }
            // On a timeout the message lists each open form as Type'Text', such as a modal box
            // that keeps the program from ending; stopAnswering then stays false and the answer
            // loop keeps running.
            if (uiThread != null && !uiThread.Join(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException("プログラムが終了しません: " + string.Join(", ", OpenForms<Form>().Select(f => f.GetType().Name + "'" + f.Text + "'")));
            }
            // Set only after the UI thread has ended, so boxes raised during shutdown are still
            // answered.
            stopAnswering = true;
        }

        public void Dispose()
        {
            // A second call after Exit only joins the finished thread again, which returns at
            // once.
            Exit();
        }

        /// <summary>フォームのスレッドで実行する</summary>
        public static T UI<T>(Control control, Func<T> func)
        {
            // Control.Invoke runs the delegate on the control's thread and waits for it; an
            // exception thrown there is rethrown to the caller.
            return (T)control.Invoke(func);
        }

        public static void UI(Control control, Action action)
        {
            control.Invoke(action);
        }

        public static T[] OpenForms<T>() where T : Form
        {
            // Application.OpenForms can change while the UI thread opens or closes forms; each
            // failed pass is retried at once, and the twelfth failure (i = 11) is rethrown.
            for (int i = 0; ; i++)
            {
                try
                {
                    return Application.OpenForms.OfType<T>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    // 列挙中に変わった
                    if (i > 10) throw;
                }
            }
        }

        /// <summary>開くまで待ってフォームを返す</summary>
        public static T WaitForm<T>(int seconds = 30) where T : Form
        {
            T form = null;
            // Only visible forms count, so a form that has been created but not yet shown keeps
            // the wait going.
            WaitFor(() => (form = OpenForms<T>().FirstOrDefault(f => f.Visible)) != null, seconds);
            return form;
        }

        public static void WaitFor(Func<bool> cond, int seconds = 30)
        {
            // The condition is tested before any sleep, so one that already holds returns at once
            // and it runs at least once even with a zero timeout; after that it is checked again
            // every 100 ms until the deadline passes.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!cond())
            {
                if (DateTime.Now > end) throw new TimeoutException("待ち時間を過ぎました");
                Thread.Sleep(100);
            }
        }

        /// <summary>メッセージボックスが出るまで待つ</summary>
        public string WaitMessage(string part, int seconds = 30)
        {
            string found = null;
            // The part is matched against "caption|text", so it can hit the caption or the body;
            // Messages is never cleared, so a box seen earlier in the run also ends the wait.
            WaitFor(() => (found = Messages.FirstOrDefault(m => m.Contains(part))) != null, seconds);
            return found;
        }

        public static T Field<T>(object obj, string name)
        {
            // GetField does not return private fields declared on a base class, so each type up
            // the chain is asked in turn, and the most-derived match wins.
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(obj);
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            // Unlike Field, this searches only the object's own type, so a private method declared
            // on a base class is not found.
            MethodInfo m = obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(obj, args);
        }

        // メッセージボックスを見つけて答える
        private void AnswerLoop()
        {
            while (!stopAnswering)
            {
                Thread.Sleep(100);
                Form[] boxes;
                try
                {
                    // A pass whose enumeration collides with the UI thread changing the list is
                    // skipped and retried 100 ms later.
                    boxes = Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray();
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                foreach (Form box in boxes)
                {
                    // 表示されてから答える（ハンドルが無いと BeginInvoke できない）
                    if (!box.IsHandleCreated || !box.Visible) continue;
                    Tuple<string, DateTime> answer;
                    // On first sight, the caption and text are recorded once and the button is
                    // chosen by Answer, falling back to DefaultAnswer when Answer is unset or
                    // returns null; DateTime.MinValue makes the first click due at once.
                    if (!answered.TryGetValue(box, out answer))
                    {
                        string caption = box.Text;
                        // The body text is read from the box's private msgbox_text field.
                        string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                        lock (sync) { messages.Add(caption + "|" + text); }
                        answer = Tuple.Create((Answer != null ? Answer(caption, text) : null) ?? DefaultAnswer(text), DateTime.MinValue);
                    }
                    // まだ開いていれば1秒ごとに押し直す（モーダルループの始まる前や、上に別のボックスが開いてボタンが無効な間のクリックは効かない）
                    if (DateTime.Now - answer.Item2 < TimeSpan.FromSeconds(1)) continue;
                    // The time is stored before the click is queued, so while the box stays open
                    // it is pressed again about once a second, at t, t+1 s, t+2 s and so on.
                    answered[box] = Tuple.Create(answer.Item1, DateTime.Now);
                    try
                    {
                        box.BeginInvoke(new Action(() =>
                        {
                            // The button is matched by its text; when none matches, as for "No" on
                            // a box with only OK, the first button is pressed.
                            Button b = box.Controls.OfType<Button>().FirstOrDefault(x => x.Text == answer.Item1)
                                       ?? box.Controls.OfType<Button>().First();
                            b.PerformClick();
                        }));
                    }
                    catch (InvalidOperationException)
                    {
                        // 押す前に閉じた
                    }
                }
            }
        }

        private static string DefaultAnswer(string text)
        {
            // スマートコネクトのインストール（msiexec）はここでは動かないので「いいえ」
            if (text.Contains("インストールが必要")) return "No";
            return "OK";
        }
    }
}
