using UnityEngine;

/// <summary>
/// The bus's health in percent; collisions, red lights and wrong-side travel take from it.
/// </summary>
public class BusHealth : MonoBehaviour {

	public static int bus_health = 100;
}
