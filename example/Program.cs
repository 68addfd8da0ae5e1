// Plays the Silverlight plug-in's part on the console: it creates App, raises Startup, prints the
// page, then clicks the page's buttons by name, one a line from standard input, and raises Exit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ChaoEvolutionDemo;

public static class Program
{
	public static void Main()
	{
		var app = new App();
		app.RaiseStartup();
		Print(app.RootVisual);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var button = app.RootVisual.FindName(line) as Button;
			if (button == null)
			{
				Console.WriteLine("There is no button named " + line + " on the page.");
				continue;
			}
			button.OnClick();
			Print(app.RootVisual);
		}
		app.RaiseExit();
	}

	private static void Print(FrameworkElement page)
	{
		foreach (string text in Lines(page)) { Console.WriteLine(text); }
		Console.WriteLine();
	}

	// One line for each element that shows something, in the XAML's order; the children of a
	// horizontal StackPanel share one line.
	private static IEnumerable<string> Lines(FrameworkElement element)
	{
		if (element is UserControl control) { return Lines(control.Content); }
		if (element is StackPanel panel)
		{
			return panel.Orientation == Orientation.Horizontal
				? new[] { string.Join("  ", panel.Children.SelectMany(Lines)) }
				: panel.Children.SelectMany(Lines);
		}
		if (element is Button button) { return new[] { "[" + button.Name + "] " + button.Content }; }
		return Enumerable.Empty<string>();
	}
}
