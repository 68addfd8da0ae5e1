// Stand-in for the Silverlight runtime (System.Windows.Controls): only what ChaoEvolutionDemo, its
// generated markup code and the host in example/ call. It is not Silverlight and renders nothing.
using System;
using System.Collections.Generic;

namespace System.Windows.Controls
{
	public enum Orientation
	{
		Vertical,
		Horizontal,
	}

	public class UserControl : FrameworkElement
	{
		public FrameworkElement Content { get; set; }

		internal override IEnumerable<FrameworkElement> LogicalChildren
		{
			get { return new[] { Content }; }
		}

		internal override void AddChild(FrameworkElement child)
		{
			Content = child;
		}
	}

	public class StackPanel : FrameworkElement
	{
		public Orientation Orientation { get; set; }
		public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();

		internal override IEnumerable<FrameworkElement> LogicalChildren
		{
			get { return Children; }
		}

		internal override void AddChild(FrameworkElement child)
		{
			Children.Add(child);
		}
	}

	public class Button : FrameworkElement
	{
		public object Content { get; set; }
		public bool IsEnabled { get; set; } = true;

		public event RoutedEventHandler Click;

		/// <summary>
		/// The host's click. As in Silverlight, an exception from a handler is raised as the
		/// Application's UnhandledException, and goes on to the caller unless a handler marks it
		/// handled.
		/// </summary>
		public void OnClick()
		{
			try
			{
				Click?.Invoke(this, new RoutedEventArgs());
			}
			catch (Exception ex)
			{
				if (!Application.Current.RaiseUnhandledException(ex)) { throw; }
			}
		}
	}

	public class TextBlock : FrameworkElement
	{
		public string Text { get; set; }
	}

	public class TextBox : FrameworkElement
	{
		private string text;

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				UpdateSource("Text", value);
			}
		}
	}
}
