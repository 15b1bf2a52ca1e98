// スタンドイン（stand-in）: Windows FAX サービスの COM API「FAXCOMEx 1.0 Type Library」(FAXCOMEXLib) の代わり。
// このファイルは FAX サービス本体の役をする内部の部分: フォルダーに FAX を置き、受信を拾い、送信ジョブを進め、
// フォルダーの変化を接続中の FaxServer にイベントとして知らせる。フォルダーの構成は FaxServer.cs の先頭を参照。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace FAXCOMEXLib
{
    /// <summary>FaxServer が受け取るイベントの種類（内部用）</summary>
    internal enum FaxEvent
    {
        IncomingMessageAdded,
        IncomingMessageRemoved,
        OutgoingMessageAdded,
        OutgoingMessageRemoved,
        OutgoingJobAdded,
        OutgoingJobRemoved,
        OutgoingJobChanged,
        ServerShutDown,
    }

    internal static class FaxStore
    {
        /// <summary>このスタンドインの FAX デバイス名と ID（デバイスは 1 台）</summary>
        internal const string DeviceName = "FaxStandIn";
        /// <summary>
        /// There is only this one device, with a fixed name and ID, while the Windows fax service
        /// reports the fax devices actually installed on the machine.
        /// </summary>
        internal const int DeviceId = 1;

        /// <summary>フォルダーを調べる間隔（ミリ秒）</summary>
        private const int PollInterval = 500;

        /// <summary>FAX を置くフォルダー。環境変数 HIKARI_FAX_DIR、無ければ %AppData%\FaxStandIn</summary>
        internal static string Root
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("HIKARI_FAX_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FaxStandIn");
                }
                return dir;
            }
        }

        internal static string IncomingDir { get { return Path.Combine(Root, "Incoming"); } }
        internal static string InboxDir { get { return Path.Combine(Root, "Inbox"); } }
        internal static string SentItemsDir { get { return Path.Combine(Root, "SentItems"); } }
        internal static string QueueDir { get { return Path.Combine(Root, "Queue"); } }

        internal static void CreateFolders()
        {
            Directory.CreateDirectory(IncomingDir);
            Directory.CreateDirectory(InboxDir);
            Directory.CreateDirectory(SentItemsDir);
            Directory.CreateDirectory(QueueDir);
        }

        #region ID

        private static readonly object idLock = new object();
        private static long lastId;

        /// <summary>新しいメッセージ／ジョブ ID（16 桁の 16 進数）</summary>
        internal static string NewId()
        {
            lock (idLock)
            {
                long v = DateTime.UtcNow.Ticks;
                if (v <= lastId) v = lastId + 1;
                while (File.Exists(InfoPath(InboxDir, v.ToString("x16")))
                    || File.Exists(InfoPath(SentItemsDir, v.ToString("x16")))
                    || File.Exists(InfoPath(QueueDir, v.ToString("x16"))))
                {
                    v++;
                }
                lastId = v;
                return v.ToString("x16");
            }
        }

        /// <summary>呼び出し側から来た ID がファイル名として使えるか</summary>
        internal static bool IsValidId(string id)
        {
            return !string.IsNullOrEmpty(id) && Regex.IsMatch(id, "^[0-9A-Za-z]+$");
        }

        #endregion

        #region 情報ファイル（<ID>.info、1 行に 1 つの 名前=値）

        internal static string InfoPath(string folder, string id)
        {
            return Path.Combine(folder, id + ".info");
        }

        /// <summary>メッセージ／ジョブの情報を読む。無い（または文書ファイルが無い）ときは null</summary>
        internal static Dictionary<string, string> ReadInfo(string folder, string id)
        {
            string path = InfoPath(folder, id);
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path, Encoding.UTF8);
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            var info = new Dictionary<string, string>();
            foreach (string line in lines)
            {
                int eq = line.IndexOf('=');
                if (eq <= 0) continue;
                info[line.Substring(0, eq)] = Unescape(line.Substring(eq + 1));
            }
            string doc;
            if (!info.TryGetValue("Document", out doc) || !File.Exists(Path.Combine(folder, doc)))
            {
                return null;
            }
            return info;
        }

        /// <summary>情報を書く。別名で書いてから置き換えるので、読む側が書きかけを見ることはない</summary>
        internal static void WriteInfo(string folder, string id, Dictionary<string, string> info)
        {
            var sb = new StringBuilder();
            foreach (var kv in info)
            {
                sb.Append(kv.Key).Append('=').Append(Escape(kv.Value)).Append('\n');
            }
            string path = InfoPath(folder, id);
            string tmp = Path.Combine(folder, id + ".new");
            File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
            if (File.Exists(path))
            {
                File.Replace(tmp, path, null);
            }
            else
            {
                File.Move(tmp, path);
            }
        }

        /// <summary>メッセージ／ジョブの文書ファイルと情報ファイルを消す</summary>
        internal static void Delete(string folder, string id, Dictionary<string, string> info)
        {
            File.Delete(InfoPath(folder, id));
            string doc;
            if (info != null && info.TryGetValue("Document", out doc))
            {
                File.Delete(Path.Combine(folder, doc));
            }
        }

        private static string Escape(string s)
        {
            return (s ?? "").Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    i++;
                    sb.Append(s[i] == 'r' ? '\r' : s[i] == 'n' ? '\n' : s[i]);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        internal static string FormatDate(DateTime d)
        {
            return d.ToString("o", CultureInfo.InvariantCulture);
        }

        internal static DateTime ParseDate(string s)
        {
            return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        internal static string Get(Dictionary<string, string> info, string key)
        {
            string v;
            return info.TryGetValue(key, out v) ? v : "";
        }

        internal static int GetInt(Dictionary<string, string> info, string key)
        {
            int v;
            return int.TryParse(Get(info, key), out v) ? v : 0;
        }

        internal static FaxJobStatus JobStatus(Dictionary<string, string> info)
        {
            return new FaxJobStatus(
                (FAX_JOB_STATUS_ENUM)GetInt(info, "Status"),
                (FAX_JOB_EXTENDED_STATUS_ENUM)GetInt(info, "ExtendedStatusCode"),
                Get(info, "ExtendedStatus"));
        }

        #endregion

        #region ページ数

        /// <summary>文書のページ数。TIFF はページ（IFD）を数え、PDF はページオブジェクトを数え、それ以外は 1</summary>
        internal static int CountPages(string path)
        {
            try
            {
                byte[] b = File.ReadAllBytes(path);
                if (b.Length >= 8 && ((b[0] == 'I' && b[1] == 'I' && b[2] == 42 && b[3] == 0) || (b[0] == 'M' && b[1] == 'M' && b[2] == 0 && b[3] == 42)))
                {
                    bool le = b[0] == 'I';
                    int pages = 0;
                    long offset = ReadUInt(b, 4, 4, le);
                    var seen = new HashSet<long>();
                    while (offset > 0 && offset + 2 <= b.Length && seen.Add(offset))
                    {
                        pages++;
                        long entries = ReadUInt(b, (int)offset, 2, le);
                        long next = offset + 2 + entries * 12;
                        if (next + 4 > b.Length) break;
                        offset = ReadUInt(b, (int)next, 4, le);
                    }
                    return Math.Max(pages, 1);
                }
                if (b.Length >= 5 && b[0] == '%' && b[1] == 'P' && b[2] == 'D' && b[3] == 'F')
                {
                    string text = Encoding.GetEncoding("ISO-8859-1").GetString(b);
                    int pages = Regex.Matches(text, @"/Type\s*/Page(?![A-Za-z])").Count;
                    return Math.Max(pages, 1);
                }
            }
            catch (IOException)
            {
            }
            return 1;
        }

        private static long ReadUInt(byte[] b, int pos, int len, bool le)
        {
            long v = 0;
            for (int i = 0; i < len; i++)
            {
                v |= (long)b[pos + (le ? i : len - 1 - i)] << (8 * i);
            }
            return v;
        }

        #endregion

        #region イベントを受け取る FaxServer とフォルダーの見張り

        private static readonly object sync = new object();
        private static readonly List<FaxServer> listeners = new List<FaxServer>();
        private static HashSet<string> knownIncoming;
        private static HashSet<string> knownOutgoing;
        private static Dictionary<string, string> knownJobs;
        private static Timer timer;

        internal static void AddListener(FaxServer server)
        {
            lock (sync)
            {
                if (listeners.Contains(server)) return;
                if (listeners.Count == 0)
                {
                    // 今あるものは知っているものとし、これから後の変化だけを知らせる
                    knownIncoming = MessageIds(InboxDir);
                    knownOutgoing = MessageIds(SentItemsDir);
                    knownJobs = JobStates(null);
                    // Events come from scanning the folders every PollInterval milliseconds rather
                    // than being pushed by the service as in the Windows fax service, so they
                    // arrive up to that interval late, and a change made and undone between two
                    // scans raises no event at all.
                    timer = new Timer(OnTimer, null, PollInterval, PollInterval);
                }
                listeners.Add(server);
            }
        }

        internal static void RemoveListener(FaxServer server)
        {
            lock (sync)
            {
                if (listeners.Remove(server) && listeners.Count == 0)
                {
                    StopTimer();
                }
            }
        }

        private static void StopTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private static void OnTimer(object state)
        {
            // 前回の見張りがまだ終わっていなければ今回は見送る
            if (!Monitor.TryEnter(sync)) return;
            try
            {
                ScanLocked();
            }
            catch (Exception)
            {
                // 見張りのスレッドを落とさない。次の回にまた調べる
            }
            finally
            {
                Monitor.Exit(sync);
            }
        }

        /// <summary>フォルダーを調べ、前回からの変化をイベントとして知らせる</summary>
        internal static void Scan()
        {
            lock (sync)
            {
                ScanLocked();
            }
        }

        private static void ScanLocked()
        {
            if (listeners.Count == 0) return;

            if (!Directory.Exists(Root))
            {
                // FAX のフォルダーが無くなった = FAX サービスが終わった
                foreach (FaxServer s in listeners) s.Notify(FaxEvent.ServerShutDown, null, null);
                listeners.Clear();
                StopTimer();
                return;
            }

            PickUpIncoming();

            var jobInfos = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> jobs = JobStates(jobInfos);
            foreach (var kv in jobs)
            {
                string old;
                if (!knownJobs.TryGetValue(kv.Key, out old))
                {
                    Publish(FaxEvent.OutgoingJobAdded, kv.Key, null);
                }
                else if (old != kv.Value)
                {
                    Publish(FaxEvent.OutgoingJobChanged, kv.Key, JobStatus(jobInfos[kv.Key]));
                }
            }
            foreach (string id in knownJobs.Keys)
            {
                if (!jobs.ContainsKey(id)) Publish(FaxEvent.OutgoingJobRemoved, id, null);
            }
            knownJobs = jobs;

            knownIncoming = DiffMessages(InboxDir, knownIncoming, FaxEvent.IncomingMessageAdded, FaxEvent.IncomingMessageRemoved);
            knownOutgoing = DiffMessages(SentItemsDir, knownOutgoing, FaxEvent.OutgoingMessageAdded, FaxEvent.OutgoingMessageRemoved);
        }

        private static void Publish(FaxEvent e, string id, FaxJobStatus status)
        {
            foreach (FaxServer s in listeners) s.Notify(e, id, status);
        }

        private static HashSet<string> DiffMessages(string folder, HashSet<string> known, FaxEvent added, FaxEvent removed)
        {
            HashSet<string> now = MessageIds(folder);
            foreach (string id in now)
            {
                if (!known.Contains(id)) Publish(added, id, null);
            }
            foreach (string id in known)
            {
                if (!now.Contains(id)) Publish(removed, id, null);
            }
            return now;
        }

        /// <summary>フォルダーにあるメッセージの ID（情報ファイルと文書ファイルの両方があるもの）</summary>
        private static HashSet<string> MessageIds(string folder)
        {
            var ids = new HashSet<string>();
            if (!Directory.Exists(folder)) return ids;
            foreach (string f in Directory.GetFiles(folder, "*.info"))
            {
                string id = Path.GetFileNameWithoutExtension(f);
                if (ReadInfo(folder, id) != null) ids.Add(id);
            }
            return ids;
        }

        /// <summary>送信キューのジョブごとの状態（状態と拡張状態）</summary>
        private static Dictionary<string, string> JobStates(Dictionary<string, Dictionary<string, string>> infos)
        {
            var states = new Dictionary<string, string>();
            if (!Directory.Exists(QueueDir)) return states;
            foreach (string f in Directory.GetFiles(QueueDir, "*.info"))
            {
                string id = Path.GetFileNameWithoutExtension(f);
                Dictionary<string, string> info = ReadInfo(QueueDir, id);
                if (info == null) continue;
                states[id] = Get(info, "Status") + "|" + Get(info, "ExtendedStatusCode");
                if (infos != null) infos[id] = info;
            }
            return states;
        }

        /// <summary>
        /// Incoming に置かれたファイルを受信 FAX として Inbox に移す。発信者番号はファイル名（拡張子なし）の
        /// 最初の "_" より前。書き込み中で開けないファイルは次の回に回す。
        /// </summary>
        private static void PickUpIncoming()
        {
            if (!Directory.Exists(IncomingDir)) return;
            foreach (string f in Directory.GetFiles(IncomingDir))
            {
                string name = Path.GetFileName(f);
                if (name.StartsWith(".")) continue;
                try
                {
                    using (new FileStream(f, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                    }
                }
                catch (IOException)
                {
                    continue;
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }

                string id = NewId();
                string doc = id + Path.GetExtension(name);
                string docPath = Path.Combine(InboxDir, doc);
                try
                {
                    File.Move(f, docPath);
                }
                catch (IOException)
                {
                    continue;   // ほかのプロセスが先に受け取った
                }

                string stem = Path.GetFileNameWithoutExtension(name);
                int us = stem.IndexOf('_');
                var info = new Dictionary<string, string>();
                info["Id"] = id;
                info["Document"] = doc;
                // The caller ID comes from the dropped file's name, whereas the Windows fax
                // service takes it from the incoming call itself.
                info["CallerId"] = us >= 0 ? stem.Substring(0, us) : stem;
                info["Pages"] = CountPages(docPath).ToString();
                info["Size"] = new FileInfo(docPath).Length.ToString();
                info["DeviceName"] = DeviceName;
                // 受信はファイルを受け取った時点（開始と終了は同じ時刻）
                string now = FormatDate(DateTime.Now);
                info["TransmissionStart"] = now;
                info["TransmissionEnd"] = now;
                WriteInfo(InboxDir, id, info);
            }
        }

        #endregion

        #region 送信ジョブを進める

        private static readonly object deviceLock = new object();

        /// <summary>送信ジョブを別スレッドで進める</summary>
        internal static void StartJob(string id)
        {
            var t = new Thread(() => RunJob(id));
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// 待機 → ダイヤル → 送信 → 完了 と進め、完了したら SentItems に送信済みメッセージ（ID はジョブと同じ）を作り、
        /// ジョブを送信キューから消す。宛先の番号に数字が 1 つも無いときはダイヤルできず、失敗（fjesBAD_ADDRESS）として
        /// キューに残る。ジョブのファイルが途中で消されたら（取り消し）そこでやめる。
        /// </summary>
        private static void RunJob(string id)
        {
            try
            {
                Dictionary<string, string> info = ReadInfo(QueueDir, id);
                if (info == null) return;

                // Only a specific-time schedule makes the job wait here; a discount-period
                // schedule is sent at once, unlike the Windows fax service, which holds such jobs
                // until the configured discount period.
                if ((FAX_SCHEDULE_TYPE_ENUM)GetInt(info, "ScheduleType") == FAX_SCHEDULE_TYPE_ENUM.fstSPECIFIC_TIME)
                {
                    DateTime at = ParseDate(Get(info, "ScheduleTime"));
                    while (DateTime.Now < at)
                    {
                        Thread.Sleep(1000);
                        if (ReadInfo(QueueDir, id) == null) return;
                    }
                }
                Thread.Sleep(1000);

                // デバイスは 1 台なので、送信は 1 件ずつ
                lock (deviceLock)
                {
                    // Jobs take the single device in whatever order their threads get the lock,
                    // and the Priority value is never read, whereas the Windows fax service sends
                    // higher-priority jobs first.
                    info = SetJobState(id, FAX_JOB_STATUS_ENUM.fjsINPROGRESS, FAX_JOB_EXTENDED_STATUS_ENUM.fjesDIALING, "TransmissionStart");
                    if (info == null) return;
                    Thread.Sleep(1000);

                    // The call fails only when the number holds no digit, and then at once with no
                    // retry, while the Windows fax service retries failed calls and can report
                    // busy lines or no answer, which never occur here.
                    if (!Regex.IsMatch(Get(info, "RecipientFaxNumber"), "[0-9]"))
                    {
                        SetJobState(id, FAX_JOB_STATUS_ENUM.fjsFAILED, FAX_JOB_EXTENDED_STATUS_ENUM.fjesBAD_ADDRESS, "TransmissionEnd");
                        return;
                    }

                    info = SetJobState(id, FAX_JOB_STATUS_ENUM.fjsINPROGRESS, FAX_JOB_EXTENDED_STATUS_ENUM.fjesTRANSMITTING, null);
                    if (info == null) return;
                    // Transmission is imitated with fixed waits only: one second before dialing,
                    // one while dialing and one per page, counting at least one page, so a
                    // three-page job spends five seconds before completing.
                    Thread.Sleep(1000 * Math.Max(GetInt(info, "Pages"), 1));

                    info = SetJobState(id, FAX_JOB_STATUS_ENUM.fjsCOMPLETED, FAX_JOB_EXTENDED_STATUS_ENUM.fjesCALL_COMPLETED, "TransmissionEnd");
                    if (info == null) return;
                }

                // 送信済みアイテムへ
                string doc = Get(info, "Document");
                File.Copy(Path.Combine(QueueDir, doc), Path.Combine(SentItemsDir, doc), true);
                WriteInfo(SentItemsDir, id, info);
                Scan();

                Delete(QueueDir, id, info);
                Scan();
            }
            catch (Exception)
            {
                // FAX サービスの中の失敗は呼び出し側に届かない。ジョブはキューに残る
            }
        }

        /// <summary>ジョブの状態を書き換えて知らせる。timeKey があればその時刻を今にする。ジョブが無ければ null</summary>
        private static Dictionary<string, string> SetJobState(string id, FAX_JOB_STATUS_ENUM status, FAX_JOB_EXTENDED_STATUS_ENUM ext, string timeKey)
        {
            Dictionary<string, string> info = ReadInfo(QueueDir, id);
            if (info == null) return null;
            info["Status"] = ((int)status).ToString();
            info["ExtendedStatusCode"] = ((int)ext).ToString();
            if (timeKey != null) info[timeKey] = FormatDate(DateTime.Now);
            WriteInfo(QueueDir, id, info);
            Scan();
            return info;
        }

        #endregion
    }
}
