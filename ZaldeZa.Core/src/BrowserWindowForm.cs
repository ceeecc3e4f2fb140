/*
 * Hosts a web browser that fills the form. The page at URL is loaded when the form loads, and the
 * form takes the page's title once loading completes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZaldeZa.Core
{
  public class BrowserWindowForm : Form
  {
    private WebBrowser Browser;

    public string URL { get; set; }

    public int Zoom { get; set; }

    public BrowserWindowForm()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      Browser = new WebBrowser();
      SuspendLayout();

      Browser.Dock = DockStyle.Fill;
      Browser.Location = new Point(0, 0);
      Browser.MinimumSize = new Size(20, 20);
      Browser.Name = "Browser";
      Browser.Size = new Size(592, 566);
      Browser.TabIndex = 0;
      Browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(SearchBrowser_DocumentCompleted);

      ClientSize = new Size(592, 566);
      Controls.Add(Browser);
      MinimizeBox = false;
      Name = "BrowserWindowForm";
      
      ResumeLayout(false);
      Zoom = 100;
    }

    protected override void OnLoad(EventArgs e)
    {
      Browser.Navigate(URL);
      base.OnLoad(e);
    }

    private void SearchBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      Text = Browser.DocumentTitle;
      // At the default 100 the body style is left alone; a Zoom of 150, for example, sets the
      // style to zoom:150%.
      if (Zoom != 100)
        Browser.Document.Body.Style = "zoom:" + Zoom + "%";
    }
  }
}
