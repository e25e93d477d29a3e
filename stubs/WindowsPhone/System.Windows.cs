// Stand-in for the phone's app platform (Silverlight for Windows Phone): only the types and
// members that the app's files use. Nothing is drawn: elements keep their state and raise the
// events that the platform raises.
using System.Collections.Generic;
using System.Threading;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class DependencyObject
    {
        private static readonly Dispatcher s_dispatcher = new Dispatcher();

        public Dispatcher Dispatcher
        {
            get { return s_dispatcher; }
        }
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        private object m_dataContext;
        private bool m_hasDataContext;
        internal readonly List<XamlBinding> Bindings = new List<XamlBinding>();

        public string Name { get; set; }
        public FrameworkElement Parent { get; internal set; }
        public event RoutedEventHandler Loaded;
        public event RoutedEventHandler Unloaded;

        /// <summary>
        /// Inherited from the parent until set here; setting it updates the bindings of this
        /// element and of the children that inherit it.
        /// </summary>
        public object DataContext
        {
            get { return m_hasDataContext ? m_dataContext : (Parent != null ? Parent.DataContext : null); }
            set
            {
                m_dataContext = value;
                m_hasDataContext = true;
                UpdateBindings();
            }
        }

        internal virtual IList<FrameworkElement> VisualChildren
        {
            get { return Array.Empty<FrameworkElement>(); }
        }

        internal void UpdateBindings()
        {
            foreach (XamlBinding binding in Bindings)
            {
                binding.UpdateTarget();
            }
            foreach (FrameworkElement child in VisualChildren)
            {
                if (!child.m_hasDataContext)
                {
                    child.UpdateBindings();
                }
            }
        }

        /// <summary>
        /// Writes a changed value back to the source of a TwoWay binding on that property.
        /// </summary>
        internal void OnPropertyChanged(string property)
        {
            foreach (XamlBinding binding in Bindings)
            {
                if (binding.Property.Name == property)
                {
                    binding.UpdateSource();
                }
            }
        }

        public object FindName(string name)
        {
            if (Name == name)
            {
                return this;
            }
            foreach (FrameworkElement child in VisualChildren)
            {
                object found = child.FindName(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal void RaiseLoaded(bool loaded)
        {
            RoutedEventHandler handler = loaded ? Loaded : Unloaded;
            if (handler != null)
            {
                handler(this, new RoutedEventArgs());
            }
            foreach (FrameworkElement child in VisualChildren)
            {
                child.RaiseLoaded(loaded);
            }
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class Application
    {
        public static Application Current { get; private set; }
        public ResourceDictionary Resources { get; private set; }
        public UIElement RootVisual { get; set; }

        /// <summary>
        /// Stand-in: the UI thread, the one that made the app.
        /// </summary>
        internal Thread UIThread { get; private set; }

        /// <summary>
        /// Starts with the dark theme's resources, as the phone gives them to every app.
        /// </summary>
        public Application()
        {
            Current = this;
            UIThread = Thread.CurrentThread;
            Resources = new ResourceDictionary();
            Resources["PhoneBackgroundColor"] = Colors.Black;
            Resources["PhoneForegroundColor"] = Colors.White;
            Resources["PhoneForegroundBrush"] = new SolidColorBrush(Colors.White);
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }
    }

    /// <summary>
    /// The running app; its Dispatcher, the UI thread's, may be reached from any thread.
    /// </summary>
    public class Deployment : DependencyObject
    {
        private static readonly Deployment s_current = new Deployment();

        public static Deployment Current
        {
            get { return s_current; }
        }
    }

    public enum MessageBoxResult
    {
        None = 0,
        OK = 1
    }

    public static class MessageBox
    {
        /// <summary>
        /// Stand-in: the last message shown, kept for the host to show.
        /// </summary>
        public static string LastMessage { get; set; }

        /// <summary>
        /// Throws off the UI thread, as the platform does.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText)
        {
            if (Application.Current != null && Application.Current.UIThread != Thread.CurrentThread)
            {
                throw new UnauthorizedAccessException("Invalid cross-thread access.");
            }
            LastMessage = messageBoxText;
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public override string ToString()
        {
            return String.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }

    public static class Colors
    {
        public static Color Black { get { return Color.FromArgb(0xFF, 0, 0, 0); } }
        public static Color White { get { return Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF); } }
        public static Color LightGray { get { return Color.FromArgb(0xFF, 0xD3, 0xD3, 0xD3); } }
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public static class VisualTreeHelper
    {
        public static int GetChildrenCount(DependencyObject reference)
        {
            FrameworkElement element = reference as FrameworkElement;
            return element == null ? 0 : element.VisualChildren.Count;
        }

        public static DependencyObject GetChild(DependencyObject reference, int childIndex)
        {
            return ((FrameworkElement)reference).VisualChildren[childIndex];
        }
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// The UI thread's queue. BeginInvoke may be called from any thread; the work runs when the
    /// host or a test lets the UI thread work through DoEvents.
    /// </summary>
    public class Dispatcher
    {
        private readonly Queue<Action> m_queue = new Queue<Action>();
        private readonly AutoResetEvent m_posted = new AutoResetEvent(false);

        public void BeginInvoke(Action a)
        {
            lock (m_queue)
            {
                m_queue.Enqueue(a);
            }
            m_posted.Set();
        }

        /// <summary>
        /// Stand-in: runs the queued work on the calling thread until none has come for
        /// settleMilliseconds, so work that a page's worker thread queues is run too.
        /// </summary>
        public void DoEvents(int settleMilliseconds)
        {
            do
            {
                while (true)
                {
                    Action next;
                    lock (m_queue)
                    {
                        if (m_queue.Count == 0)
                        {
                            break;
                        }
                        next = m_queue.Dequeue();
                    }
                    next();
                }
            }
            while (m_posted.WaitOne(settleMilliseconds));
        }
    }
}

namespace System.Windows.Navigation
{
    public enum NavigationMode
    {
        New,
        Back
    }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Uri uri, NavigationMode mode)
        {
            Uri = uri;
            NavigationMode = mode;
        }

        public Uri Uri { get; private set; }
        public NavigationMode NavigationMode { get; private set; }
    }

    public class NavigatingCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        public NavigatingCancelEventArgs(Uri uri, NavigationMode mode)
        {
            Uri = uri;
            NavigationMode = mode;
        }

        public Uri Uri { get; private set; }
        public NavigationMode NavigationMode { get; private set; }
    }

    public sealed class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame m_frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            m_frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return m_frame.Navigate(source);
        }

        public void GoBack()
        {
            m_frame.GoBack();
        }
    }
}

// Namespaces that the app only names in a using.
namespace System.Windows.Ink
{
    public static class NamespacePlaceholder
    {
    }
}

namespace System.Windows.Media.Animation
{
    public static class NamespacePlaceholder
    {
    }
}

namespace System.Windows.Documents
{
    public static class NamespacePlaceholder
    {
    }
}
