// スタブ: Windows の管理サービス（WMI）の代替の一部。Mono は System.Management を実装していない。
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// WMI のクラスのインスタンス
    /// </summary>
    public class ManagementObject
    {
        private readonly IDictionary<string, object> properties;

        /// <param name="className">クラス名（例: Win32_Product）</param>
        /// <param name="properties">プロパティ名と値</param>
        public ManagementObject(string className, IDictionary<string, object> properties)
        {
            ClassName = className;
            this.properties = properties;
        }

        public string ClassName { get; }

        /// <summary>
        /// プロパティの値。ないプロパティは null
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                return properties.TryGetValue(propertyName, out value) ? value : null;
            }
        }
    }
}
