// スタブ: Windows の管理サービス（WMI）の代替の一部。Mono は System.Management を実装していない。
namespace System.Management
{
    /// <summary>
    /// WMI への問い合わせ文
    /// </summary>
    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        /// <summary>
        /// 問い合わせ文（WQL）
        /// </summary>
        public string QueryString { get; }
    }
}
