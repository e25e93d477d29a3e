using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Windows;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Info;
using Quavilor.Phone.Native;
using Quavilor.Settings.CBMsg;
using Quavilor.Settings.CBMsg.Helper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CBSetting.Tests
{
    /// <summary>
    /// Each test starts from a new ready Quavilor phone, kept in a file of the tests' own, with no
    /// saved channel names, and leaves none of it behind.
    /// </summary>
    public abstract class PhoneTest : IDisposable
    {
        static PhoneTest()
        {
            Environment.SetEnvironmentVariable(PhoneState.PathVariable, Path.Combine(Path.GetTempPath(), "cbsetting-tests-" + Environment.ProcessId + ".json"));
        }

        protected PhoneTest()
        {
            Dispose();
        }

        public void Dispose()
        {
            PhoneState.Reset();
            DeviceStatus.DeviceManufacturer = "Quavilor";
            DeviceStatus.DeviceName = "Quavilor Phone";
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            if (store.FileExists(CBSettingAPIs.FILE_NAME))
            {
                store.DeleteFile(CBSettingAPIs.FILE_NAME);
            }
            ForgetSettings();
        }

        /// <summary>
        /// As when the app starts anew: the settings are read again on first use.
        /// </summary>
        protected static void ForgetSettings()
        {
            typeof(CBSettingAPIs).GetField("m_single", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Writes a radio configuration as the radio would hold it: CB accepted or not, and these
        /// single channels.
        /// </summary>
        protected static void SetRadio(bool accept, params int[] channels)
        {
            RilCBMsgConfig config = new RilCBMsgConfig();
            config.fAccept = accept;
            foreach (int channel in channels)
            {
                config.AddChannel(RilCBMsgConfig.GetRange(channel));
            }
            RIL.GetInstance().GetComInterface().SetCBConfig((uint)channels.Length, config.GetCbSize(), RilCBMsgConfig.MakeRawData(config));
        }

        protected static RilCBMsgConfig ReadRadio()
        {
            uint count;
            uint size;
            byte[] data;
            RIL.GetInstance().GetComInterface().GetCBConfig(out count, out size, out data);
            return RilCBMsgConfig.ParseData(count, size, data);
        }

        protected static uint[] RadioChannels()
        {
            return ReadRadio().channelList.Select(r => r.dwMin).ToArray();
        }

        protected static uint ReadDword(uint root, string path, string name)
        {
            uint value;
            Win32.RegistryGetDWORD(root, path, name, out value);
            return value;
        }

        /// <summary>
        /// Starts the app as the phone does and shows its first page.
        /// </summary>
        protected static PhoneApplicationFrame StartApp()
        {
            ForgetSettings();
            App app = new App();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            Settle(app.RootFrame);
            return app.RootFrame;
        }

        /// <summary>
        /// Lets the UI thread run what the pages queued.
        /// </summary>
        protected static void Settle(PhoneApplicationFrame frame)
        {
            frame.Dispatcher.DoEvents(200);
        }

        protected static T Find<T>(PhoneApplicationFrame frame, string name)
        {
            return (T)((FrameworkElement)frame.Content).FindName(name);
        }

        /// <summary>
        /// Presses back until the app has closed, as a user leaving it.
        /// </summary>
        protected static void LeaveApp(PhoneApplicationFrame frame)
        {
            while (frame.PressBackKey())
            {
                Settle(frame);
            }
        }
    }
}
