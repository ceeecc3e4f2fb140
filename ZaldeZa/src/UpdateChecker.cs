/*
 * Checks for a newer version in the background: Run starts an asynchronous download of Url, and
 * the completion handler parses the reply as XML with an UpdateData root, compares its Version
 * with the local Version as floats and raises DataComplete with the reply's Message and Link only
 * when the remote number is greater. Url and Version must be set before Run is called.
 */
using System;
using System.Text;
using System.Net;
using System.Xml;
using ZaldeZa.Core;

namespace ZaldeZa
{
    class UpdateChecker
    {

        public event DataCompleteEventHandler DataComplete;

        private Logger log = Logger.GetLogger("ZaldeZa");

        public string Url { get; set; }

        public string Version { get; set; }

        private WebClient webClient;


        public UpdateChecker()
        {
            webClient = new WebClient();
        }

        public void Run()
        {
            webClient.DownloadDataCompleted += WebClient_DownloadDataCompleted;
            try
            {
                // A null, empty or malformed Url makes the Uri constructor throw; that is logged
                // and no check takes place.
                webClient.DownloadDataAsync(new Uri(Url));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void WebClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // A failed or cancelled download ends the check silently.
            if (e.Error != null || e.Cancelled)
            {
                return;
            }

            byte[] buff = e.Result;
            string xmlString = Encoding.UTF8.GetString(buff);

            XmlDocument xml = new XmlDocument();
            // With no resolver, DTDs or other external resources referenced by the reply are not
            // fetched.
            xml.XmlResolver = null;
            xml.LoadXml(xmlString.Trim());

            XmlNode updateData = xml.SelectSingleNode("UpdateData");

            string version = XmlConfigUtil.GetNodeString(updateData, "Version", "");
            if (version != null)
            {
                version = version.Trim();
            }
            string message = XmlConfigUtil.GetNodeString(updateData, "Message", "");
            if (message != null)
            {
                message = message.Trim();
            }
            string link = XmlConfigUtil.GetNodeString(updateData, "Link", "");
            if (link != null)
            {
                link = link.Trim();
            }

            float centerVersion = 0;
            float localVersion = 0;

            // A value that does not parse as a float counts as 0; remote "1.2" against local "1.1"
            // fires the event, equal numbers do not.
            float.TryParse(version, out centerVersion);
            float.TryParse(Version.Trim(), out localVersion);

            if (centerVersion > localVersion)
            {
                // With no subscriber nothing happens, even when a newer version exists.
                if (DataComplete != null)
                {
                    DataCompleteEventArgs args = new DataCompleteEventArgs(message, link);
                    DataComplete(this, args);
                }
            }
        }

        public delegate void DataCompleteEventHandler(object sender, DataCompleteEventArgs args);

        public class DataCompleteEventArgs : EventArgs
        {
            public string Message { get; private set; }

            public string Link { get; private set; }

            public DataCompleteEventArgs(string message, string link)
            {
                this.Message = message;
                this.Link = link;
            }
        }
    }
}
