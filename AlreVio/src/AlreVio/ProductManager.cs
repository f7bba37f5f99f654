/*
 * Decides which templates a trial install may use. IsTrialVersion asks SNv4.GetSN for the trial
 * flag. Only when that flag is set, IsDemoTemplate rebuilds a template's folder path from its
 * parent chain and compares it against a fixed list of relative .lyt paths. A template found in
 * the list stays usable, and any other template is reported as a demo. IsExpired always returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telranix.ContentBrowser.Extension;
using Telranix.ContentBrowser.Extension.TemplateItems;
using ContentBroswer.Core;

namespace AlreVio
{
    /// <summary>
    /// 产品功能管理器
    /// </summary>
    public static class ProductManager
    {
        /// <summary>
        /// Filled on the first read of ListTrailFiles and kept for the life of the process.
        /// </summary>
        private static List<string> _listTrailFiles = null;

        /// <summary>
        /// 可以试用的文件，带头移除掉开头的目录
        /// </summary>
        private static List<string> ListTrailFiles
        {
            get
            {
                if (_listTrailFiles == null)
                {
                    _listTrailFiles = new List<string>();
                    // Each entry is a folder path relative to the content root, then a file name,
                    // separated by backslashes. IsDemoTemplate splits each entry at its last
                    // backslash, and every entry here contains at least one.
                    _listTrailFiles.Add(@"Birthday\General\Anyone\996B04_942008b.lyt");
                    _listTrailFiles.Add(@"Birthday\General\Anyone\996B04_942009e.lyt");
                    _listTrailFiles.Add(@"Birthday\Kids\Age  1 - Baby's First\997B06_952057o.lyt");
                    _listTrailFiles.Add(@"Birthday\Kids\Anyone\997B06_952041o.lyt");
                    _listTrailFiles.Add(@"Birthday\Friends\General\996B03_942009b.lyt");

                    _listTrailFiles.Add(@"Holiday\Christmas\Anyone\997H02_972091c.lyt");
                    _listTrailFiles.Add(@"Holiday\Christmas\Anyone\997H02_962017c.lyt");
                    _listTrailFiles.Add(@"Holiday\Christmas\Friend\997H02_972001.lyt");
                    _listTrailFiles.Add(@"Holiday\Father's Day\Dad, Father, Daddy\996H04_942021c.lyt");
                    _listTrailFiles.Add(@"Holiday\Mother's Day\Mom, Mother, Mommy\996H09_942029c.lyt");
                    _listTrailFiles.Add(@"Holiday\Valentine's Day\Love\997H18_952015.lyt");
                    _listTrailFiles.Add(@"Holiday\Valentine's Day\Love\996H18_942009c.lyt");
                    _listTrailFiles.Add(@"Holiday\Thanksgiving\Anyone\996H17_942004a.lyt");
                    _listTrailFiles.Add(@"Holiday\Halloween\Kids\997H06_962066e.lyt");

                    _listTrailFiles.Add(@"Day by Day\Congrats, Good Luck\Congratulations\997D02_952039q.lyt");
                    _listTrailFiles.Add(@"Day by Day\Difficult Times\Here For You\996D03_942024g.lyt");
                    _listTrailFiles.Add(@"Day by Day\Hello, Goodbye\General\998D08_982055f.lyt");
                    _listTrailFiles.Add(@"Day by Day\Just Because\Miss You\996D09_942012f.lyt");

                    _listTrailFiles.Add(@"Special Day\Anniversary\Our\997S01_952037b.lyt");
                    _listTrailFiles.Add(@"Special Day\Babies, Pregnancy\Anyone\998S02_972001e.lyt");
                    _listTrailFiles.Add(@"Special Day\Babies, Pregnancy\Anyone\996S02_942014f.lyt");
                    _listTrailFiles.Add(@"Special Day\Graduation\Anyone\996S06_942009c.lyt");
                    _listTrailFiles.Add(@"Special Day\Wedding\Religious\997S08_952017.lyt");
                    _listTrailFiles.Add(@"Other Project\Calendars\Monthly (1 Month)\996P14_942013p.lyt");
                    _listTrailFiles.Add(@"Other Project\Envelopes\Business Fold\996P04_942021p.lyt");
                    _listTrailFiles.Add(@"Other Project\Envelopes\Quarter Fold\996P04_942014p.lyt");
                    _listTrailFiles.Add(@"Other Project\Photo Cards\Baby\996P15_942019n.lyt");
                    _listTrailFiles.Add(@"Other Project\Photo Cards\General\996P15_942016n.lyt");
                    _listTrailFiles.Add(@"Other Project\Photo Cards\Christmas\998P15_982062j.lyt");
                    _listTrailFiles.Add(@"Other Project\Photo Cards\Birthdays\997P15_952037.lyt");
                }

                return _listTrailFiles;
            }
        }

        /// <summary>
        /// 返回当前的App是否是试用版
        /// </summary>
        /// <returns>试用返回True, 否则为False</returns>
        public static bool IsTrialVersion()
        {
            // Both values are defaults that GetSN overwrites through its ref parameters. Only
            // isTrial, as GetSN leaves it, is returned; the serial string is dropped.
            string snString = "";
            bool isTrial = true;
            SNv4.GetSN(Telranix.PrintArtist.InterOp.ConfigReader.SerialID, Telranix.PrintArtist.InterOp.ConfigReader.ConfigRoot, ref snString, ref isTrial);
            return isTrial;
        }

        /// <summary>
        /// 判断软件是否过期
        /// </summary>
        /// <returns>如果返回True，那么需要退出软件</returns>
        public static bool IsExpired()
        {
            return false;
        }

        /// <summary>
        /// 判断该模板是否可以使用
        /// </summary>
        /// <param name="tii">模板</param>
        /// <returns>如果为True, 那么需要提示用户是否购买</returns>
        public static bool IsDemoTemplate(TemplateImageItem tii)
        {
            // A result of true means demo. It is set only for a trial with a non-null template,
            // and cleared again when the template matches a list entry. Outside a trial, every
            // template is usable.
            bool retBool = false;
            if (ProductManager.IsTrialVersion() && tii != null)
            {
                retBool = true;

                string contentParentFoldersPath = string.Empty;
                ContentItem parent = tii.Parent;
                // Walks from the immediate parent up to the root, inserting each name at the front
                // with a backslash between names. Parents Anyone, General, Birthday (innermost
                // first) give "Birthday\General\Anyone".
                while (parent != null)
                {
                    if (!string.IsNullOrEmpty(contentParentFoldersPath))
                    {
                        contentParentFoldersPath = contentParentFoldersPath.Insert(0, @"\");
                    }
                    if (!string.IsNullOrEmpty(parent.Name))
                    {
                        contentParentFoldersPath = contentParentFoldersPath.Insert(0, parent.Name);
                    }
                    parent = parent.Parent;
                }

                // Both sides are lowercased here and in the loop, so matching ignores case.
                contentParentFoldersPath = contentParentFoldersPath.ToLower();
                string contentName = tii.Name.ToLower();

                foreach (string temp in ListTrailFiles)
                {
                    int lastIndex = temp.LastIndexOf(@"\");
                    string fileName = temp.Substring(lastIndex + 1).ToLower();
                    string tempString = temp.Substring(0, lastIndex).ToLower();

                    // Both tests check for a substring, not equality. A template named
                    // "996B04_942008b.lyt" under Birthday\General\Anyone yields
                    // "birthday\general\anyone" and "996b04_942008b.lyt". Both are contained in
                    // the first entry, so the template is usable. A shorter folder path such as
                    // "birthday\general" would also be contained in that entry.
                    if (tempString.Contains(contentParentFoldersPath) && fileName.Contains(contentName))
                    {
                        retBool = false;
                        break;
                    }
                }
            }

            return retBool;
        }
    }
}
