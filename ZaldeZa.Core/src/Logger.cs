/*
 * Appends timestamped, level-tagged lines for a named source to one shared log file under the
 * user's application data folder. Every level goes through the same Write, and GetLogger builds a
 * new instance each time, so a logger carries only its name.
 */
using System;
using System.IO;
using System.Text;

namespace ZaldeZa.Core
{
	/// <summary>
	/// 名前付きのロガー。ログは %APPDATA%\ZaldeZa\log\ZaldeZa.log に追記する
	/// </summary>
	public class Logger
	{
		/// <summary>
		/// ログファイルへの書き込みの同期オブジェクト
		/// </summary>
		private static readonly object syncObject = new object();

		/// <summary>
		/// ロガー名
		/// </summary>
		private string name;

		/// <summary>
		/// 新しいLoggerインスタンスを初期化する
		/// </summary>
		/// <param name="name">ロガー名</param>
		public Logger(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// 名前を指定してロガーを取得する
		/// </summary>
		/// <param name="name">ロガー名</param>
		public static Logger GetLogger(string name)
		{
			return new Logger(name);
		}

		/// <summary>
		/// ログファイルのパスを取得する
		/// </summary>
		public static string LogFilePath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZaldeZa/log/ZaldeZa.log"); }
		}

		/// <summary>
		/// 情報ログを出力するかどうか
		/// </summary>
		public bool IsInfo()
		{
			return true;
		}

		public void Debug(object message) { Write("DEBUG", message); }

		public void Info(object message) { Write("INFO", message); }

		public void Warn(object message) { Write("WARN", message); }

		public void Error(object message) { Write("ERROR", message); }

		/// <summary>
		/// ログを1行書き込む。書き込みに失敗しても例外は投げない
		/// </summary>
		private void Write(string level, object message)
		{
			try
			{
				// Each line holds the local time to the millisecond, the level in brackets, the
				// logger name, a dash and the message text, with a null message shown as (null).
				string line = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " [" + level + "] " + name + " - " + (message == null ? "(null)" : message.ToString());
				// The static lock serialises appends from all Logger instances in this process.
				// The directory is created on every write, so a deleted folder is recreated.
				lock (syncObject)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
					File.AppendAllText(LogFilePath, line + Environment.NewLine, Encoding.UTF8);
				}
			}
			catch
			{
			}
		}
	}
}
