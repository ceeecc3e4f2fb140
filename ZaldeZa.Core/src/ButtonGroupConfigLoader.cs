/*
 * Turns a UTF-8 key layout file, resolved against RootPath, into a list of ButtonInfo records, one
 * per remaining line and in file order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace ZaldeZa.Core
{
	/// <summary>
	/// キー配置ファイルを読み、ButtonGroupControl のボタン一覧 (List&lt;ButtonInfo&gt;) を作るローダーです。
	/// ファイルは UTF-8 で 1 行 1 キー、タブ区切りで「列,行[,列数,行数]	値[	表示]」と書きます。
	/// 値は \n などの \ エスケープを解釈します。空行と # で始まる行は読み飛ばします。
	/// </summary>
	public class ButtonGroupConfigLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override Type[] ResourceType
		{
			get { return new Type[] { typeof(List<ButtonInfo>) }; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			if (param == null || param.Length <= 0)
			{
				return null;
			}
			List<ButtonInfo> list = new List<ButtonInfo>();
			foreach (string line in File.ReadAllLines(Path.Combine(RootPath, param), Encoding.UTF8))
			{
				// Only a # in the very first column marks a comment; the blank test trims first,
				// so lines holding only whitespace are skipped as well.
				if (line.Trim().Length == 0 || line.StartsWith("#"))
					continue;
				string[] fields = line.Split('\t');
				string[] cell = fields[0].Split(',');
				ButtonInfo info = new ButtonInfo();
				info.Cell = new Rectangle(int.Parse(cell[0]), int.Parse(cell[1]),
					cell.Length > 2 ? int.Parse(cell[2]) : 1, cell.Length > 3 ? int.Parse(cell[3]) : 1);
				info.Value = Regex.Unescape(fields[1]);
				info.Text = fields.Length > 2 ? fields[2] : info.Value;
				list.Add(info);
			}
			return list;
		}
	}
}
