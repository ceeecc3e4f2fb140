/*
 * Text box that checks its text against a regular expression on request and, when the check fails,
 * shows ErrorMessage in a tooltip at the box's top-left corner for DisplayTime milliseconds.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace ZaldeZa.Core
{
	/// <summary>
	/// Textbox内の文字をValidateできます。
	/// </summary>
	public class ValidateTextBox : TextBox
	{
		/// <summary>
		/// Validation用正規表現
		/// </summary>
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("Validate用正規表現")]
		public string MatchRegex { get; set; }

		/// <summary>
		/// Validationを通らなかったときのエラーメッセージ
		/// </summary>
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("エラーメッセージ")]
		public string ErrorMessage { get; set; }

		/// <summary>
		/// DisplayTime is in milliseconds and is passed as the tooltip duration; the default of
		/// 5000 is 5 seconds.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(DEFAULT_DISPLAY_TIME)]
		[Description("表示秒数")]
		public int DisplayTime { get; set; }

		private const int DEFAULT_DISPLAY_TIME = 5000;

		private ToolTip tip = new ToolTip();

		public ValidateTextBox()
		{
			DisplayTime = DEFAULT_DISPLAY_TIME;
			this.Disposed += new EventHandler(ValidateTextBox_Disposed);
		}

		/// <summary>
		/// The tooltip is released when the box is disposed.
		/// </summary>
		void ValidateTextBox_Disposed(object sender, EventArgs e)
		{
			if (tip != null)
			{
				tip.Dispose();
			}
		}

		/// <summary>
		/// Runs only when called, and a null or empty MatchRegex always passes. Match succeeds if
		/// any part of the text matches, so a pattern needs ^ and $ to check the whole text; e.g.
		/// "[0-9]+" passes "a1".
		/// </summary>
		public bool Validate()
		{
			bool result = true;
			if (MatchRegex != null && MatchRegex != "")
			{
				Regex r = new Regex(MatchRegex);
				if (!r.Match(Text).Success)
				{
					tip.Show(ErrorMessage, this, 0, 0, DisplayTime);
					result = false;
				}
			}
			return result;
		}
	}
}
