// What every test shares: one test at a time (the game keeps its state in statics), a fresh
// stand-in with the example's scene builders, and a quiet log.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Scene {

	protected Scene () {
		Console.SetOut (TextWriter.Null);
		Scenes.Register ();
		Host.Reset ();
	}

	protected static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	protected static T Find<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}
}
