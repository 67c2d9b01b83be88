using System.Resources;
using System.Windows;

namespace JalteVel
{
    /// <summary>
    /// 格式化常量相关
    /// </summary>
    public static class Format
    {
        #region 格式化公共常量

        /// <summary>
        /// 两位数字格式
        /// </summary>
        public const string TwoNumberDigitsPattern = "{0:D2}";

        #endregion
    }

    /// <summary>
    /// Lets callers supply the message box implementation; it returns the result the user chose.
    /// </summary>
    public delegate WPFMessageBoxResult ShowMessageBox(Window owner, string title, string message, BELTARIAMessageBoxButtons buttonOption, BELTARIAMessageBoxImage imageOption);

    public enum ValidateResult
    {
        /// <summary>
        /// Succeed is 0, so an unset ValidateResult reads as success.
        /// </summary>
        Succeed,
        Failed
    }
    /// <summary>
    /// YesNo is 0, so an unset button option means YesNo.
    /// </summary>
    public enum BELTARIAMessageBoxButtons
    {
        /// <summary>
        /// 确认和取消按钮
        /// </summary>
        YesNo,
        /// <summary>
        /// 确认，取消，关闭按钮
        /// </summary>
        YesNoCancel,
        /// <summary>
        /// 确认，取消按钮
        /// </summary>
        OKCancel,
        /// <summary>
        /// 确认，关闭按钮
        /// </summary>
        OKClose,
        /// <summary>
        /// 确认按钮
        /// </summary>
        OK,
        /// <summary>
        /// 关闭按钮
        /// </summary>
        Close
    }
    public enum WPFMessageBoxResult
    {
        /// <summary>
        /// Values run 0 to 4 in listed order, so Close is the value of an unset result.
        /// </summary>
        Close, No, Ok, Cancel, Yes
    }

    /// <summary>
    /// 消息框图标
    /// </summary>
    public enum BELTARIAMessageBoxImage
    {
        /// <summary>
        ///显示消息框内包含由一个小写字母 i 组成的符号的消息。消息框包含符号和消息。 
        /// </summary>
        Information,
        /// <summary>
        ///显示消息框内包含由一个问号组成的符号的消息。 
        /// </summary>
        Question,
        /// <summary>
        ///显示消息框内包由背景为红色圆圈中包含一个白色X的符号的消息。消息框包含符号和消息。 
        /// </summary>
        Error,
        /// <summary>
        /// 成功
        /// </summary>
        OK,
        /// <summary>
        /// 显示消息框内包含由一个叹号组成的符号的消息。消息框包含符号和消息。
        /// </summary>
        Alert,
        /// <summary>
        /// 默认没有图标
        /// </summary>
        Default
    }
}
