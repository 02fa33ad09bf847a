namespace AnimationOrTween
{
	/// <summary>
	/// Condition for automatically enabling the object on tween's start notification.
	/// </summary>

	public enum EnableCondition
	{
        /// <summary>
        /// 什么都不干，只触发动画
        /// </summary>
		DoNothing = 0,

        /// <summary>
        /// 播放前先变为当前节点具有效果（自动对节点设置active为true--容易导致bug）
        /// </summary>
		EnableThenPlay = 1,

        /// <summary>
        /// 忽略激活状态（自动转换运动方向）
        /// </summary>
		IgnoreDisabledState = 2,
    }
}
