/*
 * Page that collects a channel ID and a name and adds the channel through the shared CBSettingAPIs
 * instance. The ID box strips every non-digit on each change, and both boxes call VerifyInputs,
 * which enables Add only when the name is non-blank and the ID parses and is not already listed.
 * Add creates an enabled CBChannel and navigates back; Cancel only navigates back. The Add button
 * starts disabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

using Quavilor;
using System.Diagnostics;
using Quavilor.Settings.CBMsg.Resource;
using Quavilor.Settings.CBMsg.Helper;
using Microsoft.Phone.Shell;

namespace Quavilor.Settings.CBMsg
{
    public partial class AddChannel : PhoneApplicationPage
    {
        /// <summary>
        /// Shared settings object, the same instance the other settings pages use.
        /// </summary>
        private CBSettingAPIs cbSettingAPIs = CBSettingAPIs.GetInstance();
        /*** Appbar buttons */
        private ApplicationBarIconButton appBarButtonAdd = null;

        public AddChannel()
        {
            InitializeComponent();

            // Must run before appBarButtonAdd is touched on the next lines, because the button is
            // created there.
            BuildApplicationBar();

            ApplicationBar.IsVisible = true;
            ApplicationBar.IsMenuEnabled = true;
            appBarButtonAdd.IsEnabled = false;
        }

        private void BuildApplicationBar()
        {
            ApplicationBar = new Microsoft.Phone.Shell.ApplicationBar();
            
            // Dark theme loads "/Image/appbtn_add.png"; light theme adds the "l_" prefix, giving
            // "/Image/l_appbtn_add.png".
            appBarButtonAdd = new ApplicationBarIconButton(new System.Uri("/Image/"+((CBSettingAPIs.IsDarkTheme())?"":"l_")+"appbtn_add.png", UriKind.Relative));
            appBarButtonAdd.Text = ResourceMultiLang.BTN_ADD;
            appBarButtonAdd.Click += new EventHandler(appBarAdd_Click);
            ApplicationBar.Buttons.Add(appBarButtonAdd);

            ApplicationBarIconButton appBarButtonCancel = new ApplicationBarIconButton(new System.Uri("/Image/" + ((CBSettingAPIs.IsDarkTheme()) ? "" : "l_") + "appbtn_cancel.png", UriKind.Relative));
            appBarButtonCancel.Text = ResourceMultiLang.BTN_CANCEL;
            appBarButtonCancel.Click += new EventHandler(appBarCancel_Click);
            ApplicationBar.Buttons.Add(appBarButtonCancel);
        }

        /// <summary>
        /// The ID is checked for existence again before adding, so an ID already listed adds
        /// nothing; the page goes back in either case.
        /// </summary>
        private void appBarAdd_Click(object sender, EventArgs e)
        {
            uint channelId = ParseChannelID(tb_channelID.Text);
            String name = tb_channelName.Text.Trim();
            if (!cbSettingAPIs.IsExistChannel(channelId))
            {
                // The ID came from int.Parse on digits only, so casting it back to int restores
                // the typed value, e.g. "120" becomes 120.
                CBChannel channel = new CBChannel((int)channelId, name, true);
                cbSettingAPIs.AddChannel(channel);
            }
            // GoBack throws when there is no back entry; the exception is only logged, and the
            // page stays.
            try
            {
                NavigationService.GoBack();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                Debug.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// The button state is the method's effect; the name is checked after trimming, the ID on
        /// its raw length.
        /// </summary>
        private bool VerifyInputs()
        {
            bool ret = false;
            if (tb_channelName.Text.Trim().Length > 0 &&
                tb_channelID.Text.Length > 0)
            {
                uint channelId = ParseChannelID(tb_channelID.Text);
                bool bHas = cbSettingAPIs.IsExistChannel(channelId);
                Debug.WriteLine(string.Format("VerifyInputs: id:{0} bHas:{1}", channelId, bHas));
                // Add is enabled only for a parsed id that is not already listed. INVALID_CHANNELID
                // is what ParseChannelID returns on failure, so that value always counts as invalid.
                if (channelId != CBSettingAPIs.INVALID_CHANNELID && bHas == false)
                {
                    appBarButtonAdd.IsEnabled = true;
                }
                else
                {
                    appBarButtonAdd.IsEnabled = false;
                }
            }
            else
            {
                appBarButtonAdd.IsEnabled = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns INVALID_CHANNELID for anything int.Parse rejects, as a channel's ID is an int. The
        /// field holds only digits, so failure means empty text or overflow, such as "2147483648".
        /// </summary>
        public uint ParseChannelID(String s)
        {
            uint ret = CBSettingAPIs.INVALID_CHANNELID;
            try
            {
                // A non-negative int keeps its value through the uint cast, e.g. "42" gives 42.
                ret = (uint)int.Parse(s);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
                ret = CBSettingAPIs.INVALID_CHANNELID;
            }
            return ret;
        }
        
        private void appBarCancel_Click(object sender, EventArgs e)
        {
            try
            {
                NavigationService.GoBack();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                Debug.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Each pass removes every copy of the first non-digit it finds, then rescans, because Text
        /// has changed; e.g. "1a2b" becomes "12b" and then "12". The caret returns to its old
        /// position while that still lies inside the text, otherwise to the end.
        /// </summary>
        private void tb_channelID_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            bool bChecked;
            do
            {
                bChecked = false;
                int selection = tb.SelectionStart;
                for (int i = 0; i < tb.Text.Length; i++)
                {
                    char c = tb.Text[i];
                    if (c > '9' || c < '0')
                    {
                        tb.Text = tb.Text.Replace(c.ToString(), "");
                        if (i < tb.Text.Length)
                            tb.SelectionStart = selection;
                        else
                            tb.SelectionStart = tb.Text.Length;
                        bChecked = true;
                        break;
                    }
                }
            }
            while (bChecked);
            // Runs after filtering, so validation sees digit-only text.
            VerifyInputs();
        }

        private void ContentPanel_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void tb_channelName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A name change can also switch Add on or off.
            VerifyInputs();
        }
    }
}
