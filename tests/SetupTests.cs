using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace WaisIv.Tests
{
    /// <summary>
    /// アップデートパッチの旧バージョン検索とインストーラーの起動
    /// </summary>
    public class SetupTests
    {
        private static readonly Type SetupProgram = typeof(ManagementObject).Assembly.GetType("WAIS_IV_Setup.Program");

        private static bool Call(string methodName)
        {
            return (bool)SetupProgram.GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// メソッドの中の文字列リテラル（製品名やパッケージ名をテストに書かないため）
        /// </summary>
        private static IEnumerable<string> Literals(string methodName)
        {
            var method = SetupProgram.GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Static);
            var il = method.GetMethodBody().GetILAsByteArray();
            for (var i = 0; i + 4 < il.Length; i++)
            {
                // ldstr の後ろはユーザー文字列のトークン（上位バイト 0x70）
                if (il[i] == 0x72 && il[i + 4] == 0x70)
                {
                    yield return method.Module.ResolveString(BitConverter.ToInt32(il, i + 1));
                }
            }
        }

        private static void Install(string packageCode)
        {
            var query = Literals("ExistOldVersion").First(x => x.StartsWith("SELECT"));
            var name = Regex.Match(query, "Name = '(.*)'").Groups[1].Value;
            ManagementObjectSearcher.Instances.Add(new ManagementObject("Win32_Product",
                new Dictionary<string, object> { { "Name", name }, { "PackageCode", packageCode } }));
        }

        /// <summary>
        /// 表示されたメッセージボックスを閉じながら呼び出し、閉じた数を返す
        /// </summary>
        private static int CloseBoxesWhile(Action call)
        {
            var closed = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        form.Close();
                        closed++;
                    }
                };
                timer.Start();
                call();
            }
            return closed;
        }

        [Fact]
        public void AnEarlierVersionWithAKnownPackageCodeIsFound()
        {
            ManagementObjectSearcher.Instances.Clear();
            Install((string)SetupProgram.GetField("PackageCode12_patch").GetValue(null));
            Assert.True(Call("ExistOldVersion"));
        }

        [Fact]
        public void NoProductOrAnUnknownPackageCodeStopsThePatchWithAMessage()
        {
            ManagementObjectSearcher.Instances.Clear();
            var result = true;
            Assert.Equal(1, CloseBoxesWhile(() => result = Call("ExistOldVersion")));
            Assert.False(result);

            Install("{00000000-0000-0000-0000-000000000000}");
            result = true;
            Assert.Equal(1, CloseBoxesWhile(() => result = Call("ExistOldVersion")));
            Assert.False(result);
        }

        [Fact]
        public void TheInstallerRunsOnThePackageBesideTheExe()
        {
            var here = AppDomain.CurrentDomain.BaseDirectory;
            var package = Path.Combine(here, Literals("ExecInstall").Single(x => x.EndsWith(".msi")));
            var directory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = here;
            try
            {
                File.WriteAllText(package, string.Empty);
                Assert.True(Call("ExecInstall"));

                File.Delete(package);
                Assert.False(Call("ExecInstall"));
            }
            finally
            {
                File.Delete(package);
                Environment.CurrentDirectory = directory;
            }
        }
    }
}
