using System.Collections.Generic;
using System.Linq;
using Microsoft.Phone.Info;
using Quavilor.Phone.Native;
using Quavilor.Settings.CBMsg.Helper;
using Xunit;

namespace CBSetting.Tests
{
    public class CBSettingAPIsTests : PhoneTest
    {
        [Fact]
        public void SetConfig_SendsOnlyEnabledChannelsAndAllLanguagesAsTheWholeMask()
        {
            CBSettingAPIs settings = CBSettingAPIs.GetInstance();
            // Channel 7 is saved unticked, so only 5 may reach the radio.
            settings.AddChannel(new CBChannel(5, "News", true));
            settings.AddChannel(new CBChannel(7, "Weather", false));
            settings.SetCB(true);
            settings.GetLang();
            foreach (SupportLang lang in settings.GetLangList().Values)
            {
                lang.IsChecked = true;
            }
            settings.SetLang();

            settings.SetConfig();
            // The radio and registry are read only after WaitSaveEnd, so the assertions see the
            // finished save.
            settings.WaitSaveEnd();

            RilCBMsgConfig radio = ReadRadio();
            Assert.True(radio.fAccept);
            Assert.Equal(new uint[] { 5 }, RadioChannels());
            // This is the mask the radio holds once every language from GetLangList is ticked and
            // SetLang has run.
            Assert.Equal(0x1FFFFFu, radio.dwBroadcastMsgLangs);
            Assert.Equal(RilCBMsgConfig.RIL_PARAM_CBMC_ALL, radio.dwParams);
            Assert.Equal(1u, ReadDword(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "CBON"));
        }

        [Fact]
        public void OperatorCmasAndAmberAlerts_AddTheCmasChannelsAndAcceptWhileCBONKeepsTheUsersChoice()
        {
            Win32.RegistrySetDWORD(Win32.HKEY_LOCAL_MACHINE, "Software\\Microsoft\\ShortMsg\\Settings", "CmasOperatorEnabled", 1);
            Win32.RegistrySetDWORD(Win32.HKEY_CURRENT_USER, "Software\\Microsoft\\ShortMsg\\Settings", "CMAS_AMBERAlertEnabled", 1);
            CBSettingAPIs settings = CBSettingAPIs.GetInstance();
            // The user turns cell broadcast off, yet the operator CMAS setting must still make the
            // radio accept.
            settings.SetCB(false);

            settings.SetConfig();
            settings.WaitSaveEnd();

            uint count;
            uint size;
            byte[] raw;
            RIL.GetInstance().GetComInterface().GetCBConfig(out count, out size, out raw);
            // There are 13 CMAS IDs, 4370 to 4382. Entry i is read as a uint at byte 16 + 8 * i,
            // so the last ID sits at byte 112.
            Assert.Equal(13u, count);
            Assert.Equal(1, raw[12]);
            Assert.Equal(RilCBMsgConfig.RIL_PARAM_CBMC_BROADCASTMSGIDS | RilCBMsgConfig.RIL_PARAM_CBMC_ACCEPTIDS, ReadRadio().dwParams);
            Assert.Equal(Enumerable.Range(4370, 13).Select(i => (uint)i), Enumerable.Range(0, 13).Select(i => System.BitConverter.ToUInt32(raw, 16 + (8 * i))));
            // CBON records only the user's switch, not the acceptance forced by CMAS.
            Assert.Equal(0u, ReadDword(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "CBON"));

            // A fresh instance reads CBON, so it reports off even though the radio accepts.
            ForgetSettings();
            Assert.False(CBSettingAPIs.GetInstance().IsCBEnabled());
        }

        [Fact]
        public void GetConfig_MergesSavedNamesWithTheRadiosChannels()
        {
            CBSettingAPIs settings = CBSettingAPIs.GetInstance();
            settings.AddChannel(new CBChannel(5, "News", true));
            settings.AddChannel(new CBChannel(7, "Weather", false));
            settings.SetConfig();
            settings.WaitSaveEnd();
            // The radio now holds 5 and 9; 7 exists only in the saved settings.
            SetRadio(true, 5, 9);

            ForgetSettings();
            Dictionary<uint, CBChannel> channels = CBSettingAPIs.GetInstance().GetChannelList();

            Assert.Equal(new uint[] { 5, 7, 9 }, channels.Keys.OrderBy(k => k));
            // Channel 9 has no saved name, so its ID becomes its title. Channel 7 is kept from the
            // saved settings but stays unticked.
            Assert.Equal(new[] { "News", "Weather", "9" }, new uint[] { 5, 7, 9 }.Select(k => channels[k].Title));
            Assert.Equal(new[] { true, false, true }, new uint[] { 5, 7, 9 }.Select(k => channels[k].IsChecked));
            Assert.True(CBSettingAPIs.GetInstance().IsCBEnabled());
        }

        [Fact]
        public void IsReady_RefusesAnotherMakerTheExcludedModelsAndSimLockOrRadioNotReady()
        {
            CBSettingAPIs settings = CBSettingAPIs.GetInstance();
            Assert.True(settings.IsReady());

            DeviceStatus.DeviceManufacturer = "Contoso";
            Assert.False(settings.IsReady());
            // A leading space and a different letter case in the maker string still count as
            // ready.
            DeviceStatus.DeviceManufacturer = " QUAVILOR Ltd";
            Assert.True(settings.IsReady());
            foreach (string model in new[] { "SGH-i917", "GT-I8700" })
            {
                DeviceStatus.DeviceName = model;
                Assert.False(settings.IsReady());
            }
            DeviceStatus.DeviceName = "Quavilor Phone";

            string[][] notReady =
            {
                new[] { "System\\State\\Phone", "Status", "4" },
                new[] { "System\\State\\Phone", "Status", "2147483648" },
                new[] { "System\\State", "Lock", "4" },
                new[] { "System\\State\\Phone", "Radio Ready State", "0" },
            };
            foreach (string[] value in notReady)
            {
                // Each value is restored straight after its check, so every not-ready value is
                // tested on its own and the final IsReady sees the starting state.
                uint before = ReadDword(Win32.HKEY_LOCAL_MACHINE, value[0], value[1]);
                Win32.RegistrySetDWORD(Win32.HKEY_LOCAL_MACHINE, value[0], value[1], uint.Parse(value[2]));
                Assert.False(settings.IsReady());
                Win32.RegistrySetDWORD(Win32.HKEY_LOCAL_MACHINE, value[0], value[1], before);
            }
            Assert.True(settings.IsReady());
        }
    }
}
