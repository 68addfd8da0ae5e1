// Stand-in for the Silverlight runtime (System.Windows.Threading and System.Windows.Browser): only
// what ChaoEvolutionDemo calls. The host is one thread, and its page is the console.
using System;

namespace System.Windows.Threading
{
	public class Dispatcher
	{
		// Everything here runs on the host's one thread, so the action runs there at once.
		public void BeginInvoke(Action action)
		{
			action();
		}
	}
}

namespace System.Windows.Browser
{
	public static class HtmlPage
	{
		public static HtmlWindow Window { get; } = new HtmlWindow();
	}

	public class HtmlWindow
	{
		// The page is the console: the script is written to standard output, not run.
		public object Eval(string code)
		{
			Console.WriteLine(code);
			return null;
		}
	}
}
