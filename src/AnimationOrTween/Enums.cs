namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the tweeners should animate.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Hint that tells tween what to do on start.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Hint that tells tween what to do when it's finished.
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// How to trigger the playback of tweens on a game object.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
        OnSelectTrue,
        OnSelectFalse
	}
}
