public enum Signal {
	/// <summary>
	/// An unset Signal field reads as Red, the first member.
	/// </summary>
	Red,
	Green,
	Yellow
}
