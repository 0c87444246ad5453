public enum ParkingType {
	/// <summary>
	/// An unset ParkingType field reads as Boarding, the first member.
	/// </summary>
	Boarding,
	Alighting,
	Both
}
