/*
 * A settings board where the left or right hand button stores a dominant-hand value under
 * DRAW_DOMINANT_HAND in the "family" user config, saves it and closes the board, while the close
 * button closes it without saving.
 */
using System;
using ZaldeZa.Core;

namespace ZaldeZa.Family
{
    public partial class DrawHandSetting : Board
    {
        public DrawHandSetting()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shared by both hand buttons, each passing its own fixed value.
        /// </summary>
        private void SetConfig(String dominantHand)
        {
            UserConfig userConfig = new UserConfig("family");
            userConfig.SetConfig("DRAW_DOMINANT_HAND", dominantHand);
            userConfig.Save();
            Close();
        }

        private void ButtonLeftHand_Click(object sender, EventArgs e)
        {
            SetConfig("DOMINANT_HAND_LEFT");
        }

        private void ButtonRightHand_Click(object sender, EventArgs e)
        {
            SetConfig("DOMINTNT_HAND_RIGHT");
        }
    }
}
