using System;
using System.IO;
using Xunit;

[assembly: AssemblyFixture(typeof(WaisIv.Tests.TemporaryApplicationData))]
// 変換テーブルは一時フォルダに同じ名前で復号されるため、テストは並行して走らせない
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WaisIv.Tests
{
    /// <summary>
    /// テストの間、ユーザーのアプリケーションデータフォルダを一時フォルダに向ける（Mono は XDG_CONFIG_HOME から取る）
    /// </summary>
    public sealed class TemporaryApplicationData : IDisposable
    {
        public static string Folder { get; } = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));

        public TemporaryApplicationData()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
