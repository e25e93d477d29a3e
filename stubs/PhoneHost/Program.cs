// Stand-in for the phone itself: creates App, shows the page that the manifest's DefaultTask
// names, and lets a person use the app by typed commands, one a line, printing the page after
// each. Backing out of the first page leaves the app, and so does the end of input.
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Quavilor.Settings.CBMsg;

namespace PhoneHost
{
    public static class Program
    {
        private const int SettleMilliseconds = 200;
        private static TextWriter s_screen;

        public static void Main()
        {
            // The app's own traces go where a phone's debug output goes: nowhere a user looks.
            s_screen = Console.Out;
            Console.SetOut(TextWriter.Null);

            App app = new App();
            XElement manifest = XElement.Load(typeof(App).Assembly.GetManifestResourceStream("WMAppManifest.xml"));
            string first = manifest.Descendants().First(e => e.Name.LocalName == "DefaultTask").Attribute("NavigationPage").Value;
            app.RootFrame.Navigate(new Uri("/" + first, UriKind.Relative));
            Show(app.RootFrame);

            string line;
            while (app.RootFrame.Content != null && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                {
                    Run(app.RootFrame, line.Trim());
                    Show(app.RootFrame);
                }
            }
            if (app.RootFrame.Content != null)
            {
                app.RootFrame.PressStartKey();
            }
            s_screen.WriteLine("(the app has closed)");
        }

        private static void Run(PhoneApplicationFrame frame, string line)
        {
            string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            PhoneApplicationPage page = (PhoneApplicationPage)frame.Content;
            object named = words.Length > 1 ? page.FindName(words[1]) : null;
            int item;
            for (FrameworkElement shown = named as FrameworkElement; shown != null; shown = shown.Parent)
            {
                if (shown.Visibility == Visibility.Collapsed)
                {
                    s_screen.WriteLine(words[1] + " is not shown");
                    return;
                }
            }
            if (words[0] == "back" && words.Length == 1)
            {
                frame.PressBackKey();
            }
            else if (words[0] == "bar" && words.Length > 1)
            {
                string text = line.Substring(4).Trim();
                ApplicationBarIconButton button = page.ApplicationBar == null ? null
                    : page.ApplicationBar.Buttons.FirstOrDefault(b => String.Equals(b.Text, text, StringComparison.OrdinalIgnoreCase));
                if (button == null)
                {
                    s_screen.WriteLine("No app bar button '" + text + "'");
                }
                else
                {
                    button.Tap();
                }
            }
            else if (words[0] == "tap" && words.Length == 2 && named is Control)
            {
                ((Control)named).Tap();
            }
            else if (words[0] == "tap" && words.Length == 3 && named is ListBox)
            {
                if (int.TryParse(words[2], out item) && item >= 1 && item <= VisualTreeHelper.GetChildrenCount((ListBox)named))
                {
                    ((Control)VisualTreeHelper.GetChild((ListBox)named, item - 1)).Tap();
                }
                else
                {
                    s_screen.WriteLine("No item " + words[2] + " in " + words[1]);
                }
            }
            else if (words[0] == "type" && words.Length == 3 && named is TextBox)
            {
                ((TextBox)named).Type(words[2]);
            }
            else if (words[0] == "erase" && words.Length == 3 && named is TextBox && int.TryParse(words[2], out item))
            {
                ((TextBox)named).Erase(item);
            }
            else if (words.Length > 1 && named == null && (words[0] == "tap" || words[0] == "type" || words[0] == "erase"))
            {
                s_screen.WriteLine("No element named '" + words[1] + "'");
            }
            else
            {
                s_screen.WriteLine("Unknown command: " + line + "  (tap NAME [N], type NAME TEXT, erase NAME N, bar TEXT, back)");
            }
        }

        /// <summary>
        /// Prints the current page once the UI thread's queued work has run.
        /// </summary>
        private static void Show(PhoneApplicationFrame frame)
        {
            frame.Dispatcher.DoEvents(SettleMilliseconds);
            PhoneApplicationPage page = frame.Content as PhoneApplicationPage;
            if (page == null)
            {
                return;
            }
            s_screen.WriteLine("==== " + frame.CurrentSource + " ====");
            Print(page.Content as FrameworkElement, "");
            if (page.ApplicationBar != null && page.ApplicationBar.IsVisible)
            {
                s_screen.WriteLine("app bar: " + String.Join("  ", page.ApplicationBar.Buttons.Select(b => "[" + b.Text + (b.IsEnabled ? "" : ", disabled") + "]")));
            }
            s_screen.WriteLine("start tile: " + ShellTile.ActiveTiles.First().Title);
            if (MessageBox.LastMessage != null)
            {
                s_screen.WriteLine("message box: " + MessageBox.LastMessage);
                MessageBox.LastMessage = null;
            }
        }

        private static void Print(FrameworkElement element, string indent)
        {
            if (element == null || element.Visibility == Visibility.Collapsed)
            {
                return;
            }
            string name = element.Name ?? element.GetType().Name;
            string state = element is Control ? (((Control)element).IsEnabled ? "  (enabled)" : "  (disabled)") : "";
            if (element is TextBlock)
            {
                s_screen.WriteLine(indent + name + ": " + ((TextBlock)element).Text);
            }
            else if (element is TextBox)
            {
                s_screen.WriteLine(indent + name + ": \"" + ((TextBox)element).Text + "\"" + state);
            }
            else if (element is ToggleButton)
            {
                ToggleButton toggle = (ToggleButton)element;
                object label = toggle is ToggleSwitch ? ((ToggleSwitch)toggle).Header + " " + toggle.Content : toggle.Content;
                s_screen.WriteLine(indent + name + ": [" + (toggle.IsChecked == true ? "x" : " ") + "] " + label + state);
            }
            else if (element is Button)
            {
                s_screen.WriteLine(indent + name + ": <" + ((Button)element).Content + ">" + state);
            }
            else if (element is ListBox)
            {
                s_screen.WriteLine(indent + name + ":" + (VisualTreeHelper.GetChildrenCount(element) == 0 ? " (empty)" : "") + state);
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
                {
                    s_screen.Write(indent + "  " + (i + 1) + ". ");
                    Print((FrameworkElement)VisualTreeHelper.GetChild(element, i), "");
                }
                return;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                Print((FrameworkElement)VisualTreeHelper.GetChild(element, i), indent);
            }
        }
    }
}
