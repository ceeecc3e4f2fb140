/*
 * Loads the saved free word from the "family" user config into the text box when the board loads,
 * and on OK writes it back. If the text box's own validation fails, nothing is saved and the board
 * stays open. Non-blank text is saved trimmed and forces training mode to "free". Whitespace-only
 * text resets the mode to "jp" and clears the word.
 */
using System;
using System.Windows.Forms;
using ZaldeZa.Core;

namespace ZaldeZa.Family
{
    public partial class TrainingWordSetting : Board
    {
        public TrainingWordSetting()
        {
            InitializeComponent();
        }

        private void TrainingWordSetting_Load(object sender, EventArgs e)
        {
            UserConfig config = new UserConfig("family");
            this.TextFreeWord.Text = config.GetConfig("FREE_WORD");
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            //指導文字にフリーワードを強制設定
            if (this.TextFreeWord.Validate())
            {
                //if Field is not empty
                if (this.TextFreeWord.Text.Trim().Length >0)
                {
                    //フリーワードモードを強制設定
                    UserConfig config = new UserConfig("family");
                    string writemode = config.GetConfig("WRITING_TRAINING_MODE");
                    // A missing value and any value other than "free" both end up as "free".
                    if (writemode == null)
                    {
                        config.SetConfig("WRITING_TRAINING_MODE", "free");
                    }
                    else if (!writemode.Equals("free"))
                    {
                        config.SetConfig("WRITING_TRAINING_MODE", "free");
                    }
                    config.Save();

                    this.SetFreeWord(this.TextFreeWord.Text.Trim());
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    //set to default
                    this.SetWriteMode("jp");
                    // DialogResult is not set to OK on this blank-input path, unlike the non-blank
                    // one.
                    this.SetFreeWord("");
                }
                this.Close();
            }

        }

        /// <summary>
        /// The Cancel button is wired to this handler too.
        /// </summary>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }



        /// <summary>
        /// Each helper opens its own config and saves at once.
        /// </summary>
        private void SetWriteMode(string mode)
        {
            UserConfig config = new UserConfig("family");
            config.SetConfig("WRITING_TRAINING_MODE", mode);
            config.Save();
        }

        private void SetFreeWord(string text)
        {
            UserConfig config = new UserConfig("family");
            config.SetConfig("FREE_WORD", text);
            config.Save();
        }
    }
}
