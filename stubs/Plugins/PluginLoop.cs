// Not an SDK class: the link of the SDK stand-ins to the engine stand-in's frame loop
// (UnityEngine.Engine.FrameTick, once a frame after the coroutines). Later(action) runs an SDK
// callback on the next frame (callable from any thread); EachFrame(tick) runs a tick every frame
// (LeanTween). An exception in one callback is reported as the engine does and the others still run.
// Engine.Reset (tests) clears the queue and runs what each stand-in gave OnReset to clear its own state.
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class PluginLoop
{
	static readonly object gate = new object();
	static List<Action> later = new List<Action>();
	static readonly List<Action> ticks = new List<Action>();
	static bool hooked;

	static readonly List<Action> resets = new List<Action>();

	/// <summary>Runs clear() on Engine.Reset.</summary>
	internal static void OnReset(Action clear)
	{
		Hook();
		resets.Add(clear);
	}

	static void Hook()
	{
		lock (gate) {
			if (hooked) return;
			hooked = true;
		}
		Engine.FrameTick += Tick;
		Engine.Resetting += () => {
			lock (gate) later = new List<Action>();
			foreach (Action r in resets.ToArray()) Run(r);
		};
	}

	internal static void Later(Action action)
	{
		Hook();
		lock (gate) later.Add(action);
	}

	internal static void EachFrame(Action tick)
	{
		Hook();
		ticks.Add(tick);
	}

	static void Tick()
	{
		List<Action> now;
		lock (gate) {
			now = later;
			later = new List<Action>();
		}
		foreach (Action a in now) Run(a);
		foreach (Action t in ticks.ToArray()) Run(t);
	}

	internal static void Run(Action a)
	{
		try {
			a();
		} catch (Exception e) {
			Engine.Exceptions.Add(e);
			Debug.LogException(e);
		}
	}
}
