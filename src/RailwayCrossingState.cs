public enum RailwayCrossingState {
	/// <summary>
	/// An unset RailwayCrossingState field reads as Opened, the first member.
	/// </summary>
	Opened,
	Closed
}
