/*
 * Drives Word through late-bound COM calls, with no compile-time reference to its type library.
 * WordComponent starts the application object, Documents wraps its document collection, and Open
 * returns a WordDocument. Each wrapper releases its own COM reference in Dispose. Method calls go
 * through Call, which copies values passed by reference back into the argument array, and Open and
 * SaveAs convert an enum format argument to a plain integer before passing it.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ZaldeZa.Innovator
{
    /// <summary>
    /// Microsoft Word (ProgID "Word.Application") を遅延バインディングで操作するラッパー
    /// </summary>
    public class WordComponent : IDisposable
    {
        /// <summary>
        /// ProgID
        /// </summary>
        private const string PROG_ID = "Word.Application";

        /// <summary>
        /// 開く形式 (Word の WdOpenFormat と同じ値)
        /// </summary>
        public enum WdOpenFormat
        {
            wdOpenFormatRTF = 3,
        }

        /// <summary>
        /// 保存形式 (Word の WdSaveFormat と同じ値)
        /// </summary>
        public enum WdSaveFormat
        {
            wdFormatDocument = 0,
        }

        /// <summary>
        /// Word の Application オブジェクト
        /// </summary>
        private object application;

        /// <summary>
        /// Word を起動します
        /// </summary>
        public WordComponent()
        {
            // CreateObject starts a COM server for the ProgID and throws when it cannot, which
            // IsInstalled relies on.
            this.application = Interaction.CreateObject(PROG_ID);
        }

        /// <summary>
        /// Word が使えるかどうか (WordComponent と同じ方法で起動してみて、すぐ終了する)
        /// </summary>
        public static bool IsInstalled()
        {
            // Any failure, from a missing registration to an error during Quit, is reported as
            // false. The using block releases the COM reference whether or not Quit succeeds.
            try
            {
                object oMissing = System.Reflection.Missing.Value;
                object oFalse = false;
                using (WordComponent word = new WordComponent())
                {
                    // False is passed for saveChanges, and Missing.Value marks the other two
                    // optional arguments as omitted.
                    word.Quit(ref oFalse, ref oMissing, ref oMissing);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ウィンドウを表示するか
        /// </summary>
        public bool Visible
        {
            set { NewLateBinding.LateSet(this.application, null, "Visible", new object[] { value }, null, null); }
        }

        /// <summary>
        /// 文書の集まり
        /// </summary>
        public WordDocuments Documents
        {
            // Each read creates a new wrapper holding a new COM reference, so the caller should
            // dispose every WordDocuments it obtains.
            get { return new WordDocuments(NewLateBinding.LateGet(this.application, null, "Documents", new object[0], null, null, null)); }
        }

        /// <summary>
        /// Word を終了します
        /// </summary>
        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            Call(this.application, "Quit", ref saveChanges, ref originalFormat, ref routeDocument);
        }

        /// <summary>
        /// 解放処理
        /// </summary>
        public void Dispose()
        {
            // Release nulls the field, so a second Dispose does nothing. Dispose only drops the
            // COM reference and does not call Quit.
            Release(ref this.application);
        }

        /// <summary>
        /// 参照渡しの引数でメソッドを呼び、書き戻された値を返します
        /// </summary>
        private static object Call(object target, string name, params object[] args)
        {
            // Marking every argument for copy-back makes LateCall write by-reference results into
            // args itself, which is how callers read them afterwards.
            bool[] copyBack = new bool[args.Length];
            for (int i = 0; i < copyBack.Length; i++)
            {
                copyBack[i] = true;
            }
            return NewLateBinding.LateCall(target, null, name, args, null, null, copyBack, false);
        }

        /// <summary>
        /// 3 引数の参照渡しでメソッドを呼びます
        /// </summary>
        private static object Call(object target, string name, ref object arg1, ref object arg2, ref object arg3)
        {
            // Passing the array as one object[] makes it the params array itself, so values
            // written back by LateCall are read from it into the three ref parameters.
            object[] args = { arg1, arg2, arg3 };
            object result = Call(target, name, args);
            arg1 = args[0]; arg2 = args[1]; arg3 = args[2];
            return result;
        }

        /// <summary>
        /// COM オブジェクトを解放します
        /// </summary>
        private static void Release(ref object target)
        {
            if (target != null && Marshal.IsComObject(target))
            {
                // ReleaseComObject lowers this wrapper's reference count by one; null and non-COM
                // objects are simply cleared.
                Marshal.ReleaseComObject(target);
            }
            target = null;
        }

        /// <summary>
        /// Word の Documents
        /// </summary>
        public class WordDocuments : IDisposable
        {
            private object documents;

            internal WordDocuments(object documents)
            {
                this.documents = documents;
            }

            /// <summary>
            /// 文書を開きます
            /// </summary>
            public WordDocument Open(ref object fileName, ref object confirmConversions, ref object readOnly, ref object addToRecentFiles,
                ref object passwordDocument, ref object passwordTemplate, ref object revert, ref object writePasswordDocument,
                ref object writePasswordTemplate, ref object format, ref object encoding, ref object visible,
                ref object openAndRepair, ref object documentDirection, ref object noEncodingDialog, ref object xmlTransform)
            {
                // An enum format such as wdOpenFormatRTF is sent as the integer 3, so the COM call
                // receives a plain number rather than a .NET enum value.
                object[] args = { fileName, confirmConversions, readOnly, addToRecentFiles, passwordDocument, passwordTemplate, revert,
                    writePasswordDocument, writePasswordTemplate, format is Enum ? (object)Convert.ToInt32(format) : format, encoding, visible,
                    openAndRepair, documentDirection, noEncodingDialog, xmlTransform };
                // The object returned by Open is wrapped, and the caller owns that wrapper and its
                // COM reference.
                return new WordDocument(Call(this.documents, "Open", args));
            }

            /// <summary>
            /// 解放処理
            /// </summary>
            public void Dispose()
            {
                Release(ref this.documents);
            }
        }

        /// <summary>
        /// Word の Document
        /// </summary>
        public class WordDocument : IDisposable
        {
            private object document;

            internal WordDocument(object document)
            {
                this.document = document;
            }

            /// <summary>
            /// 名前を付けて保存します
            /// </summary>
            public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
                ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
                ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAOCELetter, ref object encoding,
                ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks)
            {
                // fileFormat gets the same enum-to-integer conversion, so wdFormatDocument is sent
                // as 0.
                Call(this.document, "SaveAs", fileName, fileFormat is Enum ? (object)Convert.ToInt32(fileFormat) : fileFormat, lockComments, password,
                    addToRecentFiles, writePassword, readOnlyRecommended, embedTrueTypeFonts, saveNativePictureFormat, saveFormsData,
                    saveAsAOCELetter, encoding, insertLineBreaks, allowSubstitutions, lineEnding, addBiDiMarks);
            }

            /// <summary>
            /// 文書を閉じます
            /// </summary>
            public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
            {
                // Close goes through the three-argument overload, so values written back by the
                // call reach the caller's ref variables.
                Call(this.document, "Close", ref saveChanges, ref originalFormat, ref routeDocument);
            }

            /// <summary>
            /// 解放処理
            /// </summary>
            public void Dispose()
            {
                Release(ref this.document);
            }
        }
    }
}
