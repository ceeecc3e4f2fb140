/*
 * Saves drawings as timestamped PNG files in a folder under the user's My Pictures directory and
 * lets a viewer step back and forth through them. The constructor fixes that folder in
 * drawImagesPath and tries to create it. Each scan lists the folder with Directory.GetFiles, keeps
 * the paths that match the current regex, sorts them and refills ImageNameList in place rather
 * than replacing it. ImageIndex is the shared cursor: GetImage resets it to the opened file's
 * position, and GetNextImage and GetImagePath rescan and clamp it. GetPreImage reads the list as
 * it stands and rescans only after a failed load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace ZaldeZa.Family
{
    /// <summary>
    /// 画像を保存、イメージ管理を行います。
    /// </summary>
    class DrawImageManagerComponent
    {
        /// <summary>
        /// イメージファイル名を保存するときのフォーマット
        /// </summary>
        private const string SAVE_DATE_FORMAT = "yyyyMMddHHmmssffff";

        /// <summary>
        /// 画像を保存するディレクトリ
        /// ※:フルパス時は末尾に区切り文字なしでください。
        /// </summary>
        private string directoryPath = Path.Combine("ZaldeZa", "Kids", "drawImages");
        private const string DIR_PATH = @"ZaldeZa\Kids\drawImages";

        /// <summary>
        /// イメージファイル名の判定文字列
        /// </summary>
        private const string IMAGE_NAME_REGEX = @"\d{18}.png$";

        /// <summary>
        /// 全体画像保存フルパス
        /// ※:フルパス時は末尾に「/」なしでください。「¥」ありのみです。
        /// </summary>
        private string drawImagesPath;

        /// <summary>
        /// 画像の拡張子にマッチする判定文字列、イメージファイル名文字列
        /// </summary>
        private Regex regex = new Regex(@"\d{18}.png$");

        /// <summary>
        /// イメージインデックスの検索に使用する格配列
        /// </summary>
        [DefaultValue(null)]
        [Description("イメージ名リスト")]
        [Browsable(true)]
        public List<string> ImageNameList
        {
            get;
            set;
        }

        /// <summary>
        /// 現在のイメージリストのインデックス値
        /// </summary>
        [DefaultValue(null)]
        [Description("現在のインデックス")]
        [Browsable(true)]
        public int ImageIndex
        {
            get;
            set;
        }

        /// <summary>
        /// フルパス：ディレクトリパスまで。
        /// ファイル名を含まない。
        /// </summary>
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("ディレクトリまでのフルパス")]
        public string ImageFullPath
        {
            get
            {
                // A rooted directoryPath, such as one passed to the second constructor, makes
                // Path.Combine drop the My Pictures part, so this returns that path unchanged; it
                // is the same value initProperty stores in drawImagesPath.
                string bydir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), directoryPath);
                return bydir;
            }
        }
        #region コンストラクタ
        /// <summary>
        /// 省略時コンストラクタ
        /// </summary>
        public DrawImageManagerComponent()
        {
            initProperty();
        }

        /// <summary>
        /// 変更先を直接設定できるコンストラクタ
        /// </summary>
        public DrawImageManagerComponent(string path)
        {
            // Must be assigned before initProperty runs, because initProperty builds
            // drawImagesPath from directoryPath and creates that directory.
            this.directoryPath = path;
            initProperty();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 指定した画像を指定
        /// </summary>
        /// <param name="saveImage">保存する画像</param>
        /// <param name="filePath">イメージファイルパス</param>
        /// ファイルパスを指定しない場合は空文字を指定する。
        /// イメージファイルパス ： フルパス。ファイル名含む。 
        /// <param name="format">画像フォーマット</param>
        /// 指定したフォーマットで画像を保存します。
        /// 戻り値としてファイルパスを返却する。
        public string SaveFormat(Image saveImage, string filePath, ImageFormat format)
        {
            // Only the empty string selects a generated name; any other path, including one naming
            // an existing file, goes to the else branch and is overwritten there.
            if (filePath == "")
            {
                // The format yields 18 digits: 4 for the year, 2 each for month, day, hour, minute
                // and second, and 4 for ten-thousandths. That is exactly the \d{18} the default
                // scan pattern expects, and because the digits run from year downward, string
                // sorting also orders the files by save time.
                string fileName = DateTime.Now.ToString(SAVE_DATE_FORMAT);
                string bydir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), directoryPath);
                // The name always ends in .png whatever format is passed, so the default scan
                // pattern still finds the file.
                filePath = Path.Combine(bydir, fileName + @".png");
 
                // A failed save is passed on to the caller, so the generated path is returned only
                // when the file was written.
                //保存
                saveImage.Save(filePath, format);
                
            }
            else
            {
                // The existing file is removed first; as in the branch above, errors from either
                // call reach the caller.
                File.Delete(filePath);
                saveImage.Save(filePath, format);
            }
            return filePath;
        }

        /// <summary>
        /// 指定した画像を保存
        /// 保存時はpng形式で行います。
        /// </summary>
        /// <param name="saveImage">保存する画像</param>
        /// <param name="filePath">イメージファイルパス</param>
        /// 戻り値としてファイルパスを返却する。
        public string Save(Image saveImage, string filePath)
        {
            // Only the format is fixed here; the empty-string rule for filePath and the returned
            // path both come from SaveFormat.
            return this.SaveFormat(saveImage, filePath, ImageFormat.Png);
        }

        /// <summary>
        /// 指定したパスからイメージ名リストを取得し返却する
        /// ※保存ごとにサーチを行います。
        /// </summary>
        public List<string> ScanImageNameList()
        {
            // Directory.GetFiles returns full paths, so the regex is matched against the whole
            // path and the list holds full paths; the call throws if the folder does not exist.
            string[] files = Directory.GetFiles(drawImagesPath,@"*.*");
            // Because the shared list is cleared in place, any reference a caller kept from an
            // earlier call sees the new contents too.
            ImageNameList.Clear();
            for (int i = 0; i < files.Length; i++)
            {
                if (regex.Match(files[i]).Success)
                {
                    ImageNameList.Add(files[i]);
                }
            }

            // For the equal-length timestamp names this puts older saves first, which is the order
            // GetNextImage and GetPreImage walk.
            ImageNameList.Sort();
            return ImageNameList;
        }

        /// <summary>
        /// 指定した正規式指定でイメージ名リストを取得。
        /// ※取得するたびにサーチを行います。
        /// </summary>
        /// <param name="regex">正規式指定</param>
        public List<string> ScanImageNameListRegex(Regex regex)
        {
            // The new pattern replaces the default for the life of this instance, so later
            // ScanImageNameList, GetNextImage and GetImagePath calls also filter with it.
            this.regex = regex;
            return ScanImageNameList();
        }

        /// <summary>
        /// 指定パスのイメージを返却。失敗時はNULLを返却
        /// </summary>
        /// <param name="imagePath">取得するフルイメージパス</param>
        public Bitmap GetImage(string imagePath)
        {
            FileStream fis = null;
            Bitmap image = null;
            try
            {
                // Any exception from opening or decoding is swallowed and leaves image null, which
                // is the method's failure result.
                fis = new FileStream(imagePath, FileMode.Open, FileAccess.Read);
                image = (Bitmap)Bitmap.FromStream(fis);
            }
            catch (Exception)
            {
 
            }
            finally
            {
                // The index is refreshed only when the file could be opened, even if decoding then
                // failed; if opening failed, ImageIndex keeps its previous value.
                // GetImageListIndex rescans, so the index becomes -1 when the path is not in the
                // filtered list.
                if (fis != null)
                {
                    fis.Close();
                    this.ImageIndex = GetImageListIndex(imagePath);
                }
            }
            return image;
        }

        /// <summary>
        /// 指定した画像を指定もしくはデフォルトフォルダから消す
        /// </summary>
        /// <param name="filePath">イメージファイルパス</param>
        /// イメージファイルパス ： フルパス。ファイル名含む。
        public void DeleteImage(string filePath)
        {
            try
            {
                // File.Delete does not throw for a missing file, and every other exception is
                // swallowed, so callers get no sign that a delete failed.
                File.Delete(filePath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 指定したパスのインデックス値を返却。失敗した場合は-1を返却
        /// </summary>
        /// <param name="filePath">指定したパス</param>
        public int GetImageListIndex(string filePath)
        {
            int imageIndex = -1;
            this.ImageNameList.Clear();
            this.ScanImageNameList();
            for (int i = 0; i < this.ImageNameList.Count; i++)
            {
                // The comparison is exact and case-sensitive, so filePath must be the same full
                // path that Directory.GetFiles produced.
                if (this.ImageNameList[i].Equals(filePath))
                {
                    imageIndex = i;
                    break;
                }
            }
            return imageIndex;
        }

        /// <summary>
        /// つぎの画像を取得
        /// </summary>
        public Bitmap GetNextImage()
        {
            // Each call rescans first, so files added or removed since the last step are counted
            // before the cursor moves.
            ImageNameList = ScanImageNameList();
            // Clamps the cursor when the list has shrunk. With an empty list and a non-negative
            // index this branch is the one taken (0 > -1): the index becomes -1, then 0 after the
            // increment, and the method ends by returning null.
            if (ImageIndex > ImageNameList.Count - 1)
            {
                ImageIndex = ImageNameList.Count - 1;
            }
            else if (ImageNameList.Count == 0)
            {
                ImageIndex = 0;
                return null;
            }
            // Example: with three files and ImageIndex 1, the cursor moves to 2 and the third file
            // loads. At ImageIndex 2 it moves to 3, which equals Count, so null is returned and
            // there is no wrap-around.
            ImageIndex += 1;
            if (ImageIndex < ImageNameList.Count)
            {
                // GetImage also resets ImageIndex to this file's position once the file opens,
                // which normally is the value just computed.
                Bitmap ret = GetImage(ImageNameList[ImageIndex]);
                if (ret == null)
                {
                    // An unreadable file is skipped by recursing, where the rescan and increment
                    // move past it. One call can therefore advance several positions, and it ends
                    // in null once the end of the list is reached.
                    ret = GetNextImage();
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// 前の画像を取得
        /// </summary>
        public Bitmap GetPreImage()
        {
            // At index 0 the cursor stays put, so the first image is loaded again instead of null
            // being returned.
            if (ImageIndex > 0)
            {
                ImageIndex -= 1;
            }
            // The list is read as the last scan left it, so a file removed since then is only
            // noticed when its load fails.
            string prePath = ImageNameList[ImageIndex];
            Bitmap ret = GetImage(prePath);
            if (ret == null)
            {
                ImageNameList = ScanImageNameList();
                // After a failed load the index is set to the failed file, or past the end if it
                // is gone, then the recursive call steps back one image.
                int failedIndex = ImageNameList.IndexOf(prePath);
                ImageIndex = failedIndex < 0 ? ImageNameList.Count : failedIndex;

                // Returning null here ends the recursion when there is no earlier file left to
                // fall back to.
                if (ImageNameList.Count == 0 || failedIndex == 0)
                {
                    ImageIndex = 0;
                    return null;
                }
                // Example: list [a, b, c] at index 2. The call moves to 1, b fails to decode, so
                // failedIndex is 1, and the recursive call moves to 0 and returns a.
                ret = GetPreImage();
            }
            return ret;
        }

        /// <summary>
        /// 現在指しているイメージのパス返却する。
        /// 前画像取得時、次画像取得時に使用
        /// </summary>
        public string GetImagePath()
        {
            // Rescans and clamps like GetNextImage so the returned path matches the folder's
            // current contents; the cursor moves only when it points past the end.
            ImageNameList = ScanImageNameList();
            if (ImageIndex > ImageNameList.Count - 1)
            {
                ImageIndex = ImageNameList.Count - 1;
            }
            else if (ImageNameList.Count == 0)
            {
                ImageIndex = 0;
                return null;
            }
            return ImageNameList[ImageIndex];
        }
        #endregion

        /// <summary>
        /// initproperty
        /// </summary>
        private void initProperty()
        {
            // The list is created only here; scans clear and refill this one instance.
            ImageIndex = 0;
            ImageNameList = new List<string>();

            // 保存先の設定
            this.drawImagesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), directoryPath);
            
            //ディレクトリ作成。作成済みの場合は何もしない。
            try
            {
                // CreateDirectory does nothing for an existing folder. A failure is swallowed here
                // and then shows up as an exception from the first ScanImageNameList call.
                Directory.CreateDirectory(drawImagesPath);
            }
            catch (Exception)
            {
            }
        }
    }
}
