/*
 * Base board for the Senior boards that ties background mail receiving to the board lifecycle.
 * OnLoad subscribes to receive errors and, while the mailbox has no folder path, starts receiving
 * from the saved settings by passing a made-up OK session with a "MailSetting" key to
 * DialogBoardClosing. Results from dialog boards go through the same static method. When the
 * result is OK and the session carries that key, it removes the key, stops the receiver, reloads
 * the POP3 config, reinitializes the mailbox and starts it if an account is set. Errors raised on
 * the receive thread are marshalled to the UI thread with Invoke and shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.IO;

using ZaldeZa.Core;

namespace ZaldeZa.Senior
{
    /// <summary>
    /// Senior系Boardのベースとして使用するBaseBoard。
    /// 各Boardに共通の動作を定義する。
    /// </summary>
    public class SeniorBaseBoard : Board
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //
            // メール受信エラーイベントハンドラ追加
            //
            MailBoxComponent mailBox = MailBoxComponent.Instance;
            // Subscribes on every load and unsubscribes in OnClosing, so the singleton mailbox
            // does not keep calling a closed board.
            mailBox.MailReceiveError += new MailBoxComponent.MailReceiveErrorEventHandler(MailBox_MailReceiveError);
            // 起動後最初のボードで、保存済みの設定からメール受信を開始する
            if (mailBox.FolderPath == null)
            {
                // Only the key's presence is checked later, so the value "1" is just a marker.
                BoardSession start = new BoardSession();
                start.SetData("MailSetting", "1");
                DialogBoardClosing(DialogResult.OK, start);
            }
        }

        protected override void OnClosing(EventArgs e)
        {
            base.OnClosing(e);

            //
            // メール受信エラーイベントハンドラ解除
            //
            MailBoxComponent mailBox = MailBoxComponent.Instance;
            // Removing a fresh delegate works because delegates are equal when their target and
            // method match.
            mailBox.MailReceiveError -= new MailBoxComponent.MailReceiveErrorEventHandler(MailBox_MailReceiveError);
        }

        /// <summary>
        /// ダイアログBoardの終了時ハンドラ
        /// </summary>
        /// <param name="result"></param>
        /// <param name="session"></param>
        public override void OnDialogBoardClosing(DialogResult result, BoardSession session)
        {
            // The mail-setting handling runs before the base class handles the result.
            DialogBoardClosing(result, session);
            base.OnDialogBoardClosing(result, session);
        }

        /// <summary>
        /// メール受信エラーイベントハンドラ
        /// ※呼び出し元(MailBoxComponent)は、受信スレッドのため、
        /// 　イベントハンドラにてMessageBox.Showを呼ばないように注意。
        /// 　Invokeを呼び出して、メインスレッドでメッセージ表示を行う。
        /// </summary>
        private void MailBox_MailReceiveError(object sender, MailBoxComponent.MailReceiveErrorArgs e)
        {
            // Invoke needs a window handle, so an error that arrives while no handle exists is
            // dropped. Invoke also blocks the receive thread until the message box is closed.
            if (this.IsHandleCreated)
            {
                ReceiveMailErrorDelegate d = new ReceiveMailErrorDelegate(ShowReceiveMailError);
                this.Invoke(d, this, e);
            }
        }

        /// <summary>
        /// 受信エラーの場合のメッセージ表示メソッド
        /// </summary>
        /// <param name="board"></param>
        /// <param name="e"></param>
        public static void ShowReceiveMailError(Board board, MailBoxComponent.MailReceiveErrorArgs e)
        {
            // The caption is the text of the board's parent form, and the exception message
            // follows a blank line.
            MessageBox.Show(board,
                "メールが受信できませんでした。" + Environment.NewLine
                + "アドレスの設定、メールの設定が正しいか確認してください。" + Environment.NewLine
                + "またHotMailの画面認証が求められている場合があります。" + Environment.NewLine
                + "HotMailのサイトをブラウザで開き、画面認証を行ってください。" + Environment.NewLine
                + Environment.NewLine
                + e.Exception.Message,
                board.FindForm().Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// ダイアログBoardの終了時ハンドラ
        /// </summary>
        /// <param name="result"></param>
        /// <param name="session"></param>
        public static void DialogBoardClosing(DialogResult result, BoardSession session)
        {
            // Only an OK result with a non-null session can change the mail settings.
            if (result != DialogResult.OK)
            {
                // OK以外はを終了時に作業はない。
                return;
            }
            if (session == null)
            {
                return;
            }

            string mailSetting = session.GetData("MailSetting");
            if (mailSetting != null)
            {
                // 設定ダイアログ自身とメインボードの両方から呼ばれても一度だけ処理する
                session.Remove("MailSetting");
                // A running receiver is stopped first, so after reinitialization it runs again
                // only if the new config has an account.
                MailBoxComponent mailBox = MailBoxComponent.Instance;
                if (mailBox.Running)
                {
                    mailBox.Stop();
                }
                bool IsRunMail = false;
                // メール受信設定を変更しているかチェック
                string attachBaseFolder = System.IO.Path.Combine(
                                              Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine("ZaldeZa", "EasyNetLife", "Mail") + Path.DirectorySeparatorChar
                                           );

                // ユーザフォルダ
                UserConfig config = new UserConfig("senior");
                        
                // 送信サーバー情報取得
                ServerManagerComponent SendServerManager = new ServerManagerComponent();
                SendServerManager.LoadPop3Config(config);

                // 受信サーバー情報取得
                ServerManagerComponent ReceiveServerManager = new ServerManagerComponent();
                // Supplies the host, port, account and password that Initialize receives.
                ReceiveServerManager.LoadPop3Config(config);

                // Creates the folder, ZaldeZa\EasyNetLife\Mail\ under ApplicationData, before it
                // is passed to the mailbox. An existing folder is left as it is.
                Directory.CreateDirectory(attachBaseFolder);
                // 受信サーバー情報を設定する
                mailBox.Initialize(
                    ReceiveServerManager.POP3ServerHost,
                    ReceiveServerManager.POP3ServerPort,
                    ReceiveServerManager.POP3Account,
                    ReceiveServerManager.POP3Password,
                    attachBaseFolder);

                // POP3アカウントが入力されている場合はメール受信サービス開始
                if (ReceiveServerManager.POP3Account != null && ReceiveServerManager.POP3Account.Trim().Length > 0)
                {
                    // An account made only of spaces trims to length 0, so the mailbox is
                    // initialized but not started.
                    IsRunMail = true;
                }

                // POP3アカウントが入力されている場合はメール受信サービス開始
                if (IsRunMail == true)
                {
                    // スレッドスタート
                    mailBox.Start();
                }
            }
        }

        #region 内部用デリゲート
        /// <summary>
        /// Matches the signature of ShowReceiveMailError, so Invoke can pass the board and the
        /// error arguments to it.
        /// </summary>
        private delegate void ReceiveMailErrorDelegate(Board board, MailBoxComponent.MailReceiveErrorArgs e);
        #endregion
    }
}
