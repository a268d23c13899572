// スタブ: Windows の管理サービス（WMI）の代替の一部。Mono は System.Management を実装していない。
namespace System.Management
{
    /// <summary>
    /// SELECT 文の問い合わせ
    /// </summary>
    public class SelectQuery : ObjectQuery
    {
        public SelectQuery(string query) : base(query)
        {
        }
    }
}
