using System;
using System.IO;
using System.Drawing;

namespace ZaldeZa.Core
{
	/// <summary>
	/// Holds encoded image bytes and decodes them on first request.
	/// </summary>
	public class InkImage
	{
		/// <summary>
		/// 画像データを取得します。
		/// </summary>
		public byte[] BinaryData { get; private set; }

		private Image cacheImage;

		public InkImage(byte[] binaryData)
		{
			BinaryData = binaryData;
			cacheImage = null;
		}

		/// <summary>
		/// The decoded image is cached, so later calls return the same Image instance and never
		/// decode again. Null or empty data yields null.
		/// </summary>
		public Image GetImage()
		{
			if (cacheImage != null) 
			{
				return cacheImage;
			}

			if (BinaryData != null && BinaryData.Length > 0)
			{
				MemoryStream stream = new MemoryStream(BinaryData);
				Image image = Image.FromStream(stream);

				// The image is redrawn onto a white-cleared bitmap, so transparent areas come out
				// white, and the result no longer depends on the stream, which is closed only
				// after the drawing because the image may still read from it.
				Image convertImage = new Bitmap(image.Width, image.Height);
				Graphics g = Graphics.FromImage(convertImage);
				g.Clear(Color.White);
				g.DrawImageUnscaled(image, Point.Empty);
				g.Dispose();
				stream.Close();

				cacheImage = convertImage;
			}
			return cacheImage;
		}
	}

	/// <summary>
	/// Cancel starts false; a handler sets it to stop the insertion.
	/// </summary>
	public class DropImageEventArg : EventArgs
	{
		public InkImage InkImage { get; private set; }

		/// <summary>
		/// 画像の挿入位置を取得します。
		/// </summary>
		public Point Location { get; private set; }

		/// <summary>
		/// 挿入処理をキャンセルをするかを示す値を取得または設定します。
		/// </summary>
		public bool Cancel { get; set; }

		public DropImageEventArg(InkImage inkImage, Point location) 
		{
			InkImage = inkImage;
			Location = location;
		}
	}
}
