/*
 * Holds a Microsoft.Ink Strokes collection and offers count, lookup, add, remove, containment and
 * file loading over it, wrapping single strokes as InkStrokeInfo. The collection either comes from
 * the caller or, with the parameterless constructor, from the Ink of a private InkPicture. Load
 * replaces it with the strokes of a newly loaded Ink object. InkRecognizeComponent locks on
 * Strokes.SyncRoot while recognizing, and SyncRoot here exposes that same object to callers that
 * need to coordinate with it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Ink;
using System.IO;

namespace ZaldeZa.Core
{
    /// <summary>
    /// 線群情報
    /// </summary>
    public class InkStrokesInfo
    {
        /// <summary>
        /// インク線を描画する<see cref="InkPicture"/>を取得または設定します。
        /// </summary>
        /// <value>インク線を描画する<see cref="InkPicture"/></value>
        private InkPicture inkPicture;
        /// <summary>
        /// インク線の集まりを取得します。
        /// </summary>
        /// <value>インク線の集まり</value>
        public Strokes Strokes { get; private set; }
        /// <summary>
        /// インク線の本数を取得します。
        /// </summary>
        /// <value>インク線の本数</value>
        public int StrokesCount
        {
            get
            {
                if (Strokes != null)
                {
                    return Strokes.Count;
                }
                // A null collection counts as zero strokes, and RecognizeWord relies on this to
                // return early.
                return 0;
            }
        }
        /// <summary>
        /// <see cref="SyncRoot"/>を取得します。
        /// </summary>
        /// <value><see cref="SyncRoot"/></value>
        public object SyncRoot
        {
            get
            {
                if (Strokes != null)
                {
                    return Strokes.SyncRoot;
                }
                // A null result cannot be used in a lock statement, which throws
                // ArgumentNullException on null, so callers must check it before locking.
                return null;
            }
        }

        /// <summary>
        /// 指定されたインク線の集まりを使って、
        /// <see cref="InkStrokesInfo"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="strokes">インク線の集まり。</param>
        public InkStrokesInfo(Strokes strokes)
        {
            // The collection is kept by reference, so strokes added or removed here and by the
            // caller are shared.
            Strokes = strokes;
        }

        /// <summary>
        /// <see cref="InkStrokesInfo"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public InkStrokesInfo()
        {
            // The InkPicture is created only by this constructor.
            inkPicture = new InkPicture();
            // The strokes belong to the InkPicture's Ink, so Add creates its new strokes in that
            // Ink.
            Strokes = inkPicture.Ink.Strokes;
        }

        /// <summary>
        /// インク線の集まりをクリアします。
        /// </summary>
        public void Clear()
        {
            if (Strokes != null)
            {
                Strokes.Clear();
            }
        }

        /// <summary>
        /// 指定の番号目のインク線を取得します。
        /// </summary>
        /// <param name="index">取得するインク線の番号</param>
        /// <returns><see cref="InkStrokeInfo"/>を取得</returns>
        public InkStrokeInfo GetStroke(int index)
        {
            // 指定された位置が負の位置にある場合
            if (index < 0)
            {
                // Negative indexes, indexes at or past Count, and a null collection all give null
                // rather than throwing.
                return null;
            }

            // 指定された位置がインク線の集まりにある場合
            if (Strokes != null && index < Strokes.Count)
            {
                // Each call creates a new wrapper around the same Stroke, so two calls for one
                // index return distinct wrapper objects.
                return new InkStrokeInfo(Strokes[index]);
            }

            return null;
        }

        /// <summary>
        /// 格納されている<see cref="InkStrokesInfo.Strokes"/>にインク線を追加します。
        /// </summary>
        /// <param name="stroke">インク線</param>
        public void Add(InkStrokeInfo stroke)
        {
            if (Strokes == null)
            {
                return;
            }

            if (stroke == null)
            {
                return;
            }

            // The points are copied into a new stroke created by this collection's own Ink. The
            // stored stroke is therefore a different object from the one wrapped by the argument.
            Stroke cloneStroke = Strokes.Ink.CreateStroke(stroke.GetPoints());
            cloneStroke.DrawingAttributes = stroke.Stroke.DrawingAttributes;
            Strokes.Add(cloneStroke);
        }

        /// <summary>
        /// 格納されている<see cref="Strokes"/>から指定されたインク線を削除します。
        /// </summary>
        /// <param name="stroke">削除するインク線。</param>
        public void Remove(InkStrokeInfo stroke)
        {
            // The stroke stored by Add is a newly created object, so the wrapper that was passed
            // to Add does not refer to it. A wrapper obtained from GetStroke does.
            Strokes.Remove(stroke.Stroke);
        }

        /// <summary>
        /// 指定されたファイルからインク線の集まりを読込みます。
        /// </summary>
        /// <param name="filePath">読み込むファイル</param>
        public void Load(string filePath)
        {
            // A null or empty path returns without change. Any other path is opened read-only with
            // FileShare.Read, and a missing file throws FileNotFoundException.
            if (filePath == null || filePath.Length == 0)
            {
                return;
            }

            // ファイルストリームを作成
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // ストリーム内容を読込むバイナリに格納
                byte[] data = new byte[fs.Length];
                fs.Read(data, 0, data.Length);
                fs.Close();

                // バイナリから読込
                Ink loadedInk = new Ink();
                // The whole file content is handed to a fresh Ink object, which parses it into
                // strokes.
                loadedInk.Load(data);

                // Strokes is replaced by the loaded Ink's collection. A SyncRoot or collection
                // reference obtained earlier keeps pointing at the old strokes, and the InkPicture
                // made by the parameterless constructor keeps its own strokes.
                Strokes = loadedInk.Strokes;
            }
        }

        /// <summary>
        /// 指定したインク線が線群に存在しているかどうか取得します。
        /// </summary>
        /// <param name="stroke">存在を確認したい<see cref="InkStrokeInfo"/></param>
        /// <returns>指定したインク線が線群に存在しているか</returns>
        public bool Contains(InkStrokeInfo stroke)
        {
            // Like Remove, this looks for the wrapped Stroke itself, so a wrapper given to Add is
            // not found; a wrapper from GetStroke is.
            return Strokes.Contains(stroke.Stroke);
        }
    }
}
