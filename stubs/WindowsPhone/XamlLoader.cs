// Stand-in for the phone's XAML runtime: builds a component's elements from its XAML, embedded
// in the component's assembly under its path. Attribute values that convert are set, event
// attributes are hooked to the component's handlers, {StaticResource} comes from
// Application.Resources and {Binding} is applied; unknown attributes and attached properties
// are passed over.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private static readonly XNamespace XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// resourceLocator is "/Assembly;component/path".
        /// </summary>
        public static void Load(object component, Uri resourceLocator)
        {
            string locator = resourceLocator.OriginalString;
            string path = locator.Substring(locator.IndexOf(";component/") + ";component/".Length);
            Apply(component, ReadXaml(component.GetType().Assembly, path), component);
        }

        public static XElement ReadXaml(Assembly assembly, string path)
        {
            using (Stream stream = assembly.GetManifestResourceStream(path.TrimStart('/')))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("No XAML at " + path);
                }
                return XElement.Load(stream);
            }
        }

        public static object Create(XElement element, object component)
        {
            Type type = ResolveType(element.Name);
            if (type == typeof(DataTemplate))
            {
                return new DataTemplate(element.Elements().First(), component);
            }
            object created = Activator.CreateInstance(type);
            Apply(created, element, component);
            return created;
        }

        private static Type ResolveType(XName name)
        {
            // Elements in the presentation namespace are looked up only in System.Windows.Controls
            // and System.Windows here. The phone runtime also maps that namespace to
            // System.Windows.Shapes, System.Windows.Media and others, so elements from those throw
            // "Unknown XAML element" in this stub.
            string[] namespaces = name.Namespace == Presentation
                ? new[] { "System.Windows.Controls", "System.Windows" }
                : new[] { name.NamespaceName.Replace("clr-namespace:", "").Split(';')[0] };
            foreach (string ns in namespaces)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type type = assembly.GetType(ns + "." + name.LocalName);
                    if (type != null)
                    {
                        return type;
                    }
                }
            }
            throw new InvalidOperationException("Unknown XAML element " + name);
        }

        private static void Apply(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name == XamlNamespace + "Name")
                {
                    ((FrameworkElement)target).Name = attribute.Value;
                }
                if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || name.Contains('.'))
                {
                    continue;
                }
                EventInfo ev = target.GetType().GetEvent(name);
                PropertyInfo property = target.GetType().GetProperty(name);
                if (ev != null)
                {
                    MethodInfo handler = component.GetType().GetMethod(attribute.Value, AnyInstance);
                    ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, component, handler));
                }
                else if (property != null && property.CanWrite)
                {
                    SetValue(target, property, attribute.Value);
                }
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    SetPropertyElement(target, name.Substring(name.IndexOf('.') + 1), child, component);
                }
                else
                {
                    AddChild(target, (FrameworkElement)Create(child, component));
                }
            }
        }

        private static void SetPropertyElement(object target, string name, XElement element, object component)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            if (property == null)
            {
                return;
            }
            ResourceDictionary resources = property.GetValue(target) as ResourceDictionary;
            foreach (XElement child in element.Elements())
            {
                if (resources != null)
                {
                    resources[child.Attribute(XamlNamespace + "Key").Value] = Create(child, component);
                }
                else
                {
                    property.SetValue(target, Create(child, component));
                }
            }
        }

        private static void AddChild(object parent, FrameworkElement child)
        {
            if (parent is Controls.Panel)
            {
                ((Controls.Panel)parent).Children.Add(child);
                child.Parent = (FrameworkElement)parent;
            }
            else
            {
                parent.GetType().GetProperty("Content").SetValue(parent, child);
            }
        }

        private static void SetValue(object target, PropertyInfo property, string text)
        {
            if (!text.StartsWith("{"))
            {
                TrySet(target, property, text);
                return;
            }
            string kind;
            Dictionary<string, string> parts = ParseMarkup(text, out kind);
            if (kind == "StaticResource")
            {
                // A key missing from Application.Resources gives null here and leaves the property
                // unset, where the phone runtime fails the load. Resources on the page or its
                // elements are never searched.
                TrySet(target, property, FindResource(parts[""]));
            }
            else if (kind == "Binding")
            {
                string source;
                string mode;
                XamlBinding binding = new XamlBinding();
                binding.Target = (FrameworkElement)target;
                binding.Property = property;
                binding.Path = parts.ContainsKey("Path") ? parts["Path"] : (parts.ContainsKey("") ? parts[""] : "");
                binding.TwoWay = parts.TryGetValue("Mode", out mode) && mode == "TwoWay";
                if (parts.TryGetValue("Source", out source))
                {
                    string sourceKind;
                    binding.Source = FindResource(ParseMarkup(source, out sourceKind)[""]);
                }
                binding.Target.Bindings.Add(binding);
                binding.UpdateTarget();
            }
        }

        /// <summary>
        /// "{Kind positional, Name=value, Name={Nested}}": the positional value is keyed "".
        /// </summary>
        private static Dictionary<string, string> ParseMarkup(string text, out string kind)
        {
            Dictionary<string, string> parts = new Dictionary<string, string>();
            string body = text.Substring(1, text.Length - 2).Trim();
            int space = body.IndexOf(' ');
            kind = space < 0 ? body : body.Substring(0, space);
            body = space < 0 ? "" : body.Substring(space + 1);
            int depth = 0;
            int start = 0;
            for (int i = 0; i <= body.Length; i++)
            {
                if (i == body.Length || (body[i] == ',' && depth == 0))
                {
                    string part = body.Substring(start, i - start).Trim();
                    int equals = part.IndexOf('=');
                    if (part.Length > 0)
                    {
                        parts[equals < 0 || part.StartsWith("{") ? "" : part.Substring(0, equals).Trim()] = equals < 0 ? part : part.Substring(equals + 1).Trim();
                    }
                    start = i + 1;
                }
                else if (body[i] == '{')
                {
                    depth++;
                }
                else if (body[i] == '}')
                {
                    depth--;
                }
            }
            return parts;
        }

        private static object FindResource(object key)
        {
            object value;
            Application.Current.Resources.TryGetValue(key, out value);
            return value;
        }

        private static void TrySet(object target, PropertyInfo property, object value)
        {
            object converted;
            try
            {
                converted = Convert(value, property.PropertyType);
            }
            catch (Exception)
            {
                return;
            }
            if (converted != null)
            {
                property.SetValue(target, converted);
            }
        }

        public static object Convert(object value, Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            string text = value as string;
            if (value == null || plain.IsInstanceOfType(value))
            {
                return value;
            }
            if (plain == typeof(string))
            {
                return value.ToString();
            }
            if (text != null && plain.IsEnum)
            {
                return Enum.Parse(plain, text);
            }
            return System.Convert.ChangeType(value, plain, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A {Binding}: Path read from Source, or from the target's DataContext; TwoWay writes the
    /// target's changes back through the source property's setter.
    /// </summary>
    internal class XamlBinding
    {
        private bool m_updating;

        public FrameworkElement Target;
        public PropertyInfo Property;
        public string Path;
        public object Source;
        public bool TwoWay;

        private object Resolve(out PropertyInfo last)
        {
            object value = Source ?? Target.DataContext;
            last = null;
            foreach (string part in Path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (last != null)
                {
                    value = Read(last, value);
                }
                last = value == null ? null : value.GetType().GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (last == null)
                {
                    return null;
                }
            }
            return value;
        }

        private static object Read(PropertyInfo property, object owner)
        {
            return property.GetValue(property.GetMethod.IsStatic ? null : owner);
        }

        public void UpdateTarget()
        {
            PropertyInfo last;
            object owner = Resolve(out last);
            if (owner == null)
            {
                return;
            }
            m_updating = true;
            try
            {
                Property.SetValue(Target, XamlLoader.Convert(last == null ? owner : Read(last, owner), Property.PropertyType));
            }
            finally
            {
                m_updating = false;
            }
        }

        public void UpdateSource()
        {
            if (!TwoWay || m_updating)
            {
                return;
            }
            PropertyInfo last;
            object owner = Resolve(out last);
            if (owner != null && last != null)
            {
                last.SetValue(owner, XamlLoader.Convert(Property.GetValue(Target), last.PropertyType));
            }
        }
    }
}
