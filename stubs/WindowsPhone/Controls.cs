// Stand-in for the phone's app platform: the controls that the app's pages use. Properties keep
// their values; a change of IsChecked or Text raises the events the platform raises.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    public class DataTemplate
    {
        private readonly XElement m_content;
        private readonly object m_component;

        internal DataTemplate(XElement content, object component)
        {
            m_content = content;
            m_component = component;
        }

        public DependencyObject LoadContent()
        {
            return (DependencyObject)XamlLoader.Create(m_content, m_component);
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Control()
        {
            IsEnabled = true;
        }

        public bool IsEnabled { get; set; }
        public Brush Foreground { get; set; }
        public Brush Background { get; set; }

        /// <summary>
        /// Stand-in: a user's tap, which does something only while the control is enabled.
        /// </summary>
        public void Tap()
        {
            if (IsEnabled)
            {
                OnTap();
            }
        }

        internal virtual void OnTap()
        {
        }
    }

    public class ContentControl : Control
    {
        private object m_content;

        public object Content
        {
            get { return m_content; }
            set
            {
                m_content = value;
                FrameworkElement element = value as FrameworkElement;
                if (element != null)
                {
                    element.Parent = this;
                }
            }
        }

        internal override IList<FrameworkElement> VisualChildren
        {
            get { return m_content is FrameworkElement ? new[] { (FrameworkElement)m_content } : Array.Empty<FrameworkElement>(); }
        }
    }

    public class UserControl : Control
    {
        private UIElement m_content;

        public UIElement Content
        {
            get { return m_content; }
            set
            {
                m_content = value;
                ((FrameworkElement)value).Parent = this;
            }
        }

        internal override IList<FrameworkElement> VisualChildren
        {
            get { return m_content == null ? Array.Empty<FrameworkElement>() : new[] { (FrameworkElement)m_content }; }
        }
    }

    public class Panel : FrameworkElement
    {
        private readonly List<UIElement> m_children = new List<UIElement>();

        public IList<UIElement> Children
        {
            get { return m_children; }
        }

        internal override IList<FrameworkElement> VisualChildren
        {
            get { return m_children.Cast<FrameworkElement>().ToList(); }
        }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        public Brush Foreground { get; set; }
    }

    public class ProgressBar : Control
    {
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal override void OnTap()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }
    }

    public class ToggleButton : ContentControl
    {
        private bool? m_isChecked = false;

        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;
        public event RoutedEventHandler Indeterminate;

        public bool? IsChecked
        {
            get { return m_isChecked; }
            set
            {
                if (m_isChecked == value)
                {
                    return;
                }
                m_isChecked = value;
                OnPropertyChanged("IsChecked");
                RoutedEventHandler handler = value == true ? Checked : (value == false ? Unchecked : Indeterminate);
                if (handler != null)
                {
                    handler(this, new RoutedEventArgs());
                }
            }
        }

        internal override void OnTap()
        {
            IsChecked = IsChecked != true;
        }
    }

    public class CheckBox : ToggleButton
    {
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public class TextBox : Control
    {
        private string m_text = "";
        private int m_selectionStart;

        public event TextChangedEventHandler TextChanged;
        public Brush CaretBrush { get; set; }

        public string Text
        {
            get { return m_text; }
            set
            {
                if (m_text == value)
                {
                    return;
                }
                m_text = value ?? "";
                OnPropertyChanged("Text");
                if (TextChanged != null)
                {
                    TextChanged(this, new TextChangedEventArgs());
                }
            }
        }

        public int SelectionStart
        {
            get { return Math.Min(m_selectionStart, m_text.Length); }
            set { m_selectionStart = value; }
        }

        /// <summary>
        /// Stand-in: a user typing at the caret, one character at a time; the caret has moved on
        /// when TextChanged is raised, as it has on the phone.
        /// </summary>
        public void Type(string text)
        {
            foreach (char c in text)
            {
                if (!IsEnabled)
                {
                    return;
                }
                int at = SelectionStart;
                m_selectionStart = at + 1;
                Text = m_text.Insert(at, c.ToString());
            }
        }

        /// <summary>
        /// Stand-in: a user pressing the keyboard's backspace count times, each press removing the
        /// character before the caret.
        /// </summary>
        public void Erase(int count)
        {
            for (int i = 0; i < count && IsEnabled && SelectionStart > 0; i++)
            {
                int at = SelectionStart - 1;
                m_selectionStart = at;
                Text = m_text.Remove(at, 1);
            }
        }
    }

    /// <summary>
    /// Makes one element per item of ItemsSource from ItemTemplate, with the item as its
    /// DataContext.
    /// </summary>
    public class ListBox : Control
    {
        private IEnumerable m_itemsSource;
        private readonly List<FrameworkElement> m_items = new List<FrameworkElement>();

        public DataTemplate ItemTemplate { get; set; }

        public IEnumerable ItemsSource
        {
            get { return m_itemsSource; }
            set
            {
                m_itemsSource = value;
                m_items.Clear();
                foreach (object item in value ?? new object[0])
                {
                    FrameworkElement element = ItemTemplate != null ? (FrameworkElement)ItemTemplate.LoadContent() : new TextBlock { Text = item.ToString() };
                    element.Parent = this;
                    m_items.Add(element);
                    element.DataContext = item;
                }
            }
        }

        internal override IList<FrameworkElement> VisualChildren
        {
            get { return m_items; }
        }
    }
}
