namespace ZaldeZa.Core.TsfReconv {
    using System;

    public class TsfReconvException : Exception {
        public TsfReconvException(string msg) : base(msg) {
        }

        public TsfReconvException() {
        }
    }

    /// <summary>
    /// Holds a raw pointer to a native reconverter.
    /// </summary>
    public class TsfReconv {
        unsafe private TsfCtrl.Reconverter* reconv;

        unsafe public TsfReconv() {
            // The pointer starts null; no native reconverter is attached when the object is
            // constructed.
            reconv = (TsfCtrl.Reconverter*)0;
        }
    }
}
