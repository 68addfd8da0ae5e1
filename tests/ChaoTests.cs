/*
 * Checks Chao's rules directly, without the page: the status sentence built from the two leanings,
 * stat bars rolling into levels, the level-99 cap, smaller leans for adults and drives, and
 * leanings outside -1 to 1. Each test builds its own Chao, calls GiveAnimal or Evolve, and asserts
 * on its properties.
 */
using ChaoEvolutionDemo;
using Xunit;

// The rules that the page's jobs rest on.
public class ChaoTests
{
	/// <summary>
	/// The rows pin the edges: a leaning of magnitude 0.5 already picks a type, while 0.4 and -0.4
	/// stay Normal.
	/// </summary>
	[Theory]
	[InlineData(0.4, -0.4, "Normal")]
	[InlineData(-0.5, 0.5, "Swim")]
	[InlineData(0.5, 0.4, "Fly")]
	[InlineData(0.3, -0.6, "Run")]
	[InlineData(0.6, 0.6, "Power")]
	public void ChildPredictsFirstEvolutionFromLeanings(decimal swimFly, decimal runPower, string type)
	{
		var chao = new Chao { SwimFly = swimFly, RunPower = runPower };

		Assert.Equal("This chao is currently a child. If you do not give it any additional animals or Chaos Drives, then it will evolve into a "
			+ type + " type. The chao has reincarnated 0 times.", chao.CurrentStatus);
	}

	[Theory]
	[InlineData(0, 0, "completely balanced as a pure Normal type.")]
	[InlineData(0.3, -0.2, "fairly balanced as a Normal type, but not completely. It will show a slight transformation.")]
	[InlineData(-1, 0, "a pure Swim type.")]
	[InlineData(1, -1, "a pure hybrid Fly+Run type.")]
	[InlineData(0.2, 0.5, "mostly leaning towards the Power type, but not completely.")]
	[InlineData(-0.6, 0.9, "mostly leaning towards the hybrid Swim+Power type, but not completely.")]
	public void AdultWordsItsSecondEvolution(decimal swimFly, decimal runPower, string wording)
	{
		var chao = new Chao();
		chao.Evolve();
		chao.SwimFly = swimFly;
		chao.RunPower = runPower;

		Assert.Equal("This chao is currently an adult Normal type. For its second evolution, it is " + wording
			+ " The chao has reincarnated 0 times.", chao.CurrentStatus);
	}

	[Fact]
	public void FullBarRollsIntoLevelCarryingTheRest()
	{
		// From 90, one penguin is expected to cross a full bar once, giving level 1 with 26
		// carried over; points are checked only as a range, not one number.
		var chao = new Chao { SwimBar = 90 };

		chao.GiveAnimal(Animal.Sa1YellowPenguin);

		Assert.Equal(1, chao.SwimLevel);
		Assert.Equal(26, chao.SwimBar);
		Assert.InRange(chao.SwimPoints, 11, 15);
	}

	[Fact]
	public void BarIsHeldAt99AtLevel99()
	{
		var chao = new Chao();
		// Each pass sets the bar to 99 so that one seal crosses it and raises the level by one, so
		// 99 passes reach level 99 before the last seal tests the cap.
		for (int level = 0; level < 99; level++)
		{
			chao.SwimBar = 99;
			chao.GiveAnimal(Animal.Sa1YellowSeal);
		}
		chao.SwimBar = 99;

		chao.GiveAnimal(Animal.Sa1YellowSeal);

		Assert.Equal(99, chao.SwimLevel);
		Assert.Equal(99, chao.SwimBar);
	}

	[Fact]
	public void AdultsAndDrivesLeanHalfAsFar()
	{
		var chao = new Chao();
		chao.GiveAnimal(Animal.Sa2YellowDrive);
		Assert.Equal(-0.05M, chao.SwimFly);

		chao.Evolve();
		chao.GiveAnimal(Animal.Sa1YellowSeal);
		Assert.Equal(-0.05M, chao.SwimFly);
		chao.GiveAnimal(Animal.Sa2YellowDrive);
		// After Evolve the drive's step is -0.025, half of the child's -0.05 at the first assert.
		Assert.Equal(-0.075M, chao.SwimFly);
	}

	[Fact]
	public void LeaningsIgnoreValuesOutsideMinusOneToOne()
	{
		var chao = new Chao { SwimFly = 0.95M, RunPower = -1 };

		// The parrot's lean would carry SwimFly past 1, and the expected 0.95 means the value is
		// dropped rather than clamped; setting -1.5 directly likewise leaves RunPower at -1.
		chao.GiveAnimal(Animal.Sa1PurpleParrot);
		chao.RunPower = -1.5M;

		Assert.Equal(0.95M, chao.SwimFly);
		Assert.Equal(-1M, chao.RunPower);
	}
}
