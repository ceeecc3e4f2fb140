// Microsoft.Ink (Tablet PC のインク部品) の代替: インクデータ (Ink, Strokes, Stroke, DrawingAttributes) と
// GIF 形式での保存・読込。座標はインク空間 (HIMETRIC, 1 インチ = 2540 単位)。
// 呼び出し元 (ZaldeZa.Core のインク関連ファイル) から書いたもので、呼ばれるメンバーだけを持つ。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Microsoft.Ink
{
	/// <summary>
	/// 保存形式
	/// </summary>
	public enum PersistenceFormat
	{
		/// <summary>インク自身の形式 (GIF と同じ内容)</summary>
		InkSerializedFormat,
		/// <summary>ストロークの絵にストロークのデータを埋め込んだ GIF</summary>
		Gif
	}

	/// <summary>
	/// ペン先の形
	/// </summary>
	public enum PenTip
	{
		/// <summary>丸</summary>
		Ball,
		/// <summary>四角</summary>
		Rectangle
	}

	/// <summary>
	/// 描画方式 (Win32 の R2_ 値と同じ番号)
	/// </summary>
	public enum RasterOperation
	{
		/// <summary>常に黒</summary>
		Black = 1,
		/// <summary>NOT (pen OR to)</summary>
		NotMergePen = 2,
		/// <summary>(NOT pen) AND to</summary>
		MaskNotPen = 3,
		/// <summary>NOT pen</summary>
		NotCopyPen = 4,
		/// <summary>pen AND (NOT to)</summary>
		MaskPenNot = 5,
		/// <summary>NOT to</summary>
		Not = 6,
		/// <summary>pen XOR to</summary>
		XOrPen = 7,
		/// <summary>NOT (pen AND to)</summary>
		NotMaskPen = 8,
		/// <summary>pen AND to</summary>
		MaskPen = 9,
		/// <summary>NOT (pen XOR to)</summary>
		NotXOrPen = 10,
		/// <summary>to を変えない</summary>
		NoOperation = 11,
		/// <summary>(NOT pen) OR to</summary>
		MergeNotPen = 12,
		/// <summary>pen</summary>
		CopyPen = 13,
		/// <summary>pen OR (NOT to)</summary>
		MergePenNot = 14,
		/// <summary>pen OR to</summary>
		MergePen = 15,
		/// <summary>常に白</summary>
		White = 16
	}

	/// <summary>
	/// ストロークの描画属性
	/// </summary>
	public class DrawingAttributes
	{
		/// <summary>色</summary>
		public Color Color { get; set; } = Color.Black;
		/// <summary>幅 (インク空間単位)</summary>
		public float Width { get; set; } = 53;
		/// <summary>高さ (インク空間単位)</summary>
		public float Height { get; set; } = 1;
		/// <summary>スムージング</summary>
		public bool AntiAliased { get; set; } = true;
		/// <summary>曲線補正</summary>
		public bool FitToCurve { get; set; }
		/// <summary>筆圧を無視</summary>
		public bool IgnorePressure { get; set; }
		/// <summary>ペン先</summary>
		public PenTip PenTip { get; set; }
		/// <summary>描画方式</summary>
		public RasterOperation RasterOperation { get; set; } = RasterOperation.CopyPen;
		/// <summary>透明度 (0 不透明 ～ 255 透明)</summary>
		public int Transparency { get; set; }

		/// <summary>
		/// 複製を作ります。
		/// </summary>
		public DrawingAttributes Clone()
		{
			return (DrawingAttributes)MemberwiseClone();
		}
	}

	/// <summary>
	/// ストロークの拡張プロパティ
	/// </summary>
	public class ExtendedProperty
	{
		/// <summary>識別子</summary>
		public Guid Id { get; private set; }
		/// <summary>値</summary>
		public object Data { get; set; }

		internal ExtendedProperty(Guid id, object data)
		{
			Id = id;
			Data = data;
		}
	}

	/// <summary>
	/// 拡張プロパティの集まり
	/// </summary>
	public class ExtendedProperties : IEnumerable
	{
		internal readonly List<ExtendedProperty> items = new List<ExtendedProperty>();

		/// <summary>
		/// 追加します (同じ識別子があれば値を置き換えます)。
		/// </summary>
		public ExtendedProperty Add(Guid id, object data)
		{
			foreach (ExtendedProperty item in items)
			{
				if (item.Id == id)
				{
					item.Data = data;
					return item;
				}
			}
			ExtendedProperty property = new ExtendedProperty(id, data);
			items.Add(property);
			return property;
		}

		/// <summary>個数</summary>
		public int Count { get { return items.Count; } }

		/// <summary>列挙子</summary>
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>
	/// 一本のストローク (インク空間の点列)
	/// </summary>
	public class Stroke
	{
		private Point[] points;
		private DrawingAttributes drawingAttributes;

		internal Stroke(Ink ink, Point[] points, DrawingAttributes drawingAttributes)
		{
			Ink = ink;
			this.points = (Point[])points.Clone();
			this.drawingAttributes = drawingAttributes.Clone();
			ExtendedProperties = new ExtendedProperties();
		}

		/// <summary>属するインク</summary>
		public Ink Ink { get; private set; }
		/// <summary>拡張プロパティ</summary>
		public ExtendedProperties ExtendedProperties { get; private set; }
		/// <summary>削除済み</summary>
		public bool Deleted { get; internal set; }
		/// <summary>点の数</summary>
		public int PacketCount { get { return points.Length; } }

		/// <summary>描画属性 (設定時は複製を持ちます)</summary>
		public DrawingAttributes DrawingAttributes
		{
			get { return drawingAttributes; }
			set { drawingAttributes = value.Clone(); }
		}

		/// <summary>
		/// すべての点を取得します。
		/// </summary>
		public Point[] GetPoints()
		{
			return (Point[])points.Clone();
		}

		/// <summary>
		/// 指定番目の点を取得します。
		/// </summary>
		public Point GetPoint(int index)
		{
			return points[index];
		}

		/// <summary>
		/// ペンの太さを含めた外接矩形を取得します。
		/// </summary>
		public Rectangle GetBoundingBox()
		{
			if (points.Length == 0)
			{
				return Rectangle.Empty;
			}
			int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
			foreach (Point p in points)
			{
				minX = Math.Min(minX, p.X);
				minY = Math.Min(minY, p.Y);
				maxX = Math.Max(maxX, p.X);
				maxY = Math.Max(maxY, p.Y);
			}
			int halfW = (int)Math.Ceiling(drawingAttributes.Width / 2);
			int halfH = (int)Math.Ceiling(drawingAttributes.Height / 2);
			return Rectangle.FromLTRB(minX - halfW, minY - halfH, maxX + halfW + 1, maxY + halfH + 1);
		}

		/// <summary>
		/// 平行移動します。
		/// </summary>
		internal void Move(float offsetX, float offsetY)
		{
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = new Point((int)Math.Round(points[i].X + offsetX), (int)Math.Round(points[i].Y + offsetY));
			}
		}

		/// <summary>
		/// 矩形の中にある点の割合 (0～100) を取得します。
		/// </summary>
		internal float PercentInside(Rectangle rect)
		{
			if (points.Length == 0)
			{
				return 0;
			}
			int inside = 0;
			foreach (Point p in points)
			{
				if (p.X >= rect.Left && p.X <= rect.Right && p.Y >= rect.Top && p.Y <= rect.Bottom)
				{
					inside++;
				}
			}
			return inside * 100f / points.Length;
		}

		/// <summary>
		/// 点からストロークまでの最短距離を取得します。
		/// </summary>
		internal double DistanceTo(Point pt)
		{
			if (points.Length == 1)
			{
				return Distance(pt, points[0]);
			}
			double best = double.MaxValue;
			for (int i = 1; i < points.Length; i++)
			{
				best = Math.Min(best, SegmentDistance(pt, points[i - 1], points[i]));
			}
			return best;
		}

		private static double Distance(Point a, Point b)
		{
			double dx = a.X - b.X, dy = a.Y - b.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		private static double SegmentDistance(Point p, Point a, Point b)
		{
			double vx = b.X - a.X, vy = b.Y - a.Y;
			double len = vx * vx + vy * vy;
			double t = len == 0 ? 0 : ((p.X - a.X) * vx + (p.Y - a.Y) * vy) / len;
			t = Math.Max(0, Math.Min(1, t));
			double dx = a.X + t * vx - p.X, dy = a.Y + t * vy - p.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}
	}

	/// <summary>
	/// ストロークの集まり。Ink.Strokes は取得時点の写しを返すので、この集まりへの追加・削除はインクを変えません。
	/// </summary>
	public class Strokes : IEnumerable
	{
		private readonly List<Stroke> items;
		private readonly object syncRoot = new object();

		internal Strokes(Ink ink, IEnumerable<Stroke> strokes)
		{
			Ink = ink;
			items = new List<Stroke>(strokes);
		}

		/// <summary>属するインク</summary>
		public Ink Ink { get; private set; }
		/// <summary>個数</summary>
		public int Count { get { return items.Count; } }
		/// <summary>同期用オブジェクト</summary>
		public object SyncRoot { get { return syncRoot; } }
		/// <summary>指定番目のストローク</summary>
		public Stroke this[int index] { get { return items[index]; } }

		/// <summary>
		/// 追加します (既にあれば何もしません)。
		/// </summary>
		public void Add(Stroke stroke)
		{
			if (!items.Contains(stroke))
			{
				items.Add(stroke);
			}
		}

		/// <summary>
		/// 集まりから外します (インクからは消しません)。
		/// </summary>
		public void Remove(Stroke stroke)
		{
			items.Remove(stroke);
		}

		/// <summary>含まれているか</summary>
		public bool Contains(Stroke stroke)
		{
			return items.Contains(stroke);
		}

		/// <summary>集まりを空にします。</summary>
		public void Clear()
		{
			items.Clear();
		}

		/// <summary>
		/// 全ストロークの外接矩形を取得します。
		/// </summary>
		public Rectangle GetBoundingBox()
		{
			Rectangle result = Rectangle.Empty;
			foreach (Stroke stroke in items)
			{
				result = result.IsEmpty ? stroke.GetBoundingBox() : Rectangle.Union(result, stroke.GetBoundingBox());
			}
			return result;
		}

		/// <summary>
		/// 全ストロークを平行移動します。
		/// </summary>
		public void Move(float offsetX, float offsetY)
		{
			foreach (Stroke stroke in items)
			{
				stroke.Move(offsetX, offsetY);
			}
		}

		/// <summary>列挙子</summary>
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		internal List<Stroke> List { get { return items; } }
	}

	/// <summary>
	/// インク (ストロークの持ち主)
	/// </summary>
	public class Ink
	{
		/// <summary>GIF のアプリケーション拡張ブロックの識別子 (8 文字 + 認証コード 3 文字)</summary>
		private static readonly byte[] GifApplicationId = Encoding.ASCII.GetBytes("ZDZAINK0" + "1.0");
		/// <summary>GIF を描く解像度</summary>
		private const float GifDpi = 96f;
		/// <summary>インク空間の 1 インチ</summary>
		internal const float HimetricPerInch = 2540f;

		private readonly List<Stroke> strokes = new List<Stroke>();

		/// <summary>
		/// ストローク全体の写しを取得します。
		/// </summary>
		public Strokes Strokes
		{
			get
			{
				lock (strokes)
				{
					return new Strokes(this, strokes);
				}
			}
		}

		/// <summary>
		/// 点列から新しいストロークを作って加えます。
		/// </summary>
		public Stroke CreateStroke(Point[] points)
		{
			return CreateStroke(points, new DrawingAttributes());
		}

		internal Stroke CreateStroke(Point[] points, DrawingAttributes drawingAttributes)
		{
			Stroke stroke = new Stroke(this, points, drawingAttributes);
			lock (strokes)
			{
				strokes.Add(stroke);
			}
			return stroke;
		}

		/// <summary>
		/// すべてのストロークを削除します。
		/// </summary>
		public void DeleteStrokes()
		{
			lock (strokes)
			{
				foreach (Stroke stroke in strokes)
				{
					stroke.Deleted = true;
				}
				strokes.Clear();
			}
		}

		/// <summary>
		/// 指定のストロークを削除します。
		/// </summary>
		public void DeleteStrokes(Strokes target)
		{
			if (target == null)
			{
				return;
			}
			foreach (Stroke stroke in target.List.ToArray())
			{
				DeleteStroke(stroke);
			}
		}

		/// <summary>
		/// 指定のストロークを削除します (既に削除済みなら何もしません)。
		/// </summary>
		public void DeleteStroke(Stroke stroke)
		{
			lock (strokes)
			{
				if (strokes.Remove(stroke))
				{
					stroke.Deleted = true;
				}
			}
		}

		/// <summary>
		/// 矩形の中に点が percentIntersect % 以上あるストロークを取得します。
		/// </summary>
		public Strokes HitTest(Rectangle rect, float percentIntersect)
		{
			List<Stroke> hits = new List<Stroke>();
			lock (strokes)
			{
				foreach (Stroke stroke in strokes)
				{
					float percent = stroke.PercentInside(rect);
					if (percent > 0 && percent >= percentIntersect)
					{
						hits.Add(stroke);
					}
				}
			}
			return new Strokes(this, hits);
		}

		/// <summary>
		/// 点から radius 以内 (ペンの太さを含む) を通るストロークを取得します。
		/// </summary>
		public Strokes HitTest(Point point, float radius)
		{
			List<Stroke> hits = new List<Stroke>();
			lock (strokes)
			{
				foreach (Stroke stroke in strokes)
				{
					if (stroke.DistanceTo(point) <= radius + stroke.DrawingAttributes.Width / 2)
					{
						hits.Add(stroke);
					}
				}
			}
			return new Strokes(this, hits);
		}

		#region 保存・読込

		/// <summary>
		/// ストロークの絵 (GIF) にストロークのデータを埋め込んで返します。
		/// </summary>
		public byte[] Save(PersistenceFormat format)
		{
			// The format argument is ignored, so both values give this stub's GIF with the strokes
			// embedded, whereas Microsoft.Ink returns Ink Serialized Format bytes for
			// InkSerializedFormat.
			Stroke[] all;
			lock (strokes)
			{
				all = strokes.ToArray();
			}
			byte[] gif = DrawGif(all);
			byte[] data = Serialize(all);
			return InsertApplicationExtension(gif, data);
		}

		/// <summary>
		/// Save で作ったデータからストロークを読み込みます (空のインクにだけ読めます)。
		/// </summary>
		public void Load(byte[] data)
		{
			if (strokes.Count > 0)
			{
				throw new InvalidOperationException("Ink.Load は空のインクにだけ使えます。");
			}
			// This stub accepts only data made by its own Save and throws ArgumentException on
			// anything else, whereas Microsoft.Ink also loads Ink Serialized Format data.
			byte[] payload = FindApplicationExtension(data);
			if (payload == null)
			{
				throw new ArgumentException("インクのデータを含む GIF ではありません。", "data");
			}
			Deserialize(payload);
		}

		/// <summary>
		/// ストロークを 96 dpi の絵にします (外接矩形の範囲、白地)。
		/// </summary>
		private static byte[] DrawGif(Stroke[] all)
		{
			Rectangle box = new Strokes(null, all).GetBoundingBox();
			int width = 1, height = 1;
			if (!box.IsEmpty)
			{
				width = Math.Max(1, (int)Math.Ceiling(box.Width * GifDpi / HimetricPerInch));
				height = Math.Max(1, (int)Math.Ceiling(box.Height * GifDpi / HimetricPerInch));
			}
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					if (!box.IsEmpty)
					{
						Renderer renderer = new Renderer();
						Matrix view = new Matrix();
						view.Translate(-box.X, -box.Y);
						renderer.SetViewTransform(view);
						foreach (Stroke stroke in all)
						{
							renderer.Draw(g, stroke, stroke.DrawingAttributes, GifDpi);
						}
					}
				}
				using (MemoryStream ms = new MemoryStream())
				{
					bitmap.Save(ms, ImageFormat.Gif);
					return ms.ToArray();
				}
			}
		}

		/// <summary>
		/// ストロークを書き出します。
		/// </summary>
		private static byte[] Serialize(Stroke[] all)
		{
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8))
			{
				w.Write(1);
				w.Write(all.Length);
				foreach (Stroke stroke in all)
				{
					DrawingAttributes da = stroke.DrawingAttributes;
					w.Write(da.Color.ToArgb());
					w.Write(da.Width);
					w.Write(da.Height);
					w.Write(da.AntiAliased);
					w.Write(da.FitToCurve);
					w.Write(da.IgnorePressure);
					w.Write((int)da.PenTip);
					w.Write((int)da.RasterOperation);
					w.Write(da.Transparency);
					Point[] points = stroke.GetPoints();
					w.Write(points.Length);
					foreach (Point p in points)
					{
						w.Write(p.X);
						w.Write(p.Y);
					}
					List<ExtendedProperty> props = new List<ExtendedProperty>();
					foreach (ExtendedProperty p in stroke.ExtendedProperties)
					{
						// Values whose type code is Object, arrays included, are left out here, so
						// they are lost on a save and load round trip, whereas Microsoft.Ink also
						// keeps arrays of simple types.
						if (p.Data == null || Type.GetTypeCode(p.Data.GetType()) != TypeCode.Object)
						{
							props.Add(p);
						}
					}
					w.Write(props.Count);
					foreach (ExtendedProperty p in props)
					{
						w.Write(p.Id.ToByteArray());
						TypeCode code = p.Data == null ? TypeCode.Empty : Type.GetTypeCode(p.Data.GetType());
						w.Write((int)code);
						if (code != TypeCode.Empty)
						{
							w.Write(Convert.ToString(p.Data, System.Globalization.CultureInfo.InvariantCulture));
						}
					}
				}
				w.Flush();
				return ms.ToArray();
			}
		}

		/// <summary>
		/// 書き出したストロークを読み込みます。
		/// </summary>
		private void Deserialize(byte[] payload)
		{
			using (BinaryReader r = new BinaryReader(new MemoryStream(payload), Encoding.UTF8))
			{
				r.ReadInt32();
				int count = r.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					DrawingAttributes da = new DrawingAttributes();
					da.Color = Color.FromArgb(r.ReadInt32());
					da.Width = r.ReadSingle();
					da.Height = r.ReadSingle();
					da.AntiAliased = r.ReadBoolean();
					da.FitToCurve = r.ReadBoolean();
					da.IgnorePressure = r.ReadBoolean();
					da.PenTip = (PenTip)r.ReadInt32();
					da.RasterOperation = (RasterOperation)r.ReadInt32();
					da.Transparency = r.ReadInt32();
					Point[] points = new Point[r.ReadInt32()];
					for (int j = 0; j < points.Length; j++)
					{
						points[j] = new Point(r.ReadInt32(), r.ReadInt32());
					}
					Stroke stroke = CreateStroke(points, da);
					int props = r.ReadInt32();
					for (int j = 0; j < props; j++)
					{
						Guid id = new Guid(r.ReadBytes(16));
						TypeCode code = (TypeCode)r.ReadInt32();
						object value = code == TypeCode.Empty ? null
							: Convert.ChangeType(r.ReadString(), code, System.Globalization.CultureInfo.InvariantCulture);
						stroke.ExtendedProperties.Add(id, value);
					}
				}
			}
		}

		/// <summary>
		/// GIF の先頭 (ヘッダ・画面記述子・大域カラーテーブル) の直後にアプリケーション拡張ブロックを入れます。
		/// </summary>
		private static byte[] InsertApplicationExtension(byte[] gif, byte[] data)
		{
			int offset = GifBodyOffset(gif);
			using (MemoryStream ms = new MemoryStream())
			{
				ms.Write(gif, 0, offset);
				ms.WriteByte(0x21);
				ms.WriteByte(0xFF);
				ms.WriteByte((byte)GifApplicationId.Length);
				ms.Write(GifApplicationId, 0, GifApplicationId.Length);
				for (int i = 0; i < data.Length; i += 255)
				{
					int size = Math.Min(255, data.Length - i);
					ms.WriteByte((byte)size);
					ms.Write(data, i, size);
				}
				ms.WriteByte(0);
				ms.Write(gif, offset, gif.Length - offset);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// GIF のブロックをたどり、インクのアプリケーション拡張ブロックの中身を取り出します。
		/// </summary>
		private static byte[] FindApplicationExtension(byte[] gif)
		{
			if (gif == null || gif.Length < 13 || Encoding.ASCII.GetString(gif, 0, 3) != "GIF")
			{
				return null;
			}
			int pos = GifBodyOffset(gif);
			while (pos < gif.Length)
			{
				byte block = gif[pos];
				if (block == 0x3B)
				{
					break;
				}
				if (block == 0x21)
				{
					byte label = gif[pos + 1];
					pos += 2;
					bool ours = false;
					if (label == 0xFF && gif[pos] == GifApplicationId.Length)
					{
						ours = true;
						for (int i = 0; i < GifApplicationId.Length; i++)
						{
							ours &= gif[pos + 1 + i] == GifApplicationId[i];
						}
					}
					if (ours)
					{
						pos += 1 + GifApplicationId.Length;
						using (MemoryStream ms = new MemoryStream())
						{
							while (gif[pos] != 0)
							{
								ms.Write(gif, pos + 1, gif[pos]);
								pos += gif[pos] + 1;
							}
							return ms.ToArray();
						}
					}
					pos = SkipSubBlocks(gif, pos);
				}
				else if (block == 0x2C)
				{
					byte packed = gif[pos + 9];
					pos += 10;
					if ((packed & 0x80) != 0)
					{
						pos += 3 * (1 << ((packed & 7) + 1));
					}
					pos = SkipSubBlocks(gif, pos + 1);
				}
				else
				{
					break;
				}
			}
			return null;
		}

		private static int SkipSubBlocks(byte[] gif, int pos)
		{
			while (pos < gif.Length && gif[pos] != 0)
			{
				pos += gif[pos] + 1;
			}
			return pos + 1;
		}

		private static int GifBodyOffset(byte[] gif)
		{
			byte packed = gif[10];
			int offset = 13;
			if ((packed & 0x80) != 0)
			{
				offset += 3 * (1 << ((packed & 7) + 1));
			}
			return offset;
		}

		#endregion
	}
}
