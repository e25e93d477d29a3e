// Stand-in for the phone behind the native proxy: its registry, its radio's cell broadcast
// configuration and call settings, and its read-only answers (IMSI, IMEI, operators). Kept in one
// file between starts, as a phone keeps them: CBSETTING_PHONE_STATE gives the path, by default
// CBSetting/phone.json under the user's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Quavilor.Phone.Native
{
    public class CallForwarding
    {
        public uint InfoClass { get; set; }
        public string Address { get; set; }
        public uint DelayTime { get; set; }
    }

    public class PhoneState
    {
        public const uint HKEY_CURRENT_USER = 0x80000001;
        public const uint HKEY_LOCAL_MACHINE = 0x80000002;
        public const string PathVariable = "CBSETTING_PHONE_STATE";

        private static PhoneState s_current;

        public Dictionary<string, uint> Dwords { get; set; }
        public Dictionary<string, string> Strings { get; set; }
        public byte[] CBConfig { get; set; }
        public uint CallWaitingClasses { get; set; }
        public Dictionary<uint, CallForwarding> Forwarding { get; set; }
        public Dictionary<uint, uint> Barring { get; set; }
        public uint AudioMute { get; set; }
        public uint OperatorMode { get; set; }
        public byte[] CurrentOperator { get; set; }
        public string CallBlockerInfo { get; set; }
        public string Imsi { get; set; }
        public string Imei { get; set; }
        public string SalesCode { get; set; }
        public Dictionary<uint, uint> Locks { get; set; }
        public Dictionary<uint, uint[]> DevSpecific { get; set; }
        public List<string[]> Operators { get; set; }

        /// <summary>
        /// A ready Quavilor phone: SIM, lock and radio values that the app accepts, and ten
        /// channels at most.
        /// </summary>
        public PhoneState()
        {
            Dwords = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase);
            Strings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            CBConfig = new byte[16];
            BitConverter.GetBytes(16u).CopyTo(CBConfig, 0);
            Forwarding = new Dictionary<uint, CallForwarding>();
            Barring = new Dictionary<uint, uint>();
            CurrentOperator = new byte[0];
            CallBlockerInfo = "";
            Imsi = "001010123456789";
            Imei = "350000000000006";
            SalesCode = "XAA";
            Locks = new Dictionary<uint, uint>();
            DevSpecific = new Dictionary<uint, uint[]>();
            Operators = new List<string[]> { new[] { "Quavilor Mobile", "00101" } };
            Dwords[Key(HKEY_LOCAL_MACHINE, "System\\State\\Phone", "Status")] = 0;
            Dwords[Key(HKEY_LOCAL_MACHINE, "System\\State", "Lock")] = 0;
            Dwords[Key(HKEY_LOCAL_MACHINE, "System\\State\\Phone", "Radio Ready State")] = 0x8;
            Dwords[Key(HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "MAXchannel")] = 10;
        }

        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PathVariable);
                return String.IsNullOrEmpty(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CBSetting", "phone.json")
                    : path;
            }
        }

        /// <summary>
        /// The phone's state, read from FilePath on first use.
        /// </summary>
        public static PhoneState Current
        {
            get
            {
                if (s_current == null)
                {
                    s_current = File.Exists(FilePath) ? JsonSerializer.Deserialize<PhoneState>(File.ReadAllText(FilePath)) : new PhoneState();
                    s_current.Dwords = new Dictionary<string, uint>(s_current.Dwords, StringComparer.OrdinalIgnoreCase);
                    s_current.Strings = new Dictionary<string, string>(s_current.Strings, StringComparer.OrdinalIgnoreCase);
                }
                return s_current;
            }
        }

        /// <summary>
        /// Forgets the state, file included: the next use starts from a new phone.
        /// </summary>
        public static void Reset()
        {
            File.Delete(FilePath);
            s_current = null;
        }

        public static string Key(uint root, string path, string name)
        {
            return String.Format("{0:X8}\\{1}\\{2}", root, path, name);
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(this));
        }
    }
}
