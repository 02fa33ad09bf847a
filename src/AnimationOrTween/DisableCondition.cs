namespace AnimationOrTween
{
	/// <summary>
	/// Condition for automatically disabling the object on tween's completion notification.
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
