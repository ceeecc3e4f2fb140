/*
 * Builds a list of tracing-practice entries, each holding a word with optional image and sound
 * paths. Load reads an XML file and, after logging a warning for any of the load failures it
 * catches, returns an empty list. Otherwise it adds one entry for each Lesson/Question node that
 * has a Word. GetQuestionImages appends one entry for each .png file in a folder, scanning it with
 * DrawImageManagerComponent and using the file name as the word.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZaldeZa.Core;
using System.IO;

namespace ZaldeZa.Family
{
    /// <summary>
    /// 線なぞり練習の単語表現情報を提供します
    /// </summary>
    internal class TrainingQuestionInfo
    {
        /// <summary>
        /// 問題の設定ファイルの読み込みに失敗した場合に記録するログ
        /// </summary>
        static Logger log = Logger.GetLogger("ZaldeZa.Family");

        /// <summary>
        /// 単語
        /// </summary>
        public string Word
        {
            get;
            set;
        }

        /// <summary>
        /// 画像ファイル名（拡張子付フルパス）
        /// </summary>
        public string ImagePath
        {
            get;
            set;
        }

        /// <summary>
        /// 音声ファイル名（拡張子付フルパス）
        /// </summary>
        public string SoundPath
        {
            get;
            set;
        }

        private const string DIR_PATH = @"ZaldeZa\Kids\questionImages";

        /// <summary>
        /// 指定した場所から問題情報を読み込み問題情報を作成します
        /// </summary>
        /// <param name="filePath">問題XMLのパスの問題情報を作成します</param>
        /// <returns>問題情報。パスにファイルが存在しない場合は問題数ゼロの情報</returns>
        public static List<TrainingQuestionInfo> Load(string filePath)
        {
            List<TrainingQuestionInfo> list = new List<TrainingQuestionInfo>();
            var document = new XmlDocument();
            // With no resolver set, external resources referenced by the file, such as DTDs, are
            // not fetched while it loads.
            document.XmlResolver = null;


            // XMLの読み込みに失敗した場合は問題数ゼロの問題情報を返却
            try
            {
                // Only the exception types caught below become an empty result; any other
                // exception from Load reaches the caller. The IOException subclasses have to be
                // caught before the IOException clause, otherwise their clauses would be
                // unreachable and would not compile.
                document.Load(filePath);
            }
            catch (XmlException exception)
            {
                log.Warn("問題XMLのXML形式が正しくありません。" + exception.Message + " ファイル名:["+filePath+"]");
                return list;
            }
            catch (ArgumentException exception)
            {
                log.Warn("問題XMLの指定が正しくありません。" + exception.Message + " ファイル名:["+filePath+"]");
                return list;
            }
            catch (PathTooLongException exception)
            {
                log.Warn("問題XMLのファイルパスが長すぎます。" + exception.Message + " ファイル名:["+filePath+"]");
                return list;
            }
            catch (FileNotFoundException exception)
            {
                log.Warn("問題XMLのファイルが存在しません。" + exception.Message + " ファイル名:["+filePath+"]");
                return list;
            }
            catch (DirectoryNotFoundException exception)
            {
                log.Warn("問題XMLのファイルが存在しません。" + exception.Message + " ファイル名:["+filePath+"]");
                return list;
            }
            catch (IOException exception)
            {
                log.Warn("問題XMLの読み込み時にエラーが発生しました。" + exception.Message + " ファイル名:["+filePath+"]");
                return list;
            }
            catch (UnauthorizedAccessException exception)
            {
                log.Warn("問題XMLの読み込み権限がありません。" + exception.Message + " ファイル名:["+filePath+"]");
                return list;
            }
            catch (NotSupportedException exception)
            {
                log.Warn("問題XMLの形式がサポート外です。" + exception.Message + " ファイル名:["+filePath+"]");
                return list;
            }
            catch (System.Security.SecurityException exception)
            {
                log.Warn("問題XMLの読み込み権限がありません。" + exception.Message + " ファイル名:["+filePath+"]");
                return list;
            }

            // 各問題情報を作成
            var nodeList = document.SelectNodes("Lesson/Question");
            // The XPath is evaluated from the document node, so the root element must be Lesson; a
            // file with no matching nodes yields an empty list.
            foreach (XmlNode node in nodeList)
            {
                var info = new TrainingQuestionInfo();

                // 問題の単語を読み込む。
                // 単語の読み込みに失敗した場合は読み込み失敗として中身を表示しない。
                info.Word = XmlConfigUtil.GetNodeString(node, "Word", null);
                // An entry is added only when Word is non-null. Image and Sound are read with the
                // same null default, so listed entries may have a null ImagePath or SoundPath.
                if (info.Word != null)
                {
                    info.ImagePath = XmlConfigUtil.GetNodeString(node, "Image", null);
                    info.SoundPath = XmlConfigUtil.GetNodeString(node, "Sound", null);
                    list.Add(info);
                }
            }
            
            return list;
        }

        /// <summary>
        /// 指定したリストに指定されたパスにある画像を追加します
        /// </summary>
        /// <param name="list">追加先</param>
        /// <param name="questionPath">画像を取得するパス</param>
        public static void GetQuestionImages(List<TrainingQuestionInfo> list, string questionPath)
        {
            // The constructor combines questionPath with My Pictures, which keeps a rooted path as
            // given, and tries to create the folder when it does not exist.
            var drawing = new DrawImageManagerComponent(questionPath);
            // This pattern accepts any path ending in png, not only the 18-digit saved-drawing
            // names, and the list comes back sorted.
            var imageNameList = drawing.ScanImageNameListRegex(new System.Text.RegularExpressions.Regex(@".png$"));

            if (imageNameList != null && imageNameList.Count > 0)
            {
                foreach (var imageName in imageNameList)
                {
                    var info = new TrainingQuestionInfo();
                    info.ImagePath = imageName;
                    // Example: a scanned path ending in apple.png gives the word apple; SoundPath
                    // stays null for these entries.
                    info.Word = Path.GetFileNameWithoutExtension(imageName);
                    // Entries are appended to the caller's list, so entries from Load and these
                    // image entries can share one list.
                    list.Add(info);
                }
            }
        }
    }
}
