/*
 * Runs start-up as a WinForms ApplicationContext. Initialize reads the manager settings,
 * optionally refuses a second instance, starts a background update check, loads every application
 * definition found under the apps folder, picks the one to start, checks that its skin fits the
 * screen and makes an Application form the context's MainForm. It returns false whenever start-up
 * should stop, and Program runs the message loop only on true. The loaded definitions and the form
 * stay in fields so the change handler can later switch the form to another definition by Id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ZaldeZa.Core;

namespace ZaldeZa
{
    /// <summary>
    /// アクティブなアプリケーション用のカスタム アプリケーション コンテキスト  
    /// これでアプリケーションのライフサイクルを制御できます。
    /// </summary>
    class ApplicationManager : ApplicationContext
    {
        private ApplicationManagerConfig Config { get; set; }

        private SplashForm splashForm;

        private List<ApplicationConfig> applicationConfigList;

        /// <summary>
        /// Application is this program's own form type, not System.Windows.Forms.Application, which
        /// is why the framework class is written out in full in this file.
        /// </summary>
        private Application application;

        /// <summary>
        /// Static but assigned in the constructor, so it is only usable once an ApplicationManager
        /// has been created.
        /// </summary>
        private static Logger log;

        internal ApplicationManager() 
        {
            log = Logger.GetLogger("ZaldeZa");
        }

        /// <summary>
        /// args may be null or empty; only args[0] is used, as an application Id.
        /// </summary>
        internal bool Initialize(string[] args)
        {
            if (log.IsInfo())
            {
                log.Info("本体設定の取得");
            }

            Config = new ApplicationManagerConfig();

            // 単独起動
            if (Config.IsSingleProcess)
            {
                string name = Process.GetCurrentProcess().ProcessName;
                // The count includes this process, so more than one means another process with the
                // same name is already running; the user is warned and start-up stops.
                if (Process.GetProcessesByName(name).Length > 1)
                {
                    //既に起動している時は何もしない
                    MessageBox.Show("複数起動は出来ません。", "ZaldeZa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (log.IsInfo())
            {
                log.Info("スプラッシュ表示開始");
            }
            
            //スプラッシュ表示
            ShowSplash();

            if (log.IsInfo())
            {
                log.Info("本体バージョンチェックの開始");
            }
            
            // バージョンチェック開始
            UpdateChecker updateChecker = new UpdateChecker();
            updateChecker.Url = Config.UpdateUrl;
            updateChecker.Version = Config.Version;
            // Run only starts an asynchronous download and returns, so start-up does not wait for
            // the check.
            updateChecker.Run();

            //アプリケーション定義を全て取得
            if (log.IsInfo())
            {
                log.Info("アプリケーション一覧の取得");
            }

            // The apps folder is resolved next to the executable, e.g. <exe folder>\apps, whatever
            // the current directory is.
            applicationConfigList = ScanApps(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), Config.AppsFolder));
            // With no definitions there is nothing to start, so the error is logged and shown and
            // start-up ends.
            if (applicationConfigList.Count == 0)
            {
                string errorMessage = "アプリケーションの定義ファイル(*" + Config.AppsConfigExt + ")が" + Config.AppsFolder + "フォルダ内で見つかりませんでした。";
                log.Error(errorMessage);

                MessageManager.ShowError("アプリケーションファイルが定義されていません。\n再度アプリケーションのインストールを行ってください。", errorMessage);

                CloseSplash();
                return false;
            }

            if (log.IsInfo())
            {
                log.Info("引数設定読込");
            }
            
            //アプリケーション初期起動"入っていたら引数優先"
            String excuteApplicationId = GetInitialApps(args);
            String initialApps = Config.InitialApps;

            // A command-line Id overrides the InitialApps setting.
            if (excuteApplicationId != null)
            {
                initialApps = excuteApplicationId;
            }

            if (log.IsInfo())
            {
                log.Info("起動アプリケーション[" + initialApps + "]");
            }

            ApplicationConfig activeApplicationConfig = null;
            // Each non-matching entry resets the variable to null, so after the loop it is null
            // unless an Id matched exactly (case-sensitive). If both the argument and the setting
            // are missing, initialApps is null, Equals(null) is false for every entry and the
            // fallback below is taken.
            for (int i = 0; i < applicationConfigList.Count;i++)
            {
                activeApplicationConfig = applicationConfigList[i];
                if (activeApplicationConfig.Id.Equals(initialApps))
                {
                    break;
                }
                activeApplicationConfig = null;
            }

            if (activeApplicationConfig == null)
            {
                // The fallback is the first folder in the order Directory.GetDirectories returned
                // it.
                log.Warn("設定されたアプリケーションが見つかりませんでした。[" + initialApps + "]\n最初に発見したアプリケーションを起動します。[" + applicationConfigList[0].Id + "]");
                //アプリケーションが見つからない場合は検索した最初のアプリケーションを起動する
                activeApplicationConfig = applicationConfigList[0];
            }

            if (log.IsInfo())
            {
                log.Info("メインウィンドウの設定");
            }

            //メインウィンドウを取得
            application = new Application();
            // The board file extension is a manager setting, so it is copied into the chosen
            // definition.
            activeApplicationConfig.BoardExt = Config.BoardExt;

            // GetBounds with a control gives the bounds of the screen that control is on.
            application.ScreenWidth = Screen.GetBounds(application).Width;
            application.ScreenHeight = Screen.GetBounds(application).Height;

            SkinConfig skinConfig = activeApplicationConfig.Skin.GetConfig(application.ScreenWidth, application.ScreenHeight);
            // A skin wider or taller than the screen cannot be shown: for a 1280x1024 skin on a
            // 1366x768 screen the height fails, a message appears and start-up stops.
            if (skinConfig.Width > application.ScreenWidth || skinConfig.Height > application.ScreenHeight)
            {
                //最低画面サイズを下回る場合はエラーを発生させ終了する
                MessageBox.Show("このアプリケーションを動作させるには、画面サイズ(" + skinConfig.Width + "x" + skinConfig.Height + ")のディスプレイが必要です。", activeApplicationConfig.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The definition is handed to the form only after the size check has passed.
            application.Config = activeApplicationConfig;

            application.RequestChangeApplication += new Application.ChangeApplicationRequestHandler(Application_ChangeApplication);

            // As MainForm, closing this form ends the message loop that Program starts.
            MainForm = application;

            if (log.IsInfo())
            {
                log.Info("スプラッシュの終了");
            }

            CloseSplash();

            return true;
        }

        /// <summary>
        /// アプリケーション切替要求イベント
        /// </summary>
        /// <param name="applicationArgs">切替先アプリケーション</param>
        private void Application_ChangeApplication(ChangeApplicationArgs applicationArgs)
        {
            // Gives the form the loaded definition with the requested Id; an unknown Id leaves the
            // current definition in place.
            foreach (ApplicationConfig config in applicationConfigList)
            {
                if (config.Id.Equals(applicationArgs.Id))
                {
                    application.Config = config;
                    break;
                }
            }
        }

        /// <summary>
        /// メインウィンドウ破棄イベント
        /// </summary>
        private void MainForm_Disposed(object sender, EventArgs e)
        {
            // アプリケーション終了
            Dispose();
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// スプラッシュ画像を表示する
        /// </summary>
        private void ShowSplash()
        {
            //現在は画面を開かない。
        }
      
        /// <summary>
        /// アプリケーション定義を検索する
        /// </summary>
        private List<ApplicationConfig> ScanApps(string appsFolder)
        {
            // Only direct subfolders are checked, and each counts only if it holds a file named
            // after itself plus the definition extension, e.g. apps\Foo\Foo.apps. A missing apps
            // folder gives an empty list, and a definition that cannot be read throws out of here
            // and ends start-up through Program's handler.
            List<ApplicationConfig> applicationConfigList = new List<ApplicationConfig>();

            if (!Directory.Exists(appsFolder))
            {
                return applicationConfigList;
            }

            string[] directories = Directory.GetDirectories(appsFolder);

            foreach (string directory in directories)
            {
                string framePath = Path.GetFileName(directory);
                string configPath = Path.Combine(directory, framePath + Config.AppsConfigExt);

                if (File.Exists(configPath))
                {
                    ApplicationConfig config = new ApplicationConfig(configPath);
                    applicationConfigList.Add(config);
                }
            }

            return applicationConfigList;
        }

        /// <summary>
        /// スプラッシュ画像を閉じる
        /// </summary>
        private void CloseSplash()
        {
            if (splashForm != null)
            {
                splashForm.Close();
                splashForm = null;
            }
        }

        /// <summary>
        /// Returns the first argument or null; further arguments are ignored.
        /// </summary>
        private string GetInitialApps(string[] args)
        {
            if (args == null || args.Length == 0)
            {
                return null;
            }
            
            return args[0];
        }
    }
}
