namespace AnimationOrTween
{
	/// <summary>
	/// Which direction to play the animation in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values double as a sign: Toggle (0) flips the current direction.
		/// </summary>
		Reverse = -1,
		Toggle  =  0,
		Forward =  1,
	}

    /// <summary>
    /// Conditions uner which the object will be disabled.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// The sign matches Direction, so it can be compared with the direction that just finished.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
    /// <summary>
    /// Conditions uner which the object will be enabled.
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// Controls whether a disabled target is activated before its animation plays.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
    }
	/// <summary>
	/// What triggers the animations.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The plain On* triggers fire in both states, while the True/False variants fire on only
		/// one edge.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,	// Animation will be played when hovered
		OnHoverFalse,	// Animation will be played when not hovered
		OnPressTrue,	// Animation will be played when pressed
		OnPressFalse,	// Animation will be played when released
		OnActivate,		// Animation will activate when toggled
		OnActivateTrue,	// Animation will be played when activated
		OnActivateFalse,// Animation will be played when deactivated
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
