namespace AnimationOrTween
{
	/// <summary>
	/// Direction we should play the tweens in.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
