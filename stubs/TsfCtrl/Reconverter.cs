// 代替品: Windows の TSF(IME) 再変換を行うネイティブクラス TsfCtrl::Reconverter の代わり。
// Linux/Mono には TSF が無いので、Debian の SKK 辞書 (skkdic パッケージの
// /usr/share/skk/SKK-JISYO.L, EUC-JP) から読みに対する変換候補を引く。
namespace TsfCtrl {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// かなを漢字の変換候補に再変換するアンマネージ構造体 (ポインタで扱う)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Reconverter {
        /// <summary>
        /// SKK 辞書のパス
        /// </summary>
        public const string DictionaryPath = "/usr/share/skk/SKK-JISYO.L";

        /// <summary>
        /// 読み→候補の辞書 (最初の検索時に一度だけ読み込む)
        /// </summary>
        private static Dictionary<string, List<string>> dictionary = null;

        /// <summary>
        /// 辞書読み込みの同期オブジェクト
        /// </summary>
        private static readonly object syncObject = new object();

        /// <summary>
        /// 初期化済みなら 1
        /// </summary>
        private int initialized;

        /// <summary>
        /// 再変換オブジェクトを作成して初期化する
        /// </summary>
        /// <returns>作成したオブジェクトへのポインタ</returns>
        unsafe public static Reconverter* Create() {
            Reconverter* p = (Reconverter*)Marshal.AllocHGlobal(sizeof(Reconverter));
            p->initialized = 1;
            return p;
        }

        /// <summary>
        /// 再変換オブジェクトを解放する
        /// </summary>
        /// <param name="p">Create で作成したポインタ</param>
        unsafe public static void Release(Reconverter* p) {
            p->initialized = 0;
            Marshal.FreeHGlobal((IntPtr)p);
        }

        /// <summary>
        /// 読みに対する変換候補を取得する
        /// </summary>
        /// <param name="reading">ひらがなの読み</param>
        /// <returns>変換候補 (辞書に無ければ空)</returns>
        public string[] GetCandidates(string reading) {
            if (initialized == 0) {
                throw new InvalidOperationException("Reconverter is not initialized");
            }
            List<string> candidates;
            if (reading != null && GetDictionary().TryGetValue(reading, out candidates)) {
                return candidates.ToArray();
            }
            return new string[0];
        }

        /// <summary>
        /// SKK 辞書を読み込む (一度だけ)
        /// </summary>
        private static Dictionary<string, List<string>> GetDictionary() {
            lock (syncObject) {
                if (dictionary != null) {
                    return dictionary;
                }
                Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();
                foreach (string line in File.ReadLines(DictionaryPath, Encoding.GetEncoding("euc-jp"))) {
                    // 行の形式は「よみ /候補1/候補2;注釈/」、; で始まる行は注釈
                    int space = line.IndexOf(" /");
                    if (line.StartsWith(";") || space <= 0) {
                        continue;
                    }
                    string reading = line.Substring(0, space);
                    char last = reading[reading.Length - 1];
                    // 送りありの読み (末尾が英小文字、例「かk」) は使わない
                    if (reading[0] > 0x7f && last >= 'a' && last <= 'z') {
                        continue;
                    }
                    List<string> candidates;
                    if (!dict.TryGetValue(reading, out candidates)) {
                        candidates = new List<string>();
                        dict[reading] = candidates;
                    }
                    foreach (string item in line.Substring(space + 2).Split('/')) {
                        int semicolon = item.IndexOf(';');
                        string word = semicolon >= 0 ? item.Substring(0, semicolon) : item;
                        // 空欄と SKK の式 ((concat ...) など) は候補にしない
                        if (word.Length > 0 && !word.StartsWith("(") && !candidates.Contains(word)) {
                            candidates.Add(word);
                        }
                    }
                }
                dictionary = dict;
                return dictionary;
            }
        }
    }
}
