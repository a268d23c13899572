/*
 * Builds the paths of the database file shipped beside the executable and of its per-user copy
 * under the roaming application data folder, and holds the background colour for input errors. The
 * three paths are computed again on every read rather than stored.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Wais_Iv.Common
{
    /// <summary>
    /// アプリケーション全体で使う定数
    /// </summary>
    public sealed class Const
    {
        /// <summary>
        /// ユーザーのデータフォルダ（%appdata%\Roaming\wais_iv）
        /// </summary>
        public static string ApplicationDataDir =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "wais_iv");

        /// <summary>
        /// ユーザーのデータフォルダにコピーされたデータベースファイル
        /// </summary>
        public static string DbDestFilePath => Path.Combine(ApplicationDataDir, "Wais_Iv.sqlite3");

        /// <summary>
        /// プログラムと一緒に配布されるコピー元のデータベースファイル
        /// </summary>
        public static string DbSourceFilePath =>
            Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Wais_Iv.sqlite3");

        /// <summary>
        /// 入力エラーのテキストボックスの背景色
        /// </summary>
        public static readonly Color AttentionColor = Color.MistyRose;

        /// <summary>
        /// Every member is static, so no instance is needed to use them.
        /// </summary>
        public Const() { }
    }
}
