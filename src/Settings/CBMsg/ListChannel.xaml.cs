using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Quavilor.Settings.CBMsg.Resource;
using Quavilor.Settings.CBMsg.Helper;

namespace Quavilor.Settings.CBMsg
{
    public class LocalizedStrings
    {
        public LocalizedStrings()
        {
        }
        private static ResourceMultiLang m_Lang = new ResourceMultiLang();
        public ResourceMultiLang MultiLang { get { return m_Lang; } }
    }

    public partial class ListChannel : PhoneApplicationPage
    {
        private CBSettingAPIs cbSettingAPIs = CBSettingAPIs.GetInstance();

        private bool m_ListUpdateDone = false;
        private UInt32 m_MaxChannel = 10;
        private System.Threading.Thread m_tListUpdate = null;

        private ApplicationBarIconButton appBarButtonAdd = null;
        private ApplicationBarIconButton appBarButtonDel = null;

        public ListChannel()
        {
            InitializeComponent();
            BuildApplicationBar();
            this.ApplicationBar.IsVisible = true;
            this.ApplicationBar.IsMenuEnabled = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Blocks until the settings store has finished loading, so the channel list and
            // maximum read below are populated.
            cbSettingAPIs.WaitLoadEnd();
            
            m_ListUpdateDone = false;
            // Reread on every visit, so a returning navigation from the add or delete pages sees
            // current values.
            m_MaxChannel = cbSettingAPIs.GetMaxChannel();
            // A fresh thread on each navigation keeps the list load off the UI thread.
            m_tListUpdate = new Thread(new ThreadStart(this.UpdateList));
            m_tListUpdate.Start();
                       
            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // Saves on every navigation away, including to the add and delete pages, so those
            // pages work from persisted settings.
            cbSettingAPIs.SetConfig();
            base.OnNavigatingFrom(e);
        }

        public void UpdateList()
        {
            // Takes a snapshot of the channel values into a new list, so sorting it does not
            // reorder the stored collection.
            List<CBChannel> clist = cbSettingAPIs.GetChannelList().Values.ToList();

            // Orders by ascending channel number. The subtraction can overflow for IDs far apart
            // in sign, e.g. int.MaxValue minus -1, which would flip the order.
            clist.Sort(delegate(CBChannel c1, CBChannel c2)
            {
                return (c1.ID - c2.ID);
            });

            // Runs on a worker thread, so binding and app bar changes are marshalled to the UI
            // thread. The list is shown only after this queued call runs, later than the flag
            // below is set.
            this.Dispatcher.BeginInvoke(() =>
            {
                this.DataContext = clist;

                // Adding is disabled once the count reaches the maximum. With a maximum of 10, ten
                // channels disable Add and nine keep it enabled.
                if (clist.Count >= m_MaxChannel)
                {
                    appBarButtonAdd.IsEnabled = false;
                }
                else
                {
                    appBarButtonAdd.IsEnabled = true;
                }

                // With no channels there is nothing to delete, so Delete is disabled.
                if (clist.Count == 0)
                {
                    appBarButtonDel.IsEnabled = false;
                }
                else
                {
                    appBarButtonDel.IsEnabled = true;
                }
            });
            m_ListUpdateDone = true;
        }

        private void StopThread()
        {
            // Joins only a thread still running. A finished thread is not joined, so Back does not
            // wait on it.
            if (m_tListUpdate.ThreadState == System.Threading.ThreadState.Running)
            {
                m_tListUpdate.Join();
            }
        }

        private void BuildApplicationBar()
        {
            this.ApplicationBar = new ApplicationBar();

            // Light themes use the "l_" prefixed icon so it stays visible against the background.
            appBarButtonAdd = new ApplicationBarIconButton(new Uri("/Image/" + (CBSettingAPIs.IsDarkTheme() ? "" : "l_") + "appbtn_add.png", UriKind.Relative));
            appBarButtonAdd.Text = ResourceMultiLang.BTN_ADD;
            appBarButtonAdd.Click += new EventHandler(appBarAdd_Click);
            this.ApplicationBar.Buttons.Add(appBarButtonAdd);

            appBarButtonDel = new ApplicationBarIconButton(new Uri("/Image/" + (CBSettingAPIs.IsDarkTheme() ? "" : "l_") + "appbtn_delete.png", UriKind.Relative));
            appBarButtonDel.Text = ResourceMultiLang.BTN_DEL;
            appBarButtonDel.Click += new EventHandler(appBarDel_Click);
            this.ApplicationBar.Buttons.Add(appBarButtonDel);
        }

        private void appBarAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.NavigationService.Navigate(new Uri("/AddChannel.xaml", UriKind.Relative));
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                Debug.WriteLine(ex.StackTrace);
            }
        }

        private void appBarDel_Click(object sender, EventArgs e)
        {
            try
            {
                this.NavigationService.Navigate(new Uri("/DelChannel.xaml", UriKind.Relative));
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                Debug.WriteLine(ex.StackTrace);
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;

            Debug.WriteLine(cb.Name);
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            StopThread();
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox box = sender as TextBox;

            if (box != null)
            {
                box.CaretBrush = new SolidColorBrush(Colors.LightGray);
            }
        }

    }
}
