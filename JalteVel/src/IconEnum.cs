namespace JalteVel
{
    /// <summary>
    /// 图标枚举
    /// </summary>
    public enum IconEnum
    {
        /// <summary>
        /// 处理中,图片显示一个小时中的时间轴
        /// </summary>
        Processing,
        /// <summary>
        /// 等待,图片显示一个灰白色的沙漏
        /// </summary>
        Waiting,
        /// <summary>
        /// 绿色,用于显示已登录
        /// </summary>
        Green,
        /// <summary>
        /// 红色，显示已注销
        /// </summary>
        Red,
        /// <summary>
        /// 黄色，用于显示紧急状态
        /// </summary>
        Yellow,
        /// <summary>
        /// 灰色，用于显示正常状态
        /// </summary>
        Grey,
        /// <summary>
        /// 成功，用于显示操作成功
        /// </summary>
        Success,
        /// <summary>
        /// 失败，用于显示操作失败
        /// </summary>
        Failed,
        /// <summary>
        /// 显示提示消息的警告信息
        /// </summary>
        Warnning,
        /// <summary>
        /// 祸警状态的告警级显示
        /// </summary>
        Alert,
        /// <summary>
        /// 不显示任何图片
        /// </summary>
        None,
        // Further values the consoles bind to their status cells.
        Finished, x, Blank, Arrow_RightChevron, Tick, Cross,
        errorLogo, CheckGrayCircle, checkGreenCircle,
        running_g, warning_y, error_r, tick_g,
        ActionRequired, IconInProgress, ErrorOrWarning, CorrectIcon,
        Error, Warning, GreenTick, NoCondition, MenuIDOk, MenuIDCancel, Incompatible, Online
    }
}
