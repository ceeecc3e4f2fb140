// Microsoft.Ink (Tablet PC のインク部品) の代替: 手書き文字認識。
// 認識そのものは Debian の zinnia (libzinnia.so.0) と tegaki-zinnia-japanese のモデル
// (/usr/share/tegaki/models/zinnia/handwriting-ja.model) に任せる。zinnia は 1 文字ずつ認識するので、
// ストロークを行と文字に分け、文字ごとの候補から語の候補を作る。英語 (1033) の認識器は ASCII の候補だけを返す。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Ink
{
	/// <summary>認識の状態</summary>
	public enum RecognitionStatus
	{
		/// <summary>正常</summary>
		NoError = 0,
		/// <summary>中断</summary>
		Interrupted = 1,
		/// <summary>処理エラー</summary>
		ProcessFailed = 2,
		/// <summary>インクなし</summary>
		InkAddedFailed = 4
	}

	/// <summary>
	/// 認識の形式 (この代替では認識結果に影響しません)
	/// </summary>
	public static class Factoid
	{
		/// <summary>既定</summary>
		public const string Default = "DEFAULT";
		/// <summary>システム辞書</summary>
		public const string SystemDictionary = "SYSDICT";
		/// <summary>常用日本語</summary>
		public const string JapaneseCommon = "JAPANESE_COMMON";
	}

	/// <summary>
	/// 認識ガイド (書く枠)。この代替では値を保持するだけです。
	/// </summary>
	public struct RecognizerGuide
	{
		/// <summary>行数</summary>
		public int Rows;
		/// <summary>列数</summary>
		public int Columns;
		/// <summary>中線</summary>
		public int Midline;
		/// <summary>書く枠</summary>
		public Rectangle WritingBox;
		/// <summary>描かれた枠</summary>
		public Rectangle DrawnBox;

		/// <summary>コンストラクタ</summary>
		public RecognizerGuide(int rows, int columns, int midline, Rectangle writingBox, Rectangle drawnBox)
		{
			Rows = rows;
			Columns = columns;
			Midline = midline;
			WritingBox = writingBox;
			DrawnBox = drawnBox;
		}
	}

	/// <summary>
	/// 使える認識器の一覧 (zinnia とモデルがあれば日本語と英語の 2 つ)
	/// </summary>
	public class Recognizers : IEnumerable
	{
		private readonly List<Recognizer> items = new List<Recognizer>();

		/// <summary>コンストラクタ</summary>
		public Recognizers()
		{
			// Only these two fixed recognizers are listed, and none at all when the zinnia library
			// or its model cannot be opened; the Tablet PC library instead lists the recognizers
			// installed on the system. With an empty list, every GetDefaultRecognizer call throws
			// InvalidOperationException.
			if (Zinnia.Available)
			{
				items.Add(new Recognizer(1041, "Zinnia Japanese Handwriting Recognizer"));
				items.Add(new Recognizer(1033, "Zinnia English (ASCII) Handwriting Recognizer"));
			}
		}

		/// <summary>個数</summary>
		public int Count { get { return items.Count; } }

		/// <summary>
		/// 既定 (日本語) の認識器を取得します。
		/// </summary>
		public Recognizer GetDefaultRecognizer()
		{
			// This always asks for Japanese (1041), whereas the Tablet PC library returns the
			// default recognizer for the current input language.
			return GetDefaultRecognizer(1041);
		}

		/// <summary>
		/// 言語 (LCID) の認識器を取得します。ない場合は例外です。
		/// </summary>
		public Recognizer GetDefaultRecognizer(int languageId)
		{
			foreach (Recognizer recognizer in items)
			{
				if (recognizer.LanguageId == languageId)
				{
					return recognizer;
				}
			}
			throw new InvalidOperationException("言語 " + languageId + " の認識器がありません。");
		}

		/// <summary>列挙子</summary>
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>
	/// 認識器
	/// </summary>
	public class Recognizer
	{
		internal Recognizer(int languageId, string name)
		{
			LanguageId = languageId;
			Name = name;
		}

		/// <summary>言語 (LCID)</summary>
		public int LanguageId { get; private set; }
		/// <summary>名前</summary>
		public string Name { get; private set; }

		/// <summary>
		/// 認識コンテキストを作ります。
		/// </summary>
		public RecognizerContext CreateRecognizerContext()
		{
			return new RecognizerContext(this);
		}
	}

	/// <summary>
	/// 認識コンテキスト
	/// </summary>
	public class RecognizerContext
	{
		/// <summary>一語の候補の最大数</summary>
		private const int MaxAlternates = 10;
		private readonly Recognizer recognizer;

		internal RecognizerContext(Recognizer recognizer)
		{
			this.recognizer = recognizer;
		}

		/// <summary>認識の形式</summary>
		public string Factoid { get; set; }
		/// <summary>認識するストローク</summary>
		public Strokes Strokes { get; set; }
		/// <summary>ガイド</summary>
		public RecognizerGuide Guide { get; set; }

		/// <summary>
		/// ストロークを行・文字に分け、文字ごとに zinnia で認識し、語の候補を良い順に返します。
		/// </summary>
		public RecognitionResult Recognize(out RecognitionStatus status)
		{
			List<Stroke> strokes = Strokes == null ? new List<Stroke>() : Strokes.List.ToList();
			if (strokes.Count == 0)
			{
				status = RecognitionStatus.InkAddedFailed;
				return new RecognitionResult(new List<RecognitionAlternate>());
			}
			bool asciiOnly = recognizer.LanguageId == 1033;
			List<List<Candidate>> perCharacter = new List<List<Candidate>>();
			List<Strokes> characterStrokes = new List<Strokes>();
			// The Tablet PC recognizer segments and recognizes the ink as a whole, but this stub
			// splits strokes by their point boxes alone and classifies each piece separately. A
			// piece whose candidates are all filtered out is skipped, so the result can hold fewer
			// characters than were written. If no piece is left, the result is empty while the
			// status is still NoError.
			foreach (Segmenter.Character character in Segmenter.Split(strokes))
			{
				// The English recognizer here reuses the Japanese model. It asks zinnia for 300
				// candidates instead of 20 and keeps at most ten whose characters are all
				// printable ASCII other than space. Its alternates therefore come from that
				// model's ASCII entries and not from an English word model.
				List<Candidate> candidates = Zinnia.Classify(character, asciiOnly ? 300 : 20)
					.Where(c => !asciiOnly || IsAscii(c.Text)).Take(MaxAlternates).ToList();
				if (candidates.Count == 0)
				{
					continue;
				}
				perCharacter.Add(candidates);
				characterStrokes.Add(new Strokes(Strokes.Ink, character.Strokes));
			}
			status = RecognitionStatus.NoError;
			return new RecognitionResult(Combine(perCharacter, characterStrokes));
		}

		/// <summary>
		/// 文字ごとの候補を組み合わせ、スコアの合計の良い順に語の候補を作ります (ビーム探索)。
		/// </summary>
		private static List<RecognitionAlternate> Combine(List<List<Candidate>> perCharacter, List<Strokes> characterStrokes)
		{
			List<KeyValuePair<int[], double>> beam = new List<KeyValuePair<int[], double>> { new KeyValuePair<int[], double>(new int[0], 0) };
			foreach (List<Candidate> candidates in perCharacter)
			{
				List<KeyValuePair<int[], double>> next = new List<KeyValuePair<int[], double>>();
				foreach (KeyValuePair<int[], double> item in beam)
				{
					for (int i = 0; i < candidates.Count; i++)
					{
						next.Add(new KeyValuePair<int[], double>(item.Key.Concat(new[] { i }).ToArray(), item.Value + candidates[i].Score));
					}
				}
				// Word alternates are ranked only by the sum of zinnia scores, and the best ten
				// are kept after each character. For example, if the first character scores 0.9
				// and 0.5 and the second scores 0.8 and 0.7, the order is 1.7 (first with first),
				// 1.6, 1.3 and 1.2.
				beam = next.OrderByDescending(x => x.Value).Take(MaxAlternates).ToList();
			}
			List<RecognitionAlternate> result = new List<RecognitionAlternate>();
			foreach (KeyValuePair<int[], double> item in beam)
			{
				if (item.Key.Length == 0)
				{
					continue;
				}
				List<string> texts = new List<string>();
				for (int c = 0; c < item.Key.Length; c++)
				{
					texts.Add(perCharacter[c][item.Key[c]].Text);
				}
				result.Add(new RecognitionAlternate(texts, characterStrokes));
			}
			return result;
		}

		private static bool IsAscii(string text)
		{
			return text.Length > 0 && text.All(ch => ch > ' ' && ch < 0x7F);
		}
	}

	/// <summary>
	/// 認識結果
	/// </summary>
	public class RecognitionResult
	{
		private readonly List<RecognitionAlternate> alternates;

		internal RecognitionResult(List<RecognitionAlternate> alternates)
		{
			this.alternates = alternates;
		}

		/// <summary>最良の候補の文字列</summary>
		public string TopString
		{
			get { return alternates.Count > 0 ? alternates[0].ToString() : ""; }
		}

		/// <summary>最良の候補</summary>
		public RecognitionAlternate TopAlternate
		{
			get { return alternates.Count > 0 ? alternates[0] : null; }
		}

		/// <summary>
		/// 候補を良い順に取得します。
		/// </summary>
		public RecognitionAlternates GetAlternatesFromSelection()
		{
			return new RecognitionAlternates(alternates);
		}
	}

	/// <summary>
	/// 候補の集まり
	/// </summary>
	public class RecognitionAlternates : IEnumerable
	{
		private readonly List<RecognitionAlternate> items;

		internal RecognitionAlternates(List<RecognitionAlternate> items)
		{
			this.items = items;
		}

		/// <summary>個数</summary>
		public int Count { get { return items.Count; } }
		/// <summary>指定番目の候補</summary>
		public RecognitionAlternate this[int index] { get { return items[index]; } }

		/// <summary>列挙子</summary>
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>
	/// 一つの候補 (文字ごとの文字列とストローク)
	/// </summary>
	public class RecognitionAlternate
	{
		private readonly List<string> texts;
		private readonly List<Strokes> strokes;

		internal RecognitionAlternate(List<string> texts, List<Strokes> strokes)
		{
			this.texts = texts;
			this.strokes = strokes;
		}

		/// <summary>候補の文字列</summary>
		public override string ToString()
		{
			return string.Concat(texts);
		}

		/// <summary>
		/// 文字列の範囲に当たる文字のストロークを返します。範囲は文字の境目まで広げます。
		/// </summary>
		public Strokes GetStrokesFromTextRange(ref int selectionStart, ref int selectionLength)
		{
			List<Stroke> result = new List<Stroke>();
			int position = 0;
			int first = -1, end = -1;
			Ink ink = null;
			for (int i = 0; i < texts.Count; i++)
			{
				int next = position + texts[i].Length;
				if (next > selectionStart && position < selectionStart + Math.Max(1, selectionLength))
				{
					if (first < 0)
					{
						first = position;
					}
					end = next;
					result.AddRange(strokes[i].List);
					ink = strokes[i].Ink;
				}
				position = next;
			}
			if (first >= 0)
			{
				selectionStart = first;
				selectionLength = end - first;
			}
			return new Strokes(ink, result);
		}
	}

	/// <summary>一文字の認識候補</summary>
	internal class Candidate
	{
		public string Text;
		public double Score;
	}

	/// <summary>
	/// ストロークを行と文字に分けます。行は縦方向に重なるストロークの集まり、
	/// 文字は行の中で横方向に重なる (または近く、合わせても字の大きさを超えない) ストロークの集まりです。
	/// </summary>
	internal static class Segmenter
	{
		/// <summary>一文字</summary>
		internal class Character
		{
			public List<Stroke> Strokes = new List<Stroke>();
			public Rectangle Box;
			/// <summary>属する行の上端と高さ</summary>
			public int LineTop, LineHeight;
		}

		/// <summary>
		/// 上の行から、行の中は左から順に文字を返します。
		/// </summary>
		public static List<Character> Split(List<Stroke> strokes)
		{
			List<Character> result = new List<Character>();
			// 字の大きさの目安: ストロークの縦横の長い方の中央値
			List<int> extents = strokes.Select(s => Math.Max(PointBounds(s).Width, PointBounds(s).Height)).OrderBy(x => x).ToList();
			int typical = Math.Max(1, extents[extents.Count / 2]);
			// 近くて合わせても一字の高さを大きく超えない行は同じ行にまとめる (「二」「三」など)
			List<List<Stroke>> lines = Merge(Group(strokes, r => r.Top, r => r.Bottom, 0), r => r.Top, r => r.Bottom, typical, 0.8, 1.3);
			foreach (List<Stroke> line in lines)
			{
				Rectangle lineBox = Bounds(line);
				int size = Math.Max(typical, lineBox.Height);
				// 近くて合わせても字の大きさを大きく超えない塊は同じ文字にまとめる (「い」「川」など)
				List<List<Stroke>> characters = Merge(Group(line, r => r.Left, r => r.Right, 0), r => r.Left, r => r.Right, size, 0.3, 1.1);
				foreach (List<Stroke> group in characters)
				{
					// 書いた順に並べる
					group.Sort((x, y) => strokes.IndexOf(x).CompareTo(strokes.IndexOf(y)));
					result.Add(new Character { Strokes = group, Box = Bounds(group), LineTop = lineBox.Top, LineHeight = lineBox.Height });
				}
			}
			return result;
		}

		/// <summary>
		/// 隣り合う塊の間が size × maxGap より狭く、合わせた長さが size × maxLength 以下なら一つにまとめます。
		/// </summary>
		private static List<List<Stroke>> Merge(List<List<Stroke>> groups, Func<Rectangle, int> start, Func<Rectangle, int> end, int size, double maxGap, double maxLength)
		{
			for (int i = 0; i + 1 < groups.Count;)
			{
				Rectangle a = Bounds(groups[i]), b = Bounds(groups[i + 1]);
				if (start(b) - end(a) < size * maxGap && end(b) - start(a) <= size * maxLength)
				{
					groups[i].AddRange(groups[i + 1]);
					groups.RemoveAt(i + 1);
				}
				else
				{
					i++;
				}
			}
			return groups;
		}

		/// <summary>
		/// 区間 [start, end] が重なるストロークを一つにまとめ、start の順に返します。
		/// </summary>
		private static List<List<Stroke>> Group(List<Stroke> strokes, Func<Rectangle, int> start, Func<Rectangle, int> end, int slack)
		{
			List<Stroke> sorted = strokes.OrderBy(s => start(PointBounds(s))).ToList();
			List<List<Stroke>> groups = new List<List<Stroke>>();
			int groupEnd = int.MinValue;
			foreach (Stroke stroke in sorted)
			{
				Rectangle r = PointBounds(stroke);
				if (groups.Count == 0 || start(r) > groupEnd + slack)
				{
					groups.Add(new List<Stroke>());
					groupEnd = end(r);
				}
				groups[groups.Count - 1].Add(stroke);
				groupEnd = Math.Max(groupEnd, end(r));
			}
			return groups;
		}

		/// <summary>点だけの外接矩形 (ペンの太さを含まない)</summary>
		internal static Rectangle PointBounds(Stroke stroke)
		{
			Point[] points = stroke.GetPoints();
			int minX = points.Min(p => p.X), minY = points.Min(p => p.Y);
			return Rectangle.FromLTRB(minX, minY, points.Max(p => p.X), points.Max(p => p.Y));
		}

		private static Rectangle Bounds(List<Stroke> strokes)
		{
			Rectangle result = PointBounds(strokes[0]);
			foreach (Stroke stroke in strokes)
			{
				result = Rectangle.Union(result, PointBounds(stroke));
			}
			return result;
		}
	}

	/// <summary>
	/// libzinnia.so.0 の呼び出し
	/// </summary>
	internal static class Zinnia
	{
		private const string Library = "libzinnia.so.0";
		/// <summary>モデルのパス (環境変数 ZINNIA_MODEL で変えられます)</summary>
		private static readonly string ModelPath = Environment.GetEnvironmentVariable("ZINNIA_MODEL") ?? "/usr/share/tegaki/models/zinnia/handwriting-ja.model";
		/// <summary>zinnia に渡す字の枠の大きさ</summary>
		private const int BoxSize = 1000;
		private static readonly object sync = new object();
		private static IntPtr recognizer = IntPtr.Zero;
		private static bool tried;

		[DllImport(Library)] private static extern IntPtr zinnia_recognizer_new();
		[DllImport(Library)] private static extern int zinnia_recognizer_open(IntPtr recognizer, string filename);
		[DllImport(Library)] private static extern IntPtr zinnia_recognizer_classify(IntPtr recognizer, IntPtr character, UIntPtr nbest);
		[DllImport(Library)] private static extern void zinnia_recognizer_destroy(IntPtr recognizer);
		[DllImport(Library)] private static extern IntPtr zinnia_character_new();
		[DllImport(Library)] private static extern void zinnia_character_set_width(IntPtr character, UIntPtr width);
		[DllImport(Library)] private static extern void zinnia_character_set_height(IntPtr character, UIntPtr height);
		[DllImport(Library)] private static extern int zinnia_character_add(IntPtr character, UIntPtr id, int x, int y);
		[DllImport(Library)] private static extern void zinnia_character_destroy(IntPtr character);
		[DllImport(Library)] private static extern IntPtr zinnia_result_value(IntPtr result, UIntPtr i);
		[DllImport(Library)] private static extern float zinnia_result_score(IntPtr result, UIntPtr i);
		[DllImport(Library)] private static extern UIntPtr zinnia_result_size(IntPtr result);
		[DllImport(Library)] private static extern void zinnia_result_destroy(IntPtr result);

		/// <summary>
		/// zinnia とモデルが使えるか (初回にモデルを開きます)
		/// </summary>
		public static bool Available
		{
			get
			{
				lock (sync)
				{
					if (!tried)
					{
						tried = true;
						try
						{
							if (File.Exists(ModelPath))
							{
								IntPtr r = zinnia_recognizer_new();
								if (zinnia_recognizer_open(r, ModelPath) != 0)
								{
									recognizer = r;
								}
								else
								{
									zinnia_recognizer_destroy(r);
								}
							}
						}
						catch (DllNotFoundException)
						{
						}
						catch (EntryPointNotFoundException)
						{
						}
					}
					return recognizer != IntPtr.Zero;
				}
			}
		}

		/// <summary>
		/// 一文字を認識し、候補をスコアの良い順に返します。
		/// 字は行の高さと字の幅・高さの大きい方を一辺とする正方形の枠に、縦は行の中の位置のまま置きます。
		/// </summary>
		public static List<Candidate> Classify(Segmenter.Character character, int nbest)
		{
			List<Candidate> result = new List<Candidate>();
			if (!Available)
			{
				throw new InvalidOperationException("zinnia の認識モデル " + ModelPath + " を開けません。");
			}
			Rectangle box = character.Box;
			double side = Math.Max(1, Math.Max(Math.Max(box.Width, box.Height), character.LineHeight));
			double offsetX = box.Left - (side - box.Width) / 2;
			double offsetY = character.LineHeight >= box.Height ? character.LineTop - (side - character.LineHeight) / 2 : box.Top - (side - box.Height) / 2;
			double scale = (BoxSize - 1) / side;
			lock (sync)
			{
				IntPtr c = zinnia_character_new();
				try
				{
					zinnia_character_set_width(c, (UIntPtr)BoxSize);
					zinnia_character_set_height(c, (UIntPtr)BoxSize);
					for (int id = 0; id < character.Strokes.Count; id++)
					{
						foreach (Point p in character.Strokes[id].GetPoints())
						{
							zinnia_character_add(c, (UIntPtr)id, (int)Math.Round((p.X - offsetX) * scale), (int)Math.Round((p.Y - offsetY) * scale));
						}
					}
					IntPtr r = zinnia_recognizer_classify(recognizer, c, (UIntPtr)nbest);
					if (r == IntPtr.Zero)
					{
						return result;
					}
					try
					{
						int size = (int)(uint)zinnia_result_size(r);
						for (int i = 0; i < size; i++)
						{
							result.Add(new Candidate { Text = Utf8(zinnia_result_value(r, (UIntPtr)i)), Score = zinnia_result_score(r, (UIntPtr)i) });
						}
					}
					finally
					{
						zinnia_result_destroy(r);
					}
				}
				finally
				{
					zinnia_character_destroy(c);
				}
			}
			return result;
		}

		private static string Utf8(IntPtr text)
		{
			if (text == IntPtr.Zero)
			{
				return "";
			}
			int length = 0;
			while (Marshal.ReadByte(text, length) != 0)
			{
				length++;
			}
			byte[] bytes = new byte[length];
			Marshal.Copy(text, bytes, 0, length);
			return Encoding.UTF8.GetString(bytes);
		}
	}
}
