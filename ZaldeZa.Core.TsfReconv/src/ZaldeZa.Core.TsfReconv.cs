namespace ZaldeZa.Core.TsfReconv {
    using System;
    using System.Collections.Generic;

    public class TsfReconvException : Exception {
        public TsfReconvException(string msg) : base(msg) {
        }

        public TsfReconvException() {
        }
    }

    public class TsfReconv {
        /// <summary>
        /// Pointer to the native reconverter; null means it has not been created yet or was
        /// released, and only Initialize and Release change it after construction.
        /// </summary>
        unsafe private TsfCtrl.Reconverter* reconv;

        unsafe public TsfReconv() {
            reconv = (TsfCtrl.Reconverter*)0;
        }

        /// <summary>
        /// ネイティブの再変換オブジェクトを作成して初期化する
        /// </summary>
        unsafe public void Initialize() {
            // Repeated calls keep the existing native object instead of creating a second one.
            if (reconv == null) {
                reconv = TsfCtrl.Reconverter.Create();
            }
        }

        /// <summary>
        /// かなに対する変換候補のリストを取得する
        /// </summary>
        /// <param name="kana">変換するひらがな</param>
        /// <returns>変換候補のリスト</returns>
        unsafe public List<string> GetCandidateList(string kana) {
            // Calls made before Initialize, or after Release, end here.
            if (reconv == null) {
                throw new TsfReconvException("TsfReconv is not initialized");
            }
            // The candidates are copied into a new list.
            return new List<string>(reconv->GetCandidates(kana));
        }

        /// <summary>
        /// ネイティブの再変換オブジェクトを解放する
        /// </summary>
        unsafe public void Release() {
            if (reconv != null) {
                TsfCtrl.Reconverter.Release(reconv);
                // Clearing the pointer makes a second Release do nothing and lets Initialize
                // create a new object.
                reconv = null;
            }
        }
    }
}
