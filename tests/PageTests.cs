/*
 * Runs the page's jobs through App and MainPage as the console host does. The constructor raises
 * Startup, and xUnit creates a new instance for each test, so each test starts on a fresh page
 * whose DataContext is the Chao. Helpers click buttons and type into text boxes found by x:Name,
 * and the asserts then read the Chao, the status TextBlock or a button's IsEnabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using ChaoEvolutionDemo;
using Xunit;

// The jobs, through App and MainPage as the plug-in joins them.
public class PageTests
{
	private readonly App app = new App();
	private readonly MainPage page;

	public PageTests()
	{
		app.RaiseStartup();
		page = (MainPage)app.RootVisual;
	}

	/// <summary>
	/// Read from DataContext on each use rather than cached, so the asserts see whatever object the
	/// page holds after the clicks.
	/// </summary>
	private Chao Chao => (Chao)page.DataContext;

	/// <summary>
	/// OnClick does not check IsEnabled, so unlike the console host this clicks a disabled button
	/// too.
	/// </summary>
	private void Click(string name, int times = 1)
	{
		for (int i = 0; i < times; i++) { ((Button)page.FindName(name)).OnClick(); }
	}

	/// <summary>
	/// Goes through the TextBox.Text setter, so a TwoWay-bound value reaches the Chao only if it
	/// converts to the source property's type.
	/// </summary>
	private void Type(string name, string text)
	{
		((TextBox)page.FindName(name)).Text = text;
	}

	/// <summary>
	/// Single throws unless the page's top StackPanel holds exactly one TextBlock among its direct
	/// children.
	/// </summary>
	private string StatusText => ((StackPanel)page.Content).Children.OfType<TextBlock>().Single().Text;

	private bool IsEnabled(string name) => ((Button)page.FindName(name)).IsEnabled;

	[Fact]
	public void StartupShowsMainPageWithNewChild()
	{
		Assert.IsType<MainPage>(app.RootVisual);
		Assert.False(Chao.IsAdult);
	}

	[Fact]
	public void FeedingTwoSealsLeansAndFillsBars()
	{
		Click("btnYellow1Seal", 2);

		Assert.Equal(-0.2M, Chao.SwimFly);
		Assert.Equal(80, Chao.SwimBar);
		Assert.Equal(0, Chao.FlyBar);
		Assert.Equal(16, Chao.PowerBar);
		Assert.Equal(2, Chao.TotalAnimals);
	}

	[Fact]
	public void EvolveAfterFivePenguinsGivesSwimAdult()
	{
		Click("btnYellow1Penguin", 5);
		Click("btnEvolve");

		Assert.True(Chao.IsAdult);
		Assert.Equal(StatType.Swim, Chao.FirstEvolution);
		Assert.Equal('D', Chao.SwimGrade);
		Assert.Equal(0M, Chao.SwimFly);
		Assert.Equal(0M, Chao.RunPower);
	}

	[Fact]
	public void ReincarnateStartsNextLife()
	{
		Click("btnYellow1Penguin", 5);
		Click("btnEvolve");
		int swimPoints = Chao.SwimPoints;

		Click("btnReincarnate");

		Assert.False(Chao.IsAdult);
		Assert.Equal(1, Chao.TotalLives);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Chao.SwimLevel, Chao.FlyLevel, Chao.RunLevel, Chao.PowerLevel });
		// Integer division: a tenth of the swim points, rounded down, carries into the next life.
		Assert.Equal(swimPoints / 10, Chao.SwimPoints);
		Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Chao.SwimBar, Chao.FlyBar, Chao.RunBar, Chao.PowerBar });
	}

	[Fact]
	public void ResetGivesNewChild()
	{
		Click("btnYellow1Penguin", 5);
		Click("btnEvolve");
		Click("btnReincarnate");

		Click("btnReset");

		Assert.False(Chao.IsAdult);
		Assert.Equal(0, Chao.TotalLives);
		Assert.Equal(0, Chao.SwimLevel);
		Assert.Equal(0, Chao.SwimPoints);
		Assert.Equal(new[] { 'E', 'E', 'E', 'E' }, new[] { Chao.SwimGrade, Chao.FlyGrade, Chao.RunGrade, Chao.PowerGrade });
	}

	[Fact]
	public void ClickHandlerExceptionIsReportedToPage()
	{
		((Button)page.FindName("btnReset")).Click += (sender, e) => throw new InvalidOperationException("a \"quoted\" fault");
		TextWriter console = Console.Out;
		var output = new StringWriter();
		// Console output is captured to check what the page writes for the error, and the finally
		// restores it even if the click throws.
		Console.SetOut(output);
		try
		{
			Click("btnReset");
		}
		finally
		{
			Console.SetOut(console);
		}

		// The message's double quotes are expected as single quotes, so they cannot close the
		// script's string early.
		Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'quoted' fault", output.ToString());
	}

	[Fact]
	public void PageShowsStatusAsItChanges()
	{
		Click("btnYellow1Seal", 2);
		Assert.Equal("This chao is currently a child. If you do not give it any additional animals or Chaos Drives, then it will evolve into a Normal type. The chao has reincarnated 0 times.", StatusText);

		Click("btnEvolve");
		Assert.Equal("This chao is currently an adult Normal type. For its second evolution, it is completely balanced as a pure Normal type. The chao has reincarnated 0 times.", StatusText);
	}

	[Fact]
	public void TypedValuesReachTheChaoWhenTheyConvert()
	{
		Type("txtSwimFly", "0.5");
		Assert.Contains("evolve into a Fly type.", StatusText);

		// "2" converts but lies outside -1 to 1, and an empty string fails to convert; neither
		// changes SwimFly from 0.5.
		Type("txtSwimFly", "2");
		Type("txtSwimFly", "");
		Assert.Equal(0.5M, Chao.SwimFly);

		Type("txtSwimBar", "50");
		Assert.Equal(50, Chao.SwimBar);
	}

	[Fact]
	public void EvolveIsEnabledForChildAndReincarnateForAdult()
	{
		Assert.True(IsEnabled("btnEvolve"));
		Assert.False(IsEnabled("btnReincarnate"));

		// Evolve flips both buttons, so which button is enabled follows whether the Chao is an
		// adult.
		Click("btnEvolve");

		Assert.False(IsEnabled("btnEvolve"));
		Assert.True(IsEnabled("btnReincarnate"));
	}
}
