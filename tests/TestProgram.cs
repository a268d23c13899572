using System;
using System.Runtime.InteropServices;
using Xunit.Runner.InProc.SystemConsole;

namespace WaisIv.Tests
{
    /// <summary>
    /// テスト実行ファイルの入口
    /// xunit の実行部は戻る直前に終了待ちの監視をスレッドプールに積むため、Mono ではそれが
    /// 終了処理と重なって異常終了することがある。結果を書き出したら終了処理を経ずにその終了コードで終える。
    /// </summary>
    public static class TestProgram
    {
        [DllImport("libc")]
        private static extern void _exit(int status);

        public static int Main(string[] args)
        {
            var result = ConsoleRunner.Run(args).GetAwaiter().GetResult();
            if (Type.GetType("Mono.Runtime") != null)
            {
                Console.Out.Flush();
                Console.Error.Flush();
                _exit(result);
            }
            return result;
        }
    }
}
