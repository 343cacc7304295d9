// Stand-in for the Silverlight 2 runtime (System.Windows and the namespaces below it): only the
// types and members that SLAppTest1 and its XAML use, so that the app builds and runs on .NET.
using System.Collections.Generic;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public Dictionary<object, object> Resources { get; } = new Dictionary<object, object>();

        public object RootVisual { get; set; }

        public event StartupEventHandler Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        protected void InitializeComponent()
        {
            XamlLoader.LoadComponent(this);
        }

        // The plug-in raises these; here a host calls them.
        public void RaiseStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        public void RaiseExit()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hands an exception that nothing caught to UnhandledException; returns whether a handler
        /// marked it handled.
        /// </summary>
        public bool RaiseUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(exception, false);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject, bool handled)
        {
            ExceptionObject = exceptionObject;
            Handled = handled;
        }

        public Exception ExceptionObject { get; }

        public bool Handled { get; set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    /// <summary>
    /// Keeps its XAML content and makes it anew for each data item, whose properties its
    /// bindings read.
    /// </summary>
    public class DataTemplate
    {
        internal XElement Content;

        public object LoadContent(object dataContext)
        {
            return new XamlLoader(null, dataContext).Create(Content);
        }
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}

namespace System.Windows.Controls
{
    public class UserControl
    {
        public object Content { get; set; }

        public Dictionary<object, object> Resources { get; } = new Dictionary<object, object>();

        protected void InitializeComponent()
        {
            XamlLoader.LoadComponent(this);
        }
    }

    public class StackPanel
    {
        public List<object> Children { get; } = new List<object>();
    }

    public class TextBlock
    {
        public string Text { get; set; }
    }

    public class Button
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        /// <summary>
        /// Clicks the button for a host. An exception that a handler throws goes to the
        /// application's UnhandledException, and is thrown on unless a handler marks it handled.
        /// </summary>
        public void PerformClick()
        {
            try
            {
                Click?.Invoke(this, new RoutedEventArgs());
            }
            catch (Exception exception)
            {
                if (!Application.Current.RaiseUnhandledException(exception))
                {
                    throw;
                }
            }
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            queue.Enqueue(action);
        }

        /// <summary>
        /// Runs what BeginInvoke queued, in order, as the plug-in's message loop would.
        /// </summary>
        public void ProcessQueue()
        {
            while (queue.Count > 0)
            {
                queue.Dequeue()();
            }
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
        /// <summary>
        /// The browser's script engine is not here: the script is written to standard output as
        /// one line, and nothing is evaluated.
        /// </summary>
        public object Eval(string code)
        {
            Console.WriteLine(code);
            return null;
        }
    }
}

// Named only in a using by the app's files.
namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}

namespace System.Windows.Documents
{
    public class Run
    {
    }
}
