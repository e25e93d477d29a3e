/*
 * Main settings page with an on/off toggle, buttons to the channel and language pages, and a
 * Unicode toggle, all backed by the shared CBSettingAPIs instance. The controls stay disabled
 * until the settings report ready, and the CB toggle's handlers call SetCB only after the page's
 * Loaded event. The application tile's title follows the on/off state, refreshed at construction
 * and whenever the page is left. Leaving also calls SetConfig and then waits on WaitSaveEnd.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;


using System.Linq;

using Quavilor.Settings.CBMsg.Resource;
using Quavilor.Settings.CBMsg.Helper;

namespace Quavilor.Settings.CBMsg
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Tray progress indicator, shown only around the SetCB call in the toggle handlers.
        /// </summary>
        private ProgressIndicator prog;
        private CBSettingAPIs cbSettingAPIs = CBSettingAPIs.GetInstance();
        public MainPage()
        {
            InitializeComponent();

            prog = new ProgressIndicator();
            prog.IsVisible = false;
            SystemTray.SetProgressIndicator(this, prog);
            
            UpdateSettingTitle(cbSettingAPIs.IsCBEnabled());
  
            if (cbSettingAPIs.IsReady())
            {
                EnableControl(true);
                // m_bLoaded is still false here, so if this fires the Checked handler, only the
                // toggle's label changes.
                toggleSwitch_CB_ONOFF.IsChecked = cbSettingAPIs.IsCBEnabled();
            }
            else
            {
                EnableControl(false);
            }
        }

        /// <summary>
        /// The title is ON or OFF when the settings are ready and TITLE_CBMSG otherwise. The first
        /// active tile is updated; if there is none, a tile pointing at /SettingsPage.xaml is
        /// created.
        /// </summary>
        public void UpdateSettingTitle(bool bCBOn)
        {
            StandardTileData tileData = new StandardTileData();            
            if (cbSettingAPIs.IsReady())
            {
                if (bCBOn)
                    tileData.Title = ResourceMultiLang.ON;
                else
                    tileData.Title = ResourceMultiLang.OFF;
            }
            else
            {
                tileData.Title = ResourceMultiLang.TITLE_CBMSG;
            }

            ShellTile tile = ShellTile.ActiveTiles.FirstOrDefault();
            if (tile != null)
            {
                tile.Update(tileData);
            }
            else
            {
                ShellTile.Create(new Uri("/SettingsPage.xaml"), tileData);
            }
        }
        /// <summary>
        /// Waits on WaitSaveEnd before the page finishes leaving.
        /// </summary>
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            cbSettingAPIs.WaitSaveEnd();            
            base.OnNavigatedFrom(e);
        }
        /// <summary>
        /// Controls get brushes from the PhoneForegroundColor and PhoneBackgroundColor resources
        /// whatever isDark is; isDark only decides white or black text for TextBlocks, which are
        /// not Controls.
        /// </summary>
        private void UpdateThemeColor(FrameworkElement fe, bool isDark)
        {
            Debug.WriteLine(String.Format("UpdateThemeColor-:{0} {1} {2} ",fe.Name, fe.GetType().ToString(), isDark));
            Control c = fe as Control;
            Type t = fe.GetType();
            if (c != null)
            {
                c.Foreground = new System.Windows.Media.SolidColorBrush(
                      (System.Windows.Media.Color)Application.Current.Resources["PhoneForegroundColor"]);
                c.Background = new System.Windows.Media.SolidColorBrush(
                     (System.Windows.Media.Color)Application.Current.Resources["PhoneBackgroundColor"]);
                if (t == typeof(MainPage))
                {
                }
                else if (t == typeof(ToggleSwitch) ||
                    t == typeof(Button))
                {

                }
            }
            else
            {
                if (t == typeof(TextBlock))
                {
                    TextBlock tb = fe as TextBlock;
                    if (tb != null)
                        tb.Foreground = new System.Windows.Media.SolidColorBrush(
                            isDark ? System.Windows.Media.Colors.White : System.Windows.Media.Colors.Black);
                }
            }
        }

        /// <summary>
        /// Depth-first walk of the visual tree: each node is recolored first, then its children in
        /// index order.
        /// </summary>
        private void UpdateChild(DependencyObject parent, bool isDark)
        {
            FrameworkElement fe = parent as FrameworkElement;
            if (fe != null)
            {
                UpdateThemeColor(fe, isDark);
            }

            for (int count = 0; count < System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent); count++)
            {
                // Retrieve child visual at specified index value.
                DependencyObject nextVisual =
                     System.Windows.Media.VisualTreeHelper.GetChild(parent, count);
                UpdateChild(nextVisual, isDark);
            }
        }
        /// <summary>
        /// The channel and language sections are shown only while the toggle is on.
        /// </summary>
        private void UpdateCBSubMenus(bool bOn)
        {
            if (bOn)
            {
                Stack_CBChannel.Visibility = Visibility.Visible;
                Stack_CBLang.Visibility = Visibility.Visible;
            }
            else
            {
                Stack_CBChannel.Visibility = Visibility.Collapsed;
                Stack_CBLang.Visibility = Visibility.Collapsed;
            }
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // The state is read only after WaitLoadEnd returns.
            cbSettingAPIs.WaitLoadEnd();
            if (cbSettingAPIs.IsReady())
            {
                toggleSwitch_CB_ONOFF.IsChecked = cbSettingAPIs.IsCBEnabled();
                UpdateCBSubMenus(cbSettingAPIs.IsCBEnabled());
                EnableControl(true);
            }
            else
            {
                EnableControl(false);
            }
            // The Unicode toggle shows the inverse of NotUseUnicodeSet: checked means 0.
            toggleSwitch_UNICODE_ONOFF.IsChecked = cbSettingAPIs.NotUseUnicodeSet == 0;
            base.OnNavigatedTo(e);
        }
        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {    
            base.OnNavigatingFrom(e);
            // Runs after the base handler: the tile title is refreshed, then SetConfig is called.
            UpdateSettingTitle(cbSettingAPIs.IsCBEnabled());
            cbSettingAPIs.SetConfig();
        }

        /// <summary>
        /// Navigation failures are only logged, so the page stays where it is.
        /// </summary>
        private void NavigateTo(String page)
        {
            try
            {
                NavigationService.Navigate(new Uri(page, UriKind.Relative));
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
                Debug.WriteLine(e.StackTrace);
            }
        }

        /// <summary>
        /// The label always follows the toggle, but SetCB runs only after Loaded. The progress
        /// indicator is shown and hidden around that synchronous call.
        /// </summary>
        private void toggleSwitch_CB_ONOFF_Checked(object sender, RoutedEventArgs e)
        {
            Debug.WriteLine("CB-ON");
            toggleSwitch_CB_ONOFF.Content = ResourceMultiLang.TOGGLE_ON;
            if (m_bLoaded)
            {
                prog.IsVisible = true;
                prog.IsIndeterminate = true;              
                cbSettingAPIs.SetCB(true);
                UpdateCBSubMenus(true);
                prog.IsIndeterminate = false;
                prog.IsVisible = false;
            }
        }

        private void toggleSwitch_CB_ONOFF_Unchecked(object sender, RoutedEventArgs e)
        {
            Debug.WriteLine("CB-OFF");
            toggleSwitch_CB_ONOFF.Content = ResourceMultiLang.TOGGLE_OFF;
            if (m_bLoaded)
            {
                prog.IsVisible = true;
                prog.IsIndeterminate = true;
                cbSettingAPIs.SetCB(false);
                UpdateCBSubMenus(false);
                prog.IsIndeterminate = false;
                prog.IsVisible = false;
                
            }
        }

        /// <summary>
        /// Controls are disabled before navigating; OnNavigatedTo enables them again on return if
        /// the settings are ready.
        /// </summary>
        private void button_clist_Click(object sender, RoutedEventArgs e)
        {

            EnableControl(false);
            NavigateTo("/ListChannel.xaml");
        }

        private void button_llist_Click(object sender, RoutedEventArgs e)
        {
            EnableControl(false);
            NavigateTo("/ListLanguage.xaml");
        }

        /// <summary>
        /// Content is shown on Loaded and collapsed on Unloaded; from here on, toggle changes reach
        /// SetCB.
        /// </summary>
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            this.Content.Visibility = Visibility.Visible;
            m_bLoaded = true;
        }

        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void PhoneApplicationPage_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Content.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Guards the CB toggle handlers against changes made before the page has loaded.
        /// </summary>
        private bool m_bLoaded = false;
        private void toggleSwitch_CB_ONOFF_Indeterminate(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Covers the CB toggle and both navigation buttons, but not the Unicode toggle.
        /// </summary>
        private void EnableControl(bool bEnable)
        {
            toggleSwitch_CB_ONOFF.IsEnabled = bEnable;
            button_clist.IsEnabled = bEnable;
            button_llist.IsEnabled = bEnable;
        }

        /// <summary>
        /// Checked writes 0 and Unchecked writes 1, matching the inverse reading in OnNavigatedTo.
        /// </summary>
        private void toggleSwitch_UNICODE_ONOFF_Checked(object sender, RoutedEventArgs e)
        {
            cbSettingAPIs.NotUseUnicodeSet = 0;
            toggleSwitch_UNICODE_ONOFF.Content = ResourceMultiLang.TOGGLE_ON;
        }

        private void toggleSwitch_UNICODE_ONOFF_Unchecked(object sender, RoutedEventArgs e)
        {
            cbSettingAPIs.NotUseUnicodeSet = 1;
            toggleSwitch_UNICODE_ONOFF.Content = ResourceMultiLang.TOGGLE_OFF;
        }




    }
}
