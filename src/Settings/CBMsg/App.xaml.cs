using System.Windows;
using Microsoft.Phone.Controls;
using Quavilor.Settings.CBMsg.Helper;

namespace Quavilor.Settings.CBMsg
{
    public partial class App : Application
    {
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Starts loading the settings on their own thread before the first page is made; the
        /// pages wait for it with WaitLoadEnd.
        /// </summary>
        public App()
        {
            InitializeComponent();
            CBSettingAPIs.GetInstanceAsync();
            RootFrame = new PhoneApplicationFrame();
            RootVisual = RootFrame;
        }
    }
}
