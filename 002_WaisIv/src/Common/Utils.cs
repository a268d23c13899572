/*
 * Shared helpers. One turns the months elapsed between birth date and exam date into an age in
 * whole years and remaining months. The other adds one access rule to a file's ACL and silently
 * does nothing where the platform has no file access control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using Wais_Iv.Model.Conversion;

namespace Wais_Iv.Common
{
    /// <summary>
    /// 共通の処理
    /// </summary>
    public sealed class Utils
    {
        /// <summary>
        /// 検査日時点の年齢を年と月で求める
        /// </summary>
        /// <param name="examDate">検査日</param>
        /// <param name="birthday">生年月日</param>
        /// <returns>"Year"に年、"Month"に月を入れた辞書</returns>
        public static Dictionary<string, int> CalcAge(DateTime examDate, DateTime birthday)
        {
            // Birthday is passed first and the exam date second. For example, 245 months gives
            // Year 20 and Month 5.
            var months = Utilities.GetElapsedMonths(birthday, examDate);
            return new Dictionary<string, int>
            {
                { "Year", months / 12 },
                { "Month", months % 12 }
            };
        }

        /// <summary>
        /// ファイルに指定したユーザーの権限を付加する
        /// ファイルのアクセス制御がない環境ではそのままにする
        /// </summary>
        /// <param name="path">ファイルのパス</param>
        /// <param name="identity">権限を与えるユーザーまたはグループ</param>
        /// <param name="rights">与える権限</param>
        /// <param name="type">許可または拒否</param>
        public static void AddDirectorySecurity(string path, string identity, FileSystemRights rights, AccessControlType type)
        {
            try
            {
                var security = File.GetAccessControl(path);
                security.AddAccessRule(new FileSystemAccessRule(identity, rights, type));
                // The rule is added to the fetched security object and only takes effect once it
                // is written back here.
                File.SetAccessControl(path, security);
            }
            catch (PlatformNotSupportedException)
            {
            }
        }

        public Utils() { }
    }
}
