// スタブ: レポート描画エンジン（Crystal Reports）の属性 CrystalComplexTypeExpansionLevelsAttribute の代替。
// 描画エンジン本体はこの環境で入手できず再現もしないため、モデルに付けられた属性だけを受け付ける。
using System;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>
    /// レポートが複合型のプロパティを何階層まで展開するかを示す属性（スタブ）
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CrystalComplexTypeExpansionLevelsAttribute : Attribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="levels">展開する階層数</param>
        public CrystalComplexTypeExpansionLevelsAttribute(int levels)
        {
        }
    }
}
