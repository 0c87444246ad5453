public enum PassengerState {
	/// <summary>
	/// An unset PassengerState field reads as Idle, the first member.
	/// </summary>
	Idle,
	Walk,
	Climb,
	Exit
}
