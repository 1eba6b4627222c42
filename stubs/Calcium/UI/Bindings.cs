// Stands in for the Calcium Android data binding: a binding ties a view property to a property path of a data
// context (view model); XmlBindingApplicator reads the bindings a layout declares and applies them to its views.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using Calcium.ComponentModel;
using Calcium.MissingTypes.System.Windows.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Calcium.UI.Data
{
	public enum BindingMode { OneWay, TwoWay, OneTime, OneWayToSource }

	/// <summary>
	/// Target is the view's property (or "Click", which runs the ICommand found at Source);
	/// Source is a dotted property path from the data context; Converter names a static resource.
	/// </summary>
	public class BindingExpression
	{
		public string Target { get; set; }
		public string Source { get; set; }
		public BindingMode Mode { get; set; }
		public string Converter { get; set; }
		public object ConverterParameter { get; set; }
		/// <summary>The view event that signals a change of the target, for two-way bindings.</summary>
		public string ChangedEvent { get; set; }
	}

	/// <summary>A converter whose result arrives later (e.g. an image fetched for a URL).</summary>
	public interface IAsyncValueConverter
	{
		Task<object> ConvertAsync(object value, Type targetType, object parameter, CultureInfo culture);
		Task<object> ConvertBackAsync(object value, Type targetType, object parameter, CultureInfo culture);
	}

	/// <summary>Inflates a layout whose root view is of the type asked for, in the current context.</summary>
	public class ViewFactory
	{
		public T CreateView<T>(int layoutResourceId) where T : Android.Views.View
			=> (T)Android.Views.LayoutInflater.From(Dependency.Resolve<Android.Content.Context>()).Inflate(layoutResourceId, null);
	}

	/// <summary>A view that takes the item it shows as its data context.</summary>
	public interface IAttachDataContext : IAttachObject<object>
	{
	}

	public interface IStaticResourceRegistry
	{
		object this[string key] { get; set; }
		bool TryGetResource(string key, out object resource);
	}

	public class StaticResourceRegistry : IStaticResourceRegistry
	{
		readonly Dictionary<string, object> resources = new Dictionary<string, object>();

		public object this[string key]
		{
			get => resources[key];
			set => resources[key] = value;
		}

		public bool TryGetResource(string key, out object resource) => resources.TryGetValue(key, out resource);
	}

	/// <summary>Maps a layout's XML prefix to a namespace and the assembly holding it.</summary>
	public interface INamespaceAliasRegistry
	{
		void RegisterNamespaceAlias(string alias, string namespaceName, string assemblyName);
		bool TryResolveType(string alias, string typeName, out Type type);
	}

	public class NamespaceAliasRegistry : INamespaceAliasRegistry
	{
		readonly Dictionary<string, (string Namespace, string Assembly)> aliases = new Dictionary<string, (string, string)>();

		public void RegisterNamespaceAlias(string alias, string namespaceName, string assemblyName)
			=> aliases[alias] = (namespaceName, assemblyName);

		public bool TryResolveType(string alias, string typeName, out Type type)
		{
			type = null;
			if (!aliases.TryGetValue(alias, out var a))
				return false;
			type = System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(BindingExpression).Assembly).Assemblies.Select(x => x.GetType(a.Namespace + "." + typeName)).FirstOrDefault(t => t != null);
			return type != null;
		}
	}

	/// <summary>Applies single bindings; each returns the action that removes it.</summary>
	public class BindingApplicator
	{
		public Action ApplyBinding(BindingExpression expression, object view, object dataContext, IValueConverter converter = null)
		{
			if (converter == null && expression.Converter != null && Dependency.TryResolve(out IStaticResourceRegistry registry)
				&& registry.TryGetResource(expression.Converter, out var resource))
				converter = resource as IValueConverter;
			var binding = new Binding(expression, view, dataContext, converter);
			binding.Connect();
			return binding.Disconnect;
		}

		/// <summary>One view property following (and, two-way, feeding) one source path.</summary>
		sealed class Binding
		{
			readonly BindingExpression expression;
			readonly object view;
			readonly object dataContext;
			readonly IValueConverter converter;
			readonly string[] path;
			readonly List<(INotifyPropertyChanged Owner, PropertyChangedEventHandler Handler)> sourceHandlers = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();
			readonly List<Action> viewDetachers = new List<Action>();
			ICommand command;
			bool updating;

			internal Binding(BindingExpression expression, object view, object dataContext, IValueConverter converter)
			{
				this.expression = expression;
				this.view = view;
				this.dataContext = dataContext;
				this.converter = converter;
				path = string.IsNullOrEmpty(expression.Source) ? new string[0] : expression.Source.Split('.');
			}

			bool IsClick => expression.Target == "Click" || (expression.Target == "Command" && TargetProperty == null);
			PropertyInfo TargetProperty => view.GetType().GetProperty(expression.Target, BindingFlags.Public | BindingFlags.Instance);

			internal void Connect()
			{
				if (IsClick)
				{
					ObserveSource();
					UpdateCommand();
					if (!(view is IAttachObject<ICommand>))
						AttachViewEvent("Click", () => { if (command?.CanExecute(null) ?? false) command.Execute(null); });
					return;
				}
				if (expression.Mode == BindingMode.OneWayToSource)
				{
					AttachTargetChanged();
					UpdateSource();
					return;
				}
				if (expression.Mode != BindingMode.OneTime)
					ObserveSource();
				UpdateTarget();
				if (expression.Mode == BindingMode.TwoWay)
					AttachTargetChanged();
			}

			internal void Disconnect()
			{
				foreach (var (owner, handler) in sourceHandlers)
					owner.PropertyChanged -= handler;
				sourceHandlers.Clear();
				foreach (var detach in viewDetachers)
					detach();
				viewDetachers.Clear();
				collectionDetacher?.Invoke();
				collectionDetacher = null;
				SetCommand(null);
			}

			/// <summary>Listens to each object along the path, so a change anywhere on it updates the view.</summary>
			void ObserveSource()
			{
				foreach (var (owner, handler) in sourceHandlers)
					owner.PropertyChanged -= handler;
				sourceHandlers.Clear();
				object current = dataContext;
				for (int i = 0; i < path.Length && current != null; i++)
				{
					string name = path[i];
					if (current is INotifyPropertyChanged notifier)
					{
						PropertyChangedEventHandler handler = (sender, e) =>
						{
							if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != name)
								return;
							ObserveSource();
							if (IsClick) UpdateCommand(); else UpdateTarget();
						};
						notifier.PropertyChanged += handler;
						sourceHandlers.Add((notifier, handler));
					}
					current = GetProperty(current, name, out _);
				}
			}

			object ReadSource(out Type type)
			{
				object current = dataContext;
				type = dataContext?.GetType();
				foreach (var name in path)
				{
					if (current == null) return null;
					current = GetProperty(current, name, out type);
				}
				return current;
			}

			static object GetProperty(object owner, string name, out Type type)
			{
				var property = owner.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				type = property?.PropertyType;
				return property?.GetValue(owner);
			}

			void UpdateCommand() => SetCommand(ReadSource(out _) as ICommand);

			void SetCommand(ICommand newCommand)
			{
				if (view is IAttachObject<ICommand> attach && expression.Target == "Command")
				{
					if (newCommand == null) attach.DetachObject(); else attach.AttachObject(newCommand);
					command = newCommand;
					return;
				}
				if (command != null) command.CanExecuteChanged -= HandleCanExecuteChanged;
				command = newCommand;
				if (command != null) command.CanExecuteChanged += HandleCanExecuteChanged;
				HandleCanExecuteChanged(null, EventArgs.Empty);
			}

			void HandleCanExecuteChanged(object sender, EventArgs e)
			{
				var enabled = view.GetType().GetProperty("Enabled");
				if (command != null && enabled != null && enabled.CanWrite)
					enabled.SetValue(view, command.CanExecute(null));
			}

			/// <summary>A target with no property is set through its Set method (e.g. Adapter through SetAdapter, BackgroundColor
			/// through SetBackgroundColor).</summary>
			MethodInfo TargetSetter => view.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == "Set" + expression.Target && m.GetParameters().Length == 1);

			void UpdateTarget()
			{
				if (updating) return;
				var property = TargetProperty;
				var setter = property == null ? TargetSetter ?? throw new InvalidOperationException($"{view.GetType()} has no property {expression.Target}") : null;
				var targetType = property?.PropertyType ?? setter.GetParameters()[0].ParameterType;
				object value = ReadSource(out _);
				collectionDetacher?.Invoke();
				collectionDetacher = null;
				if (converter != null && ItemConvertedCollection.Applies(value, targetType))
					value = ItemConvertedCollection.Create((System.Collections.IEnumerable)value, targetType, item
						=> converter.Convert(item, null, expression.ConverterParameter, CultureInfo.CurrentCulture), out collectionDetacher);
				else
					value = converter != null ? converter.Convert(value, targetType, expression.ConverterParameter, CultureInfo.CurrentCulture)
						: ConvertValue(value, targetType);
				updating = true;
				try
				{
					if (setter != null)
						setter.Invoke(view, new[] { value });
					else if (!Equals(property.GetValue(view), value))
						property.SetValue(view, value);
				}
				finally
				{
					updating = false;
				}
			}

			Action collectionDetacher;

			void UpdateSource()
			{
				if (updating || path.Length == 0) return;
				object owner = dataContext;
				for (int i = 0; i < path.Length - 1 && owner != null; i++)
					owner = GetProperty(owner, path[i], out _);
				var property = owner?.GetType().GetProperty(path[^1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (property == null || !property.CanWrite) return;
				object value = TargetProperty.GetValue(view);
				try
				{
					value = converter != null ? converter.ConvertBack(value, property.PropertyType, expression.ConverterParameter, CultureInfo.CurrentCulture)
						: ConvertValue(value, property.PropertyType);
				}
				catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
				{
					return; // Text that isn't yet a valid value leaves the source as it is.
				}
				updating = true;
				try
				{
					property.SetValue(owner, value);
				}
				finally
				{
					updating = false;
				}
			}

			/// <summary>A view that notifies its own property changes is observed; else its change event.</summary>
			void AttachTargetChanged()
			{
				if (XmlBindingApplicator.TryGetViewBinder(view.GetType(), expression.Target, out var binder))
				{
					viewDetachers.Add(binder.Attach(view, value => UpdateSource()));
					return;
				}
				if (view is INotifyPropertyChanged notifier)
				{
					PropertyChangedEventHandler handler = (s, e) => { if (e.PropertyName == expression.Target) UpdateSource(); };
					notifier.PropertyChanged += handler;
					viewDetachers.Add(() => notifier.PropertyChanged -= handler);
					return;
				}
				string eventName = expression.ChangedEvent ?? (expression.Target == "Text" ? "AfterTextChanged"
					: expression.Target == "Checked" ? "CheckedChange" : expression.Target == "Progress" ? "ProgressChanged" : expression.Target + "Changed");
				// A view with no such event can't report changes, so the binding only feeds it.
				if (view.GetType().GetEvent(eventName) != null)
					AttachViewEvent(eventName, UpdateSource);
			}

			void AttachViewEvent(string eventName, Action action)
			{
				var eventInfo = view.GetType().GetEvent(eventName)
					?? throw new InvalidOperationException($"{view.GetType()} has no event {eventName}");
				var argsType = eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters()[1].ParameterType;
				var handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, new EventRelay(action),
					typeof(EventRelay).GetMethod(nameof(EventRelay.Handle)).MakeGenericMethod(argsType));
				eventInfo.AddEventHandler(view, handler);
				viewDetachers.Add(() => eventInfo.RemoveEventHandler(view, handler));
			}
		}

		/// <summary>
		/// A list bound to a list property of another item type, with a converter: the converter converts each item (e.g. commands
		/// to menu items), and the target list follows the source's changes.
		/// </summary>
		static class ItemConvertedCollection
		{
			internal static bool Applies(object value, Type targetType)
				=> value is System.Collections.IEnumerable && !(value is string) && !targetType.IsInstanceOfType(value)
					&& typeof(System.Collections.IList).IsAssignableFrom(targetType) && !targetType.IsAbstract && !targetType.IsInterface;

			internal static System.Collections.IList Create(System.Collections.IEnumerable source, Type targetType, Func<object, object> convert, out Action detach)
			{
				var target = (System.Collections.IList)Activator.CreateInstance(targetType);
				foreach (var item in source)
					target.Add(convert(item));
				detach = null;
				if (source is System.Collections.Specialized.INotifyCollectionChanged notifier)
				{
					System.Collections.Specialized.NotifyCollectionChangedEventHandler handler = (s, e) =>
					{
						if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add && e.NewStartingIndex >= 0)
							for (int i = 0; i < e.NewItems.Count; i++)
								target.Insert(e.NewStartingIndex + i, convert(e.NewItems[i]));
						else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove && e.OldStartingIndex >= 0)
							for (int i = 0; i < e.OldItems.Count; i++)
								target.RemoveAt(e.OldStartingIndex);
						else
						{
							target.Clear();
							foreach (var item in source)
								target.Add(convert(item));
						}
					};
					notifier.CollectionChanged += handler;
					detach = () => notifier.CollectionChanged -= handler;
				}
				return target;
			}
		}

		sealed class EventRelay
		{
			readonly Action action;
			public EventRelay(Action action) => this.action = action;
			public void Handle<TArgs>(object sender, TArgs e) => action();
		}

		/// <summary>
		/// Fits a source value to a view property: text for string properties, a bool to an
		/// enum's Visible/Gone (view visibility), and conversions between simple types.
		/// </summary>
		internal static object ConvertValue(object value, Type type)
		{
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			if (value == null)
				return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value))
				return value;
			if (target == typeof(string))
				return value.ToString();
			if (target.IsEnum && value is bool visible)
				return Enum.Parse(target, visible ? "Visible" : "Gone");
			if (target == typeof(bool) && value.GetType().IsEnum)
				return value.ToString() == "Visible";
			if (target.IsEnum)
				return value is string name ? Enum.Parse(target, name) : Enum.ToObject(target, value);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
				return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
			return value;
		}
	}

	/// <summary>
	/// Applies the bindings a layout declares. An element of the layout XML declares them in an
	/// attribute named Binding (any namespace) holding a JSON BindingExpression or an array of them,
	/// e.g. Binding="[{Target:'Text',Source:'Title'},{Target:'Click',Source:'SaveCommand'}]".
	/// The element's view is found by its android:id, else by its position under the root.
	/// An &lt;include&gt;d layout's bindings apply to its views too.
	/// </summary>
	public partial class XmlBindingApplicator
	{
		readonly List<Action> unbindActions = new List<Action>();
		readonly BindingApplicator applicator = new BindingApplicator();

		/// <summary>The data context is the property of the target with the given name.</summary>
		public void ApplyBindings(object target, string dataContextPropertyName, int layoutResourceId)
		{
			var dataContext = target.GetType().GetProperty(dataContextPropertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(target);
			ApplyBindings(target, dataContext, layoutResourceId);
		}

		public void ApplyBindings(object rootView, object dataContext, int layoutResourceId)
		{
			// An activity's layout root is the first child of its content frame.
			if (rootView is Android.App.Activity activity
				&& activity.FindViewById(Android.Views.Window.IdAndroidContent) is Android.Views.ViewGroup content && content.ChildCount > 0)
				rootView = content.GetChildAt(0);
			var resources = new Android.Content.Res.Resources();
			string file = Path.Combine(Android.App.HostSettings.ResourceFolder ?? string.Empty, "layout", resources.Lookup(layoutResourceId).name + ".xml");
			var root = XDocument.Load(file).Root;
			foreach (var element in root.DescendantsAndSelf())
			{
				if (element.Name.LocalName == "include")
					ApplyBindings(rootView, dataContext, resources.GetIdentifier(((string)element.Attribute("layout")).TrimStart('@'), null, null));
				var attribute = element.Attributes().FirstOrDefault(a => a.Name.LocalName == "Binding");
				if (attribute == null)
					continue;
				object view = FindView(rootView, root, element, resources);
				if (view == null)
					throw new InvalidOperationException($"No view for the bound element {element.Name.LocalName} of layout {file}");
				foreach (var expression in Parse(attribute.Value))
					unbindActions.Add(applicator.ApplyBinding(expression, view, dataContext));
			}
		}

		public void RemoveBindings()
		{
			foreach (var unbind in unbindActions)
				unbind();
			unbindActions.Clear();
		}

		internal static IEnumerable<BindingExpression> Parse(string text)
		{
			var token = JToken.Parse(text);
			return token is JArray array ? array.ToObject<List<BindingExpression>>() : new[] { token.ToObject<BindingExpression>() };
		}

		static object FindView(object rootView, XElement root, XElement element, Android.Content.Res.Resources resources)
		{
			var id = (string)element.Attributes().FirstOrDefault(a => a.Name.LocalName == "id");
			if (id != null && id.Contains('/'))
			{
				int viewId = resources.GetIdentifier(id.Substring(id.IndexOf('/') + 1), "id", null);
				var found = rootView.GetType().GetMethods().FirstOrDefault(m => m.Name == "FindViewById" && !m.IsGenericMethodDefinition && m.GetParameters().Length == 1)?.Invoke(rootView, new object[] { viewId });
				if (found != null)
					return found;
			}
			// By position: the root element is the root view (or the activity's content).
			var indices = element.AncestorsAndSelf().TakeWhile(e => e != root).Select(e => e.ElementsBeforeSelf().Count()).Reverse();
			object view = rootView;
			foreach (int index in indices)
			{
				var getChildAt = view?.GetType().GetMethod("GetChildAt", new[] { typeof(int) });
				view = getChildAt?.Invoke(view, new object[] { index });
			}
			return view;
		}
	}
}
