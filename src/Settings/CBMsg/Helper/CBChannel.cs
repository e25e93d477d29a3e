using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace Quavilor.Settings.CBMsg.Helper
{
    public class AppExit : System.Exception
    {
        public AppExit(): base()
        {

        }
    }

    public class SupportLang
    {
        public UInt32 m_Value;
        public String m_Name;
        public bool m_On;

        public SupportLang(UInt32 value, String title, bool ischecked)
        {
            m_Value = value;
            m_Name = title;
            m_On = ischecked;
        }

        public String Title
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public bool IsChecked
        {
            get
            {
                return m_On;
            }
            set
            {
                // Any change from a bound checkbox marks the settings dirty before the value is
                // stored.
                CBSettingAPIs.Modified();
                m_On = value;
            }
        }

        public UInt32 Index
        {
            get
            {
                return m_Value;
            }
        }
    }

    public class CBChannel
    {
        private String m_title;
        private bool m_check;
        private int m_id;

        public String Title
        {
            get
            {
                return m_title;
            }
            set
            {
                // Every setter reports a change, including assignment of an unchanged value, so
                // any write counts as a modification.
                CBSettingAPIs.Modified();
                m_title = value;
            }
        }

        public bool IsChecked
        {
            get
            {
                return m_check;
            }
            set
            {
                CBSettingAPIs.Modified();
                m_check = value;
            }
        }

        public int ID
        {
            get
            {
                return m_id;
            }
            set
            {
                CBSettingAPIs.Modified();
                m_id = value;
            }
        }

        /// <summary>
        /// Copies title and ID from an existing channel but takes the enabled state from the
        /// argument.
        /// </summary>
        public CBChannel(CBChannel c, bool bOn)
        {
            m_title = c.Title;
            m_id = c.ID;
            m_check = bOn;
        }

        /// <summary>
        /// Without a name, the channel number is used as the title, and the channel starts enabled.
        /// </summary>
        public CBChannel(int channel)
        {
            m_id = channel;
            m_title = channel.ToString();
            m_check = true;
        }

        public CBChannel(int channel, String name)
        {
            m_id = channel;
            m_title = name;
            m_check = true;
        }

        /// <summary>
        /// Constructors assign the fields directly, so building a channel never marks the settings
        /// modified.
        /// </summary>
        public CBChannel(int channel, String name, bool on)
        {
            m_id = channel;
            m_title = name;
            m_check = on;
        }
    }
}
