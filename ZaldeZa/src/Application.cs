/*
 * Hosts a borderless main window that loads screen boards from the assemblies named in the
 * configuration and swaps them into a central panel. Setting Config runs ChangeConfig. It sizes
 * the window, rebuilds the custom menu entries, lays out the skin through OnResize and then loads
 * the initial board with ChangeBoard. LoadBoard finds a board type through SearchBoard across
 * lazily built DLLFile wrappers and creates it by reflection. A board can ask to be replaced or to
 * open a dialog board, which is placed inside lockFormPanel after the form is locked. The ticker
 * shows RSS items fetched by one shared WebClient, plus a message from an update check that runs
 * once per form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Threading;

using ZaldeZa.Core;

namespace ZaldeZa
{
    /// <summary>
    /// Main form. It holds the current main board, at most one dialog board, the configured screen
    /// size that every new board receives, and the last board request, which F5 reloads.
    /// </summary>
    internal class Application : Form
    {
        /// <summary>
        /// アプリケーションメニューのコントロール名前（アプリケーション固有メニュー）
        /// </summary>
        private const string APPLICATION_MENU_CONTOROL_NAME_PREFIX = "ApplicationMenu";

        #region Fields

        /// <summary>
        /// Designer container. The context menu and the lock panel register with it, so Dispose
        /// releases them together.
        /// </summary>
        private IContainer components;
        private Panel mainPanel;
        private ContextMenuStrip mainMenu;
        private ToolStripSeparator menuSepEnd;
        private ToolStripMenuItem MenuEnd;
        private ToolStripMenuItem MenuApps;
        private ImageButtonControl ApplicationMenuButton;
        /// <summary>
        /// The three designer entries are created disabled, under a hidden MenuApps item. Their
        /// names do not start with the custom-menu prefix, so ChangeConfig leaves them in place.
        /// </summary>
        private ToolStripMenuItem AppsMenu1;
        private ToolStripMenuItem AppsMenu2;
        private ToolStripMenuItem AppsMenu3;
        private ToolStripSeparator MenuSepApps;
        /// <summary>
        /// Parent of the dialog board. Lock and Unlock are called on it around the dialog's
        /// lifetime.
        /// </summary>
        private LockFormControl lockFormPanel;
        /// <summary>
        /// Scrolling text that receives feed item titles with their links, and the update checker's
        /// message.
        /// </summary>
        private TickerControl HelpTicker;

        /// <summary>
        /// Backing field for Config. Assign it through the property so that ChangeConfig runs.
        /// </summary>
        private ApplicationConfig config;
        /// <summary>
        /// Dialog board currently shown in lockFormPanel, or null when there is none.
        /// SetDialogBoard replaces it.
        /// </summary>
        private Board dialogBoard;
        /// <summary>
        /// Board displayed in mainPanel. It receives dialog results and session data when a dialog
        /// board closes.
        /// </summary>
        private Board mainBoard;
        /// <summary>
        /// Request of the last board that loaded successfully, reused by the F5 reload.
        /// </summary>
        private ChangeBoardRequestArgs loadedBoardArgs;
        /// <summary>
        /// Stays null until the first SearchBoard call, then is built once from Config.LibraryList.
        /// Later Config assignments reuse the same list.
        /// </summary>
        private List<DLLFile> dllFileList;
        /// <summary>
        /// Skin size chosen in OnResize. LoadBoard copies it into each new BoardConfig.
        /// </summary>
        private int screenWidth;
        private int screenHeight;
        private XmlDocument xmlHelpDocument;
        private WebClient webClient;
        /// <summary>
        /// Fallback feed address for the current ticker load. Every LoadHelpDocument call
        /// overwrites it. A failed download reloads from it with a null fallback, so a failing
        /// fallback is not retried again.
        /// </summary>
        private string defaultTickerUrl;
        /// <summary>
        /// Set after the first update check starts, so later resizes do not start another one.
        /// </summary>
        private bool isUpdateChecked;
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed 1280x800 layout. Once Config is set, OnResize replaces the panel size,
        /// the control positions and the ticker settings with values from the skin.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Application));
            this.mainPanel = new Panel();
            this.mainMenu = new ContextMenuStrip(this.components);
            this.MenuSepApps = new ToolStripSeparator();
            this.MenuApps = new ToolStripMenuItem();
            this.AppsMenu1 = new ToolStripMenuItem();
            this.AppsMenu2 = new ToolStripMenuItem();
            this.AppsMenu3 = new ToolStripMenuItem();
            this.menuSepEnd = new ToolStripSeparator();
            this.MenuEnd = new ToolStripMenuItem();
            this.HelpTicker = new TickerControl();
            this.lockFormPanel = new LockFormControl(this.components);
            this.ApplicationMenuButton = new ImageButtonControl();
            this.mainMenu.SuspendLayout();
            ((ISupportInitialize)(this.ApplicationMenuButton)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.mainPanel.Location = new Point(0, 75);
            this.mainPanel.Margin = new Padding(3, 50, 3, 3);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new Size(1280, 725);
            this.mainPanel.TabIndex = 0;
            // 
            // mainMenu
            // 
            this.mainMenu.Font = new Font("メイリオ", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.mainMenu.Items.AddRange(new ToolStripItem[] {
                this.MenuSepApps,
                this.MenuApps,
                this.menuSepEnd,
                this.MenuEnd});
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new Size(149, 96);
            // 
            // MenuSepApps
            // 
            this.MenuSepApps.Name = "MenuSepApps";
            this.MenuSepApps.Size = new Size(145, 6);
            this.MenuSepApps.Visible = false;
            // 
            // MenuApps
            // 
            this.MenuApps.DropDownItems.AddRange(new ToolStripItem[] {
                this.AppsMenu1,
                this.AppsMenu2,
                this.AppsMenu3});
            this.MenuApps.Font = new Font("メイリオ", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.MenuApps.ImageAlign = ContentAlignment.MiddleLeft;
            this.MenuApps.Name = "MenuApps";
            this.MenuApps.Size = new Size(148, 40);
            this.MenuApps.Text = "Apps";
            this.MenuApps.TextAlign = ContentAlignment.MiddleLeft;
            this.MenuApps.Visible = false;
            // 
            // AppsMenu1
            // 
            this.AppsMenu1.Checked = true;
            this.AppsMenu1.CheckState = CheckState.Checked;
            this.AppsMenu1.Enabled = false;
            this.AppsMenu1.Name = "AppsMenu1";
            this.AppsMenu1.Size = new Size(264, 40);
            this.AppsMenu1.Text = "KIDS STATION";
            // 
            // AppsMenu2
            // 
            this.AppsMenu2.Enabled = false;
            this.AppsMenu2.Name = "AppsMenu2";
            this.AppsMenu2.Size = new Size(264, 40);
            this.AppsMenu2.Text = "SENIOR COMM";
            // 
            // AppsMenu3
            // 
            this.AppsMenu3.Enabled = false;
            this.AppsMenu3.Name = "AppsMenu3";
            this.AppsMenu3.Size = new Size(264, 40);
            this.AppsMenu3.Text = "CANPUS NOTE";
            // 
            // menuSepEnd
            // 
            this.menuSepEnd.Name = "menuSepEnd";
            this.menuSepEnd.Size = new Size(145, 6);
            // 
            // MenuEnd
            // 
            this.MenuEnd.Font = new Font("メイリオ", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.MenuEnd.ImageAlign = ContentAlignment.MiddleLeft;
            this.MenuEnd.Name = "MenuEnd";
            this.MenuEnd.Size = new Size(148, 40);
            this.MenuEnd.Text = "終了";
            this.MenuEnd.TextAlign = ContentAlignment.MiddleLeft;
            this.MenuEnd.Click += new EventHandler(this.MenuEnd_Click);
            // 
            // HelpTicker
            // 
            this.HelpTicker.BackColor = Color.Transparent;
            this.HelpTicker.Font = new Font("ＭＳ Ｐゴシック", 16F);
            this.HelpTicker.ForeColor = Color.White;
            this.HelpTicker.Interval = 100;
            this.HelpTicker.Location = new Point(139, 23);
            this.HelpTicker.Name = "HelpTicker";
            this.HelpTicker.Size = new Size(495, 29);
            this.HelpTicker.TabIndex = 3;
            this.HelpTicker.Text = null;
            // 
            // lockFormPanel
            // 
            this.lockFormPanel.Location = new Point(758, 23);
            this.lockFormPanel.Name = "lockFormPanel";
            this.lockFormPanel.Size = new Size(28, 29);
            this.lockFormPanel.TabIndex = 0;
            this.lockFormPanel.Visible = false;
            // 
            // ApplicationMenuButton
            // 
            this.ApplicationMenuButton.BackColor = Color.Transparent;
            this.ApplicationMenuButton.Cursor = Cursors.Hand;
            this.ApplicationMenuButton.HoverImage = global::ZaldeZa.Properties.Resources.LogoOver;
            this.ApplicationMenuButton.Image = global::ZaldeZa.Properties.Resources.LogoUp;
            this.ApplicationMenuButton.Location = new Point(48, 9);
            this.ApplicationMenuButton.Name = "ApplicationMenuButton";
            this.ApplicationMenuButton.NormalImage = global::ZaldeZa.Properties.Resources.LogoUp;
            this.ApplicationMenuButton.PressedImage = global::ZaldeZa.Properties.Resources.LogoOver;
            this.ApplicationMenuButton.Size = new Size(64, 64);
            this.ApplicationMenuButton.TabIndex = 2;
            this.ApplicationMenuButton.TabStop = false;
            this.ApplicationMenuButton.Click += new EventHandler(this.ApplicationMenuButton_Click);
            // 
            // Application
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.Disable;
            this.BackColor = Color.Black;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.CausesValidation = false;
            this.ClientSize = new Size(1280, 800);
            this.ControlBox = false;
            this.Controls.Add(this.HelpTicker);
            this.Controls.Add(this.lockFormPanel);
            this.Controls.Add(this.ApplicationMenuButton);
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Application";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.mainMenu.ResumeLayout(false);
            ((ISupportInitialize)(this.ApplicationMenuButton)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Form Methods

        private Logger log = new Logger("ZaldeZa");

        /// <summary>
        /// アプリケーションメインフォーム
        /// </summary>
        public Application()
        {
            InitializeComponent();

            // The context menu is drawn slightly translucent over the board.
            mainMenu.Opacity = 0.9;
            // Lets the form see key presses before the focused board control does, so F5 works
            // wherever focus is.
            KeyPreview = true;
            //アプリケーション領域のリサイズをスキンによって制御する
            mainPanel.Resize += new EventHandler(MainPanel_Resize);

            // One WebClient serves every ticker download. Its completion handler is attached here
            // once, not per request.
            webClient = new WebClient();
            webClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(WebClient_DownloadDataCompleted);
        }
        #endregion

        #region Properties

        /// <summary>
        /// 設定情報
        /// </summary>
        public ApplicationConfig Config
        {
            get { return config; }
            // Assigning a non-null value performs the full setup, including loading the initial
            // board. Assigning the same config again reloads the initial board with a fresh
            // session.
            set
            {
                config = value;
                ChangeConfig();
            }
        }

        /// <summary>
        /// アプリケーション固有のメニュー
        /// </summary>
        public ContextMenuStrip ApplicationMenu
        {
            get { return mainMenu; }
            // Replacing the menu changes what the logo button shows and what ChangeConfig fills
            // with custom entries.
            set { mainMenu = value; }
        }

        public int ScreenWidth
        {
            get { return screenWidth; }
            // Pushes the width into the boards that already exist, so their skin lookups match the
            // new size.
            set
            {
                screenWidth = value;
                if (mainBoard != null) mainBoard.Config.ScreenWidth = screenWidth;
                if (dialogBoard != null) dialogBoard.Config.ScreenWidth = screenWidth;
            }
        }

        public int ScreenHeight
        {
            get { return screenHeight; }
            set
            {
                screenHeight = value;
                if (mainBoard != null) mainBoard.Config.ScreenHeight = screenHeight;
                if (dialogBoard != null) dialogBoard.Config.ScreenHeight = screenHeight;
            }
        }
        #endregion

        #region Form Events

        /// <summary>
        /// アプリケーションの変更を要求するハンドラ
        /// </summary>
        /// <param name="args"></param>
        internal delegate void ChangeApplicationRequestHandler(ChangeApplicationArgs args);

        /// <summary>
        /// アプリケーションの変更を要求
        /// </summary>
        internal event ChangeApplicationRequestHandler RequestChangeApplication;

        /// <summary>
        /// アプリケーションの変更のリクエストを要求する
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnRequestChangeApplication(ChangeApplicationArgs args)
        {
            // The event is raised only when something has subscribed, so a call without listeners
            // does nothing.
            if (RequestChangeApplication != null) RequestChangeApplication(args);
        }

        /// <summary>
        /// フォームのリサイズ
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            log.Debug("リサイズ:画面:[" + Screen.GetBounds(this).Width + "x" + Screen.GetBounds(this).Height + "],フォーム:[" + Width + "x" + Height + "]");

            // Resizes that happen before Config is set, such as those during InitializeComponent,
            // get only the base behaviour.
            if (Config == null)
            {
                base.OnResize(e);
                return;
            }

            // The skin is chosen by the size of the physical screen, not by the current form size.
            SkinConfig skin = Config.Skin.GetConfig(Screen.GetBounds(this).Width, Screen.GetBounds(this).Height);
            ScreenWidth = skin.Width;
            ScreenHeight = skin.Height;

            //背景
            BackgroundImage = GetBackgroundImage(skin.Width, skin.Height);

            this.SuspendLayout();

            // 画面
            Size boardSize = new Size(skin.Width - (Width - ClientSize.Width) - skin.LeftMargin, skin.Height - (Height - ClientSize.Height) - skin.TopMargin);
            // For example, with a 1280x800 skin, no border, a LeftMargin of 0 and a TopMargin of
            // 75, the board is 1280x725. This matches the designer size.
            mainPanel.Size = boardSize;
            if (mainBoard != null) mainBoard.Size = boardSize;
            // This centres the board in the client area left over after the margins. Continuing
            // the example: posX = 640 - 640 = 0 and posY = 362 - 362 = 0, so the panel lands at
            // (0,75). The menu button and the ticker are placed relative to the same posX and
            // posY.
            int posX = ((ClientSize.Width - skin.LeftMargin) / 2) - (boardSize.Width / 2);
            int posY = ((ClientSize.Height - skin.TopMargin) / 2) - (boardSize.Height / 2);
            mainPanel.Location = new Point(posX + skin.LeftMargin, posY + skin.TopMargin);

            // アプリケーションメニュー
            ApplicationMenuButton.Location = new Point(posX + skin.MenuLeft, posY + skin.MenuTop);

            //UPDATE_CHECK
            if (!isUpdateChecked)
            {
                // Runs only on the first resize after Config is set. The result arrives later
                // through UpdChecker_DataComplete.
                if (log.IsInfo()) log.Info("アプリケーションバージョンチェックの開始");
                UpdateChecker updChecker = new UpdateChecker();
                updChecker.Url = Config.UpdateUrl;
                updChecker.Version = Config.Version;
                updChecker.DataComplete += new UpdateChecker.DataCompleteEventHandler(UpdChecker_DataComplete);
                updChecker.Run();

                isUpdateChecked = true;
            }

            // ヘルプテキスト
            if (skin.Ticker.Visible)
            {
                HelpTicker.Location = new Point(posX + skin.Ticker.Left, posY + skin.Ticker.Top);
                HelpTicker.Size = skin.Ticker.Size;
                HelpTicker.Font = skin.Ticker.Font;
                HelpTicker.ForeColor = skin.Ticker.ForeColor;
                HelpTicker.TextMargin = skin.Ticker.TextMargin;
                // Each resize with a visible ticker starts a new download of the skin's feed. When
                // it succeeds, the ticker is cleared and refilled.
                LoadHelpDocument(skin.Ticker.Source, skin.Ticker.DefaultSource);
                HelpTicker.Visible = true;
                HelpTicker.Start();
            }
            else
            {
                HelpTicker.Visible = false;
            }

            this.ResumeLayout(false);

            base.OnResize(e);
        }

        private void UpdChecker_DataComplete(object sender, UpdateChecker.DataCompleteEventArgs args)
        {
            // Appends the update message after any feed items. A feed download that finishes later
            // calls Reset, which removes this message.
            HelpTicker.AddText(args.Message, args.Link);
        }

        /// <summary>
        /// キーダウン時
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // F5 再読込
            if ((e.KeyData == Keys.F5) && loadedBoardArgs != null)
            {
                // The reload reuses the same request, including its Session object, so session
                // data carries over to the recreated board.
                ChangeBoard(loadedBoardArgs);
            }
            base.OnKeyDown(e);
        }
        #endregion

        #region Control Events
        /// <summary>
        /// ボード変更要求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainBoard_RequestChange(object sender, ChangeBoardRequestArgs e)
        {
            ChangeBoard(e);
        }

        /// <summary>
        /// ダイアログボード表示要求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainBoard_RequestOpenDialogBoard(object sender, OpenDialogBoardRequestArgs e)
        {
            OpenDialogBoard(e);
        }

        /// <summary>
        /// アプリケーションのメニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationCustomMenu_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem control = sender as ToolStripMenuItem;
            // Custom entries are named with the prefix plus their position in ApplicationMenuList.
            // For example, "ApplicationMenu2" parses to 2 and opens the third configured entry.
            // Designer items do not match the prefix and are ignored.
            if (control != null && control.Name.StartsWith(APPLICATION_MENU_CONTOROL_NAME_PREFIX))
            {
                string index = control.Name.Substring(APPLICATION_MENU_CONTOROL_NAME_PREFIX.Length);
                int menuIndex = -1;
                if (int.TryParse(index, out menuIndex))
                {
                    ApplicationConfig.ApplicationMenu menu = Config.ApplicationMenuList[menuIndex];
                    if (menu.IsDialog)
                    {
                        OpenDialogBoardRequestArgs a = new OpenDialogBoardRequestArgs();
                        a.ConfigPath = menu.Url;
                        // Every launch from the menu starts with a new, empty session.
                        a.Session = new BoardSession();
                        OpenDialogBoard(a);
                    }
                    else
                    {
                        ChangeBoardRequestArgs a = new ChangeBoardRequestArgs();
                        a.ConfigPath = menu.Url;
                        a.Session = new BoardSession();
                        ChangeBoard(a);
                    }
                }
            }
        }
        #endregion

        #region UI Events

        /// <summary>
        /// 画面のリサイズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainPanel_Resize(object sender, EventArgs e)
        {
            // Stretches each child of the panel over the whole panel, keeping the hosted board the
            // same size as its container.
            foreach (Control control in mainPanel.Controls)
            {
                control.Location = new Point(0, 0);
                control.Size = new Size(mainPanel.Width, mainPanel.Height);
            }
        }
        /// <summary>
        /// アプリケーションメニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationMenuButton_Click(object sender, EventArgs e)
        {
            // Opens the menu directly below the logo button.
            mainMenu.Show(ApplicationMenuButton, new Point(0, ApplicationMenuButton.Height));
        }
        /// <summary>
        /// 終了クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuEnd_Click(object sender, EventArgs e)
        {
            //アプリケーションを閉じる
            Close();
        }
        /// <summary>
        /// ダイアログ画面ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialogForm_Load(object sender, EventArgs e)
        {
            // Centres the dialog on its owner, or offsets it by half the spare working area. For
            // example, a 400x300 dialog over a 1280x800 owner at (0,0) is placed at (440,250).
            Form dialog = (Form)sender;
            if (dialog.Owner != null)
            {
                dialog.Location = new Point(
                    dialog.Owner.Location.X + ((dialog.Owner.Width - dialog.Width) / 2),
                    dialog.Owner.Location.Y + ((dialog.Owner.Height - dialog.Height) / 2)
                );
            }
            else
            {
                dialog.Location = new Point(
                    dialog.Location.X + ((Screen.GetWorkingArea(dialog).Width - dialog.Width) / 2),
                    dialog.Location.Y + ((Screen.GetWorkingArea(dialog).Height - dialog.Height) / 2)
                );
            }
        }

        /// <summary>
        /// ダイアログ画面クローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form dialog = (Form)sender;

            // The dialog's result and the dialog board's session (or a fresh session) are passed
            // to the main board before the dialog board is disposed.
            DialogResult result = dialog.DialogResult;

            //メインボードにダイアログの戻り値を伝達
            if (mainBoard != null)
            {
                if (dialogBoard != null)
                {
                    mainBoard.OnDialogBoardClosing(result, dialogBoard.Session);
                }
                else
                {
                    mainBoard.OnDialogBoardClosing(result, new BoardSession());
                }
            }

            //ダイアログを破棄
            if (!dialogBoard.Disposing)
            {
                dialogBoard.Dispose();
                dialogBoard = null;
            }
        }
        /// <summary>
        /// ダイアログ破棄時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialogForm_Disposed(object sender, EventArgs e)
        {
            // Releasing the lock follows disposal, so the form stays locked for the dialog's whole
            // lifetime.
            Unlock();
        }

        /// <summary>
        /// Clearing lockFormPanel first keeps only one dialog board inside it. The board is hidden
        /// while it is reparented and centred, so it never appears at an intermediate position.
        /// </summary>
        private void SetDialogBoard(Board dialogBoard)
        {
            this.dialogBoard = dialogBoard;
            this.dialogBoard.Visible = false;
            lockFormPanel.Controls.Clear();
            this.dialogBoard.Parent = lockFormPanel;
            this.dialogBoard.SuspendLayout();
            this.dialogBoard.Location = new Point(
                ((this.dialogBoard.Parent.Width - this.dialogBoard.Width) / 2),
                ((this.dialogBoard.Parent.Height - this.dialogBoard.Height) / 2)
            );
            this.dialogBoard.ResumeLayout(false);
            this.dialogBoard.BringToFront();
            this.dialogBoard.Visible = true;
        }

        private void DialogBoard_Closing(object sender, EventArgs e)
        {
            // The main board gets the result and the session before the form is unlocked.
            if (mainBoard != null)
                mainBoard.OnDialogBoardClosing(dialogBoard.DialogResult, dialogBoard.Session);
            Unlock();
        }
        private void DialogBoard_RequestChangeDialogBoard(object sender, ChangeBoardRequestArgs e)
        {
            // Lets a dialog board replace itself with another dialog board, while the form stays
            // locked.
            Board newBoard = LoadBoard(e.ConfigPath);
            if (newBoard != null)
            {
                // The replacement gets the same handlers, so it can chain again and its closing
                // still reaches the main board.
                newBoard.RequestChange += new Board.BoardChangeEventHandler(DialogBoard_RequestChangeDialogBoard);
                newBoard.Closing += new Board.BoardCloseEventHandler(DialogBoard_Closing);
                newBoard.Session = e.Session;

                this.Controls.Remove(dialogBoard);
                SetDialogBoard(newBoard);
            }
        }

        private void WebClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                //文字列をクリア
                HelpTicker.Reset();

                byte[] result = e.Result;

                // The response is decoded as UTF-8 text. Trimming removes leading whitespace,
                // which LoadXml rejects before an XML declaration.
                string str = System.Text.Encoding.UTF8.GetString(result);
                xmlHelpDocument = new XmlDocument();
                // With no resolver, external DTDs and entities in the feed are not fetched.
                xmlHelpDocument.XmlResolver = null;
                try
                {
                    xmlHelpDocument.LoadXml(str.Trim());
                }
                catch (XmlException ex)
                {
                    log.Error(ex);
                    return;
                }

                // The root element name selects the parser. Any root other than the two handled
                // adds no text.
                XmlElement rootElement = xmlHelpDocument.DocumentElement;

                // RSSの種類
                string rootElementName = rootElement.Name;
                // RSS1.0
                if (rootElementName == "rdf:RDF")
                {
                    // RSS 1.0 items are in a namespace, so prefixes have to be mapped for XPath to
                    // match them. A missing title becomes an empty string and a missing link
                    // becomes null.
                    XmlNamespaceManager nsmgr1 = new XmlNamespaceManager(xmlHelpDocument.NameTable);
                    nsmgr1.AddNamespace("r", "http://purl.org/rss/1.0/");
                    nsmgr1.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
                    XmlNodeList itemList = xmlHelpDocument.SelectNodes("/rdf:RDF/r:item", nsmgr1);

                    foreach (XmlNode itemNode in itemList)
                    {
                        string title = XmlConfigUtil.GetNodeString(itemNode, "r:title", "", nsmgr1);
                        string url = XmlConfigUtil.GetNodeString(itemNode, "r:link", null, nsmgr1);

                        HelpTicker.AddText(title, url);

                    }
                }
                else if (rootElementName == "rss")
                {
                    // RSS 2.0 items have no namespace and are read by plain paths.
                    XmlNodeList itemList = xmlHelpDocument.SelectNodes("/rss/channel/item");
                    foreach (XmlNode item in itemList)
                    {
                        string title = XmlConfigUtil.GetNodeString(item, "title", "");
                        string url = XmlConfigUtil.GetNodeString(item, "link", null);
                        HelpTicker.AddText(title, url);
                    }
                }
            }
            else
            {
                // On an error or cancellation the fallback feed is tried once, when there is one.
                log.Error(e.Error);
                if (defaultTickerUrl != null)
                    LoadHelpDocument(defaultTickerUrl, null);
            }
        }
        #endregion

        #region Private Metdho
        private void Lock()
        {
            lockFormPanel.Lock();
        }

        private void Unlock()
        {
            lockFormPanel.Unlock();
        }

        /// <summary>
        /// Resolves the configured file relative to Config.RootPath and stamps the current screen
        /// size into the new BoardConfig. It returns null, after logging and showing an error, when
        /// no loaded assembly provides the named control. Callers then keep their current board.
        /// </summary>
        private Board LoadBoard(string configFilePath)
        {
            //ボードの定義を読み込み
            BoardConfig boardConfig = new BoardConfig(System.IO.Path.Combine(Config.RootPath, configFilePath));
            boardConfig.ScreenWidth = ScreenWidth;
            boardConfig.ScreenHeight = ScreenHeight;

            string boardFullName = null;
            DLLFile dllFile = null;
            SearchBoard(boardConfig.ControlName, out dllFile, out boardFullName);

            Board board = null;
            if (dllFile != null)
            {
                // Null is also the result when the created object is not a Board.
                board = dllFile.CreateInstance(boardFullName);
            }

            if (board != null)
            {
                board.Config = boardConfig;
            }
            else
            {
                string errMsg = "ボードモジュールが定義されていません。 設定フォルダ:[" + Config.RootPath + "] 設定ファイル:[" + configFilePath + "]";
                log.Error(errMsg);
                MessageManager.ShowError("ボードが定義されていません。\n再度アプリケーションのインストールを行ってください。", errMsg);
            }
            return board;
        }

        /// <summary>
        /// ボードの変更
        /// </summary>
        /// <param name="args"></param>
        private void ChangeBoard(ChangeBoardRequestArgs args)
        {
            mainBoard = LoadBoard(args.ConfigPath);
            if (mainBoard != null)
            {
                // A main board's change requests replace the main board, and its dialog requests
                // open a dialog board.
                mainBoard.RequestChange += new Board.BoardChangeEventHandler(MainBoard_RequestChange);
                mainBoard.RequestDialogBoardOpen += new Board.DialogBoardOpenEventHandler(MainBoard_RequestOpenDialogBoard);
                mainBoard.Session = args.Session;
                // Updated only after a successful load, so F5 always reloads the last board that
                // worked.
                loadedBoardArgs = args;
                // Switches the ticker to the new board's feed, when its skin defines one.
                ChangeTickerMessage(mainBoard);
            }
            else
            {
                //定義なしの場合完全に戻す
                return;
            }

            //変更後のボードを表示
            this.SuspendLayout();
            // Each old board is disposed explicitly, because Clear only detaches the controls.
            foreach (Control control in mainPanel.Controls)
            {
                control.Dispose();
            }
            mainPanel.Controls.Clear();
            mainBoard.Location = new Point(0, 0);
            mainBoard.Size = new Size(mainPanel.Width, mainPanel.Height);

            mainPanel.Resize += new System.EventHandler(MainPanel_Resize);
            mainBoard.Parent = mainPanel;
            // 破棄したボードが持っていたフォーカスを新しいボードへ移す (Mono では破棄したコントロールへ送られたキーがどこにも届かない)
            if (!mainBoard.ContainsFocus)
            {
                mainBoard.Focus();
            }
            this.ResumeLayout();
        }

        private void OpenDialogBoard(OpenDialogBoardRequestArgs args)
        {

            // A dialog board whose control cannot be resolved leaves the form unlocked and
            // unchanged.
            Board newBoard = LoadBoard(args.ConfigPath);
            if (newBoard == null)
            {
                return;
            }
            // Dialog boards get their own handlers, so their change requests replace the dialog
            // and not the main board.
            newBoard.RequestChange += new Board.BoardChangeEventHandler(DialogBoard_RequestChangeDialogBoard);
            newBoard.Closing += new Board.BoardCloseEventHandler(DialogBoard_Closing);

            newBoard.Session = args.Session;

            // The form is locked before the dialog board becomes visible.
            Lock();
            SetDialogBoard(newBoard);
        }

        private void LoadDLLFiles()
        {
            // Paths are relative to Config.RootPath. An assembly that fails to load is still
            // added, with an empty board list.
            dllFileList = new List<DLLFile>();
            foreach (string f in Config.LibraryList)
            {
                DLLFile dllFile = new DLLFile(System.IO.Path.Combine(Config.RootPath, f));
                dllFileList.Add(dllFile);
            }
        }

        /// <summary>
        /// Tries the name as a full type name first, then prefixed with the assembly's simple name.
        /// For example, "MenuBoard" in an assembly named "Sample" matches "Sample.MenuBoard".
        /// Assemblies are searched in LibraryList order, and the first match wins. Both outputs are
        /// null when nothing matches.
        /// </summary>
        private void SearchBoard(string boardName, out DLLFile dllFile, out string fullBoardName)
        {
            if (dllFileList == null)
            {
                LoadDLLFiles();
            }

            foreach (DLLFile df in dllFileList)
            {
                //完全名
                if (df.Exists(boardName))
                {
                    fullBoardName = boardName;
                    dllFile = df;
                    return;
                }
                //非完全名
                if (df.Exists(df.Namespace + "." + boardName))
                {
                    fullBoardName = df.Namespace + "." + boardName;
                    dllFile = df;
                    return;
                }
            }
            fullBoardName = null;
            dllFile = null;
        }

        private Image GetBackgroundImage(int screenWidth, int screenHeight)
        {
            SkinConfig skin = Config.Skin.GetConfig(screenWidth, screenHeight);

            return LoadImage(skin.BackgroundImage);
        }

        private Image LoadImage(string path)
        {
            // The image path is relative to Config.RootPath. Any failure is logged as a warning
            // and gives null, so a missing file leaves the form without that image instead of
            // failing.
            ResourceLoader loader = new ImageResourceLoader();
            loader.RootPath = Config.RootPath;
            try
            {
                return loader.Load(path) as Image;
            }
            catch (Exception ex)
            {
                log.Warn("画像ファイルが取得できません。ファイル名:[" + path + "]" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 設定変更処理
        /// </summary>
        private void ChangeConfig()
        {
            if (Config == null)
            {
                return;
            }

            //タイトルの変更
            Text = Config.Name;
            // サイズの変更
            if (Config.FullScreen)
            {
                // The form is borderless, so maximizing makes it cover the screen.
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                SkinConfig skin = Config.Skin.GetConfig(Screen.GetBounds(this).Width, Screen.GetBounds(this).Height);
                if (Size != skin.Size)
                {
                    Size = new Size(skin.Width, skin.Height);
                }

                // The window is centred on the screen that currently holds it.
                Location = new Point(Screen.GetBounds(this).Width / 2 - this.Width / 2, Screen.GetBounds(this).Height / 2 - this.Height / 2);
            }

            //アプリケーションメニューの追加
            if (ApplicationMenu != null)
            {
                // 初期化
                for (int i = ApplicationMenu.Items.Count - 1; i >= 0; i--)
                {
                    // The loop walks backwards, so RemoveAt does not shift the items still to be
                    // checked.
                    if (ApplicationMenu.Items[i].Name.StartsWith(APPLICATION_MENU_CONTOROL_NAME_PREFIX))
                    {
                        ApplicationMenu.Items.RemoveAt(i);
                    }
                }

                // 追加
                int menuIndex = 0;
                foreach (ApplicationConfig.ApplicationMenu am in Config.ApplicationMenuList)
                {
                    ToolStripMenuItem menu = new ToolStripMenuItem();
                    // The name encodes the entry's index, which ApplicationCustomMenu_Click parses
                    // back. Entries are inserted from the top in config order, ahead of the
                    // designer items.
                    menu.Name = APPLICATION_MENU_CONTOROL_NAME_PREFIX + menuIndex.ToString();
                    menu.Text = am.Text;
                    menu.ToolTipText = am.ToolTipText;
                    // An image path that is blank or only spaces is skipped.
                    if (am.Image != null && am.Image.Trim().Length != 0)
                    {
                        menu.Image = LoadImage(am.Image);
                    }
                    menu.Click += new EventHandler(ApplicationCustomMenu_Click);

                    ApplicationMenu.Items.Insert(menuIndex, menu);

                    menuIndex++;
                }
            }

            // Called directly because the size may not change, and the skin layout, ScreenWidth
            // and ScreenHeight must be set before ChangeBoard copies them into the board's config.
            OnResize(EventArgs.Empty);

            //初期ボード
            ChangeBoardRequestArgs args = new ChangeBoardRequestArgs();
            args.ConfigPath = Config.InitialBoard;
            args.Session = new BoardSession();

            ChangeBoard(args);
        }

        private void LoadHelpDocument(string url, string defaultUrl)
        {
            string helpUrl = url;
            if (url.StartsWith("file:///./"))
            {
                string rootPath = Config.RootPath.Replace("\\", "/");
                if (!rootPath.EndsWith("/")) rootPath += "/";
                helpUrl = "file:///" + rootPath + url.Substring("file:///./".Length);
            }

            defaultTickerUrl = defaultUrl;

            try
            {
                // An invalid address, or a start while the client is still busy, throws here. The
                // exception is logged and the ticker keeps its current text.
                webClient.DownloadDataAsync(new Uri(helpUrl));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void ChangeTickerMessage(Board board)
        {
            // The new board's own skin decides the feed. A board without a ticker source leaves
            // the current feed running. Without a board default, the application skin's fallback
            // is used.
            SkinConfig skin = board.Config.GetSkinConfig(board.Config.ScreenWidth, board.Config.ScreenHeight);
            if (skin.Ticker.Source != null)
            {
                string defaultSource = skin.Ticker.DefaultSource;
                if (defaultSource == null)
                {
                    SkinConfig s = Config.Skin.GetConfig(ScreenWidth, ScreenHeight);
                    defaultSource = s.Ticker.DefaultSource;
                }
                LoadHelpDocument(skin.Ticker.Source, defaultSource);
            }
        }
        #endregion

        #region DLLFile Class
        /// <summary>
        /// Wraps one plugin assembly. It loads the assembly and lists its board types as soon as it
        /// is constructed.
        /// </summary>
        private class DLLFile
        {
            /// <summary>
            /// DLLファイルパス
            /// </summary>
            public string Path { get; set; }

            public string Namespace { get; set; }


            Logger log = Logger.GetLogger("ZaldeZa");

            List<string> boardList;
            System.Reflection.Assembly appAsmbly;

            public DLLFile(string path)
            {
                this.Path = path;
                boardList = LoadBoardList();
            }

            public bool Exists(string boardName)
            {
                // Matches exact full type names only, with case-sensitive comparison.
                return boardList.Contains(boardName);
            }

            public Board CreateInstance(string boardName)
            {
                // Only reached for names found by Exists, which is false for every name when the
                // assembly failed to load.
                object instanceObject = appAsmbly.CreateInstance(boardName);

                return instanceObject as Board;
            }

            private List<string> LoadBoardList()
            {
                return LoadBoardList(Path);
            }

            private List<string> LoadBoardList(string path)
            {
                List<string> boardList = new List<string>();

                try
                {
                    // Each load failure below is logged and leaves the assembly null, which yields
                    // an empty board list.
                    appAsmbly = System.Reflection.Assembly.LoadFrom(path);
                }
                catch (ArgumentException ex)
                {
                    log.Error("DLLファイルの指定が正しくありません。ファイルパス:[" + path + "]" + ex.Message);
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    log.Error("指定のDLLファイルが存在しません。ファイルパス:[" + path + "]" + ex.Message);
                }
                catch (System.IO.FileLoadException ex)
                {
                    log.Error("DLLファイルの読み込みでエラーが発生しました。ファイルパス:[" + path + "]" + ex.Message);
                }
                catch (System.BadImageFormatException ex)
                {
                    log.Error("DLLファイルのフォーマットが正しくありません。ファイルパス:[" + path + "]" + ex.Message);
                }
                catch (System.Security.SecurityException ex)
                {
                    log.Error("DLLファイルの読み込みの際にセキュリティーエラーが発生しました。ファイルパス:[" + path + "]" + ex.Message);
                }
                catch (System.IO.PathTooLongException ex)
                {
                    log.Error("DLLファイルのファイルパスが長すぎます。ファイルパス:[" + path + "]" + ex.Message);
                }

                if (appAsmbly == null)
                {
                    return boardList;
                }

                // The assembly's simple name serves as the prefix for short board names in
                // SearchBoard.
                Namespace = appAsmbly.GetName().Name;

                foreach (Type t in appAsmbly.GetTypes())
                {
                    // Only public, concrete, top-level classes derived from Board are listed, so
                    // CreateInstance can build every listed name.
                    if ((t.IsClass && t.IsPublic && !t.IsAbstract && t.IsSubclassOf(typeof(Board))))
                    {
                        boardList.Add(t.FullName);
                    }
                }
                return boardList;
            }
        }
        #endregion
    }
}
