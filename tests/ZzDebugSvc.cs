using StandIn;
using UnityEngine;
using Xunit;
[Collection("Host")]
public class ZzDebugSvc
{
	[Fact]
	public void Dbg()
	{
		for (int n = 1; n <= 8; n++)
		{
			Play.Start();
			Play.EnterLevel(n);
			System.Console.Error.WriteLine("LEVELHINT " + n + " " + (HintUI.activeHintData == null ? "none" : HintUI.activeHintData.hintId.ToString()) + " shown=" + Play.Shown("TopMenu/HintButton") + " errors=" + Host.Errors.Count);
		}
	}
}
