/*
 * Lets the user pick a writing training mode, stored as WRITING_TRAINING_MODE in the "family" user
 * config. On load, the stored mode checks the matching toggle; when no mode is stored, "jp" is
 * used and saved first. Checking another toggle afterwards saves that mode and closes the board,
 * with OK if it differs from the mode found at load time and Cancel if not. The free-word toggle
 * instead switches to another board without saving a mode.
 */
using System;
using System.Windows.Forms;

using ZaldeZa.Core;

namespace ZaldeZa.Family
{
	public partial class TrainingSetting : Board
	{
		public TrainingSetting()
		{
			InitializeComponent();
		}

		#region CONSTANTS
		const string URL_FREE_WORD_BOARD = "trainingWordSetting.board";
		#endregion

		#region PRIVATE FIELDS

		/// <summary>
		/// Stays false until Load has checked the initial toggle, so the CheckedChanged handlers
		/// ignore that programmatic check rather than saving and closing at once.
		/// </summary>
		private bool isLoaded = false;
		private string initialMode;

		#endregion

		#region EVENT HANDLER

		private void TrainingSetting_Load(object sender, System.EventArgs e)
		{
			UserConfig conf = new UserConfig("family");
			string mode = conf.GetConfig("WRITING_TRAINING_MODE");
			if (mode == null)
			{
				mode = "jp";
				this.SetWriteMode(mode);
			}
			initialMode = mode;
			// A stored value other than these four leaves every toggle unchecked.
			switch (mode)
			{
				case "jp":
					ToggleJapan.Checked = true;
					break;
				case "en":
					ToggleEnglish.Checked = true;
					break;
				case "handmaid":
					ToggleHandmaid.Checked = true;
					break;
				case "free":
					ToggleFreeword.Checked = true;
					break;
			}
			isLoaded = true;
		}

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ToggleFreeword_Click(object sender, EventArgs e)
        {
            this.ChangeBoard(URL_FREE_WORD_BOARD);
		}

		private void ToggleJapan_CheckedChanged(object sender, EventArgs e)
		{
			if (!isLoaded)
				return;
			if (ToggleJapan.Checked)
			{
				// OK tells the caller the mode changed from the one loaded; for example, loaded as
				// "en", picking Japanese gives OK, while "jp" gives Cancel.
				if (initialMode == null)
					this.DialogResult = DialogResult.OK;
				else if (!initialMode.Equals("jp"))
					this.DialogResult = DialogResult.OK;
				else
					this.DialogResult = DialogResult.Cancel;
				this.SetWriteMode("jp");
				this.Close();
			}
		}

		private void ToggleEnglish_CheckedChanged(object sender, EventArgs e)
		{
			if (!isLoaded)
				return;
			if (ToggleEnglish.Checked)
			{
				if (initialMode == null)
					this.DialogResult = DialogResult.OK;
				else if (!initialMode.Equals("en"))
					this.DialogResult = DialogResult.OK;
				else
					this.DialogResult = DialogResult.Cancel;
				this.SetWriteMode("en");
				this.Close();
			}
		}

		private void ToggleHandmaid_CheckedChanged(object sender, EventArgs e)
		{
			if (!isLoaded)
				return;
			if (ToggleHandmaid.Checked)
			{
				if (initialMode == null)
					this.DialogResult = DialogResult.OK;
				else if (!initialMode.Equals("handmaid"))
					this.DialogResult = DialogResult.OK;
				else
					this.DialogResult = DialogResult.Cancel;
				this.SetWriteMode("handmaid");
				this.Close();
			}
		}

		#endregion

		#region PRIVATE METHODS
		/// <summary>
		/// Opens its own UserConfig and calls Save right away rather than sharing the instance read
		/// in Load.
		/// </summary>
		private void SetWriteMode(string mode)
		{
			UserConfig conf = new UserConfig("family");
			conf.SetConfig("WRITING_TRAINING_MODE", mode);
			conf.Save();
		}
		#endregion
    }
}
