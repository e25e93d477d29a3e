using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Info;
using Microsoft.Phone.Shell;
using Quavilor.Phone.Native;
using Quavilor.Settings.CBMsg.Resource;
using Xunit;

namespace CBSetting.Tests
{
    /// <summary>
    /// The pages driven as a user would: navigate, tap, type, back.
    /// </summary>
    public class PagesTests : PhoneTest
    {
        private static string TileTitle
        {
            get { return ShellTile.ActiveTiles.First().Title; }
        }

        private static PhoneApplicationPage Page(PhoneApplicationFrame frame)
        {
            return (PhoneApplicationPage)frame.Content;
        }

        private static void Bar(PhoneApplicationFrame frame, string text)
        {
            Page(frame).ApplicationBar.Buttons.First(b => b.Text == text).Tap();
            // Settle runs after every tap, so later finds see the page the tap led to.
            Settle(frame);
        }

        private static CheckBox[] Items(PhoneApplicationFrame frame)
        {
            ListBox list = Find<ListBox>(frame, "listBox1");
            // Each visual child of listBox1 is taken to be a CheckBox. Any other child makes the
            // cast throw.
            return Enumerable.Range(0, VisualTreeHelper.GetChildrenCount(list)).Select(i => (CheckBox)VisualTreeHelper.GetChild(list, i)).ToArray();
        }

        private static void Tap(PhoneApplicationFrame frame, string name)
        {
            Find<Control>(frame, name).Tap();
            Settle(frame);
        }

        private static void Back(PhoneApplicationFrame frame)
        {
            frame.PressBackKey();
            Settle(frame);
        }

        [Fact]
        public void MainPage_OpensWithTheStoredStateOnAReadyPhone()
        {
            SetRadio(true);
            PhoneApplicationFrame frame = StartApp();

            Assert.True(Find<ToggleSwitch>(frame, "toggleSwitch_CB_ONOFF").IsChecked);
            Assert.All(new[] { "toggleSwitch_CB_ONOFF", "button_clist", "button_llist" }, n => Assert.True(Find<Control>(frame, n).IsEnabled));
            Assert.Contains(TileTitle, new[] { ResourceMultiLang.ON, ResourceMultiLang.OFF });
            LeaveApp(frame);
            // Leaving the app titles the tile with the switch state.
            Assert.Equal(ResourceMultiLang.ON, TileTitle);

            // A radio configuration that cannot be read is told in a message box on the UI thread.
            PhoneState.Current.CBConfig = new byte[8];
            MessageBox.LastMessage = null;
            frame = StartApp();
            Assert.NotNull(MessageBox.LastMessage);
            MessageBox.LastMessage = null;
            LeaveApp(frame);
        }

        [Fact]
        public void MainPage_OnAnotherMakersPhone_DisablesTheControlsAndTitlesTheTile()
        {
            DeviceStatus.DeviceManufacturer = "Contoso";
            PhoneApplicationFrame frame = StartApp();

            Assert.All(new[] { "toggleSwitch_CB_ONOFF", "button_clist", "button_llist" }, n => Assert.False(Find<Control>(frame, n).IsEnabled));
            Assert.Equal(ResourceMultiLang.TITLE_CBMSG, TileTitle);
            // The switch is disabled, so tapping it must not turn the radio on.
            Tap(frame, "toggleSwitch_CB_ONOFF");
            LeaveApp(frame);
            Assert.False(ReadRadio().fAccept);
        }

        [Fact]
        public void CellBroadcastSwitch_SetsTheRadioAndCBONAndShowsTheEntriesOnlyWhileOn()
        {
            PhoneApplicationFrame frame = StartApp();
            Assert.Equal(Visibility.Collapsed, Find<StackPanel>(frame, "Stack_CBChannel").Visibility);

            Tap(frame, "toggleSwitch_CB_ONOFF");
            Assert.Equal(Visibility.Visible, Find<StackPanel>(frame, "Stack_CBChannel").Visibility);
            Assert.Equal(Visibility.Visible, Find<StackPanel>(frame, "Stack_CBLang").Visibility);
            LeaveApp(frame);
            Assert.True(ReadRadio().fAccept);
            Assert.Equal(1u, ReadDword(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "CBON"));

            frame = StartApp();
            Tap(frame, "toggleSwitch_CB_ONOFF");
            Assert.Equal(Visibility.Collapsed, Find<StackPanel>(frame, "Stack_CBLang").Visibility);
            LeaveApp(frame);
            Assert.False(ReadRadio().fAccept);
            Assert.Equal(0u, ReadDword(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "CBON"));
        }

        [Fact]
        public void UnicodeSwitch_SetsNotUseUCS2()
        {
            PhoneApplicationFrame frame = StartApp();
            // The switch starts ticked and NotUseUCS2 is 0; switching it off writes 1.
            Assert.True(Find<ToggleSwitch>(frame, "toggleSwitch_UNICODE_ONOFF").IsChecked);

            Tap(frame, "toggleSwitch_UNICODE_ONOFF");
            Assert.Equal(1u, ReadDword(Win32.HKEY_LOCAL_MACHINE, "System\\State\\RIL", "NotUseUCS2"));
            Tap(frame, "toggleSwitch_UNICODE_ONOFF");
            Assert.Equal(0u, ReadDword(Win32.HKEY_LOCAL_MACHINE, "System\\State\\RIL", "NotUseUCS2"));
        }

        [Fact]
        public void ChannelList_IsSortedEnablesChannelsAndLimitsAddAndDelete()
        {
            PhoneApplicationFrame frame = StartApp();
            Tap(frame, "toggleSwitch_CB_ONOFF");
            Tap(frame, "button_clist");
            Assert.Empty(Items(frame));
            Assert.False(Page(frame).ApplicationBar.Buttons.Single(b => b.Text == ResourceMultiLang.BTN_DEL).IsEnabled);
            LeaveApp(frame);

            // MAXchannel is 2 and the radio has two channels, so Add must be off.
            Win32.RegistrySetDWORD(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "MAXchannel", 2);
            SetRadio(true, 30, 4);
            frame = StartApp();
            Tap(frame, "button_clist");
            // The channels are sorted by number. Sorting by text would put "30" before "4".
            Assert.Equal(new[] { "4", "30" }, Items(frame).Select(c => (string)c.Content));
            Assert.All(Items(frame), c => Assert.True(c.IsChecked));
            Assert.False(Page(frame).ApplicationBar.Buttons.Single(b => b.Text == ResourceMultiLang.BTN_ADD).IsEnabled);
            Assert.True(Page(frame).ApplicationBar.Buttons.Single(b => b.Text == ResourceMultiLang.BTN_DEL).IsEnabled);

            // Unticking 30 removes it from the radio's channel list when the app is left.
            Items(frame)[1].Tap();
            LeaveApp(frame);
            Assert.Equal(new uint[] { 4 }, RadioChannels());
        }

        [Fact]
        public void AddChannel_TakesDigitsNeedsANameAndANewID()
        {
            SetRadio(true, 7);
            PhoneApplicationFrame frame = StartApp();
            Tap(frame, "button_clist");
            Bar(frame, ResourceMultiLang.BTN_ADD);
            ApplicationBarIconButton add = Page(frame).ApplicationBar.Buttons[0];

            // ID 7 is already on the radio, so Add stays off even after a name is typed.
            Find<TextBox>(frame, "tb_channelID").Type("7");
            Assert.False(add.IsEnabled);
            Find<TextBox>(frame, "tb_channelName").Type(" Local ");
            Assert.False(add.IsEnabled);
            // Only digits are taken: "a-5" adds just 5, giving "75".
            Find<TextBox>(frame, "tb_channelID").Type("a-5");
            Assert.Equal("75", Find<TextBox>(frame, "tb_channelID").Text);
            Assert.True(add.IsEnabled);

            // Emptying either field turns Add off again.
            Find<TextBox>(frame, "tb_channelName").Erase(7);
            Assert.False(add.IsEnabled);
            Find<TextBox>(frame, "tb_channelName").Type(" Local ");
            Find<TextBox>(frame, "tb_channelID").Erase(2);
            Assert.False(add.IsEnabled);
            Find<TextBox>(frame, "tb_channelID").Type("75");
            Assert.True(add.IsEnabled);

            Bar(frame, ResourceMultiLang.BTN_ADD);
            // The new channel is listed by its trimmed name and is ticked.
            Assert.Equal(new[] { "7", "Local" }, Items(frame).Select(c => (string)c.Content));
            Assert.True(Items(frame)[1].IsChecked);
            LeaveApp(frame);
            Assert.Equal(new uint[] { 7, 75 }, RadioChannels());
        }

        [Fact]
        public void DelChannel_RemovesTheTickedChannelsAndCancelRemovesNone()
        {
            SetRadio(true, 1, 2, 3);
            PhoneApplicationFrame frame = StartApp();
            Tap(frame, "button_clist");

            Bar(frame, ResourceMultiLang.BTN_DEL);
            Items(frame)[0].Tap();
            // Cancel leaves delete mode without removing the ticked channel.
            Bar(frame, ResourceMultiLang.BTN_CANCEL);
            Assert.Equal(3, Items(frame).Length);

            Bar(frame, ResourceMultiLang.BTN_DEL);
            Items(frame)[0].Tap();
            Items(frame)[2].Tap();
            // Tapping Delete a second time removes the channels ticked in delete mode: 1 and 3.
            Bar(frame, ResourceMultiLang.BTN_DEL);
            Assert.Equal(new[] { "2" }, Items(frame).Select(c => (string)c.Content));
            LeaveApp(frame);
            Assert.Equal(new uint[] { 2 }, RadioChannels());
        }

        [Fact]
        public void Languages_TicksBecomeTheRadiosLanguageMask()
        {
            PhoneApplicationFrame frame = StartApp();
            Tap(frame, "toggleSwitch_CB_ONOFF");
            Tap(frame, "button_llist");
            Assert.Equal(20, Items(frame).Length);
            Assert.Equal(ResourceMultiLang.LANG_GERMAN, Items(frame)[0].Content);

            Items(frame)[0].Tap();
            Items(frame)[1].Tap();
            Back(frame);
            // Going back starts the save. The radio is read only after WaitSaveEnd, or it could
            // still show the old mask.
            CBSettingWait();
            Assert.Equal(RilCBMsgConfig.RIL_DCSLANG_GERMAN | RilCBMsgConfig.RIL_DCSLANG_ENGLISH, ReadRadio().dwBroadcastMsgLangs);

            Tap(frame, "button_llist");
            // Ticks survive leaving and reopening the language list.
            Assert.True(Items(frame)[1].IsChecked);
            // Ticking the remaining 18 of the 20 languages gives the same full mask that SetConfig
            // sends with every language.
            foreach (CheckBox language in Items(frame).Skip(2))
            {
                language.Tap();
            }
            LeaveApp(frame);
            Assert.Equal(0x1FFFFFu, ReadRadio().dwBroadcastMsgLangs);
        }

        private static void CBSettingWait()
        {
            Quavilor.Settings.CBMsg.Helper.CBSettingAPIs.GetInstance().WaitSaveEnd();
        }
    }
}
