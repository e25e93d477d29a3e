namespace Quavilor.Settings.CBMsg.Resource
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ResourceMultiLang
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceMultiLang()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quavilor.Settings.CBMsg.Resource.ResourceMultiLang", typeof(ResourceMultiLang).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Add.
       /// </summary>
        public static string BTN_ADD
        {
            get
            {
                return ResourceManager.GetString("BTN_ADD", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Cancel.
       /// </summary>
        public static string BTN_CANCEL
        {
            get
            {
                return ResourceManager.GetString("BTN_CANCEL", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Delete.
       /// </summary>
        public static string BTN_DEL
        {
            get
            {
                return ResourceManager.GetString("BTN_DEL", resourceCulture);
            }
        }


       /// <summary>
       ///   Looks up a localized string similar to Edit.
       /// </summary>
        public static string BTN_EDIT_CHANNELLIST
        {
            get
            {
                return ResourceManager.GetString("BTN_EDIT_CHANNELLIST", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Add Channel.
       /// </summary>
        public static string LABEL_ADD_CHANNEL
        {
            get
            {
                return ResourceManager.GetString("LABEL_ADD_CHANNEL", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Cell broadcast channel.
       /// </summary>
        public static string LABEL_CBCHANNEL
        {
            get
            {
                return ResourceManager.GetString("LABEL_CBCHANNEL", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Receive cell broadcast messages.
       /// </summary>
        public static string LABEL_CBDESCRIPTION
        {
            get
            {
                return ResourceManager.GetString("LABEL_CBDESCRIPTION", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to ID.
       /// </summary>
        public static string LABEL_CHANNEL_ID
        {
            get
            {
                return ResourceManager.GetString("LABEL_CHANNEL_ID", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Channel List.
       /// </summary>
        public static string LABEL_CHANNEL_LIST
        {
            get
            {
                return ResourceManager.GetString("LABEL_CHANNEL_LIST", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Name.
       /// </summary>
        public static string LABEL_CHANNEL_NAME
        {
            get
            {
                return ResourceManager.GetString("LABEL_CHANNEL_NAME", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Choose a language.
       /// </summary>
        public static string LABEL_CHOOSE_LANGUAGE
        {
            get
            {
                return ResourceManager.GetString("LABEL_CHOOSE_LANGUAGE", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Delete Channel.
       /// </summary>
        public static string LABEL_DEL_CHANNEL
        {
            get
            {
                return ResourceManager.GetString("LABEL_DEL_CHANNEL", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Enable.
       /// </summary>
        public static string LABEL_ENABLE
        {
            get
            {
                return ResourceManager.GetString("LABEL_ENABLE", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Language.
       /// </summary>
        public static string LABEL_LANGUAGE
        {
            get
            {
                return ResourceManager.GetString("LABEL_LANGUAGE", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Arabic.
       /// </summary>
        public static string LANG_ARABIC
        {
            get
            {
                return ResourceManager.GetString("LANG_ARABIC", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Czech.
       /// </summary>
        public static string LANG_CZECH
        {
            get
            {
                return ResourceManager.GetString("LANG_CZECH", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Danish.
       /// </summary>
        public static string LANG_DANISH
        {
            get
            {
                return ResourceManager.GetString("LANG_DANISH", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Dutch.
       /// </summary>
        public static string LANG_DUTCH
        {
            get
            {
                return ResourceManager.GetString("LANG_DUTCH", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to English.
       /// </summary>
        public static string LANG_ENGLISH
        {
            get
            {
                return ResourceManager.GetString("LANG_ENGLISH", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Finnish.
       /// </summary>
        public static string LANG_FINNISH
        {
            get
            {
                return ResourceManager.GetString("LANG_FINNISH", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to French.
       /// </summary>
        public static string LANG_FRENCH
        {
            get
            {
                return ResourceManager.GetString("LANG_FRENCH", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to German.
       /// </summary>
        public static string LANG_GERMAN
        {
            get
            {
                return ResourceManager.GetString("LANG_GERMAN", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Greek.
       /// </summary>
        public static string LANG_GREEK
        {
            get
            {
                return ResourceManager.GetString("LANG_GREEK", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Hebrew.
       /// </summary>
        public static string LANG_HEBREW
        {
            get
            {
                return ResourceManager.GetString("LANG_HEBREW", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Hungarian.
       /// </summary>
        public static string LANG_HUNGARIAN
        {
            get
            {
                return ResourceManager.GetString("LANG_HUNGARIAN", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Icelandic.
       /// </summary>
        public static string LANG_ICELANDIC
        {
            get
            {
                return ResourceManager.GetString("LANG_ICELANDIC", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Italian.
       /// </summary>
        public static string LANG_ITALIAN
        {
            get
            {
                return ResourceManager.GetString("LANG_ITALIAN", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Norwegian.
       /// </summary>
        public static string LANG_NORWEGIAN
        {
            get
            {
                return ResourceManager.GetString("LANG_NORWEGIAN", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Polish.
       /// </summary>
        public static string LANG_POLISH
        {
            get
            {
                return ResourceManager.GetString("LANG_POLISH", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Portuguese.
       /// </summary>
        public static string LANG_PORTUGUESE
        {
            get
            {
                return ResourceManager.GetString("LANG_PORTUGUESE", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Russian.
       /// </summary>
        public static string LANG_RUSSIAN
        {
            get
            {
                return ResourceManager.GetString("LANG_RUSSIAN", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Spanish.
       /// </summary>
        public static string LANG_SPANISH
        {
            get
            {
                return ResourceManager.GetString("LANG_SPANISH", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Swedish.
       /// </summary>
        public static string LANG_SWEDISH
        {
            get
            {
                return ResourceManager.GetString("LANG_SWEDISH", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Turkish.
       /// </summary>
        public static string LANG_TURKISH
        {
            get
            {
                return ResourceManager.GetString("LANG_TURKISH", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Unknown.
       /// </summary>
        public static string LANG_UNKNOWN
        {
            get
            {
                return ResourceManager.GetString("LANG_UNKNOWN", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Off.
       /// </summary>
        public static string OFF
        {
            get
            {
                return ResourceManager.GetString("OFF", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to On.
       /// </summary>
        public static string ON
        {
            get
            {
                return ResourceManager.GetString("ON", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to cbMessage.
       /// </summary>
        public static string TITLE_CBMSG
        {
            get
            {
                return ResourceManager.GetString("TITLE_CBMSG", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to settings.
       /// </summary>
        public static string TITLE_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("TITLE_SETTINGS", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Off.
       /// </summary>
        public static string TOGGLE_OFF
        {
            get
            {
                return ResourceManager.GetString("TOGGLE_OFF", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to On.
       /// </summary>
        public static string TOGGLE_ON
        {
            get
            {
                return ResourceManager.GetString("TOGGLE_ON", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to ALL this setting is for information and evaluation only. Settings should not be used for network or application performance measurements. .
       /// </summary>
        public static string UNICODE_PAGE_COMMENT
        {
            get
            {
                return ResourceManager.GetString("UNICODE_PAGE_COMMENT", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to This information is the GSM/UMTS cell broad cast message is that you to comply with the network service to receive a message about which providers.
       /// </summary>
        public static string UNICODE_PAGE_SUBTITLE
        {
            get
            {
                return ResourceManager.GetString("UNICODE_PAGE_SUBTITLE", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to cell Braudkast message system information.
       /// </summary>
        public static string UNICODE_PAGE_TITLE
        {
            get
            {
                return ResourceManager.GetString("UNICODE_PAGE_TITLE", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to is turned off.
       /// </summary>
        public static string UNICODE_TURNED_OFF
        {
            get
            {
                return ResourceManager.GetString("UNICODE_TURNED_OFF", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Is turned on.
       /// </summary>
        public static string UNICODE_TURNED_ON
        {
            get
            {
                return ResourceManager.GetString("UNICODE_TURNED_ON", resourceCulture);
            }
        }

       /// <summary>
       ///   Looks up a localized string similar to Storage error.
       /// </summary>
        public static string WP7_COMMON_STORAGEERROR
        {
            get
            {
                return ResourceManager.GetString("WP7_COMMON_STORAGEERROR", resourceCulture);
            }
        }
    }
}
