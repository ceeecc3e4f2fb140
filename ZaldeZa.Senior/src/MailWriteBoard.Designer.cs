namespace ZaldeZa.Senior {
	partial class MailWriteBoard {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.ChangeKeyboardButton = new ZaldeZa.Core.ImageButtonControl();
			this.PenSelectPanel = new System.Windows.Forms.Panel();
			this.EraserButton = new ZaldeZa.Core.ToggleImageControl();
			this.PenButton = new ZaldeZa.Core.ToggleImageControl();
			this.WritePanel = new System.Windows.Forms.Panel();
			this.WriteBracketCloseButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteBracketOpenButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteParenthesisCloseButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteParenthesisOpenButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteKutenButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteTotenButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteBackSpaceButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteEnterButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteSpaceButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteRightButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteDownButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteUpButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteLeftButton = new ZaldeZa.Core.ImageButtonControl();
			this.WriteTipLabel = new ZaldeZa.Core.LabelControl();
			this.WriteCandidateList = new System.Windows.Forms.ListBox();
			this.MailWriteCanvas = new ZaldeZa.Core.InkCanvasControl();
			this.KeyboardPanel = new System.Windows.Forms.Panel();
			this.PeriodButton = new ZaldeZa.Core.ImageButtonControl();
			this.CommaButton = new ZaldeZa.Core.ImageButtonControl();
			this.EnterButton = new ZaldeZa.Core.ImageButtonControl();
			this.SpaceButton = new ZaldeZa.Core.ImageButtonControl();
			this.KutenButton = new ZaldeZa.Core.ImageButtonControl();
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
			this.SendMailButton = new ZaldeZa.Core.ImageButtonControl();
			this.MailKeyboardEdit = new ZaldeZa.Senior.MailTextboxControl();
			this.MobilePanel = new System.Windows.Forms.Panel();
			this.MobileEnterButton = new ZaldeZa.Core.ImageButtonControl();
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
			this.CandidatePanel = new System.Windows.Forms.Panel();
			this.NextCandidateButton = new ZaldeZa.Core.ImageButtonControl();
			this.CandidateList = new System.Windows.Forms.ListBox();
			this.BackButton = new ZaldeZa.Core.ImageButtonControl();
			this.RecognizeTimer = new System.Windows.Forms.Timer(this.components);
			this.ArrowImage = new System.Windows.Forms.PictureBox();
			this.MailAddress = new System.Windows.Forms.ComboBox();
			this.AddressSetButton = new ZaldeZa.Core.ImageButtonControl();
			((System.ComponentModel.ISupportInitialize)(this.ChangeKeyboardButton)).BeginInit();
			this.PenSelectPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.EraserButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PenButton)).BeginInit();
			this.WritePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WriteBracketCloseButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteBracketOpenButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteParenthesisCloseButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteParenthesisOpenButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteKutenButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteTotenButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteBackSpaceButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteEnterButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteSpaceButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteRightButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteDownButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteUpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteLeftButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MailWriteCanvas)).BeginInit();
			this.KeyboardPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PeriodButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CommaButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EnterButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SpaceButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.KutenButton)).BeginInit();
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
			((System.ComponentModel.ISupportInitialize)(this.SendMailButton)).BeginInit();
			this.MobilePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MobileEnterButton)).BeginInit();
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
			this.CandidatePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NextCandidateButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BackButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ArrowImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AddressSetButton)).BeginInit();
			this.SuspendLayout();
			// 
			// ChangeKeyboardButton
			// 
			this.ChangeKeyboardButton.BackColor = System.Drawing.Color.Transparent;
			this.ChangeKeyboardButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ChangeKeyboardButton.Location = new System.Drawing.Point(475, 19);
			this.ChangeKeyboardButton.Name = "ChangeKeyboardButton";
			this.ChangeKeyboardButton.Size = new System.Drawing.Size(88, 69);
			this.ChangeKeyboardButton.TabIndex = 1;
			this.ChangeKeyboardButton.TabStop = false;
			this.ChangeKeyboardButton.Click += new System.EventHandler(this.ChangeKeyboardButton_Click);
			// 
			// PenSelectPanel
			// 
			this.PenSelectPanel.BackColor = System.Drawing.Color.Transparent;
			this.PenSelectPanel.Controls.Add(this.EraserButton);
			this.PenSelectPanel.Controls.Add(this.PenButton);
			this.PenSelectPanel.Location = new System.Drawing.Point(254, 15);
			this.PenSelectPanel.Name = "PenSelectPanel";
			this.PenSelectPanel.Size = new System.Drawing.Size(215, 77);
			this.PenSelectPanel.TabIndex = 3;
			// 
			// EraserButton
			// 
			this.EraserButton.Checked = false;
			this.EraserButton.CheckedImage = null;
			this.EraserButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.EraserButton.HoverImage = null;
			this.EraserButton.Location = new System.Drawing.Point(109, 3);
			this.EraserButton.Name = "EraserButton";
			this.EraserButton.NormalImage = null;
			this.EraserButton.Size = new System.Drawing.Size(103, 70);
			this.EraserButton.TabIndex = 4;
			this.EraserButton.TabStop = false;
			this.EraserButton.Click += new System.EventHandler(this.EraserButton_Click);
			// 
			// PenButton
			// 
			this.PenButton.Checked = false;
			this.PenButton.CheckedImage = null;
			this.PenButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PenButton.HoverImage = null;
			this.PenButton.Location = new System.Drawing.Point(3, 3);
			this.PenButton.Name = "PenButton";
			this.PenButton.NormalImage = null;
			this.PenButton.Size = new System.Drawing.Size(103, 70);
			this.PenButton.TabIndex = 3;
			this.PenButton.TabStop = false;
			this.PenButton.Click += new System.EventHandler(this.PenButton_Click);
			// 
			// WritePanel
			// 
			this.WritePanel.BackColor = System.Drawing.Color.Transparent;
			this.WritePanel.Controls.Add(this.WriteBracketCloseButton);
			this.WritePanel.Controls.Add(this.WriteBracketOpenButton);
			this.WritePanel.Controls.Add(this.WriteParenthesisCloseButton);
			this.WritePanel.Controls.Add(this.WriteParenthesisOpenButton);
			this.WritePanel.Controls.Add(this.WriteKutenButton);
			this.WritePanel.Controls.Add(this.WriteTotenButton);
			this.WritePanel.Controls.Add(this.WriteBackSpaceButton);
			this.WritePanel.Controls.Add(this.WriteEnterButton);
			this.WritePanel.Controls.Add(this.WriteSpaceButton);
			this.WritePanel.Controls.Add(this.WriteRightButton);
			this.WritePanel.Controls.Add(this.WriteDownButton);
			this.WritePanel.Controls.Add(this.WriteUpButton);
			this.WritePanel.Controls.Add(this.WriteLeftButton);
			this.WritePanel.Controls.Add(this.WriteTipLabel);
			this.WritePanel.Controls.Add(this.WriteCandidateList);
			this.WritePanel.Controls.Add(this.ChangeKeyboardButton);
			this.WritePanel.Controls.Add(this.PenSelectPanel);
			this.WritePanel.Controls.Add(this.MailWriteCanvas);
			this.WritePanel.Location = new System.Drawing.Point(651, 60);
			this.WritePanel.Name = "WritePanel";
			this.WritePanel.Size = new System.Drawing.Size(581, 641);
			this.WritePanel.TabIndex = 9;
			// 
			// WriteBracketCloseButton
			// 
			this.WriteBracketCloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteBracketCloseButton.Location = new System.Drawing.Point(498, 543);
			this.WriteBracketCloseButton.Name = "WriteBracketCloseButton";
			this.WriteBracketCloseButton.Size = new System.Drawing.Size(55, 52);
			this.WriteBracketCloseButton.TabIndex = 50;
			this.WriteBracketCloseButton.TabStop = false;
			this.WriteBracketCloseButton.Tag = "」";
			this.WriteBracketCloseButton.Click += new System.EventHandler(this.WriteKeyboardButton_Click);
			// 
			// WriteBracketOpenButton
			// 
			this.WriteBracketOpenButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteBracketOpenButton.Location = new System.Drawing.Point(437, 543);
			this.WriteBracketOpenButton.Name = "WriteBracketOpenButton";
			this.WriteBracketOpenButton.Size = new System.Drawing.Size(55, 52);
			this.WriteBracketOpenButton.TabIndex = 49;
			this.WriteBracketOpenButton.TabStop = false;
			this.WriteBracketOpenButton.Tag = "「";
			this.WriteBracketOpenButton.Click += new System.EventHandler(this.WriteKeyboardButton_Click);
			// 
			// WriteParenthesisCloseButton
			// 
			this.WriteParenthesisCloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteParenthesisCloseButton.Location = new System.Drawing.Point(375, 543);
			this.WriteParenthesisCloseButton.Name = "WriteParenthesisCloseButton";
			this.WriteParenthesisCloseButton.Size = new System.Drawing.Size(55, 52);
			this.WriteParenthesisCloseButton.TabIndex = 48;
			this.WriteParenthesisCloseButton.TabStop = false;
			this.WriteParenthesisCloseButton.Tag = "）";
			this.WriteParenthesisCloseButton.Click += new System.EventHandler(this.WriteKeyboardButton_Click);
			// 
			// WriteParenthesisOpenButton
			// 
			this.WriteParenthesisOpenButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteParenthesisOpenButton.Location = new System.Drawing.Point(313, 543);
			this.WriteParenthesisOpenButton.Name = "WriteParenthesisOpenButton";
			this.WriteParenthesisOpenButton.Size = new System.Drawing.Size(55, 52);
			this.WriteParenthesisOpenButton.TabIndex = 47;
			this.WriteParenthesisOpenButton.TabStop = false;
			this.WriteParenthesisOpenButton.Tag = "（";
			this.WriteParenthesisOpenButton.Click += new System.EventHandler(this.WriteKeyboardButton_Click);
			// 
			// WriteKutenButton
			// 
			this.WriteKutenButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteKutenButton.Location = new System.Drawing.Point(251, 543);
			this.WriteKutenButton.Name = "WriteKutenButton";
			this.WriteKutenButton.Size = new System.Drawing.Size(55, 52);
			this.WriteKutenButton.TabIndex = 46;
			this.WriteKutenButton.TabStop = false;
			this.WriteKutenButton.Tag = "。";
			this.WriteKutenButton.Click += new System.EventHandler(this.WriteKeyboardButton_Click);
			// 
			// WriteTotenButton
			// 
			this.WriteTotenButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteTotenButton.Location = new System.Drawing.Point(189, 543);
			this.WriteTotenButton.Name = "WriteTotenButton";
			this.WriteTotenButton.Size = new System.Drawing.Size(55, 52);
			this.WriteTotenButton.TabIndex = 45;
			this.WriteTotenButton.TabStop = false;
			this.WriteTotenButton.Tag = "、";
			this.WriteTotenButton.Click += new System.EventHandler(this.WriteKeyboardButton_Click);
			// 
			// WriteBackSpaceButton
			// 
			this.WriteBackSpaceButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteBackSpaceButton.Location = new System.Drawing.Point(47, 504);
			this.WriteBackSpaceButton.Name = "WriteBackSpaceButton";
			this.WriteBackSpaceButton.Size = new System.Drawing.Size(163, 30);
			this.WriteBackSpaceButton.TabIndex = 44;
			this.WriteBackSpaceButton.TabStop = false;
			this.WriteBackSpaceButton.Click += new System.EventHandler(this.BackSpaceButton_Click);
			// 
			// WriteEnterButton
			// 
			this.WriteEnterButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteEnterButton.Location = new System.Drawing.Point(111, 543);
			this.WriteEnterButton.Name = "WriteEnterButton";
			this.WriteEnterButton.Size = new System.Drawing.Size(55, 33);
			this.WriteEnterButton.TabIndex = 43;
			this.WriteEnterButton.TabStop = false;
			this.WriteEnterButton.Click += new System.EventHandler(this.MobileEnterButton_Click);
			// 
			// WriteSpaceButton
			// 
			this.WriteSpaceButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteSpaceButton.Location = new System.Drawing.Point(47, 543);
			this.WriteSpaceButton.Name = "WriteSpaceButton";
			this.WriteSpaceButton.Size = new System.Drawing.Size(55, 33);
			this.WriteSpaceButton.TabIndex = 42;
			this.WriteSpaceButton.TabStop = false;
			this.WriteSpaceButton.Click += new System.EventHandler(this.MobileSpaceButton_Click);
			// 
			// WriteRightButton
			// 
			this.WriteRightButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteRightButton.Location = new System.Drawing.Point(399, 505);
			this.WriteRightButton.Name = "WriteRightButton";
			this.WriteRightButton.Size = new System.Drawing.Size(55, 33);
			this.WriteRightButton.TabIndex = 41;
			this.WriteRightButton.TabStop = false;
			this.WriteRightButton.Click += new System.EventHandler(this.MobileRightButton_Click);
			// 
			// WriteDownButton
			// 
			this.WriteDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteDownButton.Location = new System.Drawing.Point(338, 504);
			this.WriteDownButton.Name = "WriteDownButton";
			this.WriteDownButton.Size = new System.Drawing.Size(55, 33);
			this.WriteDownButton.TabIndex = 40;
			this.WriteDownButton.TabStop = false;
			this.WriteDownButton.Click += new System.EventHandler(this.MobileDownButton_Click);
			// 
			// WriteUpButton
			// 
			this.WriteUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteUpButton.Location = new System.Drawing.Point(277, 504);
			this.WriteUpButton.Name = "WriteUpButton";
			this.WriteUpButton.Size = new System.Drawing.Size(55, 33);
			this.WriteUpButton.TabIndex = 39;
			this.WriteUpButton.TabStop = false;
			this.WriteUpButton.Click += new System.EventHandler(this.MobileUpButton_Click);
			// 
			// WriteLeftButton
			// 
			this.WriteLeftButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WriteLeftButton.Location = new System.Drawing.Point(216, 504);
			this.WriteLeftButton.Name = "WriteLeftButton";
			this.WriteLeftButton.Size = new System.Drawing.Size(55, 33);
			this.WriteLeftButton.TabIndex = 38;
			this.WriteLeftButton.TabStop = false;
			this.WriteLeftButton.Click += new System.EventHandler(this.MobileLeftButton_Click);
			// 
			// WriteTipLabel
			// 
			this.WriteTipLabel.BackColor = System.Drawing.Color.Transparent;
			this.WriteTipLabel.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.WriteTipLabel.ForeColor = System.Drawing.Color.DarkGray;
			this.WriteTipLabel.Location = new System.Drawing.Point(94, 177);
			this.WriteTipLabel.Name = "WriteTipLabel";
			this.WriteTipLabel.Size = new System.Drawing.Size(406, 31);
			this.WriteTipLabel.TabIndex = 8;
			this.WriteTipLabel.Text = "入力したい文字を書いてください。";
			this.WriteTipLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.WriteTipLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WriteTipLabel_MouseDown);
			// 
			// WriteCandidateList
			// 
			this.WriteCandidateList.Font = new System.Drawing.Font("ＭＳ ゴシック", 22F);
			this.WriteCandidateList.FormattingEnabled = true;
			this.WriteCandidateList.ItemHeight = 29;
			this.WriteCandidateList.Location = new System.Drawing.Point(47, 282);
			this.WriteCandidateList.Name = "WriteCandidateList";
			this.WriteCandidateList.ScrollAlwaysVisible = true;
			this.WriteCandidateList.Size = new System.Drawing.Size(487, 207);
			this.WriteCandidateList.TabIndex = 9;
			this.WriteCandidateList.Click += new System.EventHandler(this.WriteCandidateList_Click);
			// 
			// MailWriteCanvas
			// 
			this.MailWriteCanvas.AreaLocation = new System.Drawing.Point(0, 0);
			this.MailWriteCanvas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MailWriteCanvas.GestureEnable = false;
			this.MailWriteCanvas.GridColor = System.Drawing.Color.DarkGray;
			this.MailWriteCanvas.GridSize = 162;
			this.MailWriteCanvas.ImageCursor = System.Windows.Forms.Cursors.Default;
			this.MailWriteCanvas.InkEnabled = false;
			this.MailWriteCanvas.Location = new System.Drawing.Point(47, 114);
			this.MailWriteCanvas.MaxSize = new System.Drawing.Size(488, 162);
			this.MailWriteCanvas.Name = "MailWriteCanvas";
			this.MailWriteCanvas.PenSize = new System.Drawing.Size(100, 100);
			this.MailWriteCanvas.Size = new System.Drawing.Size(488, 162);
			this.MailWriteCanvas.TabIndex = 4;
			this.MailWriteCanvas.TabStop = false;
			this.MailWriteCanvas.InkStroke += new ZaldeZa.Core.InkCanvasControl.InkStrokeEventHandler(this.MailWriteCanvas_InkStroke);
			this.MailWriteCanvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MailWriteCanvas_MouseDown);
			// 
			// KeyboardPanel
			// 
			this.KeyboardPanel.BackColor = System.Drawing.Color.Transparent;
			this.KeyboardPanel.Controls.Add(this.PeriodButton);
			this.KeyboardPanel.Controls.Add(this.CommaButton);
			this.KeyboardPanel.Controls.Add(this.EnterButton);
			this.KeyboardPanel.Controls.Add(this.SpaceButton);
			this.KeyboardPanel.Controls.Add(this.KutenButton);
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
			this.KeyboardPanel.Location = new System.Drawing.Point(634, 60);
			this.KeyboardPanel.Name = "KeyboardPanel";
			this.KeyboardPanel.Size = new System.Drawing.Size(581, 641);
			this.KeyboardPanel.TabIndex = 11;
			this.KeyboardPanel.Visible = false;
			// 
			// PeriodButton
			// 
			this.PeriodButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PeriodButton.Location = new System.Drawing.Point(108, 366);
			this.PeriodButton.Name = "PeriodButton";
			this.PeriodButton.Size = new System.Drawing.Size(38, 34);
			this.PeriodButton.TabIndex = 40;
			this.PeriodButton.TabStop = false;
			this.PeriodButton.Visible = false;
			this.PeriodButton.Click += new System.EventHandler(this.PeriodButton_Click);
			// 
			// CommaButton
			// 
			this.CommaButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.CommaButton.Location = new System.Drawing.Point(64, 366);
			this.CommaButton.Name = "CommaButton";
			this.CommaButton.Size = new System.Drawing.Size(38, 34);
			this.CommaButton.TabIndex = 39;
			this.CommaButton.TabStop = false;
			this.CommaButton.Visible = false;
			this.CommaButton.Click += new System.EventHandler(this.CommaButton_Click);
			// 
			// EnterButton
			// 
			this.EnterButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.EnterButton.Location = new System.Drawing.Point(108, 537);
			this.EnterButton.Name = "EnterButton";
			this.EnterButton.Size = new System.Drawing.Size(75, 30);
			this.EnterButton.TabIndex = 38;
			this.EnterButton.TabStop = false;
			this.EnterButton.Click += new System.EventHandler(this.EnterButton_Click);
			// 
			// SpaceButton
			// 
			this.SpaceButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.SpaceButton.Location = new System.Drawing.Point(20, 537);
			this.SpaceButton.Name = "SpaceButton";
			this.SpaceButton.Size = new System.Drawing.Size(75, 30);
			this.SpaceButton.TabIndex = 37;
			this.SpaceButton.TabStop = false;
			this.SpaceButton.Click += new System.EventHandler(this.SpaceButton_Click);
			// 
			// KutenButton
			// 
			this.KutenButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.KutenButton.Location = new System.Drawing.Point(108, 327);
			this.KutenButton.Name = "KutenButton";
			this.KutenButton.Size = new System.Drawing.Size(38, 34);
			this.KutenButton.TabIndex = 36;
			this.KutenButton.TabStop = false;
			this.KutenButton.Click += new System.EventHandler(this.KutenButton_Click);
			// 
			// TotenButton
			// 
			this.TotenButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.TotenButton.Location = new System.Drawing.Point(64, 327);
			this.TotenButton.Name = "TotenButton";
			this.TotenButton.Size = new System.Drawing.Size(38, 34);
			this.TotenButton.TabIndex = 35;
			this.TotenButton.TabStop = false;
			this.TotenButton.Click += new System.EventHandler(this.TotenButton_Click);
			// 
			// LowerButton
			// 
			this.LowerButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LowerButton.Location = new System.Drawing.Point(20, 327);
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
			this.KeyboardUpButton.Location = new System.Drawing.Point(90, 140);
			this.KeyboardUpButton.Name = "KeyboardUpButton";
			this.KeyboardUpButton.Size = new System.Drawing.Size(38, 34);
			this.KeyboardUpButton.TabIndex = 16;
			this.KeyboardUpButton.TabStop = false;
			this.KeyboardUpButton.Click += new System.EventHandler(this.MobileUpButton_Click);
			// 
			// KeyboardInputTypePanel
			// 
			this.KeyboardInputTypePanel.Controls.Add(this.MobileTypeSelectButton1);
			this.KeyboardInputTypePanel.Controls.Add(this.KeyboardTypeSelectButton1);
			this.KeyboardInputTypePanel.Location = new System.Drawing.Point(270, 12);
			this.KeyboardInputTypePanel.Name = "KeyboardInputTypePanel";
			this.KeyboardInputTypePanel.Size = new System.Drawing.Size(215, 76);
			this.KeyboardInputTypePanel.TabIndex = 9;
			// 
			// MobileTypeSelectButton1
			// 
			this.MobileTypeSelectButton1.Checked = false;
			this.MobileTypeSelectButton1.CheckedImage = null;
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
			this.KatakanaTypeButton.HoverImage = null;
			this.KatakanaTypeButton.Location = new System.Drawing.Point(97, 9);
			this.KatakanaTypeButton.Name = "KatakanaTypeButton";
			this.KatakanaTypeButton.NormalImage = null;
			this.KatakanaTypeButton.Size = new System.Drawing.Size(70, 39);
			this.KatakanaTypeButton.TabIndex = 6;
			this.KatakanaTypeButton.TabStop = false;
			this.KatakanaTypeButton.Click += new System.EventHandler(this.KeyboardTypeButton_CheckedChanged);
			// 
			// HiraganaTypeButton
			// 
			this.HiraganaTypeButton.Checked = false;
			this.HiraganaTypeButton.CheckedImage = null;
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
			this.KeyboradButton.Font = new System.Drawing.Font("メイリオ", 20F);
			this.KeyboradButton.Location = new System.Drawing.Point(206, 98);
			this.KeyboradButton.Name = "KeyboradButton";
			this.KeyboradButton.Size = new System.Drawing.Size(353, 540);
			this.KeyboradButton.TabIndex = 0;
			this.KeyboradButton.ButtonClick += new ZaldeZa.Core.ButtonGroupControl.ButtonEventHandler(this.KeyboardButton_ButtonClick);
			// 
			// SendMailButton
			// 
			this.SendMailButton.BackColor = System.Drawing.Color.Transparent;
			this.SendMailButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.SendMailButton.Location = new System.Drawing.Point(213, 630);
			this.SendMailButton.Name = "SendMailButton";
			this.SendMailButton.Size = new System.Drawing.Size(256, 66);
			this.SendMailButton.TabIndex = 13;
			this.SendMailButton.TabStop = false;
			this.SendMailButton.Click += new System.EventHandler(this.SendMailButton_Click);
			// 
			// MailKeyboardEdit
			// 
			this.MailKeyboardEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.MailKeyboardEdit.DualFont = false;
			this.MailKeyboardEdit.Font = new System.Drawing.Font("ＭＳ ゴシック", 22F);
			this.MailKeyboardEdit.HideSelection = false;
			this.MailKeyboardEdit.Location = new System.Drawing.Point(59, 142);
			this.MailKeyboardEdit.Name = "MailKeyboardEdit";
			this.MailKeyboardEdit.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.MailKeyboardEdit.ShortcutsEnabled = false;
			this.MailKeyboardEdit.Size = new System.Drawing.Size(559, 488);
			this.MailKeyboardEdit.TabIndex = 0;
			this.MailKeyboardEdit.Text = "";
			// 
			// MobilePanel
			// 
			this.MobilePanel.BackColor = System.Drawing.Color.Transparent;
			this.MobilePanel.Controls.Add(this.MobileEnterButton);
			this.MobilePanel.Controls.Add(this.MobileSpaceButton);
			this.MobilePanel.Controls.Add(this.MobileRightButton);
			this.MobilePanel.Controls.Add(this.MobileDownButton);
			this.MobilePanel.Controls.Add(this.MobileUpButton);
			this.MobilePanel.Controls.Add(this.MobileLeftButton);
			this.MobilePanel.Controls.Add(this.ChangeWriteButton2);
			this.MobilePanel.Controls.Add(this.MobileInputTypePanel);
			this.MobilePanel.Controls.Add(this.MobileKeyboardButton);
			this.MobilePanel.Controls.Add(this.MobileTypePanel);
			this.MobilePanel.Location = new System.Drawing.Point(618, 60);
			this.MobilePanel.Name = "MobilePanel";
			this.MobilePanel.Size = new System.Drawing.Size(581, 641);
			this.MobilePanel.TabIndex = 15;
			this.MobilePanel.Visible = false;
			// 
			// MobileEnterButton
			// 
			this.MobileEnterButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.MobileEnterButton.Location = new System.Drawing.Point(385, 524);
			this.MobileEnterButton.Name = "MobileEnterButton";
			this.MobileEnterButton.Size = new System.Drawing.Size(55, 33);
			this.MobileEnterButton.TabIndex = 37;
			this.MobileEnterButton.TabStop = false;
			this.MobileEnterButton.Click += new System.EventHandler(this.MobileEnterButton_Click);
			// 
			// MobileSpaceButton
			// 
			this.MobileSpaceButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.MobileSpaceButton.Location = new System.Drawing.Point(324, 524);
			this.MobileSpaceButton.Name = "MobileSpaceButton";
			this.MobileSpaceButton.Size = new System.Drawing.Size(55, 33);
			this.MobileSpaceButton.TabIndex = 36;
			this.MobileSpaceButton.TabStop = false;
			this.MobileSpaceButton.Click += new System.EventHandler(this.MobileSpaceButton_Click);
			// 
			// MobileRightButton
			// 
			this.MobileRightButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.MobileRightButton.Location = new System.Drawing.Point(263, 524);
			this.MobileRightButton.Name = "MobileRightButton";
			this.MobileRightButton.Size = new System.Drawing.Size(55, 33);
			this.MobileRightButton.TabIndex = 35;
			this.MobileRightButton.TabStop = false;
			this.MobileRightButton.Click += new System.EventHandler(this.MobileRightButton_Click);
			// 
			// MobileDownButton
			// 
			this.MobileDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.MobileDownButton.Location = new System.Drawing.Point(202, 523);
			this.MobileDownButton.Name = "MobileDownButton";
			this.MobileDownButton.Size = new System.Drawing.Size(55, 33);
			this.MobileDownButton.TabIndex = 34;
			this.MobileDownButton.TabStop = false;
			this.MobileDownButton.Click += new System.EventHandler(this.MobileDownButton_Click);
			// 
			// MobileUpButton
			// 
			this.MobileUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.MobileUpButton.Location = new System.Drawing.Point(141, 523);
			this.MobileUpButton.Name = "MobileUpButton";
			this.MobileUpButton.Size = new System.Drawing.Size(55, 33);
			this.MobileUpButton.TabIndex = 33;
			this.MobileUpButton.TabStop = false;
			this.MobileUpButton.Click += new System.EventHandler(this.MobileUpButton_Click);
			// 
			// MobileLeftButton
			// 
			this.MobileLeftButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.MobileLeftButton.Location = new System.Drawing.Point(80, 523);
			this.MobileLeftButton.Name = "MobileLeftButton";
			this.MobileLeftButton.Size = new System.Drawing.Size(55, 33);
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
			this.MobileInputTypePanel.Location = new System.Drawing.Point(270, 12);
			this.MobileInputTypePanel.Name = "MobileInputTypePanel";
			this.MobileInputTypePanel.Size = new System.Drawing.Size(215, 76);
			this.MobileInputTypePanel.TabIndex = 11;
			// 
			// MobileTypeSelectButton2
			// 
			this.MobileTypeSelectButton2.Checked = false;
			this.MobileTypeSelectButton2.CheckedImage = null;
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
			this.MobileKeyboardButton.Font = new System.Drawing.Font("メイリオ", 20F);
			this.MobileKeyboardButton.Location = new System.Drawing.Point(80, 193);
			this.MobileKeyboardButton.Name = "MobileKeyboardButton";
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
			this.MobileTypeHiraganaButton.HoverImage = null;
			this.MobileTypeHiraganaButton.Location = new System.Drawing.Point(5, 3);
			this.MobileTypeHiraganaButton.Name = "MobileTypeHiraganaButton";
			this.MobileTypeHiraganaButton.NormalImage = null;
			this.MobileTypeHiraganaButton.Size = new System.Drawing.Size(127, 67);
			this.MobileTypeHiraganaButton.TabIndex = 17;
			this.MobileTypeHiraganaButton.TabStop = false;
			this.MobileTypeHiraganaButton.CheckedChanged += new System.EventHandler(this.MobileTypeButton_CheckedChanged);
			// 
			// CandidatePanel
			// 
			this.CandidatePanel.BackColor = System.Drawing.Color.LightGray;
			this.CandidatePanel.Controls.Add(this.NextCandidateButton);
			this.CandidatePanel.Controls.Add(this.CandidateList);
			this.CandidatePanel.Location = new System.Drawing.Point(59, 479);
			this.CandidatePanel.Name = "CandidatePanel";
			this.CandidatePanel.Size = new System.Drawing.Size(559, 149);
			this.CandidatePanel.TabIndex = 28;
			this.CandidatePanel.Visible = false;
			// 
			// NextCandidateButton
			// 
			this.NextCandidateButton.BackColor = System.Drawing.Color.Transparent;
			this.NextCandidateButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.NextCandidateButton.Location = new System.Drawing.Point(408, 104);
			this.NextCandidateButton.Name = "NextCandidateButton";
			this.NextCandidateButton.Size = new System.Drawing.Size(147, 40);
			this.NextCandidateButton.TabIndex = 7;
			this.NextCandidateButton.TabStop = false;
			this.NextCandidateButton.Click += new System.EventHandler(this.NextCandidateButton_Click);
			// 
			// CandidateList
			// 
			this.CandidateList.Font = new System.Drawing.Font("ＭＳ ゴシック", 22F);
			this.CandidateList.FormattingEnabled = true;
			this.CandidateList.ItemHeight = 29;
			this.CandidateList.Location = new System.Drawing.Point(3, 3);
			this.CandidateList.Name = "CandidateList";
			this.CandidateList.ScrollAlwaysVisible = true;
			this.CandidateList.Size = new System.Drawing.Size(553, 91);
			this.CandidateList.TabIndex = 6;
			this.CandidateList.Click += new System.EventHandler(this.CandidateList_Click);
			// 
			// BackButton
			// 
			this.BackButton.BackColor = System.Drawing.Color.Transparent;
			this.BackButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.BackButton.Location = new System.Drawing.Point(59, 631);
			this.BackButton.Name = "BackButton";
			this.BackButton.Size = new System.Drawing.Size(106, 65);
			this.BackButton.TabIndex = 29;
			this.BackButton.TabStop = false;
			this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
			// 
			// RecognizeTimer
			// 
			this.RecognizeTimer.Interval = 300;
			this.RecognizeTimer.Tick += new System.EventHandler(this.RecognizeTimer_Tick);
			// 
			// ArrowImage
			// 
			this.ArrowImage.BackColor = System.Drawing.Color.Transparent;
			this.ArrowImage.Location = new System.Drawing.Point(614, 499);
			this.ArrowImage.Name = "ArrowImage";
			this.ArrowImage.Size = new System.Drawing.Size(47, 64);
			this.ArrowImage.TabIndex = 30;
			this.ArrowImage.TabStop = false;
			// 
			// MailAddress
			// 
			this.MailAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MailAddress.Font = new System.Drawing.Font("メイリオ", 15.75F);
			this.MailAddress.FormattingEnabled = true;
			this.MailAddress.Location = new System.Drawing.Point(118, 92);
			this.MailAddress.Name = "MailAddress";
			this.MailAddress.Size = new System.Drawing.Size(434, 39);
			this.MailAddress.TabIndex = 1;
			this.MailAddress.SelectedIndexChanged += new System.EventHandler(this.MailAddress_SelectedIndexChanged);
			// 
			// AddressSetButton
			// 
			this.AddressSetButton.BackColor = System.Drawing.Color.Transparent;
			this.AddressSetButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AddressSetButton.Location = new System.Drawing.Point(553, 92);
			this.AddressSetButton.Name = "AddressSetButton";
			this.AddressSetButton.Size = new System.Drawing.Size(59, 39);
			this.AddressSetButton.TabIndex = 32;
			this.AddressSetButton.TabStop = false;
			this.AddressSetButton.Click += new System.EventHandler(this.AddressSetButton_Click);
			// 
			// MailWriteBoard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.WritePanel);
			this.Controls.Add(this.KeyboardPanel);
			this.Controls.Add(this.AddressSetButton);
			this.Controls.Add(this.MailAddress);
			this.Controls.Add(this.ArrowImage);
			this.Controls.Add(this.MobilePanel);
			this.Controls.Add(this.CandidatePanel);
			this.Controls.Add(this.MailKeyboardEdit);
			this.Controls.Add(this.BackButton);
			this.Controls.Add(this.SendMailButton);
			this.Name = "MailWriteBoard";
			this.Size = new System.Drawing.Size(1280, 800);
			((System.ComponentModel.ISupportInitialize)(this.ChangeKeyboardButton)).EndInit();
			this.PenSelectPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.EraserButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PenButton)).EndInit();
			this.WritePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.WriteBracketCloseButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteBracketOpenButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteParenthesisCloseButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteParenthesisOpenButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteKutenButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteTotenButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteBackSpaceButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteEnterButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteSpaceButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteRightButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteDownButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteUpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WriteLeftButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MailWriteCanvas)).EndInit();
			this.KeyboardPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PeriodButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CommaButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EnterButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SpaceButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.KutenButton)).EndInit();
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
			((System.ComponentModel.ISupportInitialize)(this.SendMailButton)).EndInit();
			this.MobilePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MobileEnterButton)).EndInit();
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
			this.CandidatePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NextCandidateButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BackButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ArrowImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AddressSetButton)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private ZaldeZa.Core.ImageButtonControl ChangeKeyboardButton;
		private System.Windows.Forms.Panel PenSelectPanel;
		private ZaldeZa.Core.ToggleImageControl EraserButton;
		private ZaldeZa.Core.ToggleImageControl PenButton;
		private System.Windows.Forms.Panel WritePanel;
		private ZaldeZa.Core.InkCanvasControl MailWriteCanvas;
		private ZaldeZa.Core.LabelControl WriteTipLabel;
		private System.Windows.Forms.Panel KeyboardPanel;
		private ZaldeZa.Core.ButtonGroupControl KeyboradButton;
		private System.Windows.Forms.Panel KeyboardTypePanel;
		private System.Windows.Forms.Panel KeyboardInputTypePanel;
		private ZaldeZa.Core.ToggleImageControl KeyboardTypeSelectButton1;
		private ZaldeZa.Core.ToggleImageControl MobileTypeSelectButton1;
		private ZaldeZa.Core.ImageButtonControl SendMailButton;
		private MailTextboxControl MailKeyboardEdit;
		private System.Windows.Forms.Panel MobilePanel;
		private ZaldeZa.Core.ButtonGroupControl MobileKeyboardButton;
		private System.Windows.Forms.Panel MobileInputTypePanel;
		private ZaldeZa.Core.ToggleImageControl MobileTypeSelectButton2;
		private ZaldeZa.Core.ToggleImageControl KeyboardTypeSelectButton2;
		private System.Windows.Forms.Panel MobileTypePanel;
		private ZaldeZa.Core.ToggleImageControl MobileTypeNumberButton;
		private ZaldeZa.Core.ToggleImageControl MobileTypeAlphabetButton;
		private ZaldeZa.Core.ToggleImageControl MobileTypeKatakanaButton;
		private ZaldeZa.Core.ToggleImageControl MobileTypeHiraganaButton;
		private System.Windows.Forms.Panel CandidatePanel;
		private System.Windows.Forms.ListBox CandidateList;
		private ZaldeZa.Core.ImageButtonControl BackButton;
		private ZaldeZa.Core.ImageButtonControl NextCandidateButton;
		private ZaldeZa.Core.ImageButtonControl ChangeWriteButton2;
		private ZaldeZa.Core.ImageButtonControl MobileLeftButton;
		private ZaldeZa.Core.ImageButtonControl MobileDownButton;
		private ZaldeZa.Core.ImageButtonControl MobileUpButton;
		private ZaldeZa.Core.ImageButtonControl MobileRightButton;
		private ZaldeZa.Core.ImageButtonControl MobileSpaceButton;
		private ZaldeZa.Core.ImageButtonControl MobileEnterButton;
		private ZaldeZa.Core.ImageButtonControl ChangeWriteButton1;
		private ZaldeZa.Core.ImageButtonControl KeyboardDownButton;
		private ZaldeZa.Core.ImageButtonControl KeyboardRightButton;
		private ZaldeZa.Core.ImageButtonControl KeyboardLeftButton;
		private ZaldeZa.Core.ImageButtonControl KeyboardUpButton;
		private ZaldeZa.Core.ImageButtonControl BackSpaceButton;
		private ZaldeZa.Core.ImageButtonControl LowerButton;
		private ZaldeZa.Core.ImageButtonControl TotenButton;
		private ZaldeZa.Core.ImageButtonControl KutenButton;
		private ZaldeZa.Core.ToggleImageControl HiraganaTypeButton;
		private ZaldeZa.Core.ToggleImageControl NumberTypeButton;
		private ZaldeZa.Core.ToggleImageControl AlphabetTypeButton;
		private ZaldeZa.Core.ToggleImageControl KatakanaTypeButton;
		private ZaldeZa.Core.ImageButtonControl SpaceButton;
		private ZaldeZa.Core.ImageButtonControl EnterButton;
		private ZaldeZa.Core.ImageButtonControl PeriodButton;
		private ZaldeZa.Core.ImageButtonControl CommaButton;
		private System.Windows.Forms.ListBox WriteCandidateList;
		private ZaldeZa.Core.ImageButtonControl WriteEnterButton;
		private ZaldeZa.Core.ImageButtonControl WriteSpaceButton;
		private ZaldeZa.Core.ImageButtonControl WriteRightButton;
		private ZaldeZa.Core.ImageButtonControl WriteDownButton;
		private ZaldeZa.Core.ImageButtonControl WriteUpButton;
		private ZaldeZa.Core.ImageButtonControl WriteLeftButton;
		private ZaldeZa.Core.ImageButtonControl WriteBackSpaceButton;
		private System.Windows.Forms.Timer RecognizeTimer;
		private System.Windows.Forms.PictureBox ArrowImage;
		private System.Windows.Forms.ComboBox MailAddress;
		private ZaldeZa.Core.ImageButtonControl AddressSetButton;
		private ZaldeZa.Core.ImageButtonControl WriteTotenButton;
		private ZaldeZa.Core.ImageButtonControl WriteParenthesisOpenButton;
		private ZaldeZa.Core.ImageButtonControl WriteKutenButton;
		private ZaldeZa.Core.ImageButtonControl WriteParenthesisCloseButton;
		private ZaldeZa.Core.ImageButtonControl WriteBracketCloseButton;
		private ZaldeZa.Core.ImageButtonControl WriteBracketOpenButton;
	}
}
