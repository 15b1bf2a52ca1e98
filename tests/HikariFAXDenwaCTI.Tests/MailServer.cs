/*
 * Starts a private dovecot instance on loopback, using two freshly picked ports and a temporary
 * directory unique to the instance. The directory holds the config, runtime state, log, password
 * file and maildirs. The constructor writes the config, hands the mail directory to the dovecot
 * user, starts the daemon, and waits until both ports accept connections. Dispose stops the
 * instance with doveadm and removes the directory. Deliver and Count each open a short IMAP
 * session as the given user, and the static helpers build messages and pick ports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using MimeKit;

namespace HikariFAXDenwaCTI.Tests
{
    /// <summary>
    /// Debian の dovecot を 127.0.0.1 の空いているポートで IMAP/POP3 サーバーとして起動する（テスト用）。
    /// 利用者 user1～user3@example.com、パスワード secret。メールは一時フォルダに置く。
    /// </summary>
    internal sealed class MailServer : IDisposable
    {
        /// <summary>
        /// This must match the password written for every user in the users file.
        /// </summary>
        public const string Password = "secret";
        /// <summary>
        /// The ports are picked at field initialisation, before the constructor writes them into
        /// the listener sections of the config.
        /// </summary>
        public readonly int ImapPort = FreePort();
        public readonly int Pop3Port = FreePort();
        /// <summary>
        /// The GUID gives each instance its own directory, so configs, sockets and maildirs are
        /// never shared.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dovecot_" + Guid.NewGuid().ToString("N"));

        public MailServer()
        {
            // These directories are the ones the config names as base_dir, state_dir and the root
            // of mail_location.
            Directory.CreateDirectory(dir + "/run");
            Directory.CreateDirectory(dir + "/state");
            Directory.CreateDirectory(dir + "/mail");
            // Entries use the {PLAIN} scheme, which agrees with scheme=PLAIN in the passdb
            // section.
            File.WriteAllText(dir + "/users", "user1@example.com:{PLAIN}secret\nuser2@example.com:{PLAIN}secret\nuser3@example.com:{PLAIN}secret\n");
            // SSL is off and plaintext login is allowed because clients connect with
            // SecureSocketOptions.None. Port 0 turns off imaps and pop3s, and auth_failure_delay =
            // 0 removes the pause after a failed login. Sent and Trash are created automatically
            // for every user, so GetFolder("Sent") finds a folder.
            File.WriteAllText(dir + "/dovecot.conf", string.Join("\n", new[]
            {
                "protocols = imap pop3",
                "listen = 127.0.0.1",
                "base_dir = " + dir + "/run",
                "state_dir = " + dir + "/state",
                "log_path = " + dir + "/dovecot.log",
                "ssl = no",
                "disable_plaintext_auth = no",
                "auth_mechanisms = plain login",
                "auth_failure_delay = 0",
                "mail_location = maildir:" + dir + "/mail/%u",
                "default_login_user = dovenull",
                "default_internal_user = dovecot",
                "first_valid_uid = 1",
                "passdb {", "  driver = passwd-file", "  args = scheme=PLAIN " + dir + "/users", "}",
                "userdb {", "  driver = static", "  args = uid=dovecot gid=dovecot home=" + dir + "/mail/%u", "}",
                "service imap-login {", "  inet_listener imap {", "    port = " + ImapPort, "  }", "  inet_listener imaps {", "    port = 0", "  }", "}",
                "service pop3-login {", "  inet_listener pop3 {", "    port = " + Pop3Port, "  }", "  inet_listener pop3s {", "    port = 0", "  }", "}",
                "namespace inbox {", "  inbox = yes",
                "  mailbox Sent {", "    special_use = \\Sent", "    auto = create", "  }",
                "  mailbox Trash {", "    special_use = \\Trash", "    auto = create", "  }", "}",
                "",
            }));
            // The userdb section runs mail access as the dovecot user, so the maildir root must
            // belong to it.
            Run("chown", "-R dovecot:dovecot " + dir + "/mail");
            Run("dovecot", "-c " + dir + "/dovecot.conf");
            // Waits until both listeners accept TCP connections, passing 20 as WaitFor's limit.
            AppRunner.WaitFor(() => CanConnect(ImapPort) && CanConnect(Pop3Port), 20);
        }

        /// <summary>メールをフォルダ（INBOX、Sent …）に届ける</summary>
        public void Deliver(string user, MimeMessage message, string folder = "INBOX")
        {
            // Messages are placed with IMAP APPEND into the chosen folder, so no SMTP server is
            // needed.
            using (ImapClient client = new ImapClient())
            {
                client.Connect("127.0.0.1", ImapPort, SecureSocketOptions.None);
                client.Authenticate(user, Password);
                // INBOX is reached through client.Inbox; any other name is looked up as a folder,
                // which works for Sent because the config creates it.
                IMailFolder target = folder == "INBOX" ? client.Inbox : client.GetFolder(folder);
                target.Append(message);
                client.Disconnect(true);
            }
        }

        /// <summary>フォルダにあるメールの数</summary>
        public int Count(string user, string folder = "INBOX")
        {
            using (ImapClient client = new ImapClient())
            {
                client.Connect("127.0.0.1", ImapPort, SecureSocketOptions.None);
                client.Authenticate(user, Password);
                IMailFolder target = folder == "INBOX" ? client.Inbox : client.GetFolder(folder);
                // The folder is opened read-only, so counting changes no flags on the messages.
                target.Open(FolderAccess.ReadOnly);
                int n = target.Count;
                client.Disconnect(true);
                return n;
            }
        }

        /// <summary>
        /// Builds a plain-text message with one sender and one recipient, dated now; Parse throws
        /// on an address it cannot read.
        /// </summary>
        public static MimeMessage Mail(string from, string to, string subject, string body)
        {
            MimeMessage m = new MimeMessage();
            m.From.Add(MailboxAddress.Parse(from));
            m.To.Add(MailboxAddress.Parse(to));
            m.Subject = subject;
            m.Date = DateTimeOffset.Now;
            m.Body = new TextPart("plain") { Text = body };
            return m;
        }

        public void Dispose()
        {
            Run("doveadm", "-c " + dir + "/dovecot.conf stop");
            // The short pause gives the stopped processes time to release files before the
            // directory is deleted; an IOException during deletion is ignored.
            Thread.Sleep(300);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Runs a command without the shell and waits for it; a non-zero exit code becomes an
        /// exception naming the command and the code.
        /// </summary>
        private static void Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
            {
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException(file + " " + args + " : " + p.ExitCode);
            }
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick a free loopback port, which is read and then released
        /// for the caller.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Succeeds once a TCP connection opens; a SocketException means nothing is listening yet.
        /// </summary>
        private static bool CanConnect(int port)
        {
            try
            {
                using (TcpClient c = new TcpClient())
                {
                    c.Connect(IPAddress.Loopback, port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
