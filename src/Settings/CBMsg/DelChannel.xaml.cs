/*
 * Runs a page where the user ticks cell broadcast channels and deletes them. The constructor
 * builds the two app-bar buttons and starts a worker thread. The worker reads the stored channel
 * list, sorts it by ID and copies it into m_DelList, then hands that list to the UI thread as the
 * data context. The worker disables Delete first and enables it again when it binds the list;
 * Delete then removes every ticked channel and navigates back. Cancel and the hardware back key
 * first wait for the worker to finish.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Notification;

using Quavilor.Settings.CBMsg.Helper;
using Quavilor.Settings.CBMsg.Resource;

using Microsoft.Phone.Info;

using Microsoft.Phone.Shell;
using System.Threading;
using System.ComponentModel;

namespace Quavilor.Settings.CBMsg
{
    public partial class DelChannel : PhoneApplicationPage
    {
        CBSettingAPIs cbSettingAPIs = CBSettingAPIs.GetInstance();
        
        /// <summary>
        /// Holds the entries shown on the page. Only the worker thread fills it; the delete handler
        /// later reads it on the UI thread.
        /// </summary>
        private List<CBChannel> m_DelList = new List<CBChannel>();
        /// <summary>
        /// The worker sets this to true after it has queued the binding step. The checkbox handlers
        /// only log when it is true.
        /// </summary>
        private bool m_ListUpdateDone = false;
        private uint m_MaxChannel = 10;

        public DelChannel()
        {
            InitializeComponent();

            BuildApplicationBar();
            this.ApplicationBar.IsVisible = true;
            this.ApplicationBar.IsMenuEnabled = true;

            m_ListUpdateDone = false;
            m_MaxChannel = cbSettingAPIs.GetMaxChannel();
            // List loading runs off the UI thread, and UpdateList sends every control change back
            // through the Dispatcher.
            m_tListUpdate = new Thread(new ThreadStart(UpdateList));
            m_tListUpdate.Start();
        }

        private Thread m_tListUpdate = null;

        public void UpdateList()
        {
            this.Dispatcher.BeginInvoke(() =>
            {
                this.appBarButtonDel.IsEnabled = false;
            });

            // Sorts in ascending ID order by subtraction: for IDs 4371 and 50 the comparer returns
            // 4321, so 50 is placed first.
            List<CBChannel> list = cbSettingAPIs.GetChannelList().Values.ToList();
            list.Sort((CBChannel c1, CBChannel c2) => {
                return c1.ID - c2.ID;
            });

            foreach (CBChannel item in list)
            {
                // Builds new entries from each ID and title, with false as the third argument. The
                // page binds these copies, and the delete handler reads their IsChecked.
                m_DelList.Add(new CBChannel(item.ID, item.Title, false));
            }

            this.Dispatcher.BeginInvoke(() =>
            {
                this.DataContext = m_DelList;
                this.appBarButtonDel.IsEnabled = true;
            });

            m_ListUpdateDone = true;
        }

        /// <summary>
        /// Blocks the calling UI thread until the worker ends, but only when the worker's state is
        /// exactly Running.
        /// </summary>
        private void StopThread()
        {
            if (m_tListUpdate.ThreadState == System.Threading.ThreadState.Running)
            {
                m_tListUpdate.Join();
            }
        }


        ApplicationBarIconButton appBarButtonDel = null;
        ApplicationBarIconButton appBarButtonCancel = null;

        private void BuildApplicationBar()
        {
            // Set the page's ApplicationBar to a new instance of ApplicationBar.
            ApplicationBar = new ApplicationBar();

            // Light themes use icons with an l_ prefix; dark themes use the file name without it.
            appBarButtonDel = new ApplicationBarIconButton(new Uri("/Image/" + (CBSettingAPIs.IsDarkTheme() ? "" : "l_") + "appbtn_delete.png", UriKind.Relative));
            appBarButtonDel.Text = ResourceMultiLang.BTN_DEL;
            appBarButtonDel.Click += new EventHandler(appBarDel_Click);
            this.ApplicationBar.Buttons.Add(appBarButtonDel);

            appBarButtonCancel = new ApplicationBarIconButton(new Uri("/Image/" + (CBSettingAPIs.IsDarkTheme() ? "" : "l_") + "appbtn_cancel.png", UriKind.Relative));
            appBarButtonCancel.Text = ResourceMultiLang.BTN_CANCEL;
            appBarButtonCancel.Click += new EventHandler(appBarCancel_Click);
            this.ApplicationBar.Buttons.Add(appBarButtonCancel);
        }

        /// <summary>
        /// Removes each ticked channel by casting its ID to uint, then returns to the previous
        /// page. A failed GoBack is only logged, which leaves the user on this page.
        /// </summary>
        private void appBarDel_Click(object sender, EventArgs e)
        {
            foreach (CBChannel item in m_DelList)
            {
                if (item.IsChecked)
                {
                    cbSettingAPIs.RemoveChannel((uint)item.ID);
                }
            }
            try
            {
                NavigationService.GoBack();
            }
            catch (Exception e1)
            {
                Debug.WriteLine(e1);
                Debug.WriteLine(e1.StackTrace);
            }
        }

        private void appBarCancel_Click(object sender, EventArgs e)
        {
            StopThread();
            try
            {
                NavigationService.GoBack();
            }
            catch (Exception e1)
            {
                Debug.WriteLine(e1);
                Debug.WriteLine(e1.StackTrace);
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (m_ListUpdateDone)
            {
                CheckBox check = sender as CheckBox;
                Debug.WriteLine(check.Name);
            }
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (m_ListUpdateDone)
            {
                CheckBox check = sender as CheckBox;
                Debug.WriteLine(check.Name);
            }
        }

        /// <summary>
        /// Waits for the worker on the hardware back key so it does not keep running after the page
        /// is left. Navigation itself is not cancelled.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            StopThread();
        }
    }
}
