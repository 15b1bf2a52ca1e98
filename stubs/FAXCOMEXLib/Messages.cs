// スタンドイン（stand-in）: Windows FAX サービスの COM API「FAXCOMEx 1.0 Type Library」(FAXCOMEXLib) の代わり。
// このファイルは受信メッセージ、送信メッセージ、送信ジョブ、ジョブの状態。どれも GetMessage / GetJob の時点の
// フォルダーの情報を持ち、CopyTiff はフォルダーにある文書ファイルをそのままコピーする。全体は FaxServer.cs の先頭を参照。
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace FAXCOMEXLib
{
    public interface IFaxIncomingMessage
    {
        string Id { get; }
        string CallerId { get; }
        int Pages { get; }
        int Size { get; }
        string DeviceName { get; }
        DateTime TransmissionStart { get; }
        DateTime TransmissionEnd { get; }
        void CopyTiff(string bstrTiffPath);
    }

    public interface IFaxOutgoingMessage
    {
        string Id { get; }
        string Subject { get; }
        FaxSender Sender { get; }
        FaxRecipient Recipient { get; }
        int Pages { get; }
        int Size { get; }
        string DeviceName { get; }
        DateTime TransmissionStart { get; }
        DateTime TransmissionEnd { get; }
        void CopyTiff(string bstrTiffPath);
    }

    /// <summary>
    /// Unlike the library's IFaxOutgoingJob, this interface has no Cancel, Pause, Resume, Restart
    /// or Refresh, so a job object keeps the values read when it was fetched.
    /// </summary>
    public interface IFaxOutgoingJob
    {
        string Id { get; }
        string Subject { get; }
        string DocumentName { get; }
        FaxSender Sender { get; }
        FaxRecipient Recipient { get; }
        int Pages { get; }
        int Size { get; }
        int DeviceId { get; }
        FAX_PRIORITY_TYPE_ENUM Priority { get; }
        FAX_JOB_STATUS_ENUM Status { get; }
        FAX_JOB_EXTENDED_STATUS_ENUM ExtendedStatusCode { get; }
        string ExtendedStatus { get; }
        DateTime SubmissionTime { get; }
        DateTime TransmissionStart { get; }
        DateTime TransmissionEnd { get; }
        void CopyTiff(string bstrTiffPath);
    }

    /// <summary>OnOutgoingJobChanged で渡るジョブの状態</summary>
    public class FaxJobStatus
    {
        /// <summary>
        /// Only the status, the extended status code and the extended status text are carried here,
        /// whereas the library's FaxJobStatus also reports pages, current page, retries, device,
        /// transmission times and more.
        /// </summary>
        private readonly FAX_JOB_STATUS_ENUM status;
        private readonly FAX_JOB_EXTENDED_STATUS_ENUM extendedStatusCode;
        private readonly string extendedStatus;

        internal FaxJobStatus(FAX_JOB_STATUS_ENUM status, FAX_JOB_EXTENDED_STATUS_ENUM extendedStatusCode, string extendedStatus)
        {
            this.status = status;
            this.extendedStatusCode = extendedStatusCode;
            this.extendedStatus = extendedStatus;
        }

        public FAX_JOB_STATUS_ENUM Status { get { return status; } }
        public FAX_JOB_EXTENDED_STATUS_ENUM ExtendedStatusCode { get { return extendedStatusCode; } }

        /// <summary>FAX デバイス独自の状態の説明。このデバイスは独自の状態を持たないので空</summary>
        public string ExtendedStatus { get { return extendedStatus; } }
    }

    /// <summary>フォルダーの 1 件（文書ファイルと情報）</summary>
    internal abstract class FaxStoredItem
    {
        protected readonly string folder;
        protected readonly Dictionary<string, string> info;

        protected FaxStoredItem(string folder, Dictionary<string, string> info)
        {
            this.folder = folder;
            this.info = info;
        }

        public string Id { get { return FaxStore.Get(info, "Id"); } }
        public int Pages { get { return FaxStore.GetInt(info, "Pages"); } }
        public int Size { get { return FaxStore.GetInt(info, "Size"); } }

        public DateTime TransmissionStart { get { return Time("TransmissionStart"); } }
        public DateTime TransmissionEnd { get { return Time("TransmissionEnd"); } }

        /// <summary>時刻。まだ決まっていない（送信前の）ときは例外</summary>
        protected DateTime Time(string key)
        {
            string v = FaxStore.Get(info, key);
            if (v == "")
            {
                throw new COMException("この時刻はまだありません。");
            }
            return FaxStore.ParseDate(v);
        }

        protected FaxSender SenderFromInfo()
        {
            var s = new FaxSender();
            s.Name = FaxStore.Get(info, "SenderName");
            s.Company = FaxStore.Get(info, "SenderCompany");
            s.StreetAddress = FaxStore.Get(info, "SenderStreetAddress");
            s.FaxNumber = FaxStore.Get(info, "SenderFaxNumber");
            s.Email = FaxStore.Get(info, "SenderEmail");
            s.Title = FaxStore.Get(info, "SenderTitle");
            s.Department = FaxStore.Get(info, "SenderDepartment");
            s.OfficeLocation = FaxStore.Get(info, "SenderOfficeLocation");
            s.HomePhone = FaxStore.Get(info, "SenderHomePhone");
            s.OfficePhone = FaxStore.Get(info, "SenderOfficePhone");
            return s;
        }

        protected FaxRecipient RecipientFromInfo()
        {
            return new FaxRecipient(FaxStore.Get(info, "RecipientFaxNumber"), FaxStore.Get(info, "RecipientName"));
        }

        /// <summary>文書ファイルを指定のパスにコピーする（あれば上書き）</summary>
        public void CopyTiff(string bstrTiffPath)
        {
            // The stored document is copied unchanged whatever its format, so a PDF or other file
            // placed in the folders comes out as is, while the library's CopyTiff always writes a
            // TIFF image.
            string src = Path.Combine(folder, FaxStore.Get(info, "Document"));
            if (!File.Exists(src))
            {
                throw new COMException("FAX の文書ファイルがありません: " + src, unchecked((int)0x80070002));
            }
            File.Copy(src, bstrTiffPath, true);
        }
    }

    internal class FaxIncomingMessage : FaxStoredItem, IFaxIncomingMessage
    {
        internal FaxIncomingMessage(string folder, Dictionary<string, string> info) : base(folder, info)
        {
        }

        public string CallerId { get { return FaxStore.Get(info, "CallerId"); } }
        public string DeviceName { get { return FaxStore.Get(info, "DeviceName"); } }
    }

    internal class FaxOutgoingMessage : FaxStoredItem, IFaxOutgoingMessage
    {
        internal FaxOutgoingMessage(string folder, Dictionary<string, string> info) : base(folder, info)
        {
        }

        public string Subject { get { return FaxStore.Get(info, "Subject"); } }
        public FaxSender Sender { get { return SenderFromInfo(); } }
        public FaxRecipient Recipient { get { return RecipientFromInfo(); } }
        public string DeviceName { get { return FaxStore.Get(info, "DeviceName"); } }
    }

    internal class FaxOutgoingJob : FaxStoredItem, IFaxOutgoingJob
    {
        internal FaxOutgoingJob(string folder, Dictionary<string, string> info) : base(folder, info)
        {
        }

        public string Subject { get { return FaxStore.Get(info, "Subject"); } }
        public string DocumentName { get { return FaxStore.Get(info, "DocumentName"); } }
        public FaxSender Sender { get { return SenderFromInfo(); } }
        public FaxRecipient Recipient { get { return RecipientFromInfo(); } }
        public int DeviceId { get { return FaxStore.GetInt(info, "DeviceId"); } }
        public FAX_PRIORITY_TYPE_ENUM Priority { get { return (FAX_PRIORITY_TYPE_ENUM)FaxStore.GetInt(info, "Priority"); } }
        public FAX_JOB_STATUS_ENUM Status { get { return (FAX_JOB_STATUS_ENUM)FaxStore.GetInt(info, "Status"); } }
        public FAX_JOB_EXTENDED_STATUS_ENUM ExtendedStatusCode { get { return (FAX_JOB_EXTENDED_STATUS_ENUM)FaxStore.GetInt(info, "ExtendedStatusCode"); } }
        public string ExtendedStatus { get { return FaxStore.Get(info, "ExtendedStatus"); } }
        public DateTime SubmissionTime { get { return Time("SubmissionTime"); } }
    }
}
