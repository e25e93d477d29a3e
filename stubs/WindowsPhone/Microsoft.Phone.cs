// Stand-in for the phone's app platform: pages and their frame, the toolkit's ToggleSwitch, the
// shell (app bar, tiles, system tray), device information and ComBridge.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : UserControl
    {
        public ApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; internal set; }
        public event EventHandler<CancelEventArgs> BackKeyPress;

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected virtual void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        protected virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        protected virtual void OnBackKeyPress(CancelEventArgs e)
        {
            if (BackKeyPress != null)
            {
                BackKeyPress(this, e);
            }
        }

        internal bool NavigatingFrom(Uri uri, NavigationMode mode)
        {
            NavigatingCancelEventArgs e = new NavigatingCancelEventArgs(uri, mode);
            OnNavigatingFrom(e);
            return !e.Cancel;
        }

        internal void NavigatedFrom(Uri uri, NavigationMode mode)
        {
            OnNavigatedFrom(new NavigationEventArgs(uri, mode));
        }

        internal void NavigatedTo(Uri uri, NavigationMode mode)
        {
            OnNavigatedTo(new NavigationEventArgs(uri, mode));
        }

        internal bool BackKey()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnBackKeyPress(e);
            return !e.Cancel;
        }
    }

    /// <summary>
    /// Shows one page at a time. Navigate makes the page that the relative URI's XAML names;
    /// GoBack returns to the previous page's instance.
    /// </summary>
    public class PhoneApplicationFrame : ContentControl
    {
        private static readonly Uri External = new Uri("app://external/");
        private readonly Stack<KeyValuePair<Uri, PhoneApplicationPage>> m_backStack = new Stack<KeyValuePair<Uri, PhoneApplicationPage>>();

        public Uri CurrentSource { get; private set; }

        public bool CanGoBack
        {
            get { return m_backStack.Count > 0; }
        }

        public bool Navigate(Uri source)
        {
            return Go(source, NavigationMode.New);
        }

        public void GoBack()
        {
            if (!CanGoBack)
            {
                throw new InvalidOperationException("No entry in the back stack");
            }
            Go(m_backStack.Peek().Key, NavigationMode.Back);
        }

        /// <summary>
        /// Stand-in: the hardware back key. BackKeyPress may cancel it; backing out of the first
        /// page leaves the app. Returns whether the app still runs.
        /// </summary>
        public bool PressBackKey()
        {
            PhoneApplicationPage page = Content as PhoneApplicationPage;
            if (page != null && page.BackKey())
            {
                Go(CanGoBack ? m_backStack.Peek().Key : External, NavigationMode.Back);
            }
            return Content != null;
        }

        /// <summary>
        /// Stand-in: the start key, which leaves the app from whatever page is shown.
        /// </summary>
        public void PressStartKey()
        {
            Go(External, NavigationMode.New);
        }

        private bool Go(Uri uri, NavigationMode mode)
        {
            PhoneApplicationPage old = Content as PhoneApplicationPage;
            if (old != null && !old.NavigatingFrom(uri, mode))
            {
                return false;
            }
            PhoneApplicationPage page = null;
            if (uri == External)
            {
                m_backStack.Clear();
            }
            else if (mode == NavigationMode.Back)
            {
                page = m_backStack.Pop().Value;
            }
            else
            {
                page = CreatePage(uri);
            }
            if (old != null)
            {
                old.NavigatedFrom(uri, mode);
                if (mode == NavigationMode.New && page != null)
                {
                    m_backStack.Push(new KeyValuePair<Uri, PhoneApplicationPage>(CurrentSource, old));
                }
            }
            Content = page;
            CurrentSource = page == null ? null : uri;
            if (page != null)
            {
                page.NavigationService = new NavigationService(this);
                page.NavigatedTo(uri, mode);
            }
            if (old != null)
            {
                old.RaiseLoaded(false);
            }
            if (page != null)
            {
                page.RaiseLoaded(true);
            }
            return true;
        }

        private static PhoneApplicationPage CreatePage(Uri uri)
        {
            System.Reflection.Assembly assembly = Application.Current.GetType().Assembly;
            XElement root = XamlLoader.ReadXaml(assembly, uri.OriginalString.Split('?')[0]);
            string className = root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml")).Value;
            return (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(className, true));
        }
    }

    /// <summary>
    /// The toolkit's on/off switch: a header, and IsChecked with its events.
    /// </summary>
    public class ToggleSwitch : ToggleButton
    {
        public object Header { get; set; }
    }
}

namespace Microsoft.Phone.Shell
{
    public class ApplicationBar
    {
        private readonly List<ApplicationBarIconButton> m_buttons = new List<ApplicationBarIconButton>();

        public ApplicationBar()
        {
            IsVisible = true;
        }

        public IList<ApplicationBarIconButton> Buttons
        {
            get { return m_buttons; }
        }

        public bool IsVisible { get; set; }
        public bool IsMenuEnabled { get; set; }
    }

    public class ApplicationBarIconButton
    {
        public ApplicationBarIconButton(Uri iconUri)
        {
            IconUri = iconUri;
            IsEnabled = true;
        }

        public Uri IconUri { get; set; }
        public string Text { get; set; }
        public bool IsEnabled { get; set; }
        public event EventHandler Click;

        /// <summary>
        /// Stand-in: a user's tap, which raises Click only while the button is enabled.
        /// </summary>
        public void Tap()
        {
            if (IsEnabled && Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }

    public class ProgressIndicator
    {
        public bool IsVisible { get; set; }
        public bool IsIndeterminate { get; set; }
    }

    public static class SystemTray
    {
        private static readonly ConditionalWeakTable<DependencyObject, ProgressIndicator> s_indicators = new ConditionalWeakTable<DependencyObject, ProgressIndicator>();

        public static void SetProgressIndicator(DependencyObject element, ProgressIndicator value)
        {
            s_indicators.AddOrUpdate(element, value);
        }
    }

    public abstract class ShellTileData
    {
        public string Title { get; set; }
    }

    public class StandardTileData : ShellTileData
    {
    }

    /// <summary>
    /// ActiveTiles starts with the app's primary tile.
    /// </summary>
    public class ShellTile
    {
        private static readonly List<ShellTile> s_tiles = new List<ShellTile> { new ShellTile(new Uri("/", UriKind.Relative)) };

        private ShellTile(Uri navigationUri)
        {
            NavigationUri = navigationUri;
        }

        public static IEnumerable<ShellTile> ActiveTiles
        {
            get { return s_tiles; }
        }

        public Uri NavigationUri { get; private set; }

        /// <summary>
        /// Stand-in: the title the tile shows.
        /// </summary>
        public string Title { get; private set; }

        public void Update(ShellTileData data)
        {
            if (data.Title != null)
            {
                Title = data.Title;
            }
        }

        public static void Create(Uri navigationUri, ShellTileData initialData)
        {
            ShellTile tile = new ShellTile(navigationUri);
            tile.Update(initialData);
            s_tiles.Add(tile);
        }
    }
}

namespace Microsoft.Phone.Info
{
    /// <summary>
    /// Stand-in: a Quavilor phone; a test may change what it says.
    /// </summary>
    public static class DeviceStatus
    {
        static DeviceStatus()
        {
            DeviceManufacturer = "Quavilor";
            DeviceName = "Quavilor Phone";
        }

        public static string DeviceManufacturer { get; set; }
        public static string DeviceName { get; set; }
    }
}

namespace Microsoft.Phone.InteropServices
{
    public static class ComBridge
    {
        /// <summary>
        /// Stand-in: the co-classes are plain classes here, so there is nothing to register;
        /// answers S_OK as the phone does for a DLL that it finds.
        /// </summary>
        public static uint RegisterComDll(string componentDll, Guid clsid)
        {
            return 0;
        }
    }
}

namespace Microsoft.Phone.Notification
{
    // The app only names this namespace in a using.
    public static class NamespacePlaceholder
    {
    }
}
