using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Quavilor.Phone.Native;
using Xunit;

namespace CBSetting.Tests
{
    public class NativeTests : PhoneTest
    {
        [Fact]
        public void RIL_RemembersCallSettingsAndAnswersFromThePhone()
        {
            uint result;
            uint value;
            string text;
            RIL.GetIMSI(out text);
            Assert.Equal(PhoneState.Current.Imsi, text);

            // Setting 1 and then 4 leaves 1 | 4 = 5; clearing 1 leaves 4. This shows that classes
            // are added and removed one at a time rather than replaced.
            RIL.SetCallWaitingStatus(1, 1, out result);
            RIL.SetCallWaitingStatus(4, 1, out result);
            RIL.SetCallWaitingStatus(1, 0, out result);
            RIL.GetCallWaitingStatus(out value, out result);
            Assert.Equal(4u, value);

            uint status;
            uint numType;
            uint delay;
            RIL.AddCallForwardingSettings(2, 1, "+15550100", 20, out result);
            // Status, number type, number, delay and result are compared together. Result 0 means
            // the call succeeded.
            RIL.GetCallForwardingSettings(2, 0, out status, out numType, out text, out delay, out result);
            Assert.Equal(new object[] { 1u, 145u, "+15550100", 20u, 0u }, new object[] { status, numType, text, delay, result });
            RIL.RemoveCallForwardingSettings(2, 1, out result);
            RIL.GetCallForwardingSettings(2, 0, out status, out numType, out text, out delay, out result);
            Assert.Equal(0u, status);

            RIL.SetCallBarringStatus(3, 1, "0000", 1, out result);
            RIL.GetCallBarringStatus(3, 1, "0000", out value, out result);
            Assert.Equal(1u, value);
            // Barring set for 3 must not show up under 4.
            RIL.GetCallBarringStatus(4, 1, "0000", out value, out result);
            Assert.Equal(0u, value);

            RIL.SetAudioMute(1);
            RIL.GetAudioMute(out value);
            Assert.Equal(1u, value);

            byte[] operators;
            RIL.GetOperatorList(out operators, out value, out result);
            Assert.Equal(1u, value);
            // The operator name is ASCII and ends with a NUL byte.
            Assert.StartsWith("Quavilor Mobile\0", Encoding.ASCII.GetString(operators));
            // The array is pinned so its address stays valid while SetCurrentOperator reads
            // through the pointer. It is freed right after.
            GCHandle pinned = GCHandle.Alloc(operators, GCHandleType.Pinned);
            RIL.SetCurrentOperator(1, pinned.AddrOfPinnedObject(), out result);
            pinned.Free();
            Assert.Equal(operators, PhoneState.Current.CurrentOperator);
        }

        [Fact]
        public void Win32_RegistryIgnoresCaseAndFilesWorkThroughHandles()
        {
            string value;
            uint number;
            Win32.RegistrySetDWORD(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "Test", 7);
            // Key and value names differ only in case and still find the value.
            Win32.RegistryGetDWORD(Win32.HKEY_CURRENT_USER, "controlpanel\\CELLBROADCAST", "test", out number);
            Assert.Equal(7u, number);
            // The same path under the other hive is a separate key; a missing DWORD reads as 0.
            Win32.RegistryGetDWORD(Win32.HKEY_LOCAL_MACHINE, "ControlPanel\\CellBroadcast", "Test", out number);
            Assert.Equal(0u, number);
            Win32.RegistryGetString(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "Name", out value);
            Assert.Equal("", value);
            Win32.RegistrySetString(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "Name", "cb");
            Win32.RegistryGetString(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "NAME", out value);
            Assert.Equal("cb", value);

            string file = Path.Combine(Path.GetTempPath(), "cbsetting-win32-" + Guid.NewGuid());
            uint handle;
            uint count;
            byte[] data;
            Win32.CreateFile(file, Win32.GENERIC_READ, 0, Win32.OPEN_EXISTING, Win32.FILE_ATTRIBUTE_NORMAL, out handle);
            // OPEN_EXISTING on a file that does not exist yields INVALID_HANDLE_VALUE.
            Assert.Equal(0xFFFFFFFFu, handle);
            Win32.CreateFile(file, Win32.GENERIC_WRITE, 0, Win32.CREATE_NEW, Win32.FILE_ATTRIBUTE_NORMAL, out handle);
            Win32.WriteFile(handle, new byte[] { 1, 2, 3 }, 3, out count);
            Win32.CloseHandle(handle);
            Win32.CopyFile(file, file + ".copy", 1);
            Win32.CreateFile(file + ".copy", Win32.GENERIC_READ, Win32.FILE_SHARE_READ, Win32.OPEN_EXISTING, Win32.FILE_ATTRIBUTE_NORMAL, out handle);
            Assert.Equal(3u, Win32.CallInterface().GetFileSize(handle, out number));
            // The read asks for 8 bytes, so only the first count bytes are compared below.
            Win32.ReadFile(handle, out data, 8, out count);
            Win32.CloseHandle(handle);
            Assert.Equal(new byte[] { 1, 2, 3 }, data.AsSpan(0, (int)count).ToArray());
            // Fail-if-exists is 1 and the copy already exists, so the copy fails and returns 0.
            Assert.Equal(0, Win32.CallInterface().CopyFile(file, file + ".copy", 1));
            Win32.DeleteFile(file);
            Win32.DeleteFile(file + ".copy");
            Assert.False(File.Exists(file) || File.Exists(file + ".copy"));
        }
    }
}
