// Microsoft Word (ホストプログラム) の簡単な代替。Word の入っていない機械で、ZaldeZa.Innovator の WordComponent が
// ProgID "Word.Application" で遅延バインディングして呼ぶメンバー (Visible, Documents, Documents.Open,
// Document.SaveAs, Document.Close, Quit) だけを持つ。Open は RTF ファイルを読み、SaveAs はその文書を
// 指定のパスへ書く (中身は RTF のまま: Word はこれを文書として開ける)。呼び出し元から書いたもの。
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Word
{
    /// <summary>
    /// Word アプリケーションの代替
    /// </summary>
    [ComVisible(true)]
    [ProgId("Word.Application")]
    public class Application
    {
        /// <summary>
        /// ウィンドウを表示するか (画面は持たないので値を覚えるだけ)
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// 開いている文書
        /// </summary>
        public Documents Documents { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Application()
        {
            this.Documents = new Documents();
        }

        /// <summary>
        /// 終了する (開いている文書は保存せずに閉じる)
        /// </summary>
        public void Quit([Optional] ref object saveChanges, [Optional] ref object originalFormat, [Optional] ref object routeDocument)
        {
            // Every open document is dropped and saveChanges is ignored, whereas Word saves,
            // discards or prompts according to saveChanges.
            this.Documents.Items.Clear();
        }
    }

    /// <summary>
    /// 文書の集まり
    /// </summary>
    [ComVisible(true)]
    public class Documents
    {
        internal readonly System.Collections.Generic.List<Document> Items = new System.Collections.Generic.List<Document>();

        /// <summary>
        /// ファイルを開く。形式 (format) は RTF (3) だけを受け付ける
        /// </summary>
        public Document Open(ref object fileName, [Optional] ref object confirmConversions, [Optional] ref object readOnly, [Optional] ref object addToRecentFiles,
            [Optional] ref object passwordDocument, [Optional] ref object passwordTemplate, [Optional] ref object revert, [Optional] ref object writePasswordDocument,
            [Optional] ref object writePasswordTemplate, [Optional] ref object format, [Optional] ref object encoding, [Optional] ref object visible,
            [Optional] ref object openAndRepair, [Optional] ref object documentDirection, [Optional] ref object noEncodingDialog, [Optional] ref object xmlTransform)
        {
            // Only a missing format or 3 gets past here, and the file must start as RTF, whereas
            // Word also opens its own document formats.
            if (!(format is System.Reflection.Missing) && Convert.ToInt32(format) != 3)
            {
                throw new COMException("この形式は開けません: " + format);
            }
            string text = File.ReadAllText((string)fileName);
            if (!text.StartsWith("{\\rtf"))
            {
                throw new COMException("RTF ではありません: " + fileName);
            }
            Document document = new Document(this, text);
            this.Items.Add(document);
            return document;
        }

    }

    /// <summary>
    /// 開いた文書
    /// </summary>
    [ComVisible(true)]
    public class Document
    {
        private readonly Documents owner;
        private readonly string content;

        internal Document(Documents owner, string content)
        {
            this.owner = owner;
            this.content = content;
        }

        /// <summary>
        /// 指定のパスへ保存する
        /// </summary>
        public void SaveAs(ref object fileName, [Optional] ref object fileFormat, [Optional] ref object lockComments, [Optional] ref object password,
            [Optional] ref object addToRecentFiles, [Optional] ref object writePassword, [Optional] ref object readOnlyRecommended, [Optional] ref object embedTrueTypeFonts,
            [Optional] ref object saveNativePictureFormat, [Optional] ref object saveFormsData, [Optional] ref object saveAsAOCELetter, [Optional] ref object encoding,
            [Optional] ref object insertLineBreaks, [Optional] ref object allowSubstitutions, [Optional] ref object lineEnding, [Optional] ref object addBiDiMarks)
        {
            // fileFormat is ignored and the RTF text read at Open is written unchanged, whereas
            // Word converts to the requested format.
            File.WriteAllText((string)fileName, this.content);
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        public void Close([Optional] ref object saveChanges, [Optional] ref object originalFormat, [Optional] ref object routeDocument)
        {
            this.owner.Items.Remove(this);
        }
    }
}
