/*
 * Supplies start-up settings: InitialApps, UpdateUrl and IsSingleProcess come from the appSettings
 * section of the application configuration file, while the apps folder name and both extensions
 * are fixed and the version is the assembly's product version. A missing key leaves InitialApps or
 * UpdateUrl null.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace ZaldeZa
{
    class ApplicationManagerConfig
    {
        /// <summary>
        /// アプリケーションフォルダ名
        /// </summary>
        public string AppsFolder { get { return "apps"; } }

        /// <summary>
        /// アプリケーション初期起動
        /// </summary>
        public string InitialApps { get; set; }

        /// <summary>
        /// 本体更新確認用URL
        /// </summary>
        public string UpdateUrl { get; set; }

        /// <summary>
        /// 本体バージョン情報
        /// </summary>
        public string Version { get { return System.Windows.Forms.Application.ProductVersion; } }

        /// <summary>
        /// アプリケーション定義ファイル拡張子
        /// </summary>
        public string AppsConfigExt { get { return ".apps"; } }

        /// <summary>
        /// 盤設定ファイル拡張子
        /// </summary>
        public string BoardExt { get { return ".board"; } }

        //複数起動
        public bool IsSingleProcess { get; private set; }

        /// <summary>
        /// 本体設定
        /// </summary>
        public ApplicationManagerConfig()
        {
            InitialApps = ConfigurationManager.AppSettings["InitialApps"];
            UpdateUrl = ConfigurationManager.AppSettings["UpdateUrl"];
            bool isSingleProcess;
            // bool.TryParse accepts only "true" or "false" in any letter case; a missing key or a
            // value such as "1" leaves single-process mode off.
            if (bool.TryParse(ConfigurationManager.AppSettings["IsSingleProcess"], out isSingleProcess))
            {
                IsSingleProcess = isSingleProcess;
            }
            else
            {
                IsSingleProcess = false;
            }
        }
    }
}
