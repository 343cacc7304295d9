// Stand-in for the XAML loading that Silverlight's build and runtime do for InitializeComponent
// and data templates: only what App.xaml and Page.xaml use.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    /// <summary>
    /// Makes objects from XAML: an element becomes an object (the default xmlns names this
    /// assembly's types, a clr-namespace xmlns that namespace and assembly), an attribute sets a
    /// property or wires an event to the root's method of that name, a property element such as
    /// UserControl.Resources fills that property, and other child elements become the Children or
    /// Content. {StaticResource key} reads the enclosing Resources, innermost first; {Binding Path}
    /// gives a Binding where the property takes one, else reads Path from the data item.
    /// </summary>
    internal class XamlLoader
    {
        static readonly XName Key = XName.Get("Key", "http://schemas.microsoft.com/winfx/2006/xaml");

        readonly object root;
        readonly object dataContext;
        readonly List<object> scopes = new List<object>();

        public XamlLoader(object root, object dataContext)
        {
            this.root = root;
            this.dataContext = dataContext;
        }

        /// <summary>
        /// Loads the XAML embedded with the root's class into the root itself.
        /// </summary>
        public static void LoadComponent(object root)
        {
            Type type = root.GetType();
            using (Stream stream = type.Assembly.GetManifestResourceStream(type.FullName + ".xaml"))
            {
                new XamlLoader(root, null).Fill(root, XElement.Load(stream));
            }
        }

        public object Create(XElement element)
        {
            string name = element.Name.LocalName;
            string xmlns = element.Name.NamespaceName;
            // "clr-namespace:N;assembly=A" gives the type name "N.name, A".
            Type type = xmlns.StartsWith("clr-namespace:")
                ? Type.GetType(xmlns.Substring("clr-namespace:".Length).Replace(";assembly=", "." + name + ", "), true)
                : typeof(XamlLoader).Assembly.GetExportedTypes().First(t => t.Name == name);
            object instance = Activator.CreateInstance(type);
            Fill(instance, element);
            return instance;
        }

        void Fill(object instance, XElement element)
        {
            Type type = instance.GetType();
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace == XNamespace.None))
            {
                EventInfo handled = type.GetEvent(attribute.Name.LocalName);
                if (handled != null)
                {
                    handled.AddEventHandler(instance, Delegate.CreateDelegate(handled.EventHandlerType, root, attribute.Value));
                }
                else
                {
                    PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                    property.SetValue(instance, Value(attribute.Value, property.PropertyType));
                }
            }
            scopes.Add(instance);
            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    foreach (XElement item in child.Elements())
                    {
                        Add(instance, parts[1], item);
                    }
                }
                else if (instance is DataTemplate)
                {
                    ((DataTemplate)instance).Content = child;
                }
                else
                {
                    Add(instance, type.GetProperty("Children") != null ? "Children" : "Content", child);
                }
            }
            scopes.RemoveAt(scopes.Count - 1);
        }

        void Add(object instance, string name, XElement element)
        {
            PropertyInfo property = instance.GetType().GetProperty(name);
            object value = Create(element);
            object current = property.GetValue(instance);
            if (current is IDictionary)
            {
                ((IDictionary)current).Add(element.Attribute(Key).Value, value);
            }
            else if (current is IList)
            {
                ((IList)current).Add(value);
            }
            else
            {
                property.SetValue(instance, value);
            }
        }

        object Value(string text, Type type)
        {
            if (!text.StartsWith("{"))
            {
                return text;
            }
            string[] words = text.Trim('{', '}').Split(' ');
            if (words[0] == "StaticResource")
            {
                for (int i = scopes.Count - 1; ; i--)
                {
                    PropertyInfo resources = scopes[i].GetType().GetProperty("Resources");
                    IDictionary dictionary = resources == null ? null : (IDictionary)resources.GetValue(scopes[i]);
                    if (dictionary != null && dictionary.Contains(words[1]))
                    {
                        return dictionary[words[1]];
                    }
                }
            }
            if (type == typeof(Binding))
            {
                return new Binding(words[1]);
            }
            return dataContext.GetType().GetProperty(words[1]).GetValue(dataContext);
        }
    }
}
