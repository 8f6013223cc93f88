/*
 * Drives a Word instance through COM interop for two jobs: comparing two documents on disk, and
 * writing plain text into a new Word file. The constructor fills shared fields that serve as the
 * optional COM arguments, the save format and the Visible flag for Documents.Open.
 * wdCompareTargetNew opens both paths and runs a comparison whose output lands in a new document.
 * It then saves that output over the second path and quits Word, reporting failure only through
 * msgs. CreateWord starts a hidden instance with a blank document and passes it to wdCreateWord,
 * which saves the text and quits.
 */
using System;

using Microsoft.Office.Interop.Word;
using MinoLix.Common;

namespace MinoLix.WordCompare
{
    /// <summary>
    /// 对比WORD
    /// </summary> 
    public class OfficeWordCompare
    {
        /// <summary>
        /// missing fills every optional COM parameter; format is the save format used by
        /// wdCreateWord; visible is passed as the Visible argument when documents are opened.
        /// </summary>
        object missing, format, visible;
        public OfficeWordCompare()
        {
            missing = System.Reflection.Missing.Value;
            format = WdSaveFormat.wdFormatDocument;
            visible = true;
        }
        /// <summary>
        /// 对比时最新的与临时数据流
        /// 对比结果由1给到2
        /// </summary>
        /// <param name="NewWord">最新Word文档信息流</param>
        /// <param name="TempWord">临时Word文档信息流</param>
        /// <param name="msgs"></param>
        public void wdCompareTargetNew(string NewWord, string TempWord, out string msgs)
        {
            // An empty msgs on return means the comparison file was written; callers test it with
            // IsNullOrWhiteSpace.
            msgs = "";
            Application app = new Application();
            object ocompare = WdCompareTarget.wdCompareTargetNew;
            object oconfirmConversions = false;
            object oreadOnly = true;//只读模式
            object oComparedDoc = NewWord;
            object oOldDoc = TempWord;
            try
            {
                // The second path is opened read-only and becomes the document Compare runs on,
                // with NewWord as the revised side.
                Microsoft.Office.Interop.Word.Document doc = app.Documents.Open(ref oOldDoc, ref oconfirmConversions, ref oreadOnly, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref visible, ref missing, ref missing, ref missing);
                app.Visible = true;
                doc.Application.Caption = "SynCore Enterprise Word修订对比";

                doc.Application.ActiveWindow.Caption = "SynCore Enterprise Word修订对比";

                app.Documents.Open(ref oComparedDoc, ref oconfirmConversions, ref oreadOnly, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref visible, ref missing, ref missing, ref missing, ref missing);
                // With wdCompareTargetNew, Word writes the marked-up differences into a new
                // document rather than changing either opened file.
                doc.Compare(ref oComparedDoc, ref missing, ref ocompare, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                app.Visible = false;
                //对比结果在新建的活动文档中，只读的原文档关闭后结果存为其文件
                Document result = app.ActiveDocument;
                doc.Close(ref missing, ref missing, ref missing);

                object filename = TempWord;
                object fileformat = WdSaveFormat.wdFormatDocument;
                // Overwrites TempWord with the comparison result; callers then read the file at
                // that path back as the output.
                result.SaveAs(ref filename, ref fileformat, ref missing,
                   ref missing, ref missing, ref missing, ref missing, ref missing,
                   ref missing, ref missing, ref missing, ref missing, ref missing,
                   ref missing, ref missing, ref missing);
                result.Close(ref missing, ref missing, ref missing);
                app.Quit(ref missing, ref missing, ref missing);
                doc = null;
            }
            catch (Exception errs)
            {
                EmLogger.Debug("修订模式:" + errs.StackTrace);
                // Word is quit here too, so a failed comparison does not leave the instance
                // running; the exception is not rethrown.
                app.Quit(ref missing, ref missing, ref missing);
                msgs = "无法修订模式对比;原因:" + errs.Message;
                EmLogger.Debug("修订模式" + errs.Message);
                return;
            }
            app = null;
        }

        /// <summary>
        /// 可将信息转为Word文本
        /// </summary>
        /// <param name="Msg">待转换的信息体</param>
        /// <param name="TempFilePath">生成的磁盘文件地址</param>
        public void CreateWord(string Msg, string TempFilePath)
        {
            Application app = new Application();
            Document doc = app.Documents.Add(ref missing, ref missing, ref missing, ref missing);

            app.Visible = false;
            wdCreateWord(Msg, TempFilePath, ref app, ref doc);
        }
        //生成信息文件
        private void wdCreateWord(string sMsgBody, string FilePath, ref Application wdApp, ref Document doc)
        {
            // Replaces the whole content of the blank document with the message text before it is
            // saved to FilePath.
            wdApp.ActiveDocument.Content.Text = sMsgBody;
            object FileName = FilePath;
            wdApp.ActiveDocument.SaveAs(ref FileName, ref format, ref missing, ref missing,
            ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            object savechages = WdSaveFormat.wdFormatDocument;
            wdApp.Quit(ref savechages, ref missing, ref missing);
            // Setting the ref parameters to null only clears the caller's variables; the Quit call
            // above is what ends Word.
            doc = null;
            wdApp = null;

        }



    }
}
