/*
 * Holds a cell-broadcast message configuration and converts it to and from a flat byte layout: a
 * 16-byte header (size, parameter mask, language mask, accept flag) followed by 8-byte min/max
 * ranges. ParseData reads that layout and expands each range into single-channel entries through
 * AddChannel, which drops duplicates and values of 1000 or more. CMAS message IDs are kept in a
 * separate list that AddCMASChannels fills. GetCbSize, GetConfigStruct and MakeRawData write
 * channelList ranges first and cmasList ranges after them, and each sizes its data from the
 * current counts of both lists, so the lists must not change between those calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Quavilor.Phone.Native
{
    public class RilCBMsgConfig    
    {
        /// <summary>
        /// Bit flags for dwParams; RIL_PARAM_CBMC_ALL (0x7) is the OR of the three flags above it.
        /// </summary>
        public static readonly uint RIL_PARAM_CBMC_BROADCASTMSGIDS  = 0x00000001;
        public static readonly uint RIL_PARAM_CBMC_BROADCASTMSGLANGS = 0x00000002;
        public static readonly uint RIL_PARAM_CBMC_ACCEPTIDS = 0x00000004;
        public static readonly uint RIL_PARAM_CBMC_ALL = 0x00000007;

        /// <summary>
        /// Single-bit language flags for dwBroadcastMsgLangs; RIL_DCSLANG_ALL sets bits 0 through
        /// 20.
        /// </summary>
        public const uint RIL_DCSLANG_UNKNOWN = 0x00000001;
        public const uint RIL_DCSLANG_ENGLISH = 0x00000004;
        public const uint RIL_DCSLANG_FRENCH = 0x00000010;
        public const uint RIL_DCSLANG_ITALIAN = 0x00000008;
        public const uint RIL_DCSLANG_GERMAN = 0x00000002;
        public const uint RIL_DCSLANG_SPANISH = 0x00000020;
        public const uint RIL_DCSLANG_CZECH = 0x00010000;
        public const uint RIL_DCSLANG_DANISH = 0x00000100;
        public const uint RIL_DCSLANG_DUTCH = 0x00000040;
        public const uint RIL_DCSLANG_FINNISH = 0x00000400;
        public const uint RIL_DCSLANG_GREEK = 0x00001000;
        public const uint RIL_DCSLANG_HUNGARIAN = 0x00004000;
        public const uint RIL_DCSLANG_NORWEGIAN = 0x00000800;
        public const uint RIL_DCSLANG_POLISH = 0x00008000;
        public const uint RIL_DCSLANG_PORTUGUESE = 0x00000200;
        public const uint RIL_DCSLANG_RUSSIAN = 0x00080000;
        public const uint RIL_DCSLANG_SWEDISH = 0x00000080;
        public const uint RIL_DCSLANG_TURKISH = 0x00002000;
        public const uint RIL_DCSLANG_HEBREW = 0x00020000;
        public const uint RIL_DCSLANG_ARABIC = 0x00040000;
        public const uint RIL_DCSLANG_ICELANDIC = 0x00100000;
        public const uint RIL_DCSLANG_ALL = 0x001fffff;

        public const int CMAS_MSGID01 = 0x1112; //4370
        public const int CMAS_MSGID13 = 0x111e; //4382

        /// <summary>
        /// Number of IDs from CMAS_MSGID01 to CMAS_MSGID13 inclusive: 0x111e - 0x1112 + 1 = 13.
        /// </summary>
        public const int CMAS_MSG_TOTAL = 13;
        
        public struct RILRANGE
        {
            public uint dwMin;  // lowest MessageId serial to accept  
            public uint dwMax;  // highest MessageId serial to accept  
        }

        /// <summary>
        /// channelList holds the packed range bytes that GetConfigStruct builds, 8 bytes per range.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RILCBMSGCONFIG
        {
            public uint cbSize;
            public uint dwParams;
            public uint dwBroadcastMsgLangs;
            public bool fAccept;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] channelList;
        }

        /// <summary>
        /// Header values that ParseData reads from, and MakeRawData writes to, bytes 0 to 12 of the
        /// raw data.
        /// </summary>
        public uint cbSize;
        public uint dwParams;
        public uint dwBroadcastMsgLangs;
        public bool fAccept;
        /// <summary>
        /// channelList holds single-channel ranges below 1000 added through AddChannel; cmasList
        /// holds the CMAS ranges.
        /// </summary>
        public List<RILRANGE> channelList;
        public List<RILRANGE> cmasList;

        public RilCBMsgConfig()
        {            
            channelList = new List<RILRANGE>();
            cmasList = new List<RILRANGE>();

        }

        public void AddCMASChannels()
        {
            // A full list of 13 is left alone; any other count is cleared and rebuilt, so a
            // partial list never ends up with duplicate IDs.
            if (cmasList.Count == CMAS_MSG_TOTAL)
            {
                //do nothing
            }
            else
            {
                ClearCMASChannels();
                for (int i = CMAS_MSGID01; i <= CMAS_MSGID13; i++)
                {
                    cmasList.Add(GetRange(i));
                }
            }
        }

        public void ClearCMASChannels()
        {
            if (cmasList.Count > 0)
            {
                cmasList.Clear();
            }      
        }

        public uint GetCbSize()
        {
            // A 16-byte header plus 8 bytes (dwMin, dwMax) per range in both lists; for example, 2
            // channels plus 13 CMAS IDs gives 16 + 8*15 = 136.
            return (uint)(16 + (8*(channelList.Count + cmasList.Count)));
        }

        /// <summary>
        /// The returned range covers exactly one channel, with dwMin equal to dwMax.
        /// </summary>
        public static RILRANGE GetRange(int channel)
        {
            RILRANGE range = new RILRANGE();
            range.dwMin = (uint) channel;
            range.dwMax = (uint) channel;
            return range;
        }

        /// <summary>
        /// Only single-value ranges are compared; if the query or a list item spans several values
        /// it never matches and only a debug line is written. The loop keeps running after the
        /// first match.
        /// </summary>
        public bool Contains(RILRANGE range, List<RILRANGE> theList)
        {            
            bool result = false;
            if (range.dwMin == range.dwMax)
            {
                foreach (RILRANGE item in theList)
                {
                    if (item.dwMin == item.dwMax)
                    {
                        if (item.dwMin == range.dwMin)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        Debug.WriteLine("Not Exist Case2 Error!");
                    }
                }
            }
            else
            {
                Debug.WriteLine("Not Exist Case1 Error!");
            }

            return result;
        }

        public void AddChannel(RILRANGE range)
        {            
            // Rejects duplicates and any value of 1000 or more, so CMAS IDs (4370 and up) cannot
            // enter channelList through this method.
            if ((Contains(range, channelList) == false) && (range.dwMin < 1000) && (range.dwMax < 1000))
            {
                channelList.Add(range);
            }
        }

        public override String ToString()
        {                  
            string result = "cbSize:" + this.cbSize;
            result += (" dwParam : " + this.dwParams);
            result += (" dwBroadcastMsgLangs : " + this.dwBroadcastMsgLangs);
            result += (" fAccept : " + this.fAccept);                       
            result += (" channelList :" + this.channelList.Count);            
            result += (" cmasList :" + this.cmasList.Count);            
            return result;
        }

        /// <summary>
        /// total is the number of 8-byte ranges after the 16-byte header; rawData must hold at
        /// least 16 + 8*total bytes or BitConverter throws. cmasList stays empty after parsing, and
        /// any range value of 1000 or more is dropped by AddChannel.
        /// </summary>
        public static RilCBMsgConfig ParseData(uint total, uint size, byte[] rawData)
        {
            RilCBMsgConfig result = new RilCBMsgConfig();

            result.cbSize = System.BitConverter.ToUInt32(rawData,0);
            result.dwParams = System.BitConverter.ToUInt32(rawData, 4);
            result.dwBroadcastMsgLangs = System.BitConverter.ToUInt32(rawData, 8);
            // ToBoolean reads only byte 12; bytes 13 to 15 are skipped.
            result.fAccept = System.BitConverter.ToBoolean(rawData, 12);

            for (int i = 0; i < (int)total; i++)
            {
                uint firstValue = System.BitConverter.ToUInt32(rawData, 16 + (i*8));
                uint secondValue = System.BitConverter.ToUInt32(rawData, 16 + (i*8) + 4);
                if (firstValue == secondValue)
                {
                    result.AddChannel(GetRange((int)firstValue));
                }
                else
                {
                    // A multi-value range is expanded into single entries; for example, 50..52
                    // adds 50, 51 and 52. If firstValue is greater than secondValue, nothing is
                    // added.
                    for (uint j = firstValue; j <= secondValue; j++)
                    {
                        result.AddChannel(GetRange((int)j));
                    }
                }                                
            }            
            return result;
        }

        public RILCBMSGCONFIG GetConfigStruct()
        {
            RILCBMSGCONFIG newStruct = new RILCBMSGCONFIG();
            newStruct.cbSize = GetCbSize();
            newStruct.dwBroadcastMsgLangs = this.dwBroadcastMsgLangs;
            newStruct.dwParams = this.dwParams;            
            newStruct.fAccept = this.fAccept;
            newStruct.channelList = new byte[(channelList.Count + cmasList.Count) * 8];

            Debug.WriteLine(String.Format("GetConfigStruct : {0} {1} {2} {3}", newStruct.cbSize, channelList.Count, cmasList.Count, (channelList.Count + cmasList.Count) * 8)); 
            

            for (int i = 0; i < channelList.Count; i++)
            {                
                BitConverter.GetBytes(this.channelList[i].dwMin).CopyTo(newStruct.channelList, i*8);
                BitConverter.GetBytes(this.channelList[i].dwMax).CopyTo(newStruct.channelList, (i*8) + 4);
            }

            for (int j = 0; j < cmasList.Count; j++)
            {
                // CMAS ranges start right after the channel ranges; with 2 channels, the first
                // CMAS range begins at byte 16 of the array.
                BitConverter.GetBytes(this.cmasList[j].dwMin).CopyTo(newStruct.channelList, (channelList.Count*8) + (j * 8));
                BitConverter.GetBytes(this.cmasList[j].dwMax).CopyTo(newStruct.channelList, (channelList.Count * 8) + (j * 8) + 4);
            }

            return newStruct;
        }


        public static byte[] MakeRawData(RilCBMsgConfig cbConfig)
        {
            uint totalSize = cbConfig.GetCbSize();
            // The buffer is the 16-byte header plus the struct's array length, so the copy at
            // offset 16 fills it exactly.
            byte[] buffer = new byte[totalSize];
            Debug.WriteLine("MakeRawData : cbSize :" + totalSize);            
            RILCBMSGCONFIG myStruct = cbConfig.GetConfigStruct();
            BitConverter.GetBytes(myStruct.cbSize).CopyTo(buffer, 0);
            BitConverter.GetBytes(myStruct.dwParams).CopyTo(buffer, 4);
            BitConverter.GetBytes(myStruct.dwBroadcastMsgLangs).CopyTo(buffer, 8);
            // BitConverter writes a single byte for a bool, so bytes 13 to 15 stay zero.
            BitConverter.GetBytes(myStruct.fAccept).CopyTo(buffer, 12);
            myStruct.channelList.CopyTo(buffer, 16);

            return buffer;
        }

    }
}
