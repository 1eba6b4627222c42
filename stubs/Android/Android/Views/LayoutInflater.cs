// Stand-in for Android.Views.LayoutInflater: builds the view tree from the app's Resources/layout/NAME.xml, creating each
// element by its class name (Android widgets and the app's own controls) through its (Context, IAttributeSet) constructor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

		public LayoutInflater(Context context) { Context = context; }
		public Context Context { get; }
		public static LayoutInflater From(Context context) => new LayoutInflater(context);
		public static LayoutInflater FromContext(Context context) => From(context);
		public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext);

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var element = LoadLayout(resource);
			if (element.Name.LocalName == "merge")
			{
				if (root == null) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				InflateChildren(element, root);
				return root;
			}
			var view = CreateView(element, root);
			InflateChildren(element, view as ViewGroup);
			var lp = root?.GenerateLayoutParams(new XmlAttributeSet(element));
			if (lp != null) ApplyLayoutParams(element, lp);
			if (root != null && attachToRoot) { root.AddView(view, lp ?? view.LayoutParameters); view.OnFinishInflate(); return root; }
			if (lp != null) view.LayoutParameters = lp;
			view.OnFinishInflate();
			return view;
		}

		XElement LoadLayout(int resource)
		{
			var name = Context?.Resources?.GetResourceEntryName(resource) ?? throw new InflateException($"Resource ID #0x{resource:x} has no layout");
			var path = Path.Combine(Android.App.HostSettings.ResourceFolder ?? "", "layout", name + ".xml");
			if (!File.Exists(path)) throw new InflateException($"Layout file not found: {path}");
			return XDocument.Load(path).Root;
		}

		void InflateChildren(XElement parent, ViewGroup group)
		{
			foreach (var e in parent.Elements())
			{
				var tag = e.Name.LocalName;
				if (tag == "requestFocus") { group?.RequestFocus(); continue; }
				if (group == null) throw new InflateException($"<{tag}> inside a view that is not a ViewGroup");
				// Of the include tag's own attributes, only android:id and visibility are copied,
				// to the last child added. Android also applies the include's layout width, height
				// and other layout attributes to the included view.
				if (tag == "include")
				{
					var layout = (string)e.Attribute("layout");
					var id = ResolveReference(layout);
					int count = group.ChildCount;
					Inflate(id, group, true);
					if (group.ChildCount > count)
					{
						var added = group.GetChildAt(group.ChildCount - 1);
						var idAttr = (string)e.Attribute(A + "id");
						if (idAttr != null) added.Id = ResolveReference(idAttr);
						if ((string)e.Attribute(A + "visibility") is string vis) added.Visibility = ParseVisibility(vis);
					}
					continue;
				}
				var view = CreateView(e, group);
				InflateChildren(e, view as ViewGroup);
				var lp = group.GenerateLayoutParams(new XmlAttributeSet(e));
				ApplyLayoutParams(e, lp);
				// The view is added to its parent before OnFinishInflate runs, whereas Android
				// calls OnFinishInflate first and adds the view afterwards.
				group.AddView(view, lp);
				view.OnFinishInflate();
			}
		}

		View CreateView(XElement e, ViewGroup parent)
		{
			var name = e.Name.LocalName == "view" ? (string)e.Attribute("class") : e.Name.LocalName;
			var type = FindViewType(name) ?? throw new InflateException($"Binary XML: Error inflating class {name}");
			var attrs = new XmlAttributeSet(e);
			View view;
			try
			{
				var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
				// Android requires the (Context, IAttributeSet) constructor. This stub falls back
				// to a (Context) one, which then gets none of the element's attributes except
				// those ApplyAttributes sets.
				view = ctor != null ? (View)ctor.Invoke(new object[] { Context, attrs })
					: (View)Activator.CreateInstance(type, Context);
			}
			catch (TargetInvocationException ex) { throw new InflateException($"Binary XML: Error inflating class {name}", ex.InnerException); }
			ApplyAttributes(view, e);
			return view;
		}

		/// <summary>Finds the view class an element names: a plain name is looked up in Android.Widget, Android.Views and Android.Webkit;
		/// a dotted name is matched (case aside) against the full names of loaded types, then by its last part.</summary>
		public static Type FindViewType(string name)
		{
			lock (types)
			{
				if (types.TryGetValue(name, out var t)) return t;
				var all = System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(View).Assembly).Assemblies.Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException x) { return x.Types.Where(y => y != null); } })
					.Where(y => typeof(View).IsAssignableFrom(y) && !y.IsAbstract).ToList();
				var candidates = name.Contains('.') ? new[] { name } : new[] { "Android.Widget." + name, "Android.Views." + name, "Android.Webkit." + name };
				t = candidates.Select(c => all.FirstOrDefault(y => string.Equals(y.FullName, c, StringComparison.OrdinalIgnoreCase))).FirstOrDefault(y => y != null);
				var last = name.Substring(name.LastIndexOf('.') + 1);
				t ??= all.FirstOrDefault(y => string.Equals(y.Name, last, StringComparison.OrdinalIgnoreCase));
				if (t != null) types[name] = t;
				return t;
			}
		}

		/// <summary>"@+id/x", "@id/x", "@string/x", "@android:id/x" ... to its number (0 when unknown).</summary>
		int ResolveReference(string value)
		{
			if (string.IsNullOrEmpty(value) || value[0] != '@' && value[0] != '?') return 0;
			var v = value.Substring(1).TrimStart('+');
			var slash = v.IndexOf('/');
			if (slash < 0) return 0;
			var type = v.Substring(0, slash); var name = v.Substring(slash + 1);
			// Only content, text1 and list are known among android: references; any other gives 0,
			// where Android resolves every framework resource.
			if (type.StartsWith("android:")) return name == "content" ? Window.IdAndroidContent : name == "text1" ? 16908308 : name == "list" ? 16908298 : 0;
			return Context.Resources.GetIdentifier(name, type, null);
		}

		string ResolveText(string value)
		{
			if (value == null || !value.StartsWith("@")) return value;
			var id = ResolveReference(value);
			return id == 0 ? value : Context.Resources.GetString(id);
		}

		static ViewStates ParseVisibility(string v) => v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;

		/// <summary>Gives the view what its element sets: id, tag, visibility, enabled, focus and click flags, text, hint, single line, IME action, checked, orientation, padding.</summary>
		void ApplyAttributes(View view, XElement e)
		{
			// Android views read their own attributes in their constructors. Here the inflater
			// sets this fixed list afterwards, overwriting what a constructor chose, and any other
			// attribute, such as textSize, counts only if the constructor reads it.
			foreach (var a in e.Attributes().Where(x => x.Name.Namespace == A))
			{
				var v = a.Value;
				switch (a.Name.LocalName)
				{
					case "id": view.Id = ResolveReference(v); break;
					case "tag": view.Tag = new Java.Lang.String(ResolveText(v)); break;
					case "visibility": view.Visibility = ParseVisibility(v); break;
					case "enabled": view.Enabled = v == "true"; break;
					case "focusable": view.Focusable = v == "true"; break;
					case "focusableInTouchMode": view.FocusableInTouchMode = v == "true"; break;
					case "clickable": view.Clickable = v == "true"; break;
					case "longClickable": view.LongClickable = v == "true"; break;
					case "contentDescription": view.ContentDescription = ResolveText(v); break;
					case "alpha": view.Alpha = float.Parse(v, CultureInfo.InvariantCulture); break;
					case "padding": { int p = Dimension(v); view.SetPadding(p, p, p, p); break; }
					case "text": if (view is Android.Widget.TextView tv) tv.Text = ResolveText(v); break;
					case "hint": if (view is Android.Widget.TextView th) th.Hint = ResolveText(v); break;
					case "singleLine": if (view is Android.Widget.TextView ts) ts.SetSingleLine(v == "true"); break;
					case "imeOptions": if (view is Android.Widget.TextView ti && Enum.TryParse(v.Replace("action", ""), true, out InputMethods.ImeAction ime)) ti.ImeOptions = ime; break;
					case "checked": if (view is Android.Widget.ICheckable c) c.Checked = v == "true"; break;
					case "orientation": if (view is Android.Widget.LinearLayout ll) ll.Orientation = v == "vertical" ? Android.Widget.Orientation.Vertical : Android.Widget.Orientation.Horizontal; break;
					case "background": if (v.StartsWith("#")) view.SetBackgroundColor(Android.Graphics.Color.ParseColor(v)); else view.SetBackgroundResource(ResolveReference(v)); break;
				}
			}
		}

		void ApplyLayoutParams(XElement e, ViewGroup.LayoutParams lp)
		{
			foreach (var a in e.Attributes().Where(x => x.Name.Namespace == A && x.Name.LocalName.StartsWith("layout_")))
			{
				var v = a.Value;
				switch (a.Name.LocalName)
				{
					case "layout_width": lp.Width = Size(v); break;
					case "layout_height": lp.Height = Size(v); break;
					case "layout_margin": if (lp is ViewGroup.MarginLayoutParams m) { int d = Dimension(v); m.SetMargins(d, d, d, d); } break;
					case "layout_marginLeft": case "layout_marginStart": if (lp is ViewGroup.MarginLayoutParams ml) ml.LeftMargin = Dimension(v); break;
					case "layout_marginTop": if (lp is ViewGroup.MarginLayoutParams mt) mt.TopMargin = Dimension(v); break;
					case "layout_marginRight": case "layout_marginEnd": if (lp is ViewGroup.MarginLayoutParams mr) mr.RightMargin = Dimension(v); break;
					case "layout_marginBottom": if (lp is ViewGroup.MarginLayoutParams mb) mb.BottomMargin = Dimension(v); break;
					case "layout_weight": if (lp is Android.Widget.LinearLayout.LayoutParams lw) lw.Weight = float.Parse(v, CultureInfo.InvariantCulture); break;
					case "layout_gravity":
						var g = v.Split('|').Select(x => Enum.TryParse(x.Replace("_", ""), true, out GravityFlags f) ? f : 0).Aggregate((GravityFlags)0, (x, y) => x | y);
						if (lp is Android.Widget.FrameLayout.LayoutParams fg) fg.Gravity = g; else if (lp is Android.Widget.LinearLayout.LayoutParams lg) lg.Gravity = g;
						break;
					default:
						// a RelativeLayout rule: layout_alignParentBottom="true", layout_below="@id/x" ...
						if (lp is Android.Widget.RelativeLayout.LayoutParams rl && Enum.TryParse(a.Name.LocalName.Substring(7).Replace("to", "").Replace("Of", "Of"), true, out Android.Widget.LayoutRules rule))
						{
							if (v == "true") rl.AddRule(rule); else if (v != "false") rl.AddRule(rule, ResolveReference(v));
						}
						break;
				}
			}
		}

		int Size(string v) => v == "match_parent" || v == "fill_parent" ? ViewGroup.LayoutParams.MatchParent : v == "wrap_content" ? ViewGroup.LayoutParams.WrapContent : Dimension(v);

		int Dimension(string v)
		{
			if (v.StartsWith("@")) { var id = ResolveReference(v); return id == 0 ? 0 : (int)Context.Resources.GetDimension(id); }
			var n = new string(v.TakeWhile(ch => char.IsDigit(ch) || ch == '.' || ch == '-').ToArray());
			float f = n.Length == 0 ? 0 : float.Parse(n, CultureInfo.InvariantCulture);
			var density = Context?.Resources?.DisplayMetrics?.Density ?? 1f;
			// Every unit but px is multiplied by Density, so with Density 2, "12sp", "12pt" and
			// "12mm" all give 24, where Android scales sp by the font scale and pt, in and mm by
			// the screen's dpi.
			return (int)(v.EndsWith("px") ? f : f * density);
		}
	}

	public class InflateException : Exception
	{
		public InflateException(string message) : base(message) { }
		public InflateException(string message, Exception inner) : base(message, inner) { }
	}

	/// <summary>The attributes of one layout element, as the (Context, IAttributeSet) constructors get them.</summary>
	public class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		public XmlAttributeSet(XElement element) { Element = element; }
		public XElement Element { get; }
		public int AttributeCount => Element.Attributes().Count();
		public string GetAttributeName(int index) => Element.Attributes().ElementAt(index).Name.LocalName;
		public string GetAttributeValue(int index) => Element.Attributes().ElementAt(index).Value;
		public string GetAttributeValue(string namespaceUri, string name) => (string)Element.Attribute(XName.Get(name, namespaceUri ?? ""));
		/// <summary>
		/// Always returns defaultValue, where Android resolves an @ reference to its resource id.
		/// </summary>
		public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue) => defaultValue;
		public bool GetAttributeBooleanValue(string namespaceUri, string name, bool defaultValue) => GetAttributeValue(namespaceUri, name) is string s ? s == "true" : defaultValue;
		public int GetAttributeIntValue(string namespaceUri, string name, int defaultValue) => int.TryParse(GetAttributeValue(namespaceUri, name), out var i) ? i : defaultValue;
		public string IdAttribute => (string)Element.Attribute(XName.Get("id", "http://schemas.android.com/apk/res/android"));
	}
}
