// スタブ: Windows Installer（msiexec.exe）の代替。インストールは行わない。
// -i "PACKAGE" の形だけを受け付け、PACKAGE があれば 0、なければ 1、引数の形が違えば 2 で終わる。
using System;
using System.IO;

namespace Msiexec
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || args[0] != "-i")
            {
                Console.Error.WriteLine("使い方: msiexec.exe -i \"PACKAGE\"");
                return 2;
            }
            if (!File.Exists(args[1]))
            {
                Console.Error.WriteLine("パッケージがありません: " + args[1]);
                return 1;
            }
            return 0;
        }
    }
}
