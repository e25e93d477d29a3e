/*
 * Page that lists the supported languages from the shared CBSettingAPIs instance, sorted by
 * m_Value and bound as the DataContext. On arrival it waits for loading, calls GetLang and reads
 * GetLangList; on leaving it calls SetLang and then SetConfig. m_loaded becomes true once the
 * page's Loaded event fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

using Quavilor.Settings.CBMsg.Resource;
using Quavilor.Settings.CBMsg.Helper;
using System.Diagnostics;


namespace Quavilor.Settings.CBMsg
{
    public partial class ListLanguage : PhoneApplicationPage
    {
        private CBSettingAPIs cbSettingAPIs = CBSettingAPIs.GetInstance();
        public ListLanguage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// False until PhoneApplicationPage_Loaded runs.
        /// </summary>
        private bool m_loaded = false;
        
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Called first, so that GetLang and GetLangList run after whatever it waits for.
            cbSettingAPIs.WaitLoadEnd();
            cbSettingAPIs.GetLang();
            List<SupportLang> list = cbSettingAPIs.GetLangList().Values.ToList();
            // Ascending by m_Value; e.g. values 3 and 7 give -4, so 3 sorts first.
            list.Sort((SupportLang c1, SupportLang c2) =>
            {
                return (int)(c1.m_Value - c2.m_Value);
            });
            this.DataContext = list;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            Debug.WriteLine(cb.Name);
            if (m_loaded == true)
            {
            }

        }
        
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {            
            if (m_loaded == true)
            {
            }
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            m_loaded = true;
        }

        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        protected override void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            // Languages are written with SetLang before SetConfig, and both before the base
            // handler.
            cbSettingAPIs.SetLang();
            cbSettingAPIs.SetConfig();
            base.OnNavigatingFrom(e);
        }
    }
}
