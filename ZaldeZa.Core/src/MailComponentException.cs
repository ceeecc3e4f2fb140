using System;

namespace ZaldeZa.Core
{
    /// <summary>
    /// 邮件组件内部异常
    /// </summary>
    [Serializable]
    public class MailComponentException : Exception
    {
        /// <summary>
        /// 邮件组件内部异常
        /// </summary>
        public MailComponentException()
        {
        }

        /// <summary>
        /// 邮件组件内部异常
        /// </summary>
        public MailComponentException(string message) : base(message)
        {
        }

        /// <summary>
        /// 邮件组件内部异常
        /// </summary>
        public MailComponentException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
