using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Diagnostics;
using Quavilor.Phone.Native;
using System.IO.IsolatedStorage;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using System.Resources;
using System.Windows.Threading;
using Microsoft.Phone.Controls;

namespace Quavilor.Settings.CBMsg.Helper
{
    public class CBSettingAPIs
    {
        private static CBSettingAPIs m_single = null;
        public const uint INVALID_CHANNELID = 1000;
        public const string FILE_NAME = "CBChannel.xml";

        public uint[] LANG_LIST = { RilCBMsgConfig.RIL_DCSLANG_ENGLISH,
                                RilCBMsgConfig.RIL_DCSLANG_FRENCH,
                                RilCBMsgConfig.RIL_DCSLANG_ITALIAN,
                                RilCBMsgConfig.RIL_DCSLANG_GERMAN,
                                RilCBMsgConfig.RIL_DCSLANG_SPANISH,
                                RilCBMsgConfig.RIL_DCSLANG_CZECH,
                                RilCBMsgConfig.RIL_DCSLANG_DANISH,
                                RilCBMsgConfig.RIL_DCSLANG_DUTCH,
                                RilCBMsgConfig.RIL_DCSLANG_FINNISH,
                                RilCBMsgConfig.RIL_DCSLANG_GREEK,
                                RilCBMsgConfig.RIL_DCSLANG_HUNGARIAN,
                                RilCBMsgConfig.RIL_DCSLANG_NORWEGIAN,
                                RilCBMsgConfig.RIL_DCSLANG_POLISH,
                                RilCBMsgConfig.RIL_DCSLANG_PORTUGUESE,
                                RilCBMsgConfig.RIL_DCSLANG_RUSSIAN,
                                RilCBMsgConfig.RIL_DCSLANG_SWEDISH,
                                RilCBMsgConfig.RIL_DCSLANG_TURKISH,
                                RilCBMsgConfig.RIL_DCSLANG_HEBREW,
                                RilCBMsgConfig.RIL_DCSLANG_ARABIC,
                                RilCBMsgConfig.RIL_DCSLANG_ICELANDIC};
        
        private uint m_uLanguages = 0;
        private RilCBMsgConfig m_CBConfig = null;
        private Dictionary<uint, CBChannel> m_channelList = null;
        private Dictionary<uint, SupportLang> m_langList = null;

        private bool bModified = false;
        private Thread m_threadSave = null;
        private Thread m_threadLoad = null;


        private CBSettingAPIs()
        { 
            System.Diagnostics.Debug.WriteLine("CBSettingAPIs is created!!");

            m_CBConfig = new RilCBMsgConfig();
            m_channelList = new Dictionary<uint, CBChannel>();
            m_langList = new Dictionary<uint, SupportLang>();

            m_threadSave = null;
            m_threadLoad = null;
            m_uLanguages = 0;
        }

        public static CBSettingAPIs GetInstanceAsync()
        {
            System.Diagnostics.Debug.WriteLine("CBSettingAPIs is requested!!");
            if (m_single == null)
            {
                m_single = new CBSettingAPIs();
                m_single.GetConfigAsync();
            }
            return m_single;
        }

        public static CBSettingAPIs GetInstance()
        {
            System.Diagnostics.Debug.WriteLine("CBSettingAPIs is requested!!");

            if (m_single == null)
            {
                m_single = new CBSettingAPIs();
                m_single.GetConfig();
            }
            return m_single;
        }

        public static  ArrayOfCBChannelCBChannel GetNewArrayOfCBChannelCBChannel(string t, bool c, int id)
        {
            return new ArrayOfCBChannelCBChannel
            {
                Title = t,
                IsChecked = c.ToString(),
                ID = id.ToString()
            };
        }
        public void SaveChannelList()
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            // NEED TO CACHE, serializing XML is expensive
            var serializer = new XmlSerializer(typeof(ArrayOfCBChannel));

            // Create a new file
            if(m_channelList.Count > 0)
            {
                ArrayOfCBChannel ar = new ArrayOfCBChannel();
                ar.Items = m_channelList.Values.Select(c => GetNewArrayOfCBChannelCBChannel(c.Title, c.IsChecked, c.ID)).ToArray();
                TextWriter textWriter = null;
                try
                {
                    IsolatedStorageFileStream file = store.OpenFile(FILE_NAME, FileMode.Create);
                    textWriter = new StreamWriter(file);
                    serializer.Serialize(textWriter, ar);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine("ex: " + e);
                }
                finally
                {
                    if (textWriter != null)
                    {
                        textWriter.Close();
                    }
                }
            }
            else // delete file
            {
                if (store.FileExists(FILE_NAME))
                {
                    try
                    {
                        store.DeleteFile(FILE_NAME);
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Debug.WriteLine("ex: " + e);
                    }
                }
            }
        }
        public void LoadChannelList()
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            // NEED TO CACHE, deserializing XML is also expensive
            var serializer = new XmlSerializer(typeof(ArrayOfCBChannel));
            IsolatedStorageFileStream file = null;

            if (store.FileExists(FILE_NAME))
            {
                TextReader textReader = null;
                try
                {
                    file = new IsolatedStorageFileStream(FILE_NAME, FileMode.Open, store);
                    textReader = new StreamReader(file);


                    ArrayOfCBChannel xmlObj = (ArrayOfCBChannel)serializer.Deserialize(textReader);

                    foreach (ArrayOfCBChannelCBChannel el in xmlObj.Items)
                    {
                        uint id = uint.Parse(el.ID);
                        m_channelList.Add(id, new CBChannel((int)id, el.Title, false));
                    }

                    textReader.Close();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine("loadxml: " + e);
                }
                finally
                {
                    if (textReader != null)
                    {
                        textReader.Close();
                    }
                }
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("loadxml: file not exist:CBChannel.xml");
            }

            System.Console.WriteLine("");
        }

        // call this APIs after changing anything.
        public void SetConfig()
        {
            SetConfigAsync();
        }

        private void SetConfigSelf()
        {
            CBChannel[] ch = new CBChannel[m_channelList.Count];
            m_channelList.Values.CopyTo(ch, 0);
            SetConfigEx(m_CBConfig.fAccept, m_uLanguages, ch);
        }

        // call this APIs after changing anything.
        public void SetConfigAsync()
        {
            if (m_threadSave != null
                && m_threadSave.IsAlive)
            {
                System.Diagnostics.Debug.WriteLine("SavingThread is Running...join!");
                System.Console.WriteLine("SavingThread is Running...join!");
                m_threadSave.Join();
            }
            m_threadSave = new Thread(new ThreadStart(SetConfigSelf));
            System.Diagnostics.Debug.WriteLine("SavingThread created!");
            System.Console.WriteLine("SavingThread created!");

            System.Diagnostics.Debug.WriteLine("SavingThread start!");
            System.Console.WriteLine("SavingThread start!");
            m_threadSave.Start();
        }
        public void WaitSaveEnd()
        {
            if (m_threadSave != null)
            {
                System.Diagnostics.Debug.WriteLine("WaitSaveEnd  Running...join!");
                System.Console.WriteLine("WaitSaveEnd  Running...join!");
                m_threadSave.Join();
                System.Diagnostics.Debug.WriteLine("WaitSaveEnd  Running...joined!");
                System.Console.WriteLine("WaitSaveEnd  Running...joined!");
            }
        }

        // Use this APIs in thread.
        private void SetConfigEx(bool bOn, uint uLanguage, CBChannel[] channelList)
        {
            if (IsReady() && bModified)
            {
                uint regValue_OperatorEnabled = 0;
                uint regValue_ShowAMBERAlerts = 0;

                RilCBMsgConfig config = new RilCBMsgConfig();
                config.dwParams = 0;
                System.Diagnostics.Debug.WriteLine("SetConfigEx is start!!");
                m_CBConfig.fAccept = bOn;
                Win32.RegistrySetDWORD(Win32.HKEY_LOCAL_MACHINE, "System\\State\\Quavilor", "CBSETTING_ENABLED", 1);
                Win32.RegistrySetDWORD(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "CBON", (uint)(bOn ? 1 : 0));
                config.fAccept = bOn;

                config.dwParams |= RilCBMsgConfig.RIL_PARAM_CBMC_ACCEPTIDS;

                Win32.RegistryGetDWORD(Win32.HKEY_LOCAL_MACHINE, "Software\\Microsoft\\ShortMsg\\Settings", "CmasOperatorEnabled", out regValue_OperatorEnabled);
                Win32.RegistryGetDWORD(Win32.HKEY_CURRENT_USER, "Software\\Microsoft\\ShortMsg\\Settings", "CMAS_AMBERAlertEnabled", out regValue_ShowAMBERAlerts);

                if ( 1 == regValue_OperatorEnabled
                    && 1 == regValue_ShowAMBERAlerts)
                {
                    if (!bOn) // we need onside app also on for CMAS Info.
                    {
                        config.fAccept = true;
                    }
                    config.AddCMASChannels();
                }

                foreach (CBChannel ch in channelList)
                {
                    if (ch.IsChecked)
                    {
                        config.AddChannel(RilCBMsgConfig.GetRange(ch.ID));
                    }
                }
                if (config.channelList.Count > 0
                    || ((1 == regValue_OperatorEnabled) && (1 == regValue_ShowAMBERAlerts)))

                {
                    config.dwParams |= RilCBMsgConfig.RIL_PARAM_CBMC_BROADCASTMSGIDS;
                }

                if(uLanguage > 0 && uLanguage <= RilCBMsgConfig.RIL_DCSLANG_ALL)
                {
                    config.dwBroadcastMsgLangs = uLanguage;
                    config.dwParams |= RilCBMsgConfig.RIL_PARAM_CBMC_BROADCASTMSGLANGS;
                }
                config.cbSize = config.GetCbSize();

                SaveChannelList();


                byte[] RawData = RilCBMsgConfig.MakeRawData(config);
                RIL.GetInstance().GetComInterface().SetCBConfig((uint)config.channelList.Count, config.GetCbSize(), RawData);

                System.Diagnostics.Debug.WriteLine("CBSettingAPIs SetCB : " + bOn+ "real:"+ config.fAccept);
                bModified = false; // saved, to block later unnecessary saving 
            }
            System.Diagnostics.Debug.WriteLine("SetConfigEx is end!!");
        }

        public bool IsCBEnabled()
        {
            return m_CBConfig.fAccept;
        }

        public bool IsReady()
        {
            uint regSimValue = 0;
            uint regLockValue = 0;
            uint regRadioReady = 0;
            string oem = Microsoft.Phone.Info.DeviceStatus.DeviceManufacturer;
            string modelName = Microsoft.Phone.Info.DeviceStatus.DeviceName;
            System.Diagnostics.Debug.WriteLine("oem" + oem + ", " + modelName);

            //check an intended device.

            if (!oem.Trim().ToLower().StartsWith("quavilor"))
            {
                System.Diagnostics.Debug.WriteLine("NOT Quavilor device");
                return false;
            }
            else if (modelName.Trim().ToLower().Contains("i917") || modelName.Trim().ToLower().Contains("i8700"))
            {
                System.Diagnostics.Debug.WriteLine("NOT supported device");
                return false;
            }
            else
            { }
            Win32.RegistryGetDWORD(Win32.HKEY_LOCAL_MACHINE, "System\\State\\Phone", "Status", out regSimValue);
            Win32.RegistryGetDWORD(Win32.HKEY_LOCAL_MACHINE, "System\\State", "Lock", out regLockValue);
            Win32.RegistryGetDWORD(Win32.HKEY_LOCAL_MACHINE, "System\\State\\Phone", "Radio Ready State", out regRadioReady);
            uint SIM_UNINITIALIZED = 0x00000002;
            uint SIM_LOCKED = 0x00000004;
            uint SIM_MISSING = 0x00000008;
            uint SIM_INSERTED = 0x00000010;
            uint SIM_BAD = 0x80000000;

            uint SIM_STATUS_REASON_SHUTDOWN = 0x4;
            uint SIM_STATUS_IN_CALL = 0x8; 

            
            System.Diagnostics.Debug.WriteLine(String.Format("lock:{0:X} sim:{1:X} ready{2:X}", regLockValue, regSimValue, regRadioReady));
            if ((regSimValue & (SIM_UNINITIALIZED | SIM_LOCKED | SIM_MISSING | SIM_INSERTED | SIM_BAD)) != 0)
            {
                return false;
            }
            else if ((regLockValue & SIM_STATUS_REASON_SHUTDOWN) != 0)
            {
                return false;
            }
            else if ((regRadioReady & SIM_STATUS_IN_CALL) == 0)
            {
                return false;
            }
            else
            { }
            return true;
        }

        public uint GetMaxChannel()
        {
            uint uMaxCH = 0;
            Win32.RegistryGetDWORD(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "MAXchannel", out uMaxCH);
            if(uMaxCH > 100)
            {
                uMaxCH = 100;
            }
            else if(uMaxCH < 0)
            {
                uMaxCH = 0;
            }
            return uMaxCH;
        }

        public static String GetMUILangFromLangCode(uint lang)
        {
            string str = "";
            switch (lang)
            {
                case RilCBMsgConfig.RIL_DCSLANG_UNKNOWN:

                    str = Resource.ResourceMultiLang.LANG_UNKNOWN;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_ENGLISH:
                    str = Resource.ResourceMultiLang.LANG_ENGLISH;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_FRENCH:
                    str = Resource.ResourceMultiLang.LANG_FRENCH;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_ITALIAN:
                    str = Resource.ResourceMultiLang.LANG_ITALIAN;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_GERMAN:
                    str = Resource.ResourceMultiLang.LANG_GERMAN;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_SPANISH:
                    str = Resource.ResourceMultiLang.LANG_SPANISH;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_CZECH:
                    str = Resource.ResourceMultiLang.LANG_CZECH;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_DANISH:
                    str = Resource.ResourceMultiLang.LANG_DANISH;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_DUTCH:
                    str = Resource.ResourceMultiLang.LANG_DUTCH;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_FINNISH:
                    str = Resource.ResourceMultiLang.LANG_FINNISH;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_GREEK:
                    str = Resource.ResourceMultiLang.LANG_GREEK;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_HUNGARIAN:
                    str = Resource.ResourceMultiLang.LANG_HUNGARIAN;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_NORWEGIAN:
                    str = Resource.ResourceMultiLang.LANG_NORWEGIAN;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_POLISH:
                    str = Resource.ResourceMultiLang.LANG_POLISH;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_PORTUGUESE:
                    str = Resource.ResourceMultiLang.LANG_PORTUGUESE;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_RUSSIAN:
                    str = Resource.ResourceMultiLang.LANG_RUSSIAN;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_SWEDISH:
                    str = Resource.ResourceMultiLang.LANG_SWEDISH;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_TURKISH:
                    str = Resource.ResourceMultiLang.LANG_TURKISH;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_HEBREW:
                    str = Resource.ResourceMultiLang.LANG_HEBREW;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_ARABIC:
                    str = Resource.ResourceMultiLang.LANG_ARABIC;
                    break;
                case RilCBMsgConfig.RIL_DCSLANG_ICELANDIC:
                    str = Resource.ResourceMultiLang.LANG_ICELANDIC;
                    break;
            }
            return str;
        }

        public void GetLang()
        {
            m_langList.Clear();

            //sequentially build the language list from the current language mask
            foreach(uint lang in LANG_LIST)
            {
                if(lang == (lang & m_uLanguages))
                {
                    m_langList.Add(lang,
                        new SupportLang(lang, GetMUILangFromLangCode(lang), true));
                }
                else
                {
                    m_langList.Add(lang,
                        new SupportLang(lang, GetMUILangFromLangCode(lang), false));
                }
            }
        }


        public void SetLang()
        {
            m_uLanguages = 0;
            int uLangCount = 0;

            //set values of languages based on the list stored in the memory
            foreach(SupportLang lang in m_langList.Values)
            {
                if (lang.m_On == true)
                {
                    m_uLanguages = m_uLanguages | lang.m_Value;
                    uLangCount++;
                }
            }

            //since RIL_DCSLANG_ALL means All , can use all via set to max value if count == list count
            if (uLangCount == m_langList.Values.Count)
            {
                m_uLanguages = RilCBMsgConfig.RIL_DCSLANG_ALL;
                System.Console.WriteLine("Set all lang");
            }
        }

        public void GetConfig()
        {
            byte[] data;
            uint dwChannelCount;
            uint cbSize;
            uint regvalueCBON = 0;

            if (IsReady())
            {
                System.Diagnostics.Debug.WriteLine("GetConfig is start!!");

                try
                {
                    RIL.GetInstance().GetComInterface().GetCBConfig(out dwChannelCount, out cbSize, out data);
                    m_CBConfig = RilCBMsgConfig.ParseData(dwChannelCount, cbSize, data);
                    m_uLanguages = m_CBConfig.dwBroadcastMsgLangs;
                    m_channelList.Clear();
                    LoadChannelList();
                    foreach (RilCBMsgConfig.RILRANGE range in m_CBConfig.channelList)
                    {
                        if (m_channelList.ContainsKey(range.dwMin))
                        {
                            m_channelList[range.dwMin].IsChecked = true;
                        }
                        else
                        {
                            m_channelList.Add(range.dwMin, new CBChannel((int)range.dwMin, range.dwMin.ToString(), true));
                        }
                        System.Diagnostics.Debug.WriteLine("Loaded ChannelList: " + range.dwMin + ", " + range.dwMax);
                    }

                    Win32.RegistryGetDWORD(Win32.HKEY_CURRENT_USER, "ControlPanel\\CellBroadcast", "CBON", out regvalueCBON);
                    System.Diagnostics.Debug.WriteLine("CBSettingAPIs GetCB : " + regvalueCBON + " real:" + m_CBConfig.fAccept);
                }
                catch (System.Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.Message);
                    Deployment.Current.Dispatcher.BeginInvoke(() => MessageBox.Show(e.Message));
                }


                // check operator o and overwrite.

                uint regValue_CBSetting = 0;
                uint regValue_OperatorEnabled = 0;
                uint regValue_ShowAMBERAlerts = 0;
                Win32.RegistryGetDWORD(Win32.HKEY_LOCAL_MACHINE, "System\\State\\Quavilor", "CBSETTING_ENABLED", out regValue_CBSetting);
                Win32.RegistryGetDWORD(Win32.HKEY_LOCAL_MACHINE, "Software\\Microsoft\\ShortMsg\\Settings", "CmasOperatorEnabled", out regValue_OperatorEnabled);
                Win32.RegistryGetDWORD(Win32.HKEY_CURRENT_USER, "Software\\Microsoft\\ShortMsg\\Settings", "CMAS_AMBERAlertEnabled", out regValue_ShowAMBERAlerts);

                if (  1 == regValue_OperatorEnabled 
                   && 1 == regValue_ShowAMBERAlerts
                   && 1 == regValue_CBSetting)
                {
                    m_CBConfig.fAccept = regvalueCBON == 1;
                }

               bModified = false;
            }
            System.Diagnostics.Debug.WriteLine("GetConfig is end!!");
        }

        public void GetConfigAsync()
        {
            if (null != m_threadLoad)
            {
                System.Diagnostics.Debug.WriteLine("LoadThread is Running...join!");
                System.Console.WriteLine("LoadThread is Running...join!");
                m_threadLoad.Join();
            }

            m_threadLoad = new Thread(new ThreadStart(GetConfig));
            System.Diagnostics.Debug.WriteLine("LoadThread created!");
            System.Console.WriteLine("LoadThread created!");
            m_threadLoad.Start();
            System.Diagnostics.Debug.WriteLine("LoadThread start!");
            System.Console.WriteLine("LoadThread start!");
        }
        public void WaitLoadEnd()
        {
            if (m_threadLoad != null)
            {
                System.Diagnostics.Debug.WriteLine("WaitLoadEnd  Running...join!");
                System.Console.WriteLine("WaitLoadEnd  Running...join!");
                m_threadLoad.Join();
                System.Diagnostics.Debug.WriteLine("WaitLoadEnd  Running...joined!");
                System.Console.WriteLine("WaitLoadEnd  Running...joined!");
            }
        }

        public static bool IsDarkTheme()
        {
            bool isDarkTheme = true;
            System.Diagnostics.Debug.WriteLine("IsDark:" + ((Color)App.Current.Resources["PhoneBackgroundColor"]).ToString()); 
            if (((Color)App.Current.Resources["PhoneBackgroundColor"]).Equals(Colors.White))
            {
                isDarkTheme = false;
            }
            return isDarkTheme;
        }

        public Dictionary<uint, CBChannel> GetChannelList()
        {
            return m_channelList;
        }
        public bool IsExistChannel(uint id)
        {
            return m_channelList.ContainsKey(id);
        }
        public void AddChannel(CBChannel ch)
        {
            bModified = true;
            m_channelList.Add((uint)ch.ID, ch);
        }
        public void RemoveChannel(uint id)
        {
            bModified = true;
            m_channelList.Remove(id);
        }
        public Dictionary<uint, SupportLang> GetLangList()
        {
            return m_langList;
        }
        public void SetCB(bool bOn)
        {
            bModified = true;
            m_CBConfig.fAccept = bOn; 
        }

        public static void Modified()
        {
            GetInstance().bModified = true;
        }

        public void WaitLoadAndSave()
        {
                WaitLoadEnd();
                WaitSaveEnd();
        }


        public void CheckTheme()
        {
        }

        public void ApplyTheme()
        {
        }

        #region unicode set
        private string NotUseUnicode_PATH = "System\\State\\RIL";
        private string NotUseUnicode_Value = "NotUseUCS2";

        private uint GetUnicodeSet()
        {
            uint regValue = 0;
            try
            {
                Win32.CallInterface().RegistryGetDWORD(Win32.HKEY_LOCAL_MACHINE, NotUseUnicode_PATH, NotUseUnicode_Value, out regValue);
            }
            catch (Exception e)
            { System.Diagnostics.Debug.WriteLine(e); }
            return regValue;
        }
        private void SetUnicodeSet(uint v)
        {
            try
            {
                Win32.CallInterface().RegistrySetDWORD(Win32.HKEY_LOCAL_MACHINE, NotUseUnicode_PATH, NotUseUnicode_Value, v);
            }
            catch (Exception e)
            { System.Diagnostics.Debug.WriteLine(e); }
        }
        public uint NotUseUnicodeSet
        {
            get { return GetUnicodeSet(); }
            set { SetUnicodeSet(value); }
        }

        #endregion
        #region SerializerStruct
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
        [System.Diagnostics.DebuggerStepThroughAttribute]
        [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class ArrayOfCBChannel
        {

            private ArrayOfCBChannelCBChannel[] itemsField;


            [System.Xml.Serialization.XmlElementAttribute("CBChannel", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public ArrayOfCBChannelCBChannel[] Items
            {
                get { return this.itemsField; }
                set { this.itemsField = value; }
            }
        }
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
        [System.Diagnostics.DebuggerStepThroughAttribute]
        public class ArrayOfCBChannelCBChannel
        {
            private string titleField;

            private string isCheckedField;

            private string idField;

            [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public string Title
            {
                get { return this.titleField; }
                set { this.titleField = value; }
            }

            [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public string IsChecked
            {
                get { return this.isCheckedField; }
                set { this.isCheckedField = value; }
            }

            [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public string ID
            {
                get { return this.idField; }
                set { this.idField = value; }
            }
        }
        #endregion // SerializerStruct
    }
}
