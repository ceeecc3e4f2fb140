/*
 * Keeps per-application string settings in a user.config XML file under the user's ApplicationData
 * folder, in a ZaldeZa subfolder. The file holds a UserConfig root with Apps elements, each
 * optionally marked by an id attribute. The constructor loads, into a dictionary, the Apps
 * sections whose id matches applicationName, or the id-less ones when the name is null; child
 * element names become keys and their text becomes values. Set and Remove change only the
 * dictionary and mark IsModified. Save re-reads the file, copies other applications' sections,
 * writes this instance's values, and replaces the file through a ".new" temporary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

namespace ZaldeZa.Core
{
	/// <summary>
	/// ユーザーの設定管理クラス
	/// </summary>
	public class UserConfig
	{
		#region 定数
		/// <summary>
		/// アプリケーション名
		/// </summary>
		private const string APPLICATION_NAME = "ZaldeZa";

		/// <summary>
		/// コンフィグファイル名
		/// </summary>
		private const string USER_CONFIG_FILE_NAME = "user.config";

		#endregion

		#region プロパティ

		/// <summary>
		/// 編集済みかどうかのフラグ
		/// </summary>
		public bool IsModified
		{
			// Set by SetConfig and RemoveConfig, and cleared only after Save completes.
			get;
			private set;
		}

		#endregion

		#region フィールド
		/// <summary>
		/// Apps要素のid属性と照合するアプリケーション名
		/// </summary>
		private string applicationName;

		/// <summary>
		/// 取得したユーザーコンフィグの値辞書
		/// </summary>
		private Dictionary<string, string> userConfigCollection;

		/// <summary>
		/// 設定ファイルの「完全修飾パス」
		/// </summary>
		private string configPath;

		#endregion

		/// <summary>
		/// 新しいUserConfigインスタンスを初期化する
		/// </summary>
		public UserConfig() : this(null)
		{
			// Loading has already happened in the chained constructor with a null name.
			IsModified = false;
		}

		/// <summary>
		/// 新しいUserConfigインスタンスを初期化する
		/// </summary>
		/// <param name="applicationName">user.configのApps要素のid属性と照合するアプリケーション名</param>
		public UserConfig(string applicationName)
		{
			// 設定ファイルの場所を指定
			configPath = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				APPLICATION_NAME + @"/" + USER_CONFIG_FILE_NAME);

			// アプリケーション名を保持
			if (applicationName != null)
			{
				// A null name leaves the field null, which selects the Apps elements that have no
				// id attribute.
				this.applicationName = applicationName;
			}

			// The file is read in the constructor. A missing file is created empty, and an
			// unparsable one raises ZaldeZaException.
			Load(configPath);
		}

		/// <summary>
		/// ユーザーコンフィグ取得の「インターフェース」
		/// </summary>
		/// <param name="configKey">取得したい値のキー</param>
		/// <returns>対象のKeyを持つ値</returns>
		public string GetConfig(string configKey)
		{
			// Returns null when the key is absent.
			return GetConfig(configKey, null);
		}

		/// <summary>
		/// ユーザーコンフィグ取得の「インターフェース」
		/// </summary>
		/// <param name="configKey">取得したい値のキー</param>
		/// <param name="defaultValue">存在しない場合のデフォルト値</param>
		/// <returns>対象のKeyを持つ値</returns>
		public string GetConfig(string configKey, string defaultValue)
		{
			// A null key makes Dictionary.ContainsKey throw ArgumentNullException.
			if (userConfigCollection.ContainsKey(configKey))
			{
				return userConfigCollection[configKey];
			}
			else
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// ユーザーコンフィグ値格納の「インターフェース」
		/// </summary>
		/// <param name="configKey">キー</param>
		/// <param name="value">値</param>
		public void SetConfig(string configKey, string value)
		{
			if (configKey == null)
			{
				return;
			}

			// A null value deletes the key and marks the config modified, even when the key was
			// not present.
			if (value == null)
			{
				userConfigCollection.Remove(configKey);
				IsModified = true;
				return;
			}

			if (userConfigCollection.ContainsKey(configKey))
			{
				// 値を上書き
				userConfigCollection[configKey] = value;
				IsModified = true;
			}
			else
			{
				// Keyを新規追加
				userConfigCollection.Add(configKey, value);
				IsModified = true;
			}
		}

		/// <summary>
		/// ユーザーコンフィグ値削除の「インターフェース」
		/// </summary>
		/// <param name="configKey">キー</param>
		public void RemoveConfig(string configKey)
		{
			// This method marks a change only when an entry actually existed, unlike SetConfig
			// with a null value.
			if (configKey == null)
			{
				return;
			}

			if (userConfigCollection.ContainsKey(configKey))
			{
				//エントリがあれば削除する
				userConfigCollection.Remove(configKey);
				IsModified = true;
			}
		}

		/// <summary>
		/// 格納されたコンフィグ値をファイルに書き込む
		/// </summary>
		public void Save()
		{
			// The current file is reloaded so that other applications' sections can be copied;
			// Save needs the file to still exist.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(configPath);

			XmlNodeList appsNodeList = xmlDoc.SelectNodes("/UserConfig/Apps");

			// UTF-8形式・改行・タブインデントで書き出す
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = System.Text.Encoding.UTF8;
			settings.Indent = true; // 改行する
			settings.IndentChars = "\t"; // 最小限の字数(タブ)

			// .newを付けてファイル作成
			string writeTempPath = configPath + ".new";
			// Output goes to the ".new" path, and the real file is untouched until the copy below.
			XmlWriter writer = XmlWriter.Create(writeTempPath, settings);

			writer.WriteStartElement("UserConfig");

			bool exist = false;
			foreach (XmlNode node in appsNodeList)
			{
				// 古い記述を残さない
				// →すべてのエレメントに対してしかるべき値(新しいものか古いもの)を書き込む

				XmlAttribute attribute = node.Attributes["id"];

				// id属性がなく、アプリケーション名も未指定のとき
				if (attribute == null && applicationName == null)
				{
					// Every matching section gets the full current dictionary; two matching
					// sections are both written with the same values.
					writeAppsConfig(writer, null, userConfigCollection);
					exist = true;
					continue;
				}

				// idがアプリケーション名と一致するとき
				if (attribute != null && attribute.Value.Equals(applicationName))
				{
					writeAppsConfig(writer, attribute.Value, userConfigCollection);
					exist = true;
					continue;
				}

				// 他のアプリケーションの設定はそのまま書き出す
				writer.WriteStartElement("Apps");
				if (attribute != null)
				{
					writer.WriteAttributeString("id", attribute.Value);
				}

				foreach (XmlNode childNode in node.SelectNodes("*"))
				{
					writer.WriteStartElement(childNode.Name);
					writer.WriteValue(childNode.InnerText);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			// When no section matched, a new Apps element is appended with the current values.
			if (!exist)
			{
				// 新規アプリケーション名の場合
				writeAppsConfig(writer, applicationName, userConfigCollection);
			}

			writer.WriteEndElement();
			// The writer is closed so the temporary file is complete and released before the copy.
			writer.Close();

			// 元のファイル名に上書き書き出し（自動的にReadonlyが解除される）
			File.Copy(writeTempPath, configPath, true);

			// tmpファイルを消す
			File.Delete(writeTempPath);

			// IsModified is cleared only when every step above has succeeded.
			IsModified = false;
		}

		/// <summary>
		/// 新規書き込みを行う
		/// </summary>
		/// <param name="writer">ライター</param>
		/// <param name="appsID">アプリ名</param>
		/// <param name="configCollection">アプリの各設定</param>
		private void writeAppsConfig(XmlWriter writer, string appsID, Dictionary<string, string> configCollection)
		{
			writer.WriteStartElement("Apps");
			if (appsID != null)
			{
				writer.WriteAttributeString("id", appsID);
			}
			// Each key becomes an element name, so a key that is not a valid XML name makes
			// XmlWriter throw during Save.
			foreach (string key in configCollection.Keys)
			{
				writer.WriteStartElement(key);
				writer.WriteValue(userConfigCollection[key]);
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		#region 補助メソッド
		/// <summary>
		/// user.configを読み込む（Readメソッド）
		/// </summary>
		/// <param name="configPath">コンフィグの絶対パス</param>
		private void Load(string configPath)
		{
			// user.configを開く
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;

			// user.configがなければ初期化
			userConfigCollection = new Dictionary<string, string>();
			// A missing file leads to its folder and a skeleton file with one id-less Apps element
			// being created, and the dictionary stays empty.
			if (!File.Exists(configPath))
			{
				var folderName = Path.GetDirectoryName(configPath);
				if (!Directory.Exists(folderName))
				{
					Directory.CreateDirectory(folderName);
				}

				// 初期状態構築
				XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
				xmlDoc.AppendChild(dec);
				XmlElement config = xmlDoc.CreateElement("UserConfig");
				XmlElement apps = xmlDoc.CreateElement("Apps");
				config.AppendChild(apps);
				xmlDoc.AppendChild(config);
				xmlDoc.Save(configPath);

				xmlDoc.RemoveAll();
				xmlDoc = null;
				return;
			}

			try
			{
				// Parse or read failures are wrapped in ZaldeZaException carrying the path and the
				// original message.
				xmlDoc.Load(configPath);
			}
			catch (Exception e)
			{
				// どれかのプロジェクトが書き出したコンフィグファイルが破損した
				ZaldeZaException ex = new ZaldeZaException(
					"設定ファイルの読み込みに失敗しました。" + Environment.NewLine +
					"設定ファイル名:[" + configPath + "]" + Environment.NewLine + e.Message, e);
				throw ex;
			}

			// 指定したエレメント以下のAppsエレメントのリストを取得
			XmlNodeList appsNodeList = xmlDoc.SelectNodes("/UserConfig/Apps");

			// Matching sections are merged in document order, so a key repeated in a later section
			// overwrites the earlier value.
			foreach (XmlNode node in appsNodeList)
			{
				XmlAttribute attribute = node.Attributes["id"];
				if (attribute == null)
				{
					// id属性のない要素はアプリケーション名未指定の場合のみ対象
					if (applicationName == null)
					{
						foreach (XmlNode childNode in node.SelectNodes("*"))
						{
							// Assigning through the indexer, rather than Add, lets duplicate child
							// names overwrite each other instead of throwing.
							userConfigCollection[childNode.Name] = childNode.InnerText;
						}
					}
				}
				// idがアプリケーション名と一致する場合
				else if (attribute.Value.Equals(applicationName))
				{
					foreach (XmlNode childNode in node.SelectNodes("*"))
					{
						userConfigCollection[childNode.Name] = childNode.InnerText;
					}
				}
			}

			appsNodeList = null;
			xmlDoc.RemoveAll();
			xmlDoc = null;
		}
		#endregion
	}
}
