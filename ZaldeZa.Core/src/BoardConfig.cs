/*
 * Reads a board definition XML file into memory. The constructor loads the document and records
 * the file path and its folder. It then reads the control name and builds one SkinConfig per Skin
 * element, holding its background, ticker sources, Control entries and Menu entries. Control and
 * Menu elements go through the same reader, so both become a name plus a property map. After
 * construction the skin list is never empty, and GetSkinConfig hands the screen size to that
 * list's selection rule.
 */
using System;
using System.IO;
using System.Xml;

namespace ZaldeZa.Core
{
	/// <summary>
	/// ボード定義ファイル (.board) の設定
	/// </summary>
	/// <remarks>
	/// 形式:
	/// &lt;BoardConfig&gt;
	///   &lt;ControlName&gt;ボードのクラス名&lt;/ControlName&gt;
	///   &lt;Skin width="1280" height="800"&gt;
	///     &lt;BackgroundImage&gt;images/bg.png&lt;/BackgroundImage&gt;
	///     &lt;Ticker&gt;&lt;Source&gt;file:///./help.xml&lt;/Source&gt;&lt;DefaultSource/&gt;&lt;/Ticker&gt;
	///     &lt;Control name="コントロール名"&gt;&lt;プロパティ名&gt;値&lt;/プロパティ名&gt;...&lt;/Control&gt;
	///     &lt;Menu name="省略可"&gt;&lt;Url&gt;次のボード.board&lt;/Url&gt;...&lt;/Menu&gt;
	///   &lt;/Skin&gt;
	/// &lt;/BoardConfig&gt;
	/// </remarks>
	public class BoardConfig
	{
		/// <summary>
		/// ボード定義ファイルを読み込む
		/// </summary>
		/// <param name="configPath">ボード定義ファイルのパス</param>
		public BoardConfig(string configPath)
		{
			XmlDocument xml = new XmlDocument();
			try
			{
				xml.Load(configPath);
			}
			catch (Exception ex)
			{
				// Any load failure, such as a missing file, bad XML or a bad path, is rethrown as
				// ZaldeZaException with the original message and the path appended. The original
				// exception is kept as the inner exception, and no property has been set yet.
				throw new ZaldeZaException("ボード設定ファイルが読み込めませんでした。" + Environment.NewLine + "\t" + ex.Message + "\t設定ファイル\t:[" + configPath + "]", ex);
			}
			ConfigPath = configPath;
			RootPath = Path.GetDirectoryName(configPath);
			ControlName = XmlConfigUtil.GetNodeString(xml, "BoardConfig/ControlName", "");

			Skin = new SkinConfigs();
			foreach (XmlNode skinNode in xml.SelectNodes("BoardConfig/Skin"))
			{
				// A missing or non-numeric width or height attribute becomes 0, and a 0x0 skin
				// fits any screen of non-negative size in SkinConfigs.GetConfig.
				SkinConfig skin = new SkinConfig(XmlConfigUtil.GetAttributeInt(skinNode, "width", 0), XmlConfigUtil.GetAttributeInt(skinNode, "height", 0));
				skin.BackgroundImage = XmlConfigUtil.GetNodeString(skinNode, "BackgroundImage", null);
				// Absent ticker elements leave Source and DefaultSource null, whereas a missing
				// ControlName falls back to an empty string.
				skin.Ticker.Source = XmlConfigUtil.GetNodeString(skinNode, "Ticker/Source", null);
				skin.Ticker.DefaultSource = XmlConfigUtil.GetNodeString(skinNode, "Ticker/DefaultSource", null);
				foreach (XmlNode controlNode in skinNode.SelectNodes("Control"))
				{
					skin.ControlConfigs.Add(ReadControlConfig(controlNode));
				}
				foreach (XmlNode menuNode in skinNode.SelectNodes("Menu"))
				{
					skin.MenuConfigs.Add(ReadControlConfig(menuNode));
				}
				Skin.Add(skin);
			}
			if (Skin.Count == 0)
			{
				// スキンのない定義でも GetSkinConfig が null を返さないよう空のスキンを持つ
				Skin.Add(new SkinConfig(0, 0));
			}
		}

		private static ControlConfig ReadControlConfig(XmlNode node)
		{
			ControlConfig config = new ControlConfig();
			XmlAttribute name = node.Attributes["name"];
			config.Name = name == null ? null : name.Value;
			foreach (XmlNode property in node.ChildNodes)
			{
				if (property.NodeType == XmlNodeType.Element)
				{
					// Each child element becomes a property keyed by its element name, holding its
					// full inner text. A repeated element name overwrites the earlier value, and
					// text or comment nodes are skipped.
					config.Properties[property.Name] = property.InnerText;
				}
			}
			return config;
		}

		/// <summary>
		/// ボード定義ファイルのパス
		/// </summary>
		public string ConfigPath { get; private set; }

		/// <summary>
		/// リソースの基準フォルダ (ボード定義ファイルのフォルダ)
		/// </summary>
		public string RootPath { get; set; }

		/// <summary>
		/// ボードのクラス名
		/// </summary>
		public string ControlName { get; set; }

		/// <summary>
		/// スキン設定の一覧
		/// </summary>
		public SkinConfigs Skin { get; private set; }

		public int ScreenWidth { get; set; }

		public int ScreenHeight { get; set; }

		/// <summary>
		/// 画面サイズに合うスキン設定を取得する
		/// </summary>
		public SkinConfig GetSkinConfig(int width, int height)
		{
			return Skin.GetConfig(width, height);
		}
	}
}
