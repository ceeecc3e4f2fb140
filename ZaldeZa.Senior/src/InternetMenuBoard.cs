/*
 * Shows a menu of three internet categories. Each category click stores a SearchType value of
 * Search, Gourmet or Travel in a new BoardSession and switches to internet.board with it. The back
 * button returns to menu.board without passing a session.
 */
using System;
using System.Windows.Forms;
using ZaldeZa.Core;

namespace ZaldeZa.Senior
{
    /// <summary>
    /// 인터넷 메뉴 보드
    /// </summary>
    public partial class InternetMenuBoard : SeniorBaseBoard
    {
        public InternetMenuBoard()
        {
            InitializeComponent();
        }

        private void SearchMenu_Click(object sender, EventArgs e)
        {
            // A fresh session is built on every click, so no SearchType set by an earlier click is
            // carried along.
            BoardSession session = new BoardSession();
            session.SetData("SearchType", "Search");
            ChangeBoard("internet.board", session);
        }

        private void GourmetMenu_Click(object sender, EventArgs e)
        {
            BoardSession session = new BoardSession();
            session.SetData("SearchType", "Gourmet");
            ChangeBoard("internet.board", session);
        }

        private void TravelMenu_Click(object sender, EventArgs e)
        {
            BoardSession session = new BoardSession();
            session.SetData("SearchType", "Travel");
            ChangeBoard("internet.board", session);
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            ChangeBoard("menu.board");
        }
    }
}
