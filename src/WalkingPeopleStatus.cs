/// <summary>
/// A pedestrian stands idle until it starts a crossing, so idle is the first member.
/// </summary>
public enum WalkingPeopleStatus {
	idle,
	walk
}
