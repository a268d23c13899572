/*
 * Hooks into the Windows installer through the RunInstaller attribute. Install, Commit and
 * Rollback only hand off to the base Installer. Uninstall first lets the base class run, then
 * removes the application data folder under the user profile.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using Wais_Iv.Common;

namespace Wais_Iv.Model
{
    /// <summary>
    /// インストーラーのアクションを実行するクラス
    /// </summary>
    [RunInstaller(true)]
    public class CustomAction : Installer
    {
        /// <summary>
        /// インストール処理の実施
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        /// <summary>
        /// インストール完了後の処理の実施
        /// </summary>
        /// <param name="savedState"></param>
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
        }

        /// <summary>
        /// インストール処理失敗時の処理の実施
        /// </summary>
        /// <param name="savedState"></param>
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        /// <summary>
        /// アンインストール処理の実施
        /// </summary>
        /// <param name="savedState"></param>
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);

            // ユーザーフォルダ配下の%appdata%\Roaming\wais_ivフォルダを削除
            try
            {
                if (Directory.Exists(Const.ApplicationDataDir))
                {
                    // The recursive delete also removes the database copy that ExamDbContext
                    // places in this folder. The empty catch swallows any error, such as a locked
                    // file or missing permission, so the folder can stay behind without stopping
                    // the uninstall.
                    Directory.Delete(Const.ApplicationDataDir, true);
                }
            }
            catch { }
        }
    }
}
