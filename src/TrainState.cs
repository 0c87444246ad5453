public enum TrainState {
	/// <summary>
	/// An unset TrainState field reads as MoveForward, the first member.
	/// </summary>
	MoveForward,
	MoveBackward,
	Stop
}
