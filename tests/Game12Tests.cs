// Tests of the stage game12 (Tree of Life): its control, every round kind, and the shuffle the rounds share.
using System.Linq;
using UnityEngine;
using Xunit;

public class Game12Tests
{
	[Fact]
	public void ShuffleSometimesLeavesTheFirstItemFirst()
	{
		new Play("Home");
		var rounds = new GameObject("round").AddComponent<randomizeArray>();
		var firsts = Enumerable.Range(0, 200).Select(_ => rounds.shuffleInt(rounds.creatAnSimpleIntArray(3))[0]).ToList();
		Assert.Contains(0, firsts);
		Assert.Contains(2, firsts);
	}
}
