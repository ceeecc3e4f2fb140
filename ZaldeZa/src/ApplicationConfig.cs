/*
 * Reads one application's XML definition file into properties: general strings and flags, a list
 * of screen skins each with optional ticker settings, the libraries to load, the initial board and
 * the application menu entries. The constructor prepares the two lists and then calls Load, which
 * parses the whole file at once, so every property is filled when the constructor returns. Most
 * values come through XmlConfigUtil with a default for a missing element, but InitialBoard is read
 * directly without one. A file that cannot be loaded or parsed ends construction with a
 * ZaldeZaException.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using ZaldeZa.Core;

namespace ZaldeZa
{
    /// <summary>
    /// Instances are filled only through the constructor; ApplicationManager later sets BoardExt on
    /// the chosen instance from its own settings.
    /// </summary>
    class ApplicationConfig
    {
        /// <summary>
        /// 定義ファイルパス
        /// </summary>
        public string ConfigPath { get; set; }

        /// <summary>
        /// アプリケーションID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// アプリケーション名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// アプリケーションツールチップ
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// アプリケーションアイコン
        /// </summary>
        public string Icon { get; set; }
        
        /// <summary>
        /// フルスクリーン表示
        /// </summary>
        public bool FullScreen { get; set; }

        /// <summary>
        /// バージョン情報更新URL
        /// </summary>
        public string UpdateUrl { get; set; }

        /// <summary>
        /// バージョン情報
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 初期盤面ID
        /// </summary>
        public string InitialBoard { get; set; }

        /// <summary>
        /// 対応画面一覧
        /// </summary>
        public SkinConfigs Skin { get; set; }

        /// <summary>
        /// 読込DLL一覧
        /// </summary>
        public List<string> LibraryList { get; set; }

        /// <summary>
        /// アプリケーション終了ボタン
        /// </summary>
        public List<ApplicationMenu> ApplicationMenuList { get; set; }
        
        /// <summary>
        /// 盤設定ファイル拡張子
        /// </summary>
        public string BoardExt { get; set; }

        /// <summary>
        /// Config々のルート
        /// </summary>
        public string RootPath { get; set; }

        /// <summary>
        /// configPath is the path of the definition file itself, not of its folder.
        /// </summary>
        public ApplicationConfig(string configPath)
        {
            // Both lists must exist before Load runs, because Load only appends to them.
            LibraryList = new List<string>();
            ApplicationMenuList = new List<ApplicationMenu>();
            Load(configPath);
        }

        private void Load(string configPath)
        {
            XmlDocument xml = new XmlDocument();
            FontConverter fontConv = new FontConverter();
            ColorConverter colorConv = new ColorConverter();

            try
            {
                // Any load or XML parse error is rethrown as a ZaldeZaException that carries the
                // message and the file path, with the original as inner exception, so no property
                // is set from a broken file.
                xml.Load(configPath);
            }
            catch (Exception ex)
            {
                throw new ZaldeZaException("アプリケーション設定ファイルが読み込めませんでした。" + Environment.NewLine + "\t" + ex.Message + "\t設定ファイル\t:[" + configPath + "]", ex);
            }
            
            ConfigPath = configPath;
            RootPath = Path.GetDirectoryName(ConfigPath);

            // The Id is the name of the folder holding the file, not a value from the XML: for
            // apps\Foo\Foo.apps it is "Foo", and this is what ApplicationManager compares with the
            // start-up argument or setting.
            Id = Directory.GetParent(ConfigPath).Name;

            Name = XmlConfigUtil.GetNodeString(xml, "AppsConfig/Name", "");
            ToolTipText = XmlConfigUtil.GetNodeString(xml, "AppsConfig/ToolTipText", "");
            Icon = XmlConfigUtil.GetNodeString(xml, "AppsConfig/Icon", "");

            FullScreen = XmlConfigUtil.GetNodeBoolean(xml, "AppsConfig/FullScreen", false);

            // Every AppsConfig/Skin element becomes one SkinConfig, in document order; with no
            // Skin elements the collection stays empty.
            XmlNodeList applicationSkinNodeList = xml.SelectNodes("AppsConfig/Skin");
            if (Skin != null)
            {
                Skin.Clear();
                Skin = null;
            }
            Skin = new SkinConfigs();
            foreach (XmlNode applicationSkinNode in applicationSkinNodeList)
            {
                // Width and height are attributes of the Skin element while the other skin values
                // are child elements; each falls back to 0.
                int width = XmlConfigUtil.GetAttributeInt(applicationSkinNode, "width", 0);
                int height = XmlConfigUtil.GetAttributeInt(applicationSkinNode, "height", 0);
                SkinConfig applicationSkin = new SkinConfig(width, height);
                applicationSkin.BackgroundImage = XmlConfigUtil.GetNodeString(applicationSkinNode, "BackgroundImage", null);
                applicationSkin.TopMargin = XmlConfigUtil.GetNodeInt(applicationSkinNode, "TopMargin", 0);
                applicationSkin.LeftMargin = XmlConfigUtil.GetNodeInt(applicationSkinNode, "LeftMargin", 0);
                applicationSkin.MenuTop = XmlConfigUtil.GetNodeInt(applicationSkinNode, "MenuTop", 0);
                applicationSkin.MenuLeft = XmlConfigUtil.GetNodeInt(applicationSkinNode, "MenuLeft", 0);
                
                XmlNodeList applicationSkinTickerNodeList = applicationSkinNode.SelectNodes("Ticker");
                // Only the first Ticker child is used; further ones are ignored, and with none the
                // ticker keeps whatever SkinConfig gave it.
                if (applicationSkinTickerNodeList.Count > 0)
                {
                    XmlNode applicationSkinTickerNode = applicationSkinTickerNodeList[0];
                    applicationSkin.Ticker.Visible = XmlConfigUtil.GetNodeBoolean(applicationSkinTickerNode, "Visible", false);
                    applicationSkin.Ticker.Left = XmlConfigUtil.GetNodeInt(applicationSkinTickerNode, "Left", 0);
                    applicationSkin.Ticker.Top = XmlConfigUtil.GetNodeInt(applicationSkinTickerNode, "Top", 0);
                    applicationSkin.Ticker.Width = XmlConfigUtil.GetNodeInt(applicationSkinTickerNode, "Width", 0);
                    applicationSkin.Ticker.Height = XmlConfigUtil.GetNodeInt(applicationSkinTickerNode, "Height", 0);
                    String fontString = XmlConfigUtil.GetNodeString(applicationSkinTickerNode, "Font", "ＭＳ\u3000ゴシック, 16pt");
                    // FontConverter parses a "family, size" string such as the default; if the
                    // result is not a Font the ticker font is left unchanged.
                    Font font = fontConv.ConvertFromString(fontString) as Font;
                    if (font != null)
                    {
                        applicationSkin.Ticker.Font = font;
                    }
                    String foreColorString = XmlConfigUtil.GetNodeString(applicationSkinTickerNode, "ForeColor", "White");
                    // ColorConverter accepts names such as "White"; the boxed result is unboxed
                    // into Color?, so the ticker colour is only set when conversion produced a
                    // Color.
                    Color? foreColor = colorConv.ConvertFromString(foreColorString) as Color?;
                    if (foreColor != null)
                    {
                        applicationSkin.Ticker.ForeColor = foreColor.Value;
                    }
                    applicationSkin.Ticker.TextMargin = XmlConfigUtil.GetNodeInt(applicationSkinTickerNode, "TextMargin", 0);
                    // Source and DefaultSource both fall back to the same help file reference when
                    // their element is missing.
                    applicationSkin.Ticker.Source = XmlConfigUtil.GetNodeString(applicationSkinTickerNode, "Source", "file://~/help.xml");
                    applicationSkin.Ticker.DefaultSource = XmlConfigUtil.GetNodeString(applicationSkinTickerNode, "DefaultSource", "file://~/help.xml");
                }

                // The skin is added even when it has no Ticker element.
                Skin.Add(applicationSkin);
            }

            // Each Dll element adds its text unchanged, in document order; duplicates are kept.
            XmlNodeList dllList = xml.SelectNodes("AppsConfig/Dll");
            foreach (XmlNode dll in dllList)
            {
                LibraryList.Add(dll.InnerText);
            }

            UpdateUrl = XmlConfigUtil.GetNodeString(xml, "AppsConfig/UpdateUrl", "");
            Version = XmlConfigUtil.GetNodeString(xml, "AppsConfig/Version", "");
            // This element has no default: a config without AppsConfig/InitialBoard gets null from
            // SelectSingleNode and fails here with an exception instead of an empty value.
            InitialBoard = xml.SelectSingleNode("AppsConfig/InitialBoard").InnerText;

            XmlNodeList applicationMenuList = xml.SelectNodes("AppsConfig/ApplicationMenu");
            foreach (XmlNode applicationMenu in applicationMenuList)
            {
                ApplicationMenu addItem = new ApplicationMenu();
                addItem.Text = XmlConfigUtil.GetNodeString(applicationMenu, "Text", "");
                addItem.ToolTipText = XmlConfigUtil.GetNodeString(applicationMenu, "ToolTipText", "");
                addItem.Image = XmlConfigUtil.GetNodeString(applicationMenu, "Image", "");
                addItem.Url = XmlConfigUtil.GetNodeString(applicationMenu, "Url", "");
                // IsDialog defaults to true when the element is absent, unlike the other flags
                // read here.
                addItem.IsDialog = XmlConfigUtil.GetNodeBoolean(applicationMenu, "IsDialog", true);
                // Entries whose Text is the empty string are dropped, so a menu element needs a
                // Text to appear.
                if (!addItem.Text.Equals(""))
                {
                    ApplicationMenuList.Add(addItem);
                }
            }
        }

        /// <summary>
        /// One menu entry: the raw strings from its ApplicationMenu element plus the IsDialog flag.
        /// </summary>
        internal class ApplicationMenu
        {
            public string Text { get; set; }
            public string ToolTipText { get; set; }
            public string Image { get; set; }
            public string Url { get; set; }
            public bool IsDialog { get; set; }
        }
    }
}
