// スタブ: Windows の管理サービス（WMI）の代替の一部。Mono は System.Management を実装していない。
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// 問い合わせの結果
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> instances;

        internal ManagementObjectCollection(List<ManagementObject> instances)
        {
            this.instances = instances;
        }

        public int Count => instances.Count;

        /// <summary>
        /// The real class returns a ManagementObjectEnumerator and is disposable; this stub is
        /// neither.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return instances.GetEnumerator();
        }
    }
}
