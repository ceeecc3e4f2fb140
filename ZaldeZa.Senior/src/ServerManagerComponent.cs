/*
 * Reads SMTP and POP3 server settings from a UserConfig into read-only properties, filling in a
 * default for any missing or unparsable key and writing that default back before saving, so later
 * reads find it stored. SetSendServerInfo also pushes host, port, security mode and allowed TLS
 * versions onto a MailSendComponent. LoadPop3Config only fills the POP3 properties, taking the
 * account and password from the MAIL_USER_NAME and MAIL_PASSWORD keys that the mail settings board
 * writes. The two methods do not depend on each other, and each saves the config.
 */
using System;

using ZaldeZa.Core;

namespace ZaldeZa.Senior {
    /// <summary>
    /// サーバ設定を管理
    /// </summary>
    public class ServerManagerComponent {
        private const string SMTP_SERVER_HOST = "SMTP_SERVER_HOST";
        private const string SMTP_SERVER_PORT = "SMTP_SERVER_PORT";
        private const string SMTP_SERVER_SECURITY = "SMTP_SERVER_SECURITY";
        private const string SMTP_SERVER_TLS10 = "SMTP_SERVER_TLS10";
        private const string SMTP_SERVER_SSL30 = "SMTP_SERVER_SSL30";
        private const string POP3_SERVER_HOST = "POP3_SERVER_HOST";
        private const string POP3_SERVER_PORT = "POP3_SERVER_PORT";
        private const string POP3_SERVER_SECURITY = "POP3_SERVER_SECURITY";
        private const string POP3_CHECK_INTERVAL = "POP3_CHECK_INTERVAL";
        private const int DEFAULT_POP3_CHECK_INTERVAL = 900;     // Default 900秒 = 15分

        public string SMTPServerHost { get; private set; }
        public int SMTPServerPort { get; private set; }
        public bool SMTPServerSecurity { get; private set; }
        public bool SMTPTlsVersion_TLS10 { get; private set; }
        public bool SMTPTlsVersion_SSL30 { get; private set; }
        public string POP3ServerHost { get; private set; }
        public int POP3ServerPort { get; private set; }
        public bool POP3ServerSecurity { get; private set; }
        public string POP3Account { get; private set; }
        public string POP3Password { get; private set; }
        public int POP3Interval { get; private set; }

        /// <summary>
        /// SMTP関連設定の取得
        /// </summary>
        /// <param name="userConfig"></param>
        /// <param name="mail"></param>
        public void SetSendServerInfo(UserConfig userConfig, MailSendComponent mail) {
            string buf = userConfig.GetConfig(SMTP_SERVER_HOST);
            // Only a missing host gets the default; an empty string is kept as it is.
            if (buf == null) {
                buf = "smtp.live.com";
                userConfig.SetConfig(SMTP_SERVER_HOST, buf);
            }
            SMTPServerHost = buf;

            int bufInt = 587;
            // The null test comes first because ToLower would throw on null; TryParse leaves 0 in
            // bufInt on failure, so the default is set again, e.g. "abc" makes both the property
            // and the stored key 587.
            if (userConfig.GetConfig(SMTP_SERVER_PORT) == null || !int.TryParse(userConfig.GetConfig(SMTP_SERVER_PORT).ToLower(), out bufInt)) {
                bufInt = 587;
                userConfig.SetConfig(SMTP_SERVER_PORT, "587");
            }
            SMTPServerPort = bufInt;

            bool bufBool = true;
            // A missing or non-boolean value, e.g. "yes", falls back to true and is written back
            // as "true".
            if (userConfig.GetConfig(SMTP_SERVER_SECURITY) == null || !bool.TryParse(userConfig.GetConfig(SMTP_SERVER_SECURITY).ToLower(), out bufBool)) {
                bufBool = true;
                userConfig.SetConfig(SMTP_SERVER_SECURITY, "true");
            }
            SMTPServerSecurity = bufBool;

            // TLS設定の取得
            bool bufBoolTls;
            // TLS 1.0 defaults to on and SSL 3.0 to off; bufBoolTls is reused for both keys, and
            // each read assigns it before it is used.
            if (userConfig.GetConfig(SMTP_SERVER_TLS10) == null || !bool.TryParse(userConfig.GetConfig(SMTP_SERVER_TLS10).ToLower(), out bufBoolTls)) {
                bufBoolTls = true;
                userConfig.SetConfig(SMTP_SERVER_TLS10, "true");
            }
            SMTPTlsVersion_TLS10 = bufBoolTls;

            if (userConfig.GetConfig(SMTP_SERVER_SSL30) == null || !bool.TryParse(userConfig.GetConfig(SMTP_SERVER_SSL30).ToLower(), out bufBoolTls)) {
                bufBoolTls = false;
                userConfig.SetConfig(SMTP_SERVER_SSL30, "false");
            }
            SMTPTlsVersion_SSL30 = bufBoolTls;

            userConfig.Save();

            // buf, bufInt and bufBool hold the same values just copied into the properties.
            mail.ServerHost = buf;
            mail.ServerPort = bufInt;
            if (bufBool) {
                mail.Security = MailSendComponent.SmtpSecurity.LoginWithoutAuthCheck;
            } else {
                mail.Security = MailSendComponent.SmtpSecurity.None;
            }

            // TLS情報の設定
            if (SMTPTlsVersion_TLS10) {
                // Flags are OR-ed into the TLSVersion the component already has and no bit is
                // cleared here, so a false setting does not remove a version that was already
                // enabled.
                mail.TLSVersion |= MailSendComponent.TlsVersion.TLS10;
            }
            if (SMTPTlsVersion_SSL30) {
                mail.TLSVersion |= MailSendComponent.TlsVersion.SSL30;
            }
        }

        /// <summary>
        /// POP3関連設定の取得
        /// </summary>
        /// <param name="userConfig"></param>
        public void LoadPop3Config(UserConfig userConfig) {
            string buf = userConfig.GetConfig(POP3_SERVER_HOST);
            if (buf == null) {
                buf = "pop3.live.com";
                userConfig.SetConfig(POP3_SERVER_HOST, buf);
            }
            POP3ServerHost = buf;

            int bufInt = 995;
            if (userConfig.GetConfig(POP3_SERVER_PORT) == null || !int.TryParse(userConfig.GetConfig(POP3_SERVER_PORT).ToLower(), out bufInt)) {
                bufInt = 995;
                userConfig.SetConfig(POP3_SERVER_PORT, "995");
            }
            POP3ServerPort = bufInt;

            bool bufBool = true;
            if (userConfig.GetConfig(POP3_SERVER_SECURITY) == null || !bool.TryParse(userConfig.GetConfig(POP3_SERVER_SECURITY).ToLower(), out bufBool)) {
                bufBool = true;
                userConfig.SetConfig(POP3_SERVER_SECURITY, "true");
            }
            POP3ServerSecurity = bufBool;

            // Account and password have no defaults and are null when those keys are absent from
            // the config.
            POP3Account = userConfig.GetConfig("MAIL_USER_NAME");
            POP3Password = userConfig.GetConfig("MAIL_PASSWORD");

            string bufString = userConfig.GetConfig(POP3_CHECK_INTERVAL);
            int outValue;
            // Any integer is accepted here, including 0 or negative values; only a missing or
            // non-numeric value falls back to 900 seconds, which is then stored.
            if (int.TryParse(bufString, out outValue)) {
                POP3Interval = outValue;
            } else {
                POP3Interval = DEFAULT_POP3_CHECK_INTERVAL;
                userConfig.SetConfig(POP3_CHECK_INTERVAL, DEFAULT_POP3_CHECK_INTERVAL.ToString());
            }

            // Save runs on every call, even when no default was written.
            userConfig.Save();

        }
    }
}
