// Stand-in for the Silverlight runtime (System.Windows and System.Windows.Data): only what
// ChaoEvolutionDemo, its generated markup code and the host in example/ call. It is not
// Silverlight and renders nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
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
				if (attribute.Value.StartsWith("{Binding "))
				{
					// {Binding Path} or {Binding Path, Mode=TwoWay}
					string[] parts = attribute.Value.Substring("{Binding ".Length).TrimEnd('}').Split(',');
					var binding = new Binding(parts[0].Trim());
					foreach (string[] setting in parts.Skip(1).Select(part => part.Split('=')))
					{
						if (setting[0].Trim() == "Mode") { binding.Mode = Enum.Parse<BindingMode>(setting[1].Trim()); }
					}
					((FrameworkElement)target).bindings[property.Name] = binding;
					continue;
				}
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
				child.Parent = (FrameworkElement)target;
				child.Parent.AddChild(child);
			}
		}
	}

	public class FrameworkElement
	{
		internal readonly Dictionary<string, object> names = new Dictionary<string, object>();
		// Each bound property of this element, by name, and the binding that sets it.
		internal readonly Dictionary<string, Binding> bindings = new Dictionary<string, Binding>();
		private object dataContext;
		private INotifyPropertyChanged source;
		private bool updatingTarget;

		public string Name { get; set; }
		public FrameworkElement Parent { get; internal set; }

		/// <summary>
		/// Inherited from the parents unless set here; setting it sets this element's bound
		/// properties, and those of the children that inherit it, from the new one.
		/// </summary>
		public object DataContext
		{
			get { return dataContext ?? Parent?.DataContext; }
			set
			{
				dataContext = value;
				OnDataContextChanged();
			}
		}

		public object FindName(string name)
		{
			object found;
			return names.TryGetValue(name, out found) ? found : null;
		}

		internal virtual IEnumerable<FrameworkElement> LogicalChildren
		{
			get { return Enumerable.Empty<FrameworkElement>(); }
		}

		internal virtual void AddChild(FrameworkElement child)
		{
			throw new InvalidOperationException(GetType().Name + " holds no child elements.");
		}

		// A property that a TwoWay binding reads back, such as TextBox.Text, calls this when it is
		// set. A value that does not convert to the source property's type is dropped, as a
		// Silverlight binding does without ValidatesOnExceptions.
		protected void UpdateSource(string propertyName, object value)
		{
			Binding binding;
			object context = DataContext;
			if (updatingTarget || context == null || !bindings.TryGetValue(propertyName, out binding) || binding.Mode != BindingMode.TwoWay) { return; }
			PropertyInfo sourceProperty = context.GetType().GetProperty(binding.Path);
			object converted;
			try
			{
				converted = Convert.ChangeType(value, sourceProperty.PropertyType, CultureInfo.InvariantCulture);
			}
			catch (Exception ex) when (ex is FormatException || ex is OverflowException)
			{
				return;
			}
			sourceProperty.SetValue(context, converted);
		}

		private void OnDataContextChanged()
		{
			if (bindings.Count > 0)
			{
				if (source != null) { source.PropertyChanged -= OnSourcePropertyChanged; }
				source = DataContext as INotifyPropertyChanged;
				if (source != null) { source.PropertyChanged += OnSourcePropertyChanged; }
				foreach (string propertyName in bindings.Keys) { UpdateTarget(propertyName); }
			}
			foreach (FrameworkElement child in LogicalChildren.Where(child => child.dataContext == null))
			{
				child.OnDataContextChanged();
			}
		}

		private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			foreach (KeyValuePair<string, Binding> pair in bindings.Where(pair => pair.Value.Path == e.PropertyName))
			{
				UpdateTarget(pair.Key);
			}
		}

		private void UpdateTarget(string propertyName)
		{
			object context = DataContext;
			if (context == null) { return; }
			object value = context.GetType().GetProperty(bindings[propertyName].Path).GetValue(context);
			PropertyInfo property = GetType().GetProperty(propertyName);
			updatingTarget = true;
			property.SetValue(this, property.PropertyType == typeof(string) ? Convert.ToString(value, CultureInfo.InvariantCulture) : value);
			updatingTarget = false;
		}
	}
}

namespace System.Windows.Data
{
	public enum BindingMode
	{
		OneWay,
		TwoWay,
	}

	public class Binding
	{
		public Binding(string path)
		{
			Path = path;
		}

		public string Path { get; set; }
		public BindingMode Mode { get; set; }
	}
}
