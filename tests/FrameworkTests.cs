/*
 * Checks the ClipUI base class through a probe subclass that records its hooks. AddComponent on a
 * loaded hierarchy must run PreInit, then visit the children depth first, skipping a subtree when
 * a child returns CONTINUE, then run OnInit. A component that is already present is returned as it
 * is and is initialised once, by its first frame at the latest.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

// The ClipUI framework (src/ClipUI): init order and get-or-add.
[Collection("Host")]
public class FrameworkTests
{
	/// <summary>
	/// Probe records each hook call in log in call order, and counts OnInit runs in inits, so tests
	/// can check both the order and any repetition.
	/// </summary>
	class Probe : ClipUI
	{
		public List<string> log = new List<string>();
		public int inits;

		protected override void PreInit()
		{
			log.Add("PreInit");
		}

		protected override ChildrenParseResult OnChildParse(Transform child, int index)
		{
			log.Add(child.name);
			// A child whose name begins with "Skip" returns CONTINUE, so in the first test SkipB
			// is logged but its child B1 is not; every other child gets the base result, which
			// lets A1 be visited.
			return child.name.StartsWith("Skip") ? ChildrenParseResult.CONTINUE : base.OnChildParse(child, index);
		}

		protected override void OnInit()
		{
			inits++;
			log.Add("OnInit");
		}
	}

	/// <summary>
	/// Builds a named object and parents each child to it without keeping the child's world
	/// position.
	/// </summary>
	static GameObject Node(string name, params GameObject[] children)
	{
		GameObject go = new GameObject(name);
		foreach (GameObject child in children)
		{
			child.transform.SetParent(go.transform, false);
		}
		return go;
	}

	static GameObject Load(System.Func<GameObject> build)
	{
		// The reset comes first so that objects and callbacks left by earlier tests do not reach
		// the new scene.
		Host.Reset();
		return Host.LoadScene(build);
	}

	[Fact]
	public void InitRunsPreInitThenEachChildThenOnInit()
	{
		GameObject root = Load(() => Node("Root", Node("A", Node("A1")), Node("SkipB", Node("B1"))));
		Probe probe = ClipUI.AddComponent<Probe>(root);
		// The expected list shows A before A1 (depth first), B1 missing because SkipB was skipped,
		// and OnInit after every child.
		Assert.Equal(new[] { "PreInit", "A", "A1", "SkipB", "OnInit" }, probe.log);
	}

	[Fact]
	public void AddComponentReturnsTheComponentThereAndInitsItOnce()
	{
		Probe there = null;
		GameObject root = Load(() =>
		{
			GameObject go = Node("Root");
			there = go.AddComponent<Probe>();
			return go;
		});
		Assert.Same(there, ClipUI.AddComponent<Probe>(root.transform));
		Assert.Same(there, ClipUI.AddComponent<Probe>(root));
		// Two frames give the component time to run its own init; after two AddComponent calls the
		// count must still be one.
		Host.RunFrames(2);
		Assert.Equal(1, there.inits);
	}

	[Fact]
	public void ComponentNothingInitsInitsItselfBeforeItsFirstUpdate()
	{
		Probe probe = null;
		Load(() =>
		{
			GameObject go = Node("Root");
			probe = go.AddComponent<Probe>();
			return go;
		});
		// Loading alone does not initialise a component that nothing initialised; the first frame
		// does.
		Assert.Equal(0, probe.inits);
		Host.RunFrames(1);
		Assert.Equal(1, probe.inits);
	}
}
