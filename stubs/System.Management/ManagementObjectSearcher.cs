// スタブ: Windows の管理サービス（WMI）の代替の一部。Mono は System.Management を実装していない。
// インストール済みの製品などのインスタンスは Instances だけが持ち、初めは空である。
// ファイル、環境変数、設定、コマンドライン引数から埋めることはしない（テストだけが自分で追加する）。
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// 問い合わせ文で WMI のインスタンスを検索する
    /// </summary>
    public class ManagementObjectSearcher
    {
        /// <summary>
        /// この管理サービスが持つインスタンス
        /// </summary>
        public static readonly List<ManagementObject> Instances = new List<ManagementObject>();

        private static readonly Regex Select = new Regex(
            @"^\s*SELECT\s+\*\s+FROM\s+(?<class>\w+)(\s+WHERE\s+(?<property>\w+)\s*=\s*'(?<value>[^']*)')?\s*$",
            RegexOptions.IgnoreCase);

        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ObjectQuery query)
        {
            this.query = query;
        }

        /// <summary>
        /// FROM のクラスと WHERE のプロパティ = '値' の条件に合うインスタンスを返す
        /// </summary>
        public ManagementObjectCollection Get()
        {
            // Only SELECT * FROM class with at most one WHERE property = 'value' is understood,
            // and only string property values can match. Real WQL accepts far more and reports bad
            // queries with ManagementException.
            var match = Select.Match(query.QueryString);
            if (!match.Success)
            {
                throw new ArgumentException("解釈できない問い合わせです: " + query.QueryString);
            }
            var className = match.Groups["class"].Value;
            var property = match.Groups["property"];
            return new ManagementObjectCollection(Instances
                .Where(x => string.Equals(x.ClassName, className, StringComparison.OrdinalIgnoreCase))
                .Where(x => !property.Success || Equals(x[property.Value], match.Groups["value"].Value))
                .ToList());
        }
    }
}
