/// <summary>
/// Values of the player animator's "State" integer. Declared in the global namespace, it hides
/// UnityEngine.AnimationState in the game's files.
/// </summary>
public enum AnimationState
{
	Run = 1,
	Loop_left = 6,
	Loop_right = 7,
	wallSlideLeft = 8,
	wallSlideRight = 9,
	wallJumpLeft = 10,
	wallJumpRight = 11,
	Derapage = 12
}
