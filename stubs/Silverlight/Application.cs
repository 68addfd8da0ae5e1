// Stand-in for the Silverlight runtime (System.Windows): only what ChaoEvolutionDemo, its generated
// markup code and the host in example/ call. It is not Silverlight and renders nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

	public class RoutedEventArgs : EventArgs
	{
	}

	public class StartupEventArgs : EventArgs
	{
	}

	public class ApplicationUnhandledExceptionEventArgs : EventArgs
	{
		public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
		{
			ExceptionObject = ex;
			Handled = handled;
		}

		public Exception ExceptionObject { get; set; }
		public bool Handled { get; set; }
	}

	public class Deployment
	{
		public static Deployment Current { get; } = new Deployment();
		public Dispatcher Dispatcher { get; } = new Dispatcher();
	}

	public class Application
	{
		public Application()
		{
			Current = this;
		}

		public static Application Current { get; private set; }
		public FrameworkElement RootVisual { get; set; }

		public event EventHandler<StartupEventArgs> Startup;
		public event EventHandler Exit;
		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		// The plug-in's part: the host raises Startup once the application is created, and Exit
		// when it closes.
		public void RaiseStartup()
		{
			Startup?.Invoke(this, new StartupEventArgs());
		}

		public void RaiseExit()
		{
			Exit?.Invoke(this, EventArgs.Empty);
		}

		// Returns whether a handler marked the exception handled.
		internal bool RaiseUnhandledException(Exception ex)
		{
			var args = new ApplicationUnhandledExceptionEventArgs(ex, false);
			UnhandledException?.Invoke(this, args);
			return args.Handled;
		}

		/// <summary>
		/// Builds the XAML file that "/Assembly;component/File.xaml" names, embedded in that
		/// assembly under its file name, onto the component.
		/// </summary>
		public static void LoadComponent(object component, Uri resourceLocator)
		{
			string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
			using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
			{
				Build(XDocument.Load(stream).Root, component, component as FrameworkElement);
			}
		}

		private static void Build(XElement element, object target, FrameworkElement nameScope)
		{
			foreach (XAttribute attribute in element.Attributes())
			{
				if (attribute.IsNamespaceDeclaration) { continue; }
				if (attribute.Name.Namespace == "http://schemas.microsoft.com/winfx/2006/xaml")
				{
					// x:Class belongs to the markup step; x:Name registers the element for FindName.
					if (attribute.Name.LocalName == "Name")
					{
						((FrameworkElement)target).Name = attribute.Value;
						nameScope.names[attribute.Value] = target;
					}
					continue;
				}
				PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
				property.SetValue(target, property.PropertyType.IsEnum
					? Enum.Parse(property.PropertyType, attribute.Value)
					: Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
			}
			foreach (XElement childElement in element.Elements())
			{
				// A property element such as Application.Resources holds no element to show.
				if (childElement.Name.LocalName.Contains('.')) { continue; }
				Type type = typeof(Application).Assembly.GetType("System.Windows.Controls." + childElement.Name.LocalName, true);
				var child = (FrameworkElement)Activator.CreateInstance(type);
				Build(childElement, child, nameScope);
				((FrameworkElement)target).AddChild(child);
			}
		}
	}

	public class FrameworkElement
	{
		internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

		public string Name { get; set; }
		public object DataContext { get; set; }

		public object FindName(string name)
		{
			object found;
			return names.TryGetValue(name, out found) ? found : null;
		}

		internal virtual void AddChild(FrameworkElement child)
		{
			throw new InvalidOperationException(GetType().Name + " holds no child elements.");
		}
	}
}
