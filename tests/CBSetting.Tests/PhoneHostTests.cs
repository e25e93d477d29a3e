using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using Quavilor.Phone.Native;
using Xunit;

namespace CBSetting.Tests
{
    public class PhoneHostTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance, so runs never share a phone state or data files.
        /// </summary>
        private readonly string m_data = Path.Combine(Path.GetTempPath(), "cbsetting-host-" + Guid.NewGuid());

        public PhoneHostTests()
        {
            Directory.CreateDirectory(m_data);
        }

        public void Dispose()
        {
            Directory.Delete(m_data, true);
        }

        /// <summary>
        /// Runs the host as a person would, with its own data folder and phone state file.
        /// </summary>
        private string RunHost(string input)
        {
            string output = AppContext.BaseDirectory;
            // The configuration folder the tests were built in, e.g. "Debug" for
            // bin/Debug/net10.0, so the host is taken from the same build.
            string configuration = new DirectoryInfo(output).Parent.Name;
            // Five levels up from tests/CBSetting.Tests/bin/<configuration>/net10.0 is the
            // repository root.
            string root = Path.GetFullPath(Path.Combine(output, "..", "..", "..", "..", ".."));
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(root, "stubs", "PhoneHost", "bin", configuration, "net10.0", "PhoneHost.dll"));
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            // Both variables point into the test folder, so the host reads and writes only this
            // test's data and phone state.
            start.Environment["XDG_DATA_HOME"] = m_data;
            start.Environment["CBSETTING_PHONE_STATE"] = Path.Combine(m_data, "phone.json");
            using (Process host = Process.Start(start))
            {
                host.StandardInput.Write(input);
                // Closing input lets the host see the end of the commands and exit.
                host.StandardInput.Close();
                // Output is read to the end before waiting, so a full output pipe cannot block the
                // host from exiting.
                string screen = host.StandardOutput.ReadToEnd();
                Assert.True(host.WaitForExit(60000));
                return screen;
            }
        }

        [Fact]
        public void Host_AddsAChannelByTypedCommandsAndShowsItAtTheNextStart()
        {
            // "4x2" checks that the ID field keeps only digits ("42"). "fly away" checks the
            // unknown-command reply. The two backs close the app.
            string screen = RunHost("tap toggleSwitch_CB_ONOFF\ntap button_clist\nbar Add\ntype tb_channelID 4x2\ntype tb_channelName News\nbar Add\nfly away\nback\nback\n");

            Assert.StartsWith("==== /MainPage.xaml ====", screen);
            Assert.Contains("tb_channelID: \"42\"", screen);
            Assert.Contains("app bar: [Add]  [Cancel]", screen);
            Assert.Contains("1. CheckBox: [x] News", screen);
            Assert.Contains("Unknown command: fly away", screen);
            Assert.EndsWith("(the app has closed)\n", screen.Replace("\r", ""));
            byte[] radio = JsonDocument.Parse(File.ReadAllText(Path.Combine(m_data, "phone.json"))).RootElement.GetProperty("CBConfig").GetBytesFromBase64();
            // The count assumes a 16-byte header and 8 bytes per range. For example, 24 bytes
            // gives 1 range.
            RilCBMsgConfig config = RilCBMsgConfig.ParseData((uint)(radio.Length - 16) / 8, (uint)radio.Length, radio);
            Assert.True(config.fAccept);
            Assert.Equal(42u, config.channelList.Single().dwMin);

            // The same data folder is used again, so this run must show what the first run saved.
            screen = RunHost("tap button_clist\n");
            Assert.Contains("toggleSwitch_CB_ONOFF: [x]", screen);
            Assert.Contains("1. CheckBox: [x] News  (enabled)", screen);
        }
    }
}
