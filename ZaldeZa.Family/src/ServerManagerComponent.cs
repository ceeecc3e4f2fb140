/*
 * Reads the SMTP host, port, security and protocol flags from a UserConfig, writing a default back
 * for each entry that is missing or does not parse, saves the config, then copies the values onto
 * a MailSendComponent. The defaults are port 587, StartTLS on, TLS 1.0 on and SSL 3.0 off.
 */
using System;
using ZaldeZa.Core;

namespace ZaldeZa.Family
{
    /// <summary>
    /// サーバー情報のマネージャです
    /// </summary>
    public class ServerManagerComponent
    {

        /// <summary>
        /// サーバ情報を取得し、MailSendComponentに設定します
        /// </summary> 
        public void SetServerInfo(UserConfig userConfig, MailSendComponent mail)
        {
            // サーバ設定の取得
            string serverHost = userConfig.GetConfig("SERVER_HOST");

            // サーバ設定の初期化
            if (serverHost == null)
            {
                userConfig.SetConfig("SERVER_HOST", "smtp.live.com");
                serverHost = "smtp.live.com";
            }
            int serverPort = 587;
            if (userConfig.GetConfig("SERVER_PORT") == null
                || !int.TryParse(userConfig.GetConfig("SERVER_PORT").ToLower(), out serverPort))
            {
                // TryParse sets the out value to 0 on failure, so the default is restored; a
                // stored "abc" becomes 587 in both the variable and the config.
                serverPort = 587;
                userConfig.SetConfig("SERVER_PORT", "587");
            }

            bool serverSecurityFlg = true;
            if (userConfig.GetConfig("SERVER_SECURITY") == null
                || !bool.TryParse(userConfig.GetConfig("SERVER_SECURITY").ToLower(), out serverSecurityFlg))
            {
                // A failed bool.TryParse leaves false, so the true default is assigned again.
                serverSecurityFlg = true;
                userConfig.SetConfig("SERVER_SECURITY", "true");
            }

            bool serverTls10Flg = true;
            if (userConfig.GetConfig("SERVER_TLS10") == null
                || !bool.TryParse(userConfig.GetConfig("SERVER_TLS10").ToLower(), out serverTls10Flg))
            {
                serverTls10Flg = true;
                userConfig.SetConfig("SERVER_TLS10", "true");
            }

            bool serverSsl30Flg = false;
            if (userConfig.GetConfig("SERVER_SSL30") == null
                || !bool.TryParse(userConfig.GetConfig("SERVER_SSL30").ToLower(), out serverSsl30Flg))
            {
                serverSsl30Flg = false;
                userConfig.SetConfig("SERVER_SSL30", "false");
            }
            // Saved on every call, so the defaults written above persist.
            userConfig.Save();

            // サーバー情報をMailSendComponentに設定する
            mail.ServerHost = serverHost;
            mail.ServerPort = serverPort;
            if (serverSecurityFlg)
            {
                mail.Security = MailSendComponent.SmtpSecurity.StartTLS;
            }
            else
            {
                mail.Security = MailSendComponent.SmtpSecurity.None;
            }
            if (serverTls10Flg)
            {
                // |= only adds protocol flags; any flag already set on mail stays set, since
                // nothing here clears them.
                mail.TLSVersion |= MailSendComponent.TlsVersion.TLS1_0;
            }
            if (serverSsl30Flg)
            {
                mail.TLSVersion |= MailSendComponent.TlsVersion.SSL3_0;
            }

        }


    }
}
