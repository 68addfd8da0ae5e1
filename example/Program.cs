// Plays the Silverlight plug-in's part on the console: it creates App, raises Startup, prints the
// page, then reads lines from standard input until it ends, and raises Exit. A line is a button's
// x:Name, which clicks it, or txtName=value, which types value into that TextBox.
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
			int equals = line.IndexOf('=');
			string name = equals < 0 ? line : line.Substring(0, equals);
			object element = app.RootVisual.FindName(name);
			if (equals >= 0 && element is TextBox box)
			{
				box.Text = line.Substring(equals + 1);
			}
			else if (equals < 0 && element is Button button)
			{
				if (!button.IsEnabled)
				{
					Console.WriteLine(name + " is disabled.");
					continue;
				}
				button.OnClick();
			}
			else
			{
				Console.WriteLine("There is no " + (equals < 0 ? "button" : "text box") + " named " + name + " on the page.");
				continue;
			}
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
		if (element is Button button) { return new[] { "[" + button.Name + "] " + button.Content + (button.IsEnabled ? "" : " (disabled)") }; }
		if (element is TextBlock block) { return new[] { block.Text }; }
		if (element is TextBox box) { return new[] { box.Name + "=" + box.Text }; }
		return Enumerable.Empty<string>();
	}
}
