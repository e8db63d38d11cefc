using ESRI.ArcGIS.esriSystem;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MarkerLib.MarkerProperties
{
    /// <summary>
    /// Base for symbol style settings that can be saved to an ArcObjects variant stream and copied
    /// through IClone.
    /// </summary>
    [Serializable]
    public abstract class BaseSymbolProperty : IPersistVariant, IClone
    {
        #region IPersistVariant 成员

        /// <summary>
        /// 从IVariantStream提供的数据中加载属性或状态
        /// </summary>
        /// <param name="Stream">IVariantStream接口</param>
        public abstract void Load(IVariantStream Stream);
        /// <summary>
        /// 将属性或状态保存到由IVariantStream提供的数据中
        /// </summary>
        /// <param name="Stream">IVariantStream接口</param>
        public abstract void Save(IVariantStream Stream);

        #endregion

        #region IClone 成员
        /// <summary>
        /// 类标识
        /// </summary>
        [Browsable(false)]
        public abstract UID ID { get; }
        /// <summary>
        /// 创建这个对象的克隆
        /// </summary>
        /// <returns>IClone接口</returns>
        public abstract IClone Clone();
        /// <summary>
        /// 将对象属性值设置为与提供的对象相同
        /// </summary>
        /// <param name="src">IClone接口</param>
        public abstract void Assign(IClone src);
        /// <summary>
        /// 判定标志对象是否相等
        /// </summary>
        /// <param name="other">IClone接口</param>
        /// <returns>bool</returns>
        public abstract bool IsEqual(IClone other);
        /// <summary>
        /// 确定对象是否完全相同
        /// </summary>
        /// <param name="other">IClone接口</param>
        /// <returns>bool</returns>
        public abstract bool IsIdentical(IClone other);

        #endregion
    }
}
