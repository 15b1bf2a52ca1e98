// スタンドイン（stand-in）: Windows FAX サービスの COM API「FAXCOMEx 1.0 Type Library」(FAXCOMEXLib) の代わり。
// Windows の FAX サービスはここでは動かないため、FAX をフォルダーに置く 1 台の FAX デバイスとしてふるまう。
// 呼び出し側が使うメンバーだけを持つ。
//
// フォルダー: 環境変数 HIKARI_FAX_DIR、無ければ <ApplicationData>/FaxStandIn（Mono では ~/.config/FaxStandIn）。
//   Incoming/   ここに置いたファイルが受信 FAX になる。発信者番号はファイル名（拡張子なし）の最初の "_" より前
//               （例: 0312345678_a.tif → 0312345678）。
//   Inbox/      受信済み（受信アーカイブ）。<ID>.<拡張子> が文書、<ID>.info がその情報。
//   SentItems/  送信済み（送信アーカイブ）。同じ形。
//   Queue/      送信キューのジョブ。同じ形（状態も <ID>.info に持つ）。
// ListenToServerEvents の後、フォルダーを 500 ミリ秒ごとに調べ、Incoming のファイルを Inbox に移して
// OnIncomingMessageAdded を出す。Inbox / SentItems から消されたメッセージは …MessageRemoved を出す。
// ConnectedSubmit は宛先ごとにジョブを Queue に作り（OnOutgoingJobAdded）、少し後に別スレッドで
// ダイヤル・送信・完了と進めて（OnOutgoingJobChanged）、SentItems にメッセージを作り（OnOutgoingMessageAdded）、
// ジョブを消す（OnOutgoingJobRemoved）。ジョブは投入したプロセスが進める。
// イベントは ListenToServerEvents で頼まれた種類だけ、受け取った順に別スレッドで出す。
// FAX のフォルダーそのものが消えたら FAX サービスが終わったものとして OnServerShutDown を出す。
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace FAXCOMEXLib
{
    public delegate void IFaxServerNotify2_OnIncomingMessageAddedEventHandler(FaxServer pFaxServer, string bstrMessageId);
    public delegate void IFaxServerNotify2_OnIncomingMessageRemovedEventHandler(FaxServer pFaxServer, string bstrMessageId);
    public delegate void IFaxServerNotify2_OnOutgoingMessageAddedEventHandler(FaxServer pFaxServer, string bstrMessageId);
    public delegate void IFaxServerNotify2_OnOutgoingMessageRemovedEventHandler(FaxServer pFaxServer, string bstrMessageId);
    public delegate void IFaxServerNotify2_OnOutgoingJobAddedEventHandler(FaxServer pFaxServer, string bstrJobId);
    public delegate void IFaxServerNotify2_OnOutgoingJobRemovedEventHandler(FaxServer pFaxServer, string bstrJobId);
    public delegate void IFaxServerNotify2_OnOutgoingJobChangedEventHandler(FaxServer pFaxServer, string bstrJobId, FaxJobStatus pJobStatus);
    public delegate void IFaxServerNotify2_OnServerShutDownEventHandler(FaxServer pFaxServer);

    public class FaxServer
    {
        private volatile bool connected;
        private volatile FAX_SERVER_EVENTS_TYPE_ENUM eventTypes = FAX_SERVER_EVENTS_TYPE_ENUM.fsetNONE;
        private readonly Queue<Action> pending = new Queue<Action>();
        private bool draining;
        private readonly FaxFolders folders;

        public event IFaxServerNotify2_OnIncomingMessageAddedEventHandler OnIncomingMessageAdded;
        public event IFaxServerNotify2_OnIncomingMessageRemovedEventHandler OnIncomingMessageRemoved;
        public event IFaxServerNotify2_OnOutgoingMessageAddedEventHandler OnOutgoingMessageAdded;
        public event IFaxServerNotify2_OnOutgoingMessageRemovedEventHandler OnOutgoingMessageRemoved;
        public event IFaxServerNotify2_OnOutgoingJobAddedEventHandler OnOutgoingJobAdded;
        public event IFaxServerNotify2_OnOutgoingJobRemovedEventHandler OnOutgoingJobRemoved;
        public event IFaxServerNotify2_OnOutgoingJobChangedEventHandler OnOutgoingJobChanged;
        public event IFaxServerNotify2_OnServerShutDownEventHandler OnServerShutDown;

        public FaxServer()
        {
            folders = new FaxFolders(this);
        }

        public FaxFolders Folders
        {
            get { return folders; }
        }

        /// <summary>FAX サーバーに接続する。"" はこのコンピューター。ほかのコンピューターには接続できない</summary>
        public void Connect(string bstrServerName)
        {
            // FAXCOMEXLib's Connect also accepts the name of another computer running the fax
            // service.
            if (!string.IsNullOrEmpty(bstrServerName)
                && bstrServerName != "."
                && !string.Equals(bstrServerName, "localhost", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(bstrServerName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
            {
                throw new COMException("FAX サーバー " + bstrServerName + " に接続できません。このコンピューターの FAX だけを扱えます。");
            }
            FaxStore.CreateFolders();
            connected = true;
        }

        public void Disconnect()
        {
            FaxStore.RemoveListener(this);
            eventTypes = FAX_SERVER_EVENTS_TYPE_ENUM.fsetNONE;
            connected = false;
            lock (pending)
            {
                pending.Clear();
            }
        }

        /// <summary>受け取るイベントの種類を決める。fsetNONE で受け取りをやめる</summary>
        public void ListenToServerEvents(FAX_SERVER_EVENTS_TYPE_ENUM eEventTypes)
        {
            CheckConnected();
            eventTypes = eEventTypes;
            if (eEventTypes == FAX_SERVER_EVENTS_TYPE_ENUM.fsetNONE)
            {
                FaxStore.RemoveListener(this);
            }
            else
            {
                FaxStore.AddListener(this);
            }
        }

        internal void CheckConnected()
        {
            if (!connected)
            {
                throw new COMException("FAX サーバーに接続していません。");
            }
        }

        /// <summary>頼まれた種類のイベントなら、受け取った順に別スレッドで出す</summary>
        internal void Notify(FaxEvent e, string id, FaxJobStatus status)
        {
            FAX_SERVER_EVENTS_TYPE_ENUM kind;
            switch (e)
            {
                case FaxEvent.IncomingMessageAdded:
                case FaxEvent.IncomingMessageRemoved:
                    kind = FAX_SERVER_EVENTS_TYPE_ENUM.fsetIN_ARCHIVE;
                    break;
                case FaxEvent.OutgoingMessageAdded:
                case FaxEvent.OutgoingMessageRemoved:
                    kind = FAX_SERVER_EVENTS_TYPE_ENUM.fsetOUT_ARCHIVE;
                    break;
                case FaxEvent.ServerShutDown:
                    kind = FAX_SERVER_EVENTS_TYPE_ENUM.fsetFXSSVC_ENDED;
                    break;
                default:
                    kind = FAX_SERVER_EVENTS_TYPE_ENUM.fsetOUT_QUEUE;
                    break;
            }
            // Only IN_ARCHIVE, OUT_ARCHIVE, OUT_QUEUE and FXSSVC_ENDED can pass, as no other
            // events exist in this stub. FAXCOMEXLib also raises incoming-job, configuration,
            // activity, queue-state, device-status and incoming-call events under the other flags.
            if ((eventTypes & kind) == 0) return;

            lock (pending)
            {
                pending.Enqueue(() => Raise(e, id, status));
                if (draining) return;
                draining = true;
            }
            ThreadPool.QueueUserWorkItem(_ => Drain());
        }

        private void Drain()
        {
            while (true)
            {
                Action a;
                lock (pending)
                {
                    if (pending.Count == 0)
                    {
                        draining = false;
                        return;
                    }
                    a = pending.Dequeue();
                }
                try
                {
                    a();
                }
                catch (Exception)
                {
                    // 受け取った側の例外は FAX サービスには関係しない
                }
            }
        }

        private void Raise(FaxEvent e, string id, FaxJobStatus status)
        {
            switch (e)
            {
                case FaxEvent.IncomingMessageAdded:
                    if (OnIncomingMessageAdded != null) OnIncomingMessageAdded(this, id);
                    break;
                case FaxEvent.IncomingMessageRemoved:
                    if (OnIncomingMessageRemoved != null) OnIncomingMessageRemoved(this, id);
                    break;
                case FaxEvent.OutgoingMessageAdded:
                    if (OnOutgoingMessageAdded != null) OnOutgoingMessageAdded(this, id);
                    break;
                case FaxEvent.OutgoingMessageRemoved:
                    if (OnOutgoingMessageRemoved != null) OnOutgoingMessageRemoved(this, id);
                    break;
                case FaxEvent.OutgoingJobAdded:
                    if (OnOutgoingJobAdded != null) OnOutgoingJobAdded(this, id);
                    break;
                case FaxEvent.OutgoingJobRemoved:
                    if (OnOutgoingJobRemoved != null) OnOutgoingJobRemoved(this, id);
                    break;
                case FaxEvent.OutgoingJobChanged:
                    if (OnOutgoingJobChanged != null) OnOutgoingJobChanged(this, id, status);
                    break;
                case FaxEvent.ServerShutDown:
                    connected = false;
                    if (OnServerShutDown != null) OnServerShutDown(this);
                    break;
            }
        }
    }

    /// <summary>FAX サーバーのフォルダー（受信アーカイブ、送信アーカイブ、送信キュー）</summary>
    public class FaxFolders
    {
        private readonly FaxIncomingArchive incomingArchive;
        private readonly FaxOutgoingArchive outgoingArchive;
        private readonly FaxOutgoingQueue outgoingQueue;

        internal FaxFolders(FaxServer server)
        {
            incomingArchive = new FaxIncomingArchive(server);
            outgoingArchive = new FaxOutgoingArchive(server);
            outgoingQueue = new FaxOutgoingQueue(server);
        }

        /// <summary>
        /// FAXCOMEXLib's FaxFolders also has IncomingQueue, which this stub lacks.
        /// </summary>
        public FaxIncomingArchive IncomingArchive { get { return incomingArchive; } }
        public FaxOutgoingArchive OutgoingArchive { get { return outgoingArchive; } }
        public FaxOutgoingQueue OutgoingQueue { get { return outgoingQueue; } }

        /// <summary>ID のメッセージ／ジョブの情報。無ければ COM と同じく例外</summary>
        internal static Dictionary<string, string> Find(FaxServer server, string folder, string id)
        {
            server.CheckConnected();
            Dictionary<string, string> info = FaxStore.IsValidId(id) ? FaxStore.ReadInfo(folder, id) : null;
            if (info == null)
            {
                throw new COMException("指定された ID " + id + " は見つかりません。", unchecked((int)0x80070002));
            }
            return info;
        }
    }

    /// <summary>受信アーカイブ（Inbox）</summary>
    public class FaxIncomingArchive
    {
        private readonly FaxServer server;

        internal FaxIncomingArchive(FaxServer server)
        {
            this.server = server;
        }

        public IFaxIncomingMessage GetMessage(string bstrMessageId)
        {
            return new FaxIncomingMessage(FaxStore.InboxDir, FaxFolders.Find(server, FaxStore.InboxDir, bstrMessageId));
        }
    }

    /// <summary>送信アーカイブ（SentItems）</summary>
    public class FaxOutgoingArchive
    {
        private readonly FaxServer server;

        internal FaxOutgoingArchive(FaxServer server)
        {
            this.server = server;
        }

        public IFaxOutgoingMessage GetMessage(string bstrMessageId)
        {
            return new FaxOutgoingMessage(FaxStore.SentItemsDir, FaxFolders.Find(server, FaxStore.SentItemsDir, bstrMessageId));
        }
    }

    /// <summary>送信キュー（Queue）</summary>
    public class FaxOutgoingQueue
    {
        private readonly FaxServer server;

        internal FaxOutgoingQueue(FaxServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// 本物は送信キューの設定をサーバーから読み直す。ここのキューには設定が無く、GetJob は毎回フォルダーを
        /// 読むので、接続を確かめるほかにすることはない。
        /// </summary>
        public void Refresh()
        {
            server.CheckConnected();
        }

        public IFaxOutgoingJob GetJob(string bstrJobId)
        {
            return new FaxOutgoingJob(FaxStore.QueueDir, FaxFolders.Find(server, FaxStore.QueueDir, bstrJobId));
        }
    }
}
