/*
 * Entry point: sets up visual styles, lets ApplicationManager prepare the main form, runs the
 * message loop only when that succeeds, and shows and logs any exception that escapes start-up or
 * the loop.
 */
using System;
using System.Windows.Forms;
using ZaldeZa.Properties;
using ZaldeZa.Core;

namespace ZaldeZa
{
    /// <summary>
    /// アプリケーションのメイン エントリ ポイントです。
    /// </summary>
    static class Program
    {
        private static Logger log = Logger.GetLogger("ZaldeZa");

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

                ApplicationManager applicationManager = new ApplicationManager();
                // A false result means start-up has already told the user why, so the loop is
                // skipped.
                if (applicationManager.Initialize(args))
                {
                    System.Windows.Forms.Application.Run(applicationManager);
                }

                // Reached both after the loop ends and when start-up stopped early.
                applicationManager.Dispose();
            }
            catch (Exception ex)
            {
                MessageManager.ShowError("アプリケーション内でエラーが発生しました。", "場所:\t" + ex.Source + Environment.NewLine + "メッセージ:\t" + ex.Message + Environment.NewLine + "\t" + ex.StackTrace);
                log.Error(ex);
            }
        }
    }
}
