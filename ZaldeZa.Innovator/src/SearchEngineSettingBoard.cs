/*
 * Lets the user pick a search engine from an XML list and stores the chosen engine's URL in the
 * "innovator" user config under SEARCH_ENGINE_SETTING. OnLoad reads search_engine.xml from the
 * configured root into searchEngineList. It then fills the combo with the engine names in the same
 * order and selects the entry whose Url matches the saved value. Because combo positions and list
 * positions match, the selection handler can map the chosen index straight back to a URL.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using ZaldeZa.Core;

namespace ZaldeZa.Innovator
{
    /// <summary>
    /// 検索エンジン設定画面クラス
    /// </summary>
    public partial class SearchEngineSettingBoard : ZaldeZa.Core.Board
    {
        private Logger log = Logger.GetLogger("ZaldeZa.Innovator");

        /// <summary>
        /// 検索エンジンリスト
        /// </summary>
        private List<SearchEngineInfo> searchEngineList = null;

        /// <summary>
        /// 検索エンジン情報
        /// </summary>
        private class SearchEngineInfo
        {
            /// <summary>
            /// 検索エンジン名
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// 検索エンジンURL
            /// </summary>
            public string Url { get; set; }
            public string ToString()
            {
                return Name;
            }
        }

        public SearchEngineSettingBoard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 読み込み時に呼び出されるイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The XML is read again each time the board loads, from base.Config.RootPath.
            base.OnLoad(e);

            // 検索エンジン情報XMLを読み込みリストに格納
            this.searchEngineList = this.ReadList(System.IO.Path.Combine(base.Config.RootPath, "search_engine.xml"));

            // 検索エンジンのリストを生成
            this.SetComboBox(ComboSearchEngin, searchEngineList);

            // 前回検索エンジンを選択状態にする
            this.InitComboBox(ComboSearchEngin, searchEngineList, "SEARCH_ENGINE_SETTING");
        }

        /// <summary>
        /// 検索エンジン選択時のリスナ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboSearchEngin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 設定を保存
            var config = new UserConfig("innovator");
            // SetComboBox adds the names in list order, so the combo index is also the
            // searchEngineList index. The Url is saved, not the displayed name.
            int i = ComboSearchEngin.SelectedIndex;
            config.SetConfig("SEARCH_ENGINE_SETTING", this.searchEngineList[i].Url);
            config.Save();
        }

        /// <summary>
        /// 閉じるボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// コンボボックスを初期化する。
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="list"></param>
        /// <param name="configValue"></param>
        private void InitComboBox(ComboBox combo, List<SearchEngineInfo> list, string configValue)
        {
            var config = new UserConfig("innovator");
            // Setting SelectedIndex raises SelectedIndexChanged, which saves the same URL back to
            // the config. When there is no saved value or no Url matches, nothing is selected.
            string selectValue = config.GetConfig(configValue);

            int i = 0;

            foreach (SearchEngineInfo info in list)
            {
                // string.Equals compares ordinally, so the saved URL must match the XML exactly,
                // including case.
                if (info.Url.Equals(selectValue))
                {
                    combo.SelectedIndex = i;
                    break;
                }
                i++;
            }
        }

        /// <summary>
        /// コンボボックスを設定する
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="list"></param>
        private void SetComboBox(ComboBox combo, List<SearchEngineInfo> list)
        {
            foreach (SearchEngineInfo info in list)
            {
                // Only names are shown, and each URL stays in the list at the same index.
                combo.Items.Add(info.Name);
            }
        }

        /// <summary>
        /// リストを取得する
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private List<SearchEngineInfo> ReadList(string filePath)
        {
            var list = new List<SearchEngineInfo>();

            var doc = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as DTDs or entities
            // that the file refers to.
            doc.XmlResolver = null;
            // XMLファイルから
            try
            {
                // Each handled failure is logged as a warning and returns an empty list. The combo
                // then stays empty and no entry is selected.
                doc.Load(filePath);
            }
            catch (XmlException e)
            {
                log.Warn("エンジン設定XMLのXML形式が正しくありません。" + e.Message + " ファイル名:[" + filePath + "]");
                return list;
            }
            catch (ArgumentException e)
            {
                log.Warn("エンジン設定XMLの指定が正しくありません。" + e.Message + " ファイル名:[" + filePath + "]");
                return list;
            }
            catch (PathTooLongException e)
            {
                log.Warn("エンジン設定XMLのファイルパスが長すぎます。" + e.Message + " ファイル名:[" + filePath + "]");
                return list;
            }
            catch (FileNotFoundException e)
            {
                log.Warn("エンジン設定XMLのファイルが存在しません。" + e.Message + " ファイル名:[" + filePath + "]");
                return list;
            }
            catch (DirectoryNotFoundException e)
            {
                log.Warn("エンジン設定XMLのファイルが存在しません。" + e.Message + " ファイル名:[" + filePath + "]");
                return list;
            }
            catch (IOException e)
            {
                log.Warn("エンジン設定XMLの読み込み時にエラーが発生しました。" + e.Message + " ファイル名:[" + filePath + "]");
                return list;
            }
            catch (UnauthorizedAccessException e)
            {
                log.Warn("エンジン設定XMLの読み込み権限がありません。" + e.Message + " ファイル名:[" + filePath + "]");
                return list;
            }
            catch (NotSupportedException e)
            {
                log.Warn("エンジン設定XMLの形式がサポート外です。" + e.Message + " ファイル名:[" + filePath + "]");
                return list;
            }
            catch (System.Security.SecurityException e)
            {
                log.Warn("エンジン設定XMLの読み込み権限がありません。" + e.Message + " ファイル名:[" + filePath + "]");
                return list;
            }

            // This expects a SearchEngines root element with Engine children, each holding Name
            // and Url child nodes.
            var nodes = doc.SelectNodes("SearchEngines/Engine");

            foreach (XmlNode node in nodes)
            {
                SearchEngineInfo item = new SearchEngineInfo();
                item.Name = XmlConfigUtil.GetNodeString(node, "Name", null);
                item.Url = XmlConfigUtil.GetNodeString(node, "Url", null);
                // Entries keep document order, and that order becomes the combo order.
                list.Add(item);
            }

            return list;
        }
    }
}
