namespace ZaldeZa.Senior
{
    partial class InternetBoard
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.BrowserPanel = new System.Windows.Forms.Panel();
            this.BrowserViewPanel = new System.Windows.Forms.Panel();
            this.BrowserForwardButton = new ZaldeZa.Core.ImageButtonControl();
            this.BrowserBackButton = new ZaldeZa.Core.ImageButtonControl();
            this.InternetOperatePanel = new System.Windows.Forms.Panel();
            this.ResizeDownButton = new ZaldeZa.Core.ImageButtonControl();
            this.ResizeUpButton = new ZaldeZa.Core.ImageButtonControl();
            this.PrintButton = new ZaldeZa.Core.ImageButtonControl();
            this.CandidatePanel = new System.Windows.Forms.Panel();
            this.NextCandidateButton = new ZaldeZa.Core.ImageButtonControl();
            this.CandidateList = new System.Windows.Forms.ListBox();
            this.BackButton = new ZaldeZa.Core.ImageButtonControl();
            this.InternetBrowser = new System.Windows.Forms.WebBrowser();
            this.SearchButtonPanel = new System.Windows.Forms.Panel();
            this.SearchButton3 = new ZaldeZa.Core.ToggleImageControl();
            this.SearchButton2 = new ZaldeZa.Core.ToggleImageControl();
            this.SearchButton1 = new ZaldeZa.Core.ToggleImageControl();
            this.SearchWordText = new System.Windows.Forms.TextBox();
            this.WriteGeneralPanel = new System.Windows.Forms.Panel();
            this.SearchGeneralWord3Button = new ZaldeZa.Core.ImageButtonControl();
            this.SearchGeneralWord2Button = new ZaldeZa.Core.ImageButtonControl();
            this.SearchGeneralWord1Button = new ZaldeZa.Core.ImageButtonControl();
            this.SearchGeneralWord3 = new ZaldeZa.Core.InkCanvasControl();
            this.ChangeKeyboardButton = new ZaldeZa.Core.ImageButtonControl();
            this.WriteTypePanel = new System.Windows.Forms.Panel();
            this.WriteTypeEraserButton = new ZaldeZa.Core.ToggleImageControl();
            this.WriteTypePencilButton = new ZaldeZa.Core.ToggleImageControl();
            this.WriteGeneralSubmitButton = new ZaldeZa.Core.ImageButtonControl();
            this.SearchGeneralWord2 = new ZaldeZa.Core.InkCanvasControl();
            this.SearchGeneralWord1 = new ZaldeZa.Core.InkCanvasControl();
            this.WriteGourmetPanel = new System.Windows.Forms.Panel();
            this.SearchGourmetWord2Button = new ZaldeZa.Core.ImageButtonControl();
            this.SearchGourmetWord1Button = new ZaldeZa.Core.ImageButtonControl();
            this.SearchGourmetWord2 = new ZaldeZa.Core.InkCanvasControl();
            this.SearchGourmetWord1 = new ZaldeZa.Core.InkCanvasControl();
            this.WriteGourmetSubmitButton = new ZaldeZa.Core.ImageButtonControl();
            this.WriteTravelPanel = new System.Windows.Forms.Panel();
            this.SearchTravelWord2Button = new ZaldeZa.Core.ImageButtonControl();
            this.SearchTravelWord1Button = new ZaldeZa.Core.ImageButtonControl();
            this.SearchTravelWord2 = new ZaldeZa.Core.InkCanvasControl();
            this.SearchTravelWord1 = new ZaldeZa.Core.InkCanvasControl();
            this.WriteTravelSubmitButton = new ZaldeZa.Core.ImageButtonControl();
            this.KeyboardPanel = new System.Windows.Forms.Panel();
            this.KeyboardSearchButton = new ZaldeZa.Core.ImageButtonControl();
            this.KutenButton = new ZaldeZa.Core.ImageButtonControl();
            this.PeriodButton = new ZaldeZa.Core.ImageButtonControl();
            this.CommaButton = new ZaldeZa.Core.ImageButtonControl();
            this.SpaceButton = new ZaldeZa.Core.ImageButtonControl();
            this.TotenButton = new ZaldeZa.Core.ImageButtonControl();
            this.LowerButton = new ZaldeZa.Core.ImageButtonControl();
            this.BackSpaceButton = new ZaldeZa.Core.ImageButtonControl();
            this.ChangeWriteButton1 = new ZaldeZa.Core.ImageButtonControl();
            this.KeyboardDownButton = new ZaldeZa.Core.ImageButtonControl();
            this.KeyboardRightButton = new ZaldeZa.Core.ImageButtonControl();
            this.KeyboardLeftButton = new ZaldeZa.Core.ImageButtonControl();
            this.KeyboardUpButton = new ZaldeZa.Core.ImageButtonControl();
            this.KeyboardInputTypePanel = new System.Windows.Forms.Panel();
            this.MobileTypeSelectButton1 = new ZaldeZa.Core.ToggleImageControl();
            this.KeyboardTypeSelectButton1 = new ZaldeZa.Core.ToggleImageControl();
            this.KeyboardTypePanel = new System.Windows.Forms.Panel();
            this.NumberTypeButton = new ZaldeZa.Core.ToggleImageControl();
            this.AlphabetTypeButton = new ZaldeZa.Core.ToggleImageControl();
            this.KatakanaTypeButton = new ZaldeZa.Core.ToggleImageControl();
            this.HiraganaTypeButton = new ZaldeZa.Core.ToggleImageControl();
            this.KeyboradButton = new ZaldeZa.Core.ButtonGroupControl();
            this.MobilePanel = new System.Windows.Forms.Panel();
            this.MobileSearchButton = new ZaldeZa.Core.ImageButtonControl();
            this.MobileSpaceButton = new ZaldeZa.Core.ImageButtonControl();
            this.MobileRightButton = new ZaldeZa.Core.ImageButtonControl();
            this.MobileDownButton = new ZaldeZa.Core.ImageButtonControl();
            this.MobileUpButton = new ZaldeZa.Core.ImageButtonControl();
            this.MobileLeftButton = new ZaldeZa.Core.ImageButtonControl();
            this.ChangeWriteButton2 = new ZaldeZa.Core.ImageButtonControl();
            this.MobileInputTypePanel = new System.Windows.Forms.Panel();
            this.MobileTypeSelectButton2 = new ZaldeZa.Core.ToggleImageControl();
            this.KeyboardTypeSelectButton2 = new ZaldeZa.Core.ToggleImageControl();
            this.MobileKeyboardButton = new ZaldeZa.Core.ButtonGroupControl();
            this.MobileTypePanel = new System.Windows.Forms.Panel();
            this.MobileTypeNumberButton = new ZaldeZa.Core.ToggleImageControl();
            this.MobileTypeAlphabetButton = new ZaldeZa.Core.ToggleImageControl();
            this.MobileTypeKatakanaButton = new ZaldeZa.Core.ToggleImageControl();
            this.MobileTypeHiraganaButton = new ZaldeZa.Core.ToggleImageControl();
            this.BrowserPanel.SuspendLayout();
            this.BrowserViewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BrowserForwardButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrowserBackButton)).BeginInit();
            this.InternetOperatePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResizeDownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResizeUpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrintButton)).BeginInit();
            this.CandidatePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NextCandidateButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackButton)).BeginInit();
            this.SearchButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchButton1)).BeginInit();
            this.WriteGeneralPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord3Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord2Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord1Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeKeyboardButton)).BeginInit();
            this.WriteTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WriteTypeEraserButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WriteTypePencilButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WriteGeneralSubmitButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord1)).BeginInit();
            this.WriteGourmetPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGourmetWord2Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGourmetWord1Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGourmetWord2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGourmetWord1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WriteGourmetSubmitButton)).BeginInit();
            this.WriteTravelPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTravelWord2Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTravelWord1Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTravelWord2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTravelWord1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WriteTravelSubmitButton)).BeginInit();
            this.KeyboardPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardSearchButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KutenButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommaButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotenButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowerButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackSpaceButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeWriteButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardDownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardRightButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardLeftButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardUpButton)).BeginInit();
            this.KeyboardInputTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeSelectButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardTypeSelectButton1)).BeginInit();
            this.KeyboardTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumberTypeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlphabetTypeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KatakanaTypeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HiraganaTypeButton)).BeginInit();
            this.MobilePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MobileSearchButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileSpaceButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileRightButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileDownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileUpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileLeftButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeWriteButton2)).BeginInit();
            this.MobileInputTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeSelectButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardTypeSelectButton2)).BeginInit();
            this.MobileTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeNumberButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeAlphabetButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeKatakanaButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeHiraganaButton)).BeginInit();
            this.SuspendLayout();
            // 
            // BrowserPanel
            // 
            this.BrowserPanel.BackColor = System.Drawing.Color.Transparent;
            this.BrowserPanel.Controls.Add(this.BrowserViewPanel);
            this.BrowserPanel.Controls.Add(this.SearchButtonPanel);
            this.BrowserPanel.Controls.Add(this.SearchWordText);
            this.BrowserPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.BrowserPanel.Location = new System.Drawing.Point(0, 0);
            this.BrowserPanel.Name = "BrowserPanel";
            this.BrowserPanel.Size = new System.Drawing.Size(640, 727);
            this.BrowserPanel.TabIndex = 1;
            // 
            // BrowserViewPanel
            // 
            this.BrowserViewPanel.BackColor = System.Drawing.SystemColors.Control;
            this.BrowserViewPanel.Controls.Add(this.BrowserForwardButton);
            this.BrowserViewPanel.Controls.Add(this.BrowserBackButton);
            this.BrowserViewPanel.Controls.Add(this.InternetOperatePanel);
            this.BrowserViewPanel.Controls.Add(this.CandidatePanel);
            this.BrowserViewPanel.Controls.Add(this.BackButton);
            this.BrowserViewPanel.Controls.Add(this.InternetBrowser);
            this.BrowserViewPanel.Location = new System.Drawing.Point(53, 142);
            this.BrowserViewPanel.Name = "BrowserViewPanel";
            this.BrowserViewPanel.Size = new System.Drawing.Size(578, 561);
            this.BrowserViewPanel.TabIndex = 4;
            // 
            // BrowserForwardButton
            // 
            this.BrowserForwardButton.BackColor = System.Drawing.Color.Transparent;
            this.BrowserForwardButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BrowserForwardButton.Location = new System.Drawing.Point(201, 496);
            this.BrowserForwardButton.Name = "BrowserForwardButton";
            this.BrowserForwardButton.Size = new System.Drawing.Size(111, 63);
            this.BrowserForwardButton.TabIndex = 32;
            this.BrowserForwardButton.TabStop = false;
            this.BrowserForwardButton.Visible = false;
            this.BrowserForwardButton.Click += new System.EventHandler(this.BrowserForwardButton_Click);
            // 
            // BrowserBackButton
            // 
            this.BrowserBackButton.BackColor = System.Drawing.Color.Transparent;
            this.BrowserBackButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BrowserBackButton.Location = new System.Drawing.Point(90, 496);
            this.BrowserBackButton.Name = "BrowserBackButton";
            this.BrowserBackButton.Size = new System.Drawing.Size(111, 63);
            this.BrowserBackButton.TabIndex = 31;
            this.BrowserBackButton.TabStop = false;
            this.BrowserBackButton.Visible = false;
            this.BrowserBackButton.Click += new System.EventHandler(this.BrowserBackButton_Click);
            // 
            // InternetOperatePanel
            // 
            this.InternetOperatePanel.Controls.Add(this.ResizeDownButton);
            this.InternetOperatePanel.Controls.Add(this.ResizeUpButton);
            this.InternetOperatePanel.Controls.Add(this.PrintButton);
            this.InternetOperatePanel.Location = new System.Drawing.Point(303, 493);
            this.InternetOperatePanel.Name = "InternetOperatePanel";
            this.InternetOperatePanel.Size = new System.Drawing.Size(272, 67);
            this.InternetOperatePanel.TabIndex = 30;
            // 
            // ResizeDownButton
            // 
            this.ResizeDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ResizeDownButton.Location = new System.Drawing.Point(184, 0);
            this.ResizeDownButton.Name = "ResizeDownButton";
            this.ResizeDownButton.Size = new System.Drawing.Size(86, 68);
            this.ResizeDownButton.TabIndex = 15;
            this.ResizeDownButton.TabStop = false;
            this.ResizeDownButton.Visible = false;
            this.ResizeDownButton.Click += new System.EventHandler(this.ResizeDownButton_Click);
            // 
            // ResizeUpButton
            // 
            this.ResizeUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ResizeUpButton.Location = new System.Drawing.Point(184, 0);
            this.ResizeUpButton.Name = "ResizeUpButton";
            this.ResizeUpButton.Size = new System.Drawing.Size(87, 67);
            this.ResizeUpButton.TabIndex = 14;
            this.ResizeUpButton.TabStop = false;
            this.ResizeUpButton.Visible = false;
            this.ResizeUpButton.Click += new System.EventHandler(this.ResizeUpButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrintButton.Location = new System.Drawing.Point(0, -1);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(178, 68);
            this.PrintButton.TabIndex = 13;
            this.PrintButton.TabStop = false;
            this.PrintButton.Visible = false;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // CandidatePanel
            // 
            this.CandidatePanel.BackColor = System.Drawing.Color.LightGray;
            this.CandidatePanel.Controls.Add(this.NextCandidateButton);
            this.CandidatePanel.Controls.Add(this.CandidateList);
            this.CandidatePanel.Location = new System.Drawing.Point(0, 286);
            this.CandidatePanel.Name = "CandidatePanel";
            this.CandidatePanel.Size = new System.Drawing.Size(578, 207);
            this.CandidatePanel.TabIndex = 29;
            this.CandidatePanel.Visible = false;
            // 
            // NextCandidateButton
            // 
            this.NextCandidateButton.BackColor = System.Drawing.Color.Transparent;
            this.NextCandidateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NextCandidateButton.Location = new System.Drawing.Point(405, 145);
            this.NextCandidateButton.Name = "NextCandidateButton";
            this.NextCandidateButton.Size = new System.Drawing.Size(170, 59);
            this.NextCandidateButton.TabIndex = 9;
            this.NextCandidateButton.TabStop = false;
            this.NextCandidateButton.Click += new System.EventHandler(this.NextCandidateButton_Click);
            // 
            // CandidateList
            // 
            this.CandidateList.Font = new System.Drawing.Font("メイリオ", 22F);
            this.CandidateList.FormattingEnabled = true;
            this.CandidateList.ItemHeight = 44;
            this.CandidateList.Location = new System.Drawing.Point(3, 3);
            this.CandidateList.Name = "CandidateList";
            this.CandidateList.Size = new System.Drawing.Size(572, 136);
            this.CandidateList.TabIndex = 8;
            this.CandidateList.Click += new System.EventHandler(this.CandidateList_Click);
            // 
            // BackButton
            // 
            this.BackButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackButton.Location = new System.Drawing.Point(3, 494);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(87, 67);
            this.BackButton.TabIndex = 11;
            this.BackButton.TabStop = false;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // InternetBrowser
            // 
            this.InternetBrowser.Dock = System.Windows.Forms.DockStyle.Top;
            this.InternetBrowser.Location = new System.Drawing.Point(0, 0);
            this.InternetBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.InternetBrowser.Name = "InternetBrowser";
            this.InternetBrowser.Size = new System.Drawing.Size(578, 488);
            this.InternetBrowser.TabIndex = 3;
            // 
            // SearchButtonPanel
            // 
            this.SearchButtonPanel.Controls.Add(this.SearchButton3);
            this.SearchButtonPanel.Controls.Add(this.SearchButton2);
            this.SearchButtonPanel.Controls.Add(this.SearchButton1);
            this.SearchButtonPanel.Location = new System.Drawing.Point(229, 29);
            this.SearchButtonPanel.Name = "SearchButtonPanel";
            this.SearchButtonPanel.Size = new System.Drawing.Size(402, 61);
            this.SearchButtonPanel.TabIndex = 3;
            // 
            // SearchButton3
            // 
            this.SearchButton3.Checked = false;
            this.SearchButton3.CheckedImage = null;
            this.SearchButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchButton3.HoverImage = null;
            this.SearchButton3.Location = new System.Drawing.Point(268, 3);
            this.SearchButton3.Name = "SearchButton3";
            this.SearchButton3.NormalImage = null;
            this.SearchButton3.Size = new System.Drawing.Size(126, 55);
            this.SearchButton3.TabIndex = 2;
            this.SearchButton3.TabStop = false;
            this.SearchButton3.Tag = "Shift_JIS|http://kw.travel.rakuten.co.jp/keyword/Search.do?f_query={searchTerms}&" +
                "f_max=30";
            this.SearchButton3.CheckedChanged += new System.EventHandler(this.SearchButton_CheckedChanged);
            // 
            // SearchButton2
            // 
            this.SearchButton2.Checked = false;
            this.SearchButton2.CheckedImage = null;
            this.SearchButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchButton2.HoverImage = null;
            this.SearchButton2.Location = new System.Drawing.Point(134, 3);
            this.SearchButton2.Name = "SearchButton2";
            this.SearchButton2.NormalImage = null;
            this.SearchButton2.Size = new System.Drawing.Size(128, 55);
            this.SearchButton2.TabIndex = 1;
            this.SearchButton2.TabStop = false;
            this.SearchButton2.Tag = "utf-8|http://gsearch.gnavi.co.jp/rest/search.php?key={searchTerms}&company=%E6%A0%" +
                "AA%E5%BC%8F%E4%BC%9A%E7%A4%BE%E3%81%90%E3%82%8B%E3%81%AA%E3%81%B3&sc_cid=lab_os";
            this.SearchButton2.CheckedChanged += new System.EventHandler(this.SearchButton_CheckedChanged);
            // 
            // SearchButton1
            // 
            this.SearchButton1.Checked = false;
            this.SearchButton1.CheckedImage = null;
            this.SearchButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchButton1.HoverImage = null;
            this.SearchButton1.Location = new System.Drawing.Point(3, 3);
            this.SearchButton1.Name = "SearchButton1";
            this.SearchButton1.NormalImage = null;
            this.SearchButton1.Size = new System.Drawing.Size(127, 55);
            this.SearchButton1.TabIndex = 0;
            this.SearchButton1.TabStop = false;
            this.SearchButton1.Tag = "utf-8|http://www.bing.com/search?q={searchTerms}&form=OSDSRC";
            this.SearchButton1.CheckedChanged += new System.EventHandler(this.SearchButton_CheckedChanged);
            // 
            // SearchWordText
            // 
            this.SearchWordText.Font = new System.Drawing.Font("MS UI Gothic", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SearchWordText.Location = new System.Drawing.Point(117, 92);
            this.SearchWordText.Name = "SearchWordText";
            this.SearchWordText.Size = new System.Drawing.Size(489, 44);
            this.SearchWordText.TabIndex = 0;
            this.SearchWordText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SearchWordText_KeyPress);
            // 
            // WriteGeneralPanel
            // 
            this.WriteGeneralPanel.BackColor = System.Drawing.Color.Transparent;
            this.WriteGeneralPanel.Controls.Add(this.SearchGeneralWord3Button);
            this.WriteGeneralPanel.Controls.Add(this.SearchGeneralWord2Button);
            this.WriteGeneralPanel.Controls.Add(this.SearchGeneralWord1Button);
            this.WriteGeneralPanel.Controls.Add(this.SearchGeneralWord3);
            this.WriteGeneralPanel.Controls.Add(this.ChangeKeyboardButton);
            this.WriteGeneralPanel.Controls.Add(this.WriteTypePanel);
            this.WriteGeneralPanel.Controls.Add(this.WriteGeneralSubmitButton);
            this.WriteGeneralPanel.Controls.Add(this.SearchGeneralWord2);
            this.WriteGeneralPanel.Controls.Add(this.SearchGeneralWord1);
            this.WriteGeneralPanel.Location = new System.Drawing.Point(651, 0);
            this.WriteGeneralPanel.Name = "WriteGeneralPanel";
            this.WriteGeneralPanel.Size = new System.Drawing.Size(581, 703);
            this.WriteGeneralPanel.TabIndex = 2;
            // 
            // SearchGeneralWord3Button
            // 
            this.SearchGeneralWord3Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchGeneralWord3Button.Location = new System.Drawing.Point(437, 437);
            this.SearchGeneralWord3Button.Name = "SearchGeneralWord3Button";
            this.SearchGeneralWord3Button.Size = new System.Drawing.Size(102, 53);
            this.SearchGeneralWord3Button.TabIndex = 9;
            this.SearchGeneralWord3Button.TabStop = false;
            this.SearchGeneralWord3Button.Click += new System.EventHandler(this.WipeButton_Click);
            // 
            // SearchGeneralWord2Button
            // 
            this.SearchGeneralWord2Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchGeneralWord2Button.Location = new System.Drawing.Point(437, 285);
            this.SearchGeneralWord2Button.Name = "SearchGeneralWord2Button";
            this.SearchGeneralWord2Button.Size = new System.Drawing.Size(102, 53);
            this.SearchGeneralWord2Button.TabIndex = 8;
            this.SearchGeneralWord2Button.TabStop = false;
            this.SearchGeneralWord2Button.Click += new System.EventHandler(this.WipeButton_Click);
            // 
            // SearchGeneralWord1Button
            // 
            this.SearchGeneralWord1Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchGeneralWord1Button.Location = new System.Drawing.Point(437, 94);
            this.SearchGeneralWord1Button.Name = "SearchGeneralWord1Button";
            this.SearchGeneralWord1Button.Size = new System.Drawing.Size(102, 53);
            this.SearchGeneralWord1Button.TabIndex = 7;
            this.SearchGeneralWord1Button.TabStop = false;
            this.SearchGeneralWord1Button.Click += new System.EventHandler(this.WipeButton_Click);
            // 
            // SearchGeneralWord3
            // 
            this.SearchGeneralWord3.AreaLocation = new System.Drawing.Point(0, 0);
            this.SearchGeneralWord3.GestureEnable = false;
            this.SearchGeneralWord3.ImageCursor = System.Windows.Forms.Cursors.Default;
            this.SearchGeneralWord3.InkEnabled = false;
            this.SearchGeneralWord3.Location = new System.Drawing.Point(43, 499);
            this.SearchGeneralWord3.Name = "SearchGeneralWord3";
            this.SearchGeneralWord3.Size = new System.Drawing.Size(490, 81);
            this.SearchGeneralWord3.TabIndex = 6;
            this.SearchGeneralWord3.TabStop = false;
            // 
            // ChangeKeyboardButton
            // 
            this.ChangeKeyboardButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChangeKeyboardButton.Location = new System.Drawing.Point(490, 21);
            this.ChangeKeyboardButton.Name = "ChangeKeyboardButton";
            this.ChangeKeyboardButton.Size = new System.Drawing.Size(86, 67);
            this.ChangeKeyboardButton.TabIndex = 5;
            this.ChangeKeyboardButton.TabStop = false;
            this.ChangeKeyboardButton.Click += new System.EventHandler(this.ChangeKeyboardButton_Click);
            // 
            // WriteTypePanel
            // 
            this.WriteTypePanel.Controls.Add(this.WriteTypeEraserButton);
            this.WriteTypePanel.Controls.Add(this.WriteTypePencilButton);
            this.WriteTypePanel.Location = new System.Drawing.Point(282, 19);
            this.WriteTypePanel.Name = "WriteTypePanel";
            this.WriteTypePanel.Size = new System.Drawing.Size(208, 73);
            this.WriteTypePanel.TabIndex = 4;
            // 
            // WriteTypeEraserButton
            // 
            this.WriteTypeEraserButton.Checked = false;
            this.WriteTypeEraserButton.CheckedImage = null;
            this.WriteTypeEraserButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WriteTypeEraserButton.HoverImage = null;
            this.WriteTypeEraserButton.Location = new System.Drawing.Point(105, 3);
            this.WriteTypeEraserButton.Name = "WriteTypeEraserButton";
            this.WriteTypeEraserButton.NormalImage = null;
            this.WriteTypeEraserButton.Size = new System.Drawing.Size(100, 67);
            this.WriteTypeEraserButton.TabIndex = 6;
            this.WriteTypeEraserButton.TabStop = false;
            this.WriteTypeEraserButton.CheckedChanged += new System.EventHandler(this.WriteTypeButton_CheckedChanged);
            // 
            // WriteTypePencilButton
            // 
            this.WriteTypePencilButton.Checked = false;
            this.WriteTypePencilButton.CheckedImage = null;
            this.WriteTypePencilButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WriteTypePencilButton.HoverImage = null;
            this.WriteTypePencilButton.Location = new System.Drawing.Point(3, 3);
            this.WriteTypePencilButton.Name = "WriteTypePencilButton";
            this.WriteTypePencilButton.NormalImage = null;
            this.WriteTypePencilButton.Size = new System.Drawing.Size(100, 67);
            this.WriteTypePencilButton.TabIndex = 5;
            this.WriteTypePencilButton.TabStop = false;
            this.WriteTypePencilButton.CheckedChanged += new System.EventHandler(this.WriteTypeButton_CheckedChanged);
            // 
            // WriteGeneralSubmitButton
            // 
            this.WriteGeneralSubmitButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WriteGeneralSubmitButton.Location = new System.Drawing.Point(185, 610);
            this.WriteGeneralSubmitButton.Name = "WriteGeneralSubmitButton";
            this.WriteGeneralSubmitButton.Size = new System.Drawing.Size(212, 67);
            this.WriteGeneralSubmitButton.TabIndex = 3;
            this.WriteGeneralSubmitButton.TabStop = false;
            this.WriteGeneralSubmitButton.Click += new System.EventHandler(this.WriteGeneralSubmitButton_Click);
            // 
            // SearchGeneralWord2
            // 
            this.SearchGeneralWord2.AreaLocation = new System.Drawing.Point(0, 0);
            this.SearchGeneralWord2.GestureEnable = false;
            this.SearchGeneralWord2.ImageCursor = System.Windows.Forms.Cursors.Default;
            this.SearchGeneralWord2.InkEnabled = false;
            this.SearchGeneralWord2.Location = new System.Drawing.Point(43, 347);
            this.SearchGeneralWord2.Name = "SearchGeneralWord2";
            this.SearchGeneralWord2.Size = new System.Drawing.Size(490, 81);
            this.SearchGeneralWord2.TabIndex = 1;
            this.SearchGeneralWord2.TabStop = false;
            // 
            // SearchGeneralWord1
            // 
            this.SearchGeneralWord1.AreaLocation = new System.Drawing.Point(0, 0);
            this.SearchGeneralWord1.GestureEnable = false;
            this.SearchGeneralWord1.ImageCursor = System.Windows.Forms.Cursors.Default;
            this.SearchGeneralWord1.InkEnabled = false;
            this.SearchGeneralWord1.Location = new System.Drawing.Point(43, 156);
            this.SearchGeneralWord1.Name = "SearchGeneralWord1";
            this.SearchGeneralWord1.Size = new System.Drawing.Size(490, 121);
            this.SearchGeneralWord1.TabIndex = 0;
            this.SearchGeneralWord1.TabStop = false;
            // 
            // WriteGourmetPanel
            // 
            this.WriteGourmetPanel.BackColor = System.Drawing.Color.Transparent;
            this.WriteGourmetPanel.Controls.Add(this.SearchGourmetWord2Button);
            this.WriteGourmetPanel.Controls.Add(this.SearchGourmetWord1Button);
            this.WriteGourmetPanel.Controls.Add(this.SearchGourmetWord2);
            this.WriteGourmetPanel.Controls.Add(this.SearchGourmetWord1);
            this.WriteGourmetPanel.Controls.Add(this.WriteGourmetSubmitButton);
            this.WriteGourmetPanel.Location = new System.Drawing.Point(662, 0);
            this.WriteGourmetPanel.Name = "WriteGourmetPanel";
            this.WriteGourmetPanel.Size = new System.Drawing.Size(581, 703);
            this.WriteGourmetPanel.TabIndex = 3;
            this.WriteGourmetPanel.Visible = false;
            // 
            // SearchGourmetWord2Button
            // 
            this.SearchGourmetWord2Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchGourmetWord2Button.Location = new System.Drawing.Point(437, 285);
            this.SearchGourmetWord2Button.Name = "SearchGourmetWord2Button";
            this.SearchGourmetWord2Button.Size = new System.Drawing.Size(102, 53);
            this.SearchGourmetWord2Button.TabIndex = 9;
            this.SearchGourmetWord2Button.TabStop = false;
            this.SearchGourmetWord2Button.Click += new System.EventHandler(this.WipeButton_Click);
            // 
            // SearchGourmetWord1Button
            // 
            this.SearchGourmetWord1Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchGourmetWord1Button.Location = new System.Drawing.Point(437, 94);
            this.SearchGourmetWord1Button.Name = "SearchGourmetWord1Button";
            this.SearchGourmetWord1Button.Size = new System.Drawing.Size(102, 53);
            this.SearchGourmetWord1Button.TabIndex = 8;
            this.SearchGourmetWord1Button.TabStop = false;
            this.SearchGourmetWord1Button.Click += new System.EventHandler(this.WipeButton_Click);
            // 
            // SearchGourmetWord2
            // 
            this.SearchGourmetWord2.AreaLocation = new System.Drawing.Point(0, 0);
            this.SearchGourmetWord2.GestureEnable = false;
            this.SearchGourmetWord2.ImageCursor = System.Windows.Forms.Cursors.Default;
            this.SearchGourmetWord2.InkEnabled = false;
            this.SearchGourmetWord2.Location = new System.Drawing.Point(44, 345);
            this.SearchGourmetWord2.Name = "SearchGourmetWord2";
            this.SearchGourmetWord2.Size = new System.Drawing.Size(490, 121);
            this.SearchGourmetWord2.TabIndex = 6;
            this.SearchGourmetWord2.TabStop = false;
            // 
            // SearchGourmetWord1
            // 
            this.SearchGourmetWord1.AreaLocation = new System.Drawing.Point(0, 0);
            this.SearchGourmetWord1.GestureEnable = false;
            this.SearchGourmetWord1.ImageCursor = System.Windows.Forms.Cursors.Default;
            this.SearchGourmetWord1.InkEnabled = false;
            this.SearchGourmetWord1.Location = new System.Drawing.Point(44, 155);
            this.SearchGourmetWord1.Name = "SearchGourmetWord1";
            this.SearchGourmetWord1.Size = new System.Drawing.Size(490, 121);
            this.SearchGourmetWord1.TabIndex = 5;
            this.SearchGourmetWord1.TabStop = false;
            // 
            // WriteGourmetSubmitButton
            // 
            this.WriteGourmetSubmitButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WriteGourmetSubmitButton.Location = new System.Drawing.Point(185, 610);
            this.WriteGourmetSubmitButton.Name = "WriteGourmetSubmitButton";
            this.WriteGourmetSubmitButton.Size = new System.Drawing.Size(212, 67);
            this.WriteGourmetSubmitButton.TabIndex = 4;
            this.WriteGourmetSubmitButton.TabStop = false;
            this.WriteGourmetSubmitButton.Click += new System.EventHandler(this.WriteGourmetSubmitButton_Click);
            // 
            // WriteTravelPanel
            // 
            this.WriteTravelPanel.BackColor = System.Drawing.Color.Transparent;
            this.WriteTravelPanel.Controls.Add(this.SearchTravelWord2Button);
            this.WriteTravelPanel.Controls.Add(this.SearchTravelWord1Button);
            this.WriteTravelPanel.Controls.Add(this.SearchTravelWord2);
            this.WriteTravelPanel.Controls.Add(this.SearchTravelWord1);
            this.WriteTravelPanel.Controls.Add(this.WriteTravelSubmitButton);
            this.WriteTravelPanel.Location = new System.Drawing.Point(677, 0);
            this.WriteTravelPanel.Name = "WriteTravelPanel";
            this.WriteTravelPanel.Size = new System.Drawing.Size(581, 703);
            this.WriteTravelPanel.TabIndex = 6;
            this.WriteTravelPanel.Visible = false;
            // 
            // SearchTravelWord2Button
            // 
            this.SearchTravelWord2Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchTravelWord2Button.Location = new System.Drawing.Point(437, 285);
            this.SearchTravelWord2Button.Name = "SearchTravelWord2Button";
            this.SearchTravelWord2Button.Size = new System.Drawing.Size(102, 53);
            this.SearchTravelWord2Button.TabIndex = 10;
            this.SearchTravelWord2Button.TabStop = false;
            this.SearchTravelWord2Button.Click += new System.EventHandler(this.WipeButton_Click);
            // 
            // SearchTravelWord1Button
            // 
            this.SearchTravelWord1Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchTravelWord1Button.Location = new System.Drawing.Point(437, 94);
            this.SearchTravelWord1Button.Name = "SearchTravelWord1Button";
            this.SearchTravelWord1Button.Size = new System.Drawing.Size(102, 53);
            this.SearchTravelWord1Button.TabIndex = 9;
            this.SearchTravelWord1Button.TabStop = false;
            this.SearchTravelWord1Button.Click += new System.EventHandler(this.WipeButton_Click);
            // 
            // SearchTravelWord2
            // 
            this.SearchTravelWord2.AreaLocation = new System.Drawing.Point(0, 0);
            this.SearchTravelWord2.GestureEnable = false;
            this.SearchTravelWord2.ImageCursor = System.Windows.Forms.Cursors.Default;
            this.SearchTravelWord2.InkEnabled = false;
            this.SearchTravelWord2.Location = new System.Drawing.Point(44, 345);
            this.SearchTravelWord2.Name = "SearchTravelWord2";
            this.SearchTravelWord2.Size = new System.Drawing.Size(490, 121);
            this.SearchTravelWord2.TabIndex = 7;
            this.SearchTravelWord2.TabStop = false;
            // 
            // SearchTravelWord1
            // 
            this.SearchTravelWord1.AreaLocation = new System.Drawing.Point(0, 0);
            this.SearchTravelWord1.GestureEnable = false;
            this.SearchTravelWord1.ImageCursor = System.Windows.Forms.Cursors.Default;
            this.SearchTravelWord1.InkEnabled = false;
            this.SearchTravelWord1.Location = new System.Drawing.Point(44, 155);
            this.SearchTravelWord1.Name = "SearchTravelWord1";
            this.SearchTravelWord1.Size = new System.Drawing.Size(490, 121);
            this.SearchTravelWord1.TabIndex = 6;
            this.SearchTravelWord1.TabStop = false;
            // 
            // WriteTravelSubmitButton
            // 
            this.WriteTravelSubmitButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WriteTravelSubmitButton.Location = new System.Drawing.Point(185, 610);
            this.WriteTravelSubmitButton.Name = "WriteTravelSubmitButton";
            this.WriteTravelSubmitButton.Size = new System.Drawing.Size(212, 67);
            this.WriteTravelSubmitButton.TabIndex = 5;
            this.WriteTravelSubmitButton.TabStop = false;
            this.WriteTravelSubmitButton.Click += new System.EventHandler(this.WriteTravelSubmitButton_Click);
            // 
            // KeyboardPanel
            // 
            this.KeyboardPanel.BackColor = System.Drawing.Color.Transparent;
            this.KeyboardPanel.Controls.Add(this.KeyboardSearchButton);
            this.KeyboardPanel.Controls.Add(this.KutenButton);
            this.KeyboardPanel.Controls.Add(this.PeriodButton);
            this.KeyboardPanel.Controls.Add(this.CommaButton);
            this.KeyboardPanel.Controls.Add(this.SpaceButton);
            this.KeyboardPanel.Controls.Add(this.TotenButton);
            this.KeyboardPanel.Controls.Add(this.LowerButton);
            this.KeyboardPanel.Controls.Add(this.BackSpaceButton);
            this.KeyboardPanel.Controls.Add(this.ChangeWriteButton1);
            this.KeyboardPanel.Controls.Add(this.KeyboardDownButton);
            this.KeyboardPanel.Controls.Add(this.KeyboardRightButton);
            this.KeyboardPanel.Controls.Add(this.KeyboardLeftButton);
            this.KeyboardPanel.Controls.Add(this.KeyboardUpButton);
            this.KeyboardPanel.Controls.Add(this.KeyboardInputTypePanel);
            this.KeyboardPanel.Controls.Add(this.KeyboardTypePanel);
            this.KeyboardPanel.Controls.Add(this.KeyboradButton);
            this.KeyboardPanel.Location = new System.Drawing.Point(686, 0);
            this.KeyboardPanel.Name = "KeyboardPanel";
            this.KeyboardPanel.Size = new System.Drawing.Size(581, 703);
            this.KeyboardPanel.TabIndex = 12;
            this.KeyboardPanel.Visible = false;
            // 
            // KeyboardSearchButton
            // 
            this.KeyboardSearchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KeyboardSearchButton.Location = new System.Drawing.Point(20, 582);
            this.KeyboardSearchButton.Name = "KeyboardSearchButton";
            this.KeyboardSearchButton.Size = new System.Drawing.Size(169, 30);
            this.KeyboardSearchButton.TabIndex = 40;
            this.KeyboardSearchButton.TabStop = false;
            this.KeyboardSearchButton.Click += new System.EventHandler(this.KeyboardSearchButton_Click);
            // 
            // KutenButton
            // 
            this.KutenButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KutenButton.Location = new System.Drawing.Point(98, 327);
            this.KutenButton.Name = "KutenButton";
            this.KutenButton.Size = new System.Drawing.Size(38, 34);
            this.KutenButton.TabIndex = 36;
            this.KutenButton.TabStop = false;
            this.KutenButton.Click += new System.EventHandler(this.KutenButton_Click);
            // 
            // PeriodButton
            // 
            this.PeriodButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PeriodButton.Location = new System.Drawing.Point(98, 367);
            this.PeriodButton.Name = "PeriodButton";
            this.PeriodButton.Size = new System.Drawing.Size(38, 34);
            this.PeriodButton.TabIndex = 39;
            this.PeriodButton.TabStop = false;
            this.PeriodButton.Visible = false;
            this.PeriodButton.Click += new System.EventHandler(this.PeriodButton_Click);
            // 
            // CommaButton
            // 
            this.CommaButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CommaButton.Location = new System.Drawing.Point(54, 366);
            this.CommaButton.Name = "CommaButton";
            this.CommaButton.Size = new System.Drawing.Size(38, 34);
            this.CommaButton.TabIndex = 38;
            this.CommaButton.TabStop = false;
            this.CommaButton.Visible = false;
            this.CommaButton.Click += new System.EventHandler(this.CommaButton_Click);
            // 
            // SpaceButton
            // 
            this.SpaceButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SpaceButton.Location = new System.Drawing.Point(20, 537);
            this.SpaceButton.Name = "SpaceButton";
            this.SpaceButton.Size = new System.Drawing.Size(169, 30);
            this.SpaceButton.TabIndex = 37;
            this.SpaceButton.TabStop = false;
            this.SpaceButton.Click += new System.EventHandler(this.SpaceButton_Click);
            // 
            // TotenButton
            // 
            this.TotenButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TotenButton.Location = new System.Drawing.Point(54, 327);
            this.TotenButton.Name = "TotenButton";
            this.TotenButton.Size = new System.Drawing.Size(38, 34);
            this.TotenButton.TabIndex = 35;
            this.TotenButton.TabStop = false;
            this.TotenButton.Click += new System.EventHandler(this.TotenButton_Click);
            // 
            // LowerButton
            // 
            this.LowerButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LowerButton.Location = new System.Drawing.Point(10, 327);
            this.LowerButton.Name = "LowerButton";
            this.LowerButton.Size = new System.Drawing.Size(38, 34);
            this.LowerButton.TabIndex = 34;
            this.LowerButton.TabStop = false;
            this.LowerButton.Click += new System.EventHandler(this.LowerButton_Click);
            // 
            // BackSpaceButton
            // 
            this.BackSpaceButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackSpaceButton.Location = new System.Drawing.Point(26, 291);
            this.BackSpaceButton.Name = "BackSpaceButton";
            this.BackSpaceButton.Size = new System.Drawing.Size(163, 30);
            this.BackSpaceButton.TabIndex = 33;
            this.BackSpaceButton.TabStop = false;
            this.BackSpaceButton.Click += new System.EventHandler(this.BackSpaceButton_Click);
            // 
            // ChangeWriteButton1
            // 
            this.ChangeWriteButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChangeWriteButton1.Location = new System.Drawing.Point(489, 13);
            this.ChangeWriteButton1.Name = "ChangeWriteButton1";
            this.ChangeWriteButton1.Size = new System.Drawing.Size(78, 74);
            this.ChangeWriteButton1.TabIndex = 32;
            this.ChangeWriteButton1.TabStop = false;
            this.ChangeWriteButton1.Click += new System.EventHandler(this.ChangeWriteButton_Click);
            // 
            // KeyboardDownButton
            // 
            this.KeyboardDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KeyboardDownButton.Location = new System.Drawing.Point(90, 223);
            this.KeyboardDownButton.Name = "KeyboardDownButton";
            this.KeyboardDownButton.Size = new System.Drawing.Size(38, 34);
            this.KeyboardDownButton.TabIndex = 19;
            this.KeyboardDownButton.TabStop = false;
            this.KeyboardDownButton.Click += new System.EventHandler(this.MobileDownButton_Click);
            // 
            // KeyboardRightButton
            // 
            this.KeyboardRightButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KeyboardRightButton.Location = new System.Drawing.Point(136, 179);
            this.KeyboardRightButton.Name = "KeyboardRightButton";
            this.KeyboardRightButton.Size = new System.Drawing.Size(38, 34);
            this.KeyboardRightButton.TabIndex = 18;
            this.KeyboardRightButton.TabStop = false;
            this.KeyboardRightButton.Click += new System.EventHandler(this.MobileRightButton_Click);
            // 
            // KeyboardLeftButton
            // 
            this.KeyboardLeftButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KeyboardLeftButton.Location = new System.Drawing.Point(46, 179);
            this.KeyboardLeftButton.Name = "KeyboardLeftButton";
            this.KeyboardLeftButton.Size = new System.Drawing.Size(38, 34);
            this.KeyboardLeftButton.TabIndex = 17;
            this.KeyboardLeftButton.TabStop = false;
            this.KeyboardLeftButton.Click += new System.EventHandler(this.MobileLeftButton_Click);
            // 
            // KeyboardUpButton
            // 
            this.KeyboardUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KeyboardUpButton.Location = new System.Drawing.Point(76, 168);
            this.KeyboardUpButton.Name = "KeyboardUpButton";
            this.KeyboardUpButton.Size = new System.Drawing.Size(56, 54);
            this.KeyboardUpButton.TabIndex = 16;
            this.KeyboardUpButton.TabStop = false;
            this.KeyboardUpButton.Click += new System.EventHandler(this.MobileUpButton_Click);
            // 
            // KeyboardInputTypePanel
            // 
            this.KeyboardInputTypePanel.Controls.Add(this.MobileTypeSelectButton1);
            this.KeyboardInputTypePanel.Controls.Add(this.KeyboardTypeSelectButton1);
            this.KeyboardInputTypePanel.Location = new System.Drawing.Point(239, 15);
            this.KeyboardInputTypePanel.Name = "KeyboardInputTypePanel";
            this.KeyboardInputTypePanel.Size = new System.Drawing.Size(215, 76);
            this.KeyboardInputTypePanel.TabIndex = 9;
            // 
            // MobileTypeSelectButton1
            // 
            this.MobileTypeSelectButton1.Checked = false;
            this.MobileTypeSelectButton1.CheckedImage = null;
            this.MobileTypeSelectButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileTypeSelectButton1.HoverImage = null;
            this.MobileTypeSelectButton1.Location = new System.Drawing.Point(109, 3);
            this.MobileTypeSelectButton1.Name = "MobileTypeSelectButton1";
            this.MobileTypeSelectButton1.NormalImage = null;
            this.MobileTypeSelectButton1.Size = new System.Drawing.Size(103, 70);
            this.MobileTypeSelectButton1.TabIndex = 1;
            this.MobileTypeSelectButton1.TabStop = false;
            this.MobileTypeSelectButton1.Click += new System.EventHandler(this.MobileTypeSelectButton_Click);
            // 
            // KeyboardTypeSelectButton1
            // 
            this.KeyboardTypeSelectButton1.Checked = false;
            this.KeyboardTypeSelectButton1.CheckedImage = null;
            this.KeyboardTypeSelectButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KeyboardTypeSelectButton1.HoverImage = null;
            this.KeyboardTypeSelectButton1.Location = new System.Drawing.Point(3, 3);
            this.KeyboardTypeSelectButton1.Name = "KeyboardTypeSelectButton1";
            this.KeyboardTypeSelectButton1.NormalImage = null;
            this.KeyboardTypeSelectButton1.Size = new System.Drawing.Size(103, 70);
            this.KeyboardTypeSelectButton1.TabIndex = 0;
            this.KeyboardTypeSelectButton1.TabStop = false;
            // 
            // KeyboardTypePanel
            // 
            this.KeyboardTypePanel.Controls.Add(this.NumberTypeButton);
            this.KeyboardTypePanel.Controls.Add(this.AlphabetTypeButton);
            this.KeyboardTypePanel.Controls.Add(this.KatakanaTypeButton);
            this.KeyboardTypePanel.Controls.Add(this.HiraganaTypeButton);
            this.KeyboardTypePanel.Location = new System.Drawing.Point(20, 406);
            this.KeyboardTypePanel.Name = "KeyboardTypePanel";
            this.KeyboardTypePanel.Size = new System.Drawing.Size(178, 112);
            this.KeyboardTypePanel.TabIndex = 2;
            // 
            // NumberTypeButton
            // 
            this.NumberTypeButton.Checked = false;
            this.NumberTypeButton.CheckedImage = null;
            this.NumberTypeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NumberTypeButton.HoverImage = null;
            this.NumberTypeButton.Location = new System.Drawing.Point(97, 58);
            this.NumberTypeButton.Name = "NumberTypeButton";
            this.NumberTypeButton.NormalImage = null;
            this.NumberTypeButton.Size = new System.Drawing.Size(71, 39);
            this.NumberTypeButton.TabIndex = 8;
            this.NumberTypeButton.TabStop = false;
            this.NumberTypeButton.CheckedChanged += new System.EventHandler(this.KeyboardTypeButton_CheckedChanged);
            // 
            // AlphabetTypeButton
            // 
            this.AlphabetTypeButton.Checked = false;
            this.AlphabetTypeButton.CheckedImage = null;
            this.AlphabetTypeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AlphabetTypeButton.HoverImage = null;
            this.AlphabetTypeButton.Location = new System.Drawing.Point(10, 58);
            this.AlphabetTypeButton.Name = "AlphabetTypeButton";
            this.AlphabetTypeButton.NormalImage = null;
            this.AlphabetTypeButton.Size = new System.Drawing.Size(71, 39);
            this.AlphabetTypeButton.TabIndex = 7;
            this.AlphabetTypeButton.TabStop = false;
            this.AlphabetTypeButton.CheckedChanged += new System.EventHandler(this.KeyboardTypeButton_CheckedChanged);
            // 
            // KatakanaTypeButton
            // 
            this.KatakanaTypeButton.Checked = false;
            this.KatakanaTypeButton.CheckedImage = null;
            this.KatakanaTypeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KatakanaTypeButton.HoverImage = null;
            this.KatakanaTypeButton.Location = new System.Drawing.Point(97, 9);
            this.KatakanaTypeButton.Name = "KatakanaTypeButton";
            this.KatakanaTypeButton.NormalImage = null;
            this.KatakanaTypeButton.Size = new System.Drawing.Size(70, 39);
            this.KatakanaTypeButton.TabIndex = 6;
            this.KatakanaTypeButton.TabStop = false;
            this.KatakanaTypeButton.CheckedChanged += new System.EventHandler(this.KeyboardTypeButton_CheckedChanged);
            // 
            // HiraganaTypeButton
            // 
            this.HiraganaTypeButton.Checked = false;
            this.HiraganaTypeButton.CheckedImage = null;
            this.HiraganaTypeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HiraganaTypeButton.HoverImage = null;
            this.HiraganaTypeButton.Location = new System.Drawing.Point(10, 10);
            this.HiraganaTypeButton.Name = "HiraganaTypeButton";
            this.HiraganaTypeButton.NormalImage = null;
            this.HiraganaTypeButton.Size = new System.Drawing.Size(71, 38);
            this.HiraganaTypeButton.TabIndex = 5;
            this.HiraganaTypeButton.TabStop = false;
            this.HiraganaTypeButton.CheckedChanged += new System.EventHandler(this.KeyboardTypeButton_CheckedChanged);
            // 
            // KeyboradButton
            // 
            this.KeyboradButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KeyboradButton.Font = new System.Drawing.Font("メイリオ", 20F);
            this.KeyboradButton.Location = new System.Drawing.Point(206, 98);
            this.KeyboradButton.Name = "KeyboradButton";
            this.KeyboradButton.Size = new System.Drawing.Size(353, 540);
            this.KeyboradButton.TabIndex = 0;
            this.KeyboradButton.ButtonClick += new ZaldeZa.Core.ButtonGroupControl.ButtonEventHandler(this.KeyboardButton_ButtonClick);
            // 
            // MobilePanel
            // 
            this.MobilePanel.BackColor = System.Drawing.Color.Transparent;
            this.MobilePanel.Controls.Add(this.MobileSearchButton);
            this.MobilePanel.Controls.Add(this.MobileSpaceButton);
            this.MobilePanel.Controls.Add(this.MobileRightButton);
            this.MobilePanel.Controls.Add(this.MobileDownButton);
            this.MobilePanel.Controls.Add(this.MobileUpButton);
            this.MobilePanel.Controls.Add(this.MobileLeftButton);
            this.MobilePanel.Controls.Add(this.ChangeWriteButton2);
            this.MobilePanel.Controls.Add(this.MobileInputTypePanel);
            this.MobilePanel.Controls.Add(this.MobileKeyboardButton);
            this.MobilePanel.Controls.Add(this.MobileTypePanel);
            this.MobilePanel.Location = new System.Drawing.Point(696, 0);
            this.MobilePanel.Name = "MobilePanel";
            this.MobilePanel.Size = new System.Drawing.Size(581, 703);
            this.MobilePanel.TabIndex = 16;
            this.MobilePanel.Visible = false;
            // 
            // MobileSearchButton
            // 
            this.MobileSearchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileSearchButton.Location = new System.Drawing.Point(215, 642);
            this.MobileSearchButton.Name = "MobileSearchButton";
            this.MobileSearchButton.Size = new System.Drawing.Size(145, 53);
            this.MobileSearchButton.TabIndex = 39;
            this.MobileSearchButton.TabStop = false;
            this.MobileSearchButton.Click += new System.EventHandler(this.KeyboardSearchButton_Click);
            // 
            // MobileSpaceButton
            // 
            this.MobileSpaceButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileSpaceButton.Location = new System.Drawing.Point(382, 582);
            this.MobileSpaceButton.Name = "MobileSpaceButton";
            this.MobileSpaceButton.Size = new System.Drawing.Size(145, 53);
            this.MobileSpaceButton.TabIndex = 38;
            this.MobileSpaceButton.TabStop = false;
            this.MobileSpaceButton.Click += new System.EventHandler(this.MobileSpaceButton_Click);
            // 
            // MobileRightButton
            // 
            this.MobileRightButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileRightButton.Location = new System.Drawing.Point(294, 582);
            this.MobileRightButton.Name = "MobileRightButton";
            this.MobileRightButton.Size = new System.Drawing.Size(77, 54);
            this.MobileRightButton.TabIndex = 35;
            this.MobileRightButton.TabStop = false;
            this.MobileRightButton.Click += new System.EventHandler(this.MobileRightButton_Click);
            // 
            // MobileDownButton
            // 
            this.MobileDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileDownButton.Location = new System.Drawing.Point(215, 582);
            this.MobileDownButton.Name = "MobileDownButton";
            this.MobileDownButton.Size = new System.Drawing.Size(77, 54);
            this.MobileDownButton.TabIndex = 34;
            this.MobileDownButton.TabStop = false;
            this.MobileDownButton.Click += new System.EventHandler(this.MobileDownButton_Click);
            // 
            // MobileUpButton
            // 
            this.MobileUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileUpButton.Location = new System.Drawing.Point(135, 582);
            this.MobileUpButton.Name = "MobileUpButton";
            this.MobileUpButton.Size = new System.Drawing.Size(77, 54);
            this.MobileUpButton.TabIndex = 33;
            this.MobileUpButton.TabStop = false;
            this.MobileUpButton.Click += new System.EventHandler(this.MobileUpButton_Click);
            // 
            // MobileLeftButton
            // 
            this.MobileLeftButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileLeftButton.Location = new System.Drawing.Point(55, 582);
            this.MobileLeftButton.Name = "MobileLeftButton";
            this.MobileLeftButton.Size = new System.Drawing.Size(77, 54);
            this.MobileLeftButton.TabIndex = 32;
            this.MobileLeftButton.TabStop = false;
            this.MobileLeftButton.Click += new System.EventHandler(this.MobileLeftButton_Click);
            // 
            // ChangeWriteButton2
            // 
            this.ChangeWriteButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChangeWriteButton2.Location = new System.Drawing.Point(489, 13);
            this.ChangeWriteButton2.Name = "ChangeWriteButton2";
            this.ChangeWriteButton2.Size = new System.Drawing.Size(78, 74);
            this.ChangeWriteButton2.TabIndex = 31;
            this.ChangeWriteButton2.TabStop = false;
            this.ChangeWriteButton2.Click += new System.EventHandler(this.ChangeWriteButton_Click);
            // 
            // MobileInputTypePanel
            // 
            this.MobileInputTypePanel.Controls.Add(this.MobileTypeSelectButton2);
            this.MobileInputTypePanel.Controls.Add(this.KeyboardTypeSelectButton2);
            this.MobileInputTypePanel.Location = new System.Drawing.Point(239, 15);
            this.MobileInputTypePanel.Name = "MobileInputTypePanel";
            this.MobileInputTypePanel.Size = new System.Drawing.Size(215, 76);
            this.MobileInputTypePanel.TabIndex = 11;
            // 
            // MobileTypeSelectButton2
            // 
            this.MobileTypeSelectButton2.Checked = false;
            this.MobileTypeSelectButton2.CheckedImage = null;
            this.MobileTypeSelectButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileTypeSelectButton2.HoverImage = null;
            this.MobileTypeSelectButton2.Location = new System.Drawing.Point(109, 3);
            this.MobileTypeSelectButton2.Name = "MobileTypeSelectButton2";
            this.MobileTypeSelectButton2.NormalImage = null;
            this.MobileTypeSelectButton2.Size = new System.Drawing.Size(103, 70);
            this.MobileTypeSelectButton2.TabIndex = 1;
            this.MobileTypeSelectButton2.TabStop = false;
            // 
            // KeyboardTypeSelectButton2
            // 
            this.KeyboardTypeSelectButton2.Checked = false;
            this.KeyboardTypeSelectButton2.CheckedImage = null;
            this.KeyboardTypeSelectButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KeyboardTypeSelectButton2.HoverImage = null;
            this.KeyboardTypeSelectButton2.Location = new System.Drawing.Point(3, 3);
            this.KeyboardTypeSelectButton2.Name = "KeyboardTypeSelectButton2";
            this.KeyboardTypeSelectButton2.NormalImage = null;
            this.KeyboardTypeSelectButton2.Size = new System.Drawing.Size(103, 70);
            this.KeyboardTypeSelectButton2.TabIndex = 0;
            this.KeyboardTypeSelectButton2.TabStop = false;
            this.KeyboardTypeSelectButton2.Click += new System.EventHandler(this.KeyboardTypeSelectButton_Click);
            // 
            // MobileKeyboardButton
            // 
            this.MobileKeyboardButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileKeyboardButton.Font = new System.Drawing.Font("メイリオ", 20F);
            this.MobileKeyboardButton.Location = new System.Drawing.Point(80, 193);
            this.MobileKeyboardButton.Name = "MobileKeyboardButton";
            this.MobileKeyboardButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.MobileKeyboardButton.Size = new System.Drawing.Size(440, 315);
            this.MobileKeyboardButton.TabIndex = 0;
            this.MobileKeyboardButton.ButtonClick += new ZaldeZa.Core.ButtonGroupControl.ButtonEventHandler(this.MobileKeyboardButton_ButtonClick);
            // 
            // MobileTypePanel
            // 
            this.MobileTypePanel.Controls.Add(this.MobileTypeNumberButton);
            this.MobileTypePanel.Controls.Add(this.MobileTypeAlphabetButton);
            this.MobileTypePanel.Controls.Add(this.MobileTypeKatakanaButton);
            this.MobileTypePanel.Controls.Add(this.MobileTypeHiraganaButton);
            this.MobileTypePanel.Location = new System.Drawing.Point(28, 114);
            this.MobileTypePanel.Name = "MobileTypePanel";
            this.MobileTypePanel.Size = new System.Drawing.Size(527, 73);
            this.MobileTypePanel.TabIndex = 17;
            // 
            // MobileTypeNumberButton
            // 
            this.MobileTypeNumberButton.Checked = false;
            this.MobileTypeNumberButton.CheckedImage = null;
            this.MobileTypeNumberButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileTypeNumberButton.HoverImage = null;
            this.MobileTypeNumberButton.Location = new System.Drawing.Point(397, 3);
            this.MobileTypeNumberButton.Name = "MobileTypeNumberButton";
            this.MobileTypeNumberButton.NormalImage = null;
            this.MobileTypeNumberButton.Size = new System.Drawing.Size(127, 67);
            this.MobileTypeNumberButton.TabIndex = 20;
            this.MobileTypeNumberButton.TabStop = false;
            this.MobileTypeNumberButton.CheckedChanged += new System.EventHandler(this.MobileTypeButton_CheckedChanged);
            // 
            // MobileTypeAlphabetButton
            // 
            this.MobileTypeAlphabetButton.Checked = false;
            this.MobileTypeAlphabetButton.CheckedImage = null;
            this.MobileTypeAlphabetButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileTypeAlphabetButton.HoverImage = null;
            this.MobileTypeAlphabetButton.Location = new System.Drawing.Point(266, 3);
            this.MobileTypeAlphabetButton.Name = "MobileTypeAlphabetButton";
            this.MobileTypeAlphabetButton.NormalImage = null;
            this.MobileTypeAlphabetButton.Size = new System.Drawing.Size(127, 67);
            this.MobileTypeAlphabetButton.TabIndex = 19;
            this.MobileTypeAlphabetButton.TabStop = false;
            this.MobileTypeAlphabetButton.CheckedChanged += new System.EventHandler(this.MobileTypeButton_CheckedChanged);
            // 
            // MobileTypeKatakanaButton
            // 
            this.MobileTypeKatakanaButton.Checked = false;
            this.MobileTypeKatakanaButton.CheckedImage = null;
            this.MobileTypeKatakanaButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileTypeKatakanaButton.HoverImage = null;
            this.MobileTypeKatakanaButton.Location = new System.Drawing.Point(135, 3);
            this.MobileTypeKatakanaButton.Name = "MobileTypeKatakanaButton";
            this.MobileTypeKatakanaButton.NormalImage = null;
            this.MobileTypeKatakanaButton.Size = new System.Drawing.Size(127, 67);
            this.MobileTypeKatakanaButton.TabIndex = 18;
            this.MobileTypeKatakanaButton.TabStop = false;
            this.MobileTypeKatakanaButton.CheckedChanged += new System.EventHandler(this.MobileTypeButton_CheckedChanged);
            // 
            // MobileTypeHiraganaButton
            // 
            this.MobileTypeHiraganaButton.Checked = false;
            this.MobileTypeHiraganaButton.CheckedImage = null;
            this.MobileTypeHiraganaButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MobileTypeHiraganaButton.HoverImage = null;
            this.MobileTypeHiraganaButton.Location = new System.Drawing.Point(5, 3);
            this.MobileTypeHiraganaButton.Name = "MobileTypeHiraganaButton";
            this.MobileTypeHiraganaButton.NormalImage = null;
            this.MobileTypeHiraganaButton.Size = new System.Drawing.Size(127, 67);
            this.MobileTypeHiraganaButton.TabIndex = 17;
            this.MobileTypeHiraganaButton.TabStop = false;
            this.MobileTypeHiraganaButton.CheckedChanged += new System.EventHandler(this.MobileTypeButton_CheckedChanged);
            // 
            // InternetBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MobilePanel);
            this.Controls.Add(this.KeyboardPanel);
            this.Controls.Add(this.WriteTravelPanel);
            this.Controls.Add(this.BrowserPanel);
            this.Controls.Add(this.WriteGeneralPanel);
            this.Controls.Add(this.WriteGourmetPanel);
            this.Name = "InternetBoard";
            this.Size = new System.Drawing.Size(1280, 727);
            this.BrowserPanel.ResumeLayout(false);
            this.BrowserPanel.PerformLayout();
            this.BrowserViewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BrowserForwardButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrowserBackButton)).EndInit();
            this.InternetOperatePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ResizeDownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResizeUpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrintButton)).EndInit();
            this.CandidatePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NextCandidateButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackButton)).EndInit();
            this.SearchButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SearchButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchButton1)).EndInit();
            this.WriteGeneralPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord3Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord2Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord1Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeKeyboardButton)).EndInit();
            this.WriteTypePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WriteTypeEraserButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WriteTypePencilButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WriteGeneralSubmitButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGeneralWord1)).EndInit();
            this.WriteGourmetPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SearchGourmetWord2Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGourmetWord1Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGourmetWord2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchGourmetWord1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WriteGourmetSubmitButton)).EndInit();
            this.WriteTravelPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SearchTravelWord2Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTravelWord1Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTravelWord2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTravelWord1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WriteTravelSubmitButton)).EndInit();
            this.KeyboardPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardSearchButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KutenButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommaButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotenButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowerButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackSpaceButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeWriteButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardDownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardRightButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardLeftButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardUpButton)).EndInit();
            this.KeyboardInputTypePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeSelectButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardTypeSelectButton1)).EndInit();
            this.KeyboardTypePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumberTypeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlphabetTypeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KatakanaTypeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HiraganaTypeButton)).EndInit();
            this.MobilePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MobileSearchButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileSpaceButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileRightButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileDownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileUpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileLeftButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeWriteButton2)).EndInit();
            this.MobileInputTypePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeSelectButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyboardTypeSelectButton2)).EndInit();
            this.MobileTypePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeNumberButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeAlphabetButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeKatakanaButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileTypeHiraganaButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel BrowserPanel;
        private System.Windows.Forms.Panel WriteGeneralPanel;
        private System.Windows.Forms.TextBox SearchWordText;
        private System.Windows.Forms.Panel SearchButtonPanel;
        private Core.ToggleImageControl SearchButton3;
        private Core.ToggleImageControl SearchButton2;
        private Core.ToggleImageControl SearchButton1;
        private System.Windows.Forms.Panel BrowserViewPanel;
        private System.Windows.Forms.WebBrowser InternetBrowser;
        private System.Windows.Forms.Panel WriteGourmetPanel;
        private Core.InkCanvasControl SearchGeneralWord2;
        private Core.InkCanvasControl SearchGeneralWord1;
        private Core.ImageButtonControl WriteGeneralSubmitButton;
        private System.Windows.Forms.Panel WriteTravelPanel;
        private System.Windows.Forms.Panel WriteTypePanel;
        private Core.ToggleImageControl WriteTypePencilButton;
        private Core.ToggleImageControl WriteTypeEraserButton;
        private Core.ImageButtonControl BackButton;
        private Core.ImageButtonControl WriteTravelSubmitButton;
        private Core.InkCanvasControl SearchGeneralWord3;
        private Core.ImageButtonControl ChangeKeyboardButton;
        private Core.ImageButtonControl WriteGourmetSubmitButton;
        private System.Windows.Forms.Panel InternetOperatePanel;
        private Core.ImageButtonControl ResizeDownButton;
        private Core.ImageButtonControl ResizeUpButton;
        private Core.ImageButtonControl PrintButton;
        private Core.InkCanvasControl SearchTravelWord1;
        private Core.InkCanvasControl SearchGourmetWord1;
        private Core.InkCanvasControl SearchGourmetWord2;
        private Core.InkCanvasControl SearchTravelWord2;
        private System.Windows.Forms.ListBox CandidateList;
        private System.Windows.Forms.Panel KeyboardPanel;
        private Core.ButtonGroupControl KeyboradButton;
        private Core.ImageButtonControl SpaceButton;
        private Core.ImageButtonControl CommaButton;
        private Core.ImageButtonControl PeriodButton;
        private Core.ImageButtonControl KutenButton;
        private Core.ImageButtonControl TotenButton;
        private Core.ImageButtonControl LowerButton;
        private Core.ImageButtonControl BackSpaceButton;
        private Core.ImageButtonControl ChangeWriteButton1;
        private Core.ImageButtonControl KeyboardDownButton;
        private Core.ImageButtonControl KeyboardRightButton;
        private Core.ImageButtonControl KeyboardLeftButton;
        private Core.ImageButtonControl KeyboardUpButton;
        private System.Windows.Forms.Panel KeyboardInputTypePanel;
        private Core.ToggleImageControl MobileTypeSelectButton1;
        private Core.ToggleImageControl KeyboardTypeSelectButton1;
        private System.Windows.Forms.Panel KeyboardTypePanel;
        private Core.ToggleImageControl NumberTypeButton;
        private Core.ToggleImageControl AlphabetTypeButton;
        private Core.ToggleImageControl KatakanaTypeButton;
        private Core.ToggleImageControl HiraganaTypeButton;
        private System.Windows.Forms.Panel MobilePanel;
        private Core.ImageButtonControl MobileSpaceButton;
        private Core.ImageButtonControl MobileRightButton;
        private Core.ImageButtonControl MobileDownButton;
        private Core.ImageButtonControl MobileUpButton;
        private Core.ImageButtonControl MobileLeftButton;
        private Core.ImageButtonControl ChangeWriteButton2;
        private System.Windows.Forms.Panel MobileInputTypePanel;
        private Core.ToggleImageControl MobileTypeSelectButton2;
        private Core.ToggleImageControl KeyboardTypeSelectButton2;
        private Core.ButtonGroupControl MobileKeyboardButton;
        private System.Windows.Forms.Panel MobileTypePanel;
        private Core.ToggleImageControl MobileTypeNumberButton;
        private Core.ToggleImageControl MobileTypeAlphabetButton;
        private Core.ToggleImageControl MobileTypeKatakanaButton;
        private Core.ToggleImageControl MobileTypeHiraganaButton;
        private System.Windows.Forms.Panel CandidatePanel;
        private Core.ImageButtonControl NextCandidateButton;
        private Core.ImageButtonControl SearchGeneralWord1Button;
        private Core.ImageButtonControl SearchGeneralWord3Button;
        private Core.ImageButtonControl SearchGeneralWord2Button;
        private Core.ImageButtonControl SearchGourmetWord1Button;
        private Core.ImageButtonControl SearchGourmetWord2Button;
        private Core.ImageButtonControl SearchTravelWord1Button;
        private Core.ImageButtonControl SearchTravelWord2Button;
        private Core.ImageButtonControl BrowserBackButton;
        private Core.ImageButtonControl BrowserForwardButton;
        private Core.ImageButtonControl KeyboardSearchButton;
        private Core.ImageButtonControl MobileSearchButton;

    }
}
