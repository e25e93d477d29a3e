using System;
using System.Linq;
using Quavilor.Phone.Native;
using Xunit;

namespace CBSetting.Tests
{
    public class RilCBMsgConfigTests
    {
        [Fact]
        public void MakeRawData_WritesHeaderThenChannelsThenTheCmasChannels()
        {
            RilCBMsgConfig config = new RilCBMsgConfig();
            config.dwParams = RilCBMsgConfig.RIL_PARAM_CBMC_ALL;
            config.dwBroadcastMsgLangs = RilCBMsgConfig.RIL_DCSLANG_ENGLISH | RilCBMsgConfig.RIL_DCSLANG_FRENCH;
            config.fAccept = true;
            config.AddCMASChannels();
            config.AddChannel(RilCBMsgConfig.GetRange(50));
            config.AddChannel(RilCBMsgConfig.GetRange(919));
            config.AddChannel(RilCBMsgConfig.GetRange(50));
            config.AddChannel(RilCBMsgConfig.GetRange(1000));

            byte[] raw = RilCBMsgConfig.MakeRawData(config);

            // A 16-byte header plus 15 eight-byte ranges: the two channel ranges, then the CMAS
            // ranges.
            Assert.Equal(16 + (8 * 15), raw.Length);
            Assert.Equal((uint)raw.Length, BitConverter.ToUInt32(raw, 0));
            // The header holds, in order, size, params, languages and accept, one 4-byte value
            // each.
            Assert.Equal(7u, BitConverter.ToUInt32(raw, 4));
            Assert.Equal(0x14u, BitConverter.ToUInt32(raw, 8));
            Assert.Equal(new byte[] { 1, 0, 0, 0 }, raw.Skip(12).Take(4).ToArray());
            // The duplicate 50 is written once, and no range for 1000 comes before the CMAS
            // ranges.
            Assert.Equal(new uint[] { 50, 50, 919, 919, 4370, 4370 }, Enumerable.Range(0, 6).Select(i => BitConverter.ToUInt32(raw, 16 + (4 * i))).ToArray());
            Assert.Equal(4382u, BitConverter.ToUInt32(raw, raw.Length - 4));
        }

        [Fact]
        public void ParseData_ReadsTheHeaderExpandsRangesAndDropsChannelsOf1000AndUp()
        {
            // Min and max pairs. 10–12 expands to three channels, 998–1001 keeps only 998 and 999,
            // and 4370 is dropped.
            uint[] ranges = { 10, 12, 5, 5, 998, 1001, 4370, 4370 };
            byte[] raw = new byte[16 + (4 * ranges.Length)];
            BitConverter.GetBytes((uint)raw.Length).CopyTo(raw, 0);
            BitConverter.GetBytes(RilCBMsgConfig.RIL_PARAM_CBMC_ACCEPTIDS).CopyTo(raw, 4);
            BitConverter.GetBytes(RilCBMsgConfig.RIL_DCSLANG_ALL).CopyTo(raw, 8);
            raw[12] = 1;
            for (int i = 0; i < ranges.Length; i++)
            {
                BitConverter.GetBytes(ranges[i]).CopyTo(raw, 16 + (4 * i));
            }

            // 4 is the number of pairs.
            RilCBMsgConfig config = RilCBMsgConfig.ParseData(4, (uint)raw.Length, raw);

            Assert.Equal((uint)raw.Length, config.cbSize);
            Assert.Equal(RilCBMsgConfig.RIL_PARAM_CBMC_ACCEPTIDS, config.dwParams);
            Assert.Equal(RilCBMsgConfig.RIL_DCSLANG_ALL, config.dwBroadcastMsgLangs);
            Assert.True(config.fAccept);
            Assert.Equal(new uint[] { 10, 11, 12, 5, 998, 999 }, config.channelList.Select(r => r.dwMin).ToArray());
            Assert.All(config.channelList, r => Assert.Equal(r.dwMin, r.dwMax));
            // 4370 lies in the data, yet it goes into neither list.
            Assert.Empty(config.cmasList);
        }
    }
}
