/*
 * Builds a board of image menu buttons from the skin configuration chosen for the configured
 * screen size, and turns a left click on a button into a board-change request. Buttons are created
 * or reused by name each time the board loads or resizes. New buttons start hidden, and a one-shot
 * timer shows and starts them about 100 ms after loading. Each button's Url property is kept in
 * linkList by name; a click disables the button and asks for the board at that path, passing the
 * current session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZaldeZa.Core
{
	/// <summary>
	/// メニューを表現したボードのためのクラスです。
	/// </summary>
	public class MenuBaseBoard : Board
	{
		protected override void OnLoad(EventArgs e)
		{
			// The menu is built before base.OnLoad runs, so the buttons already exist during the
			// base load.
			InitializeMenu();
			base.OnLoad(e);

			// Lets pending window messages be handled before the reveal timer is armed.
			Application.DoEvents();

			drawDelayTimer.Interval = 100;
			drawDelayTimer.Tick += new EventHandler(DrawDelayTimer_Tick);
			drawDelayTimer.Enabled = true;
		}

		private void DrawDelayTimer_Tick(object sender, EventArgs e)
		{
			// One-shot: the timer switches itself off on its first tick, so buttons are revealed
			// once per load.
			drawDelayTimer.Enabled = false;

			foreach (string name in menuControlNames)
			{
				AnimationButtonControl control = this.Controls[name] as AnimationButtonControl;
				// Only hidden buttons are shown and started; buttons that are already visible are
				// left running.
				if (control != null && !control.Visible)
				{
					control.Visible = true;
					control.Start();
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// Rebuilds on every resize: existing buttons are reused by name and get their
			// properties set again, while linkList is replaced.
			InitializeMenu();
			base.OnResize (e);
		}

		private void MenuButton_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{

				Control clickControl = sender as Control;
				if (clickControl != null)
				{
					// The button is disabled before the request, which blocks further clicks on it
					// while the board changes.
					clickControl.Enabled = false;

					// The link is looked up by control name, which is the key DrawMenu used when
					// adding to linkList.
					string configPath = linkList[clickControl.Name];
					if (configPath != null)
					{
						ChangeBoardRequestArgs arg = new ChangeBoardRequestArgs();
						arg.ConfigPath = configPath;
						arg.Session = Session;
						OnRequestChange(arg);
					}
				}
			}
		}

		#region メニュー
		private Dictionary<string, string> linkList;

		private const string MENU_CONTROL_NAME_PREFIX = "Menu";

		private List<string> menuControlNames = new List<string>();
		private Timer drawDelayTimer = new Timer();

		private void InitializeMenu()
		{
			if (Config != null)
			{
				SkinConfig skinConfig = Config.GetSkinConfig(Config.ScreenWidth, Config.ScreenHeight);
				if (skinConfig != null)
				{
					// メイン処理
					DrawMenu(skinConfig);
				}
			}
		}

		private void DrawMenu(SkinConfig skinConfig)
		{
			// linkList is rebuilt on each call. A config without Name is called Menu1, Menu2 and
			// so on, counting only unnamed entries; e.g. the sequence named "X", unnamed, unnamed
			// gives "X", "Menu1", "Menu2".
			linkList = new Dictionary<string, string>();
			int count = 0;

			foreach (ControlConfig c in skinConfig.MenuConfigs)
			{
				string name = null;
				if (c.Name != null)
				{
					name = c.Name;
				}
				else
				{
					count++;
					name = MENU_CONTROL_NAME_PREFIX + count;
				}

				AnimationButtonControl pictureBox = null;
				// A new button is added hidden with the click handler attached; an existing
				// control with the name is reused without subscribing again.
				if (!Controls.ContainsKey(name))
				{
					pictureBox = new AnimationButtonControl();
					pictureBox.Name = name;
					pictureBox.MouseClick +=new MouseEventHandler(MenuButton_MouseClick);
					pictureBox.Parent = this;
					pictureBox.Visible = false;
				}
				else
				{
					pictureBox = Controls[name] as AnimationButtonControl;
				}
				menuControlNames.Add(pictureBox.Name);


				// Each configured key and value is applied through SetCustomProperty against
				// AnimationButtonControl while layout is suspended; ResumeLayout(false) skips an
				// immediate layout pass.
				pictureBox.SuspendLayout();
				foreach (string key in c.Properties.Keys)
				{
					SetCustomProperty(pictureBox, typeof(AnimationButtonControl), key, c.Properties[key]);
				}
				pictureBox.ResumeLayout(false);

				// Names must be unique within one skin, because Dictionary.Add throws
				// ArgumentException on a repeated key.
				linkList.Add(name, c.Properties["Url"]);
			}
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// コンポーネント デザイナの変数。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は <see langword="true" />、
		/// 破棄しない場合は <see langword="false" /> です。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region コンポーネント デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BaseMenuPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "BaseMenuPanel";
			this.ResumeLayout(false);
		}

		public MenuBaseBoard()
		{
			InitializeComponent();
		}
		#endregion
		#endregion
	}
}
