/*
 * Runs an update patch: after the user confirms, it queries WMI's Win32_Product for installed
 * entries with the product's name and checks each entry's package code against five known codes.
 * Only if one matches does it start msiexec elevated on the MSI that sits beside the executable.
 * Main drives the order: confirm, detect, then install. A refusal or failed detection ends the
 * run, and a failed install shows an error.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Management;

namespace WAIS_IV_Setup
{
    static class Program
    {
        /// <summary>
        /// Package codes of earlier builds accepted for upgrade. They are compared as exact
        /// strings, braces and letter case included.
        /// </summary>
        public const string PackageCode10 = "{3C1C1A12-BDCF-4411-B4CF-6B2A1B6703E1}";
        public const string PackageCode11 = "{64E12A21-E4EF-4DFC-8628-008E34231DC7}";
        public const string PackageCode12_cd = "{8DD5C663-FC4D-4BF7-83E9-1AD824A09E8F}";
        public const string PackageCode12_patch = "{28AE7C20-FCD6-4ABD-AB58-9A20AA5AA2A8}";
        public const string PackageCode13 = "{88F78067-34D8-421C-8C36-EF79866014AF}";
        /// <summary>
        /// Returns true as soon as any installed entry carries one of the known package codes; with
        /// no entries, or no match, it shows a message and returns false.
        /// </summary>
        static bool ExistOldVersion()
        {
            string productcode = "";
            ObjectQuery oq = new SelectQuery("SELECT * FROM Win32_Product WHERE Name = 'WAIS-IV換算アシスタント'");
            ManagementObjectSearcher mos = new ManagementObjectSearcher(oq);
            // Get runs the WMI query, and enumerating Win32_Product can be slow, which the first
            // prompt in Main warns about.
            ManagementObjectCollection moc = mos.Get();
            
            if (moc.Count == 0)
            {
                MessageBox.Show("古いバージョンがインストールされていません");
                return false;
            }

            foreach (ManagementObject mo in moc)
            {
                if (mo["PackageCode"] != null)
                {
					productcode = mo["PackageCode"].ToString();
                }

                switch(productcode)
                {
                    case Program.PackageCode10:
                        return true;
                    case Program.PackageCode11:
                        return true;
					case Program.PackageCode12_cd:
						return true;
					case Program.PackageCode12_patch:
						return true;					
					case Program.PackageCode13:
						return true;
				}
			}
			// Reached only when entries were found but none matched a known code.
			MessageBox.Show("不明なバージョンのWAIS-IV換算アシスタントが検出されました");
            return false;

		}




        /// <summary>
        /// アプリケーションのメインエントリーポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Cancel does not end at once: a Yes/No prompt confirms quitting, and No shows a wait
            // notice and falls through to the search.
            if (MessageBox.Show(
                "古いバージョンのWAIS-IV換算アシスタントを検索します。これには少し時間がかかります。",
                "WAIS-IV換算アシスタントアップデートパッチ",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                if (MessageBox.Show(
					"アップデートを終了します。よろしいですか？",
					"WAIS-IV換算アシスタントアップデートパッチ",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    return;
                }
                else
                {
					MessageBox.Show(
						"処理を継続します。しばらくお待ちください。",
						"WAIS-IV換算アシスタントアップデートパッチ",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
			}
            // Returns silently because ExistOldVersion has already shown its own message.
            if (ExistOldVersion() == false)
            {
                return;
            }

            if (ExecInstall() == false)
            {
                MessageBox.Show(
                    "インストールに失敗しました",
                    "WAIS-IV換算アシスタントアップデートパッチ",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
			}


		}




		/// <summary>
		/// Starts msiexec on the MSI in the executable's folder, waits for it, and maps the exit
		/// code to success; any exception leaves result false.
		/// </summary>
		static bool ExecInstall()
        {
            bool result = false;
			string exeDirectoryPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string fn = string.Empty;
            string param = string.Empty;
            System.Diagnostics.Process proc =
                new System.Diagnostics.Process();
            try
            {
                //ファイル名の設定
                fn = Path.Combine(System.Environment.SystemDirectory, "msiexec.exe");
                //パラメータの設定
                param = Path.Combine(exeDirectoryPath, "WAIS-IV.msi");
				// The quotes keep a path with spaces as one argument.
				param = "-i \"" + param + "\"";
				

                //起動するファイルの情報を設定
                proc.StartInfo.FileName = fn;
                proc.StartInfo.Arguments = param;
                // The RunAs verb asks for elevation and only applies when UseShellExecute is true.
                proc.StartInfo.Verb = "RunAs";
                //新しいウィンドウを作らないようにする（シェル実行では無視される）
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.UseShellExecute = true;
                //アプリケーションを起動
                proc.Start();
                //アプリケーションが終了するまで待機
                proc.WaitForExit();

                // 0 is success, 1602 means the user cancelled, and 3010 means success with a
                // restart needed, so cancelling the installer shows no error.
                result = (proc.ExitCode == 0 ||
					proc.ExitCode == 1602 ||
					proc.ExitCode == 3010);


			}
            catch
            {
            }
            finally
            {
                //後始末
                proc.Close();
                // Runs even when Start threw, so the process object is always released.
                proc.Dispose();
            }

            return result;
        }


    }
}
