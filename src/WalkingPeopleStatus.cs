public enum WalkingPeopleStatus {
	walk,
	idle
}
