/*
 * Holds per-screen-size skin settings and their ticker settings, plus a list type that picks the
 * skin to use for a given screen. Size properties are rebuilt from Width and Height on each read.
 * Each SkinConfig starts with empty control and menu lists and its own ticker.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ZaldeZa.Core
{
	/// <summary>
	/// 画面サイズごとのスキン設定
	/// </summary>
	public class SkinConfig
	{
		public SkinConfig(int width, int height)
		{
			Width = width;
			Height = height;
			Ticker = new TickerConfig();
			ControlConfigs = new List<ControlConfig>();
			MenuConfigs = new List<ControlConfig>();
		}

		public int Width { get; private set; }

		public int Height { get; private set; }

		public Size Size
		{
			get { return new Size(Width, Height); }
		}

		/// <summary>
		/// 背景画像のファイル名 (null は背景なし)
		/// </summary>
		public string BackgroundImage { get; set; }

		public int TopMargin { get; set; }

		public int LeftMargin { get; set; }

		public int MenuTop { get; set; }

		public int MenuLeft { get; set; }

		/// <summary>
		/// ヘルプティッカーの設定
		/// </summary>
		public TickerConfig Ticker { get; private set; }

		/// <summary>
		/// コントロールごとのプロパティ設定
		/// </summary>
		public List<ControlConfig> ControlConfigs { get; private set; }

		/// <summary>
		/// メニューボタンの設定 (MenuBaseBoard)
		/// </summary>
		public List<ControlConfig> MenuConfigs { get; private set; }
	}

	/// <summary>
	/// ヘルプティッカーの設定。既定は非表示、ソースなし
	/// </summary>
	public class TickerConfig
	{
		public TickerConfig()
		{
			// Every TickerConfig creates its own 16-point Font object, with white as the default
			// text colour.
			Font = new Font("ＭＳ\u3000ゴシック", 16);
			ForeColor = Color.White;
		}

		public bool Visible { get; set; }

		public int Left { get; set; }

		public int Top { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public Size Size
		{
			get { return new Size(Width, Height); }
		}

		public Font Font { get; set; }

		public Color ForeColor { get; set; }

		public int TextMargin { get; set; }

		/// <summary>
		/// ティッカーのRSSのURL (null は現在の内容のまま)
		/// </summary>
		public string Source { get; set; }

		/// <summary>
		/// Source が読めないときのRSSのURL
		/// </summary>
		public string DefaultSource { get; set; }
	}

	/// <summary>
	/// スキン設定の一覧
	/// </summary>
	public class SkinConfigs : List<SkinConfig>
	{
		/// <summary>
		/// 画面に収まる最大のスキンを返す。収まるものがなければ最小のスキンを返す
		/// </summary>
		/// <param name="width">画面の幅</param>
		/// <param name="height">画面の高さ</param>
		public SkinConfig GetConfig(int width, int height)
		{
			SkinConfig fit = null;
			SkinConfig smallest = null;
			foreach (SkinConfig skin in this)
			{
				// Area decides both picks, and the strict comparisons keep the earlier skin when
				// two areas tie.
				if (smallest == null || skin.Width * skin.Height < smallest.Width * smallest.Height)
				{
					smallest = skin;
				}
				// Take skins of 1280x800 and 1024x768. A 1100x900 screen fits only 1024x768, which
				// is returned. An 800x600 screen fits neither, so the smaller-area 1024x768 is
				// returned as the fallback.
				if (skin.Width <= width && skin.Height <= height
					&& (fit == null || skin.Width * skin.Height > fit.Width * fit.Height))
				{
					fit = skin;
				}
			}
			// An empty list leaves both variables null, so null is returned.
			return fit != null ? fit : smallest;
		}
	}
}
