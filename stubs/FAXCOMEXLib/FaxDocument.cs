// スタンドイン（stand-in）: Windows FAX サービスの COM API「FAXCOMEx 1.0 Type Library」(FAXCOMEXLib) の代わり。
// このファイルは送信する FAX（FaxDocument）と差出人・宛先。ConnectedSubmit は宛先ごとにジョブを送信キューの
// フォルダーに作り、文書ファイル（Body）をコピーして、ジョブを進め始める。全体は FaxServer.cs の先頭を参照。
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace FAXCOMEXLib
{
    /// <summary>差出人</summary>
    public class FaxSender
    {
        /// <summary>
        /// FAXCOMEXLib's FaxSender also has members such as City, ZipCode, TSID, BillingCode,
        /// LoadDefaultSender and SaveDefaultSender, which this stub lacks.
        /// </summary>
        public string Name { get; set; }
        public string Company { get; set; }
        public string StreetAddress { get; set; }
        public string FaxNumber { get; set; }
        public string Email { get; set; }
        public string Title { get; set; }
        public string Department { get; set; }
        public string OfficeLocation { get; set; }
        public string HomePhone { get; set; }
        public string OfficePhone { get; set; }
    }

    /// <summary>宛先</summary>
    public class FaxRecipient
    {
        internal FaxRecipient(string faxNumber, string name)
        {
            FaxNumber = faxNumber;
            Name = name;
        }

        public string FaxNumber { get; set; }
        public string Name { get; set; }
    }

    /// <summary>宛先の一覧</summary>
    public class FaxRecipients
    {
        internal readonly List<FaxRecipient> list = new List<FaxRecipient>();

        public FaxRecipient Add(string bstrFaxNumber, string bstrRecipientName = "")
        {
            var r = new FaxRecipient(bstrFaxNumber, bstrRecipientName);
            list.Add(r);
            return r;
        }
    }

    /// <summary>送信する FAX</summary>
    public class FaxDocument
    {
        private readonly FaxSender sender = new FaxSender();
        private readonly FaxRecipients recipients = new FaxRecipients();

        public FAX_PRIORITY_TYPE_ENUM Priority { get; set; }
        public FaxSender Sender { get { return sender; } }
        public FaxRecipients Recipients { get { return recipients; } }
        public FAX_RECEIPT_TYPE_ENUM ReceiptType { get; set; }
        public bool AttachFaxToReceipt { get; set; }

        /// <summary>送る文書ファイルのパス</summary>
        public string Body { get; set; }
        public string Subject { get; set; }
        public string DocumentName { get; set; }
        public FAX_SCHEDULE_TYPE_ENUM ScheduleType { get; set; }
        public DateTime ScheduleTime { get; set; }
        public FAX_COVERPAGE_TYPE_ENUM CoverPageType { get; set; }
        public string CoverPage { get; set; }
        public string Note { get; set; }

        /// <summary>
        /// 接続中の FAX サーバーに送る。宛先ごとに 1 つのジョブを作り、ジョブ ID の配列（string[]）を返す。
        /// 文書も表紙も無いとき、文書ファイルやローカルの表紙ファイルが無いときは例外。
        /// 文書が無く表紙だけのときは、表紙の項目を書いたテキストをジョブの文書にする。
        /// </summary>
        public object ConnectedSubmit(FaxServer pFaxServer)
        {
            if (pFaxServer == null)
            {
                throw new ArgumentNullException("pFaxServer");
            }
            pFaxServer.CheckConnected();

            if (recipients.list.Count == 0)
            {
                throw new COMException("宛先がありません。");
            }
            bool hasBody = !string.IsNullOrEmpty(Body);
            bool hasCover = CoverPageType != FAX_COVERPAGE_TYPE_ENUM.fcptNONE;
            if (hasBody && !File.Exists(Body))
            {
                // This stub throws FileNotFoundException for a missing file; through COM interop
                // FAXCOMEXLib reports its failures as COMException.
                throw new FileNotFoundException("送る文書ファイルがありません。", Body);
            }
            if (!hasBody && !hasCover)
            {
                throw new COMException("送る文書も表紙もありません。");
            }
            if (CoverPageType == FAX_COVERPAGE_TYPE_ENUM.fcptLOCAL && !File.Exists(CoverPage))
            {
                throw new FileNotFoundException("表紙ファイルがありません。", CoverPage);
            }

            DateTime submitted = DateTime.Now;
            var ids = new List<string>();
            foreach (FaxRecipient r in recipients.list)
            {
                string id = FaxStore.NewId();
                string doc;
                int pages;
                if (hasBody)
                {
                    doc = id + Path.GetExtension(Body);
                    // The file is copied as it is; the Windows fax service instead renders the
                    // document to a fax image through the application registered for its file
                    // type.
                    File.Copy(Body, Path.Combine(FaxStore.QueueDir, doc));
                    pages = FaxStore.CountPages(Body) + (hasCover ? 1 : 0);
                }
                else
                {
                    doc = id + ".txt";
                    File.WriteAllText(Path.Combine(FaxStore.QueueDir, doc), CoverText(r), new UTF8Encoding(false));
                    pages = 1;
                }

                var info = new Dictionary<string, string>();
                info["Id"] = id;
                info["Document"] = doc;
                info["Pages"] = pages.ToString();
                info["Size"] = new FileInfo(Path.Combine(FaxStore.QueueDir, doc)).Length.ToString();
                info["DeviceId"] = FaxStore.DeviceId.ToString();
                info["DeviceName"] = FaxStore.DeviceName;
                info["Status"] = ((int)FAX_JOB_STATUS_ENUM.fjsPENDING).ToString();
                info["ExtendedStatusCode"] = ((int)FAX_JOB_EXTENDED_STATUS_ENUM.fjesNONE).ToString();
                info["ExtendedStatus"] = "";
                info["Priority"] = ((int)Priority).ToString();
                info["SubmissionTime"] = FaxStore.FormatDate(submitted);
                info["ScheduleType"] = ((int)ScheduleType).ToString();
                info["ScheduleTime"] = FaxStore.FormatDate(ScheduleTime);
                info["Subject"] = Subject;
                info["DocumentName"] = DocumentName;
                info["CoverPageType"] = ((int)CoverPageType).ToString();
                info["CoverPage"] = CoverPage;
                info["Note"] = Note;
                info["ReceiptType"] = ((int)ReceiptType).ToString();
                info["AttachFaxToReceipt"] = AttachFaxToReceipt.ToString();
                info["SenderName"] = sender.Name;
                info["SenderCompany"] = sender.Company;
                info["SenderStreetAddress"] = sender.StreetAddress;
                info["SenderFaxNumber"] = sender.FaxNumber;
                info["SenderEmail"] = sender.Email;
                info["SenderTitle"] = sender.Title;
                info["SenderDepartment"] = sender.Department;
                info["SenderOfficeLocation"] = sender.OfficeLocation;
                info["SenderHomePhone"] = sender.HomePhone;
                info["SenderOfficePhone"] = sender.OfficePhone;
                info["RecipientFaxNumber"] = r.FaxNumber;
                info["RecipientName"] = r.Name;
                FaxStore.WriteInfo(FaxStore.QueueDir, id, info);
                ids.Add(id);
            }

            FaxStore.Scan();
            foreach (string id in ids)
            {
                FaxStore.StartJob(id);
            }
            return ids.ToArray();
        }

        /// <summary>表紙だけの FAX の文書（表紙の項目）</summary>
        private string CoverText(FaxRecipient r)
        {
            var sb = new StringBuilder();
            sb.AppendLine("FAX 送信票（" + CoverPage + "）");
            sb.AppendLine("宛先: " + r.Name + "  FAX " + r.FaxNumber);
            sb.AppendLine("差出人: " + sender.Name + "  " + sender.Company + "  FAX " + sender.FaxNumber);
            sb.AppendLine("件名: " + Subject);
            sb.AppendLine(Note);
            return sb.ToString();
        }
    }
}
