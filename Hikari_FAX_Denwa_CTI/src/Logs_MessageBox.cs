/*
 * Wraps MessageBox.Show so that each message shown through it is first written to a log4net
 * logger, with the caption in square brackets ahead of the text. The icon chooses the log level,
 * and the dialog's result goes back to the caller unchanged.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace Hikari_FAX_Denwa_CTI
{
    //=============================================================================
    //
    //  クラス名    Class Logs_MessageBox
    //  機能概要    メッセージボックスを表示し、その内容をログに出力する
    //
    public static class Logs_MessageBox
    {
        /// <summary>
        /// The logger takes this class's name through reflection, so entries from every caller
        /// share one logger name.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //************************************************************************
        //
        // メッセージボックス表示（ログ出力付き）
        //
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // アイコンの種類でログレベルを分ける
            string log_text = "[" + caption + "] " + text;
            switch (icon)
            {
                case MessageBoxIcon.Error:          // Hand, Stop も同じ値
                    logger.Error(log_text);
                    break;
                case MessageBoxIcon.Warning:        // Exclamation も同じ値
                    logger.Warn(log_text);
                    break;
                default:                            // Information, Question, None
                    logger.Info(log_text);
                    break;
            }

            // The entry is written before the modal box opens, so it is already logged while the
            // dialog waits for the user.
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
