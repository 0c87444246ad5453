/// <summary>
/// The light the bus last saw in a stop zone; the first member is the default, so a bus that has
/// seen no light does not count as on red.
/// </summary>
public enum OnSignal {
	OnGreen,
	OnRed,
	OnYellow
}
