// Stand-in for the native proxy's radio (RIL) co-class: every member that RIL.cs and the app call,
// working on the stand-in phone's remembered state. Result codes are 0 on success.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Quavilor.Phone.Native
{
    public interface ISecProxyRILInterface
    {
        void GetIMSI(out String IMSI);
        void GetIMEI(out String IMEI);
        void GetLockingStatus(UInt32 dwLockFacility, out UInt32 pdwLockStatus, out UInt32 pdwResult);
        void GetCallWaitingStatus(out UInt32 pdwInfoClass, out UInt32 pdwResult);
        void SetCallWaitingStatus(UInt32 dwInfoClass, UInt32 dwStatus, out UInt32 pdwResult);
        void GetOperatorList(out byte[] info, out UInt32 pdwCount, out UInt32 pdwResult);
        void SetCurrentOperator(UInt32 dwMode, IntPtr info, out UInt32 pdwResult);
        void GetCallForwardingSettings(UInt32 dwReason, UInt32 dwAddressID, out UInt32 pdwStatus, out UInt32 pdwNumType, out String pwszAddress, out UInt32 pdwDelayTime, out UInt32 pdwResult);
        void AddCallForwardingSettings(UInt32 dwReason, UInt32 dwInfoClass, String wszAddress, UInt32 dwDelayTime, out UInt32 pdwResult);
        void RemoveCallForwardingSettings(UInt32 dwReason, UInt32 dwInfoClass, out UInt32 pdwResult);
        void RIL_Devspecific2DWORD(UInt32 dwCmdID, out UInt32 pdwParam1, out UInt32 pdwParam2, out UInt32 pdwResult);
        void GetCallBarringStatus(UInt32 dwType, UInt32 dwInfoClass, string szPassword, out UInt32 pdwBarringStatus, out UInt32 pdwResult);
        void SetCallBarringStatus(UInt32 dwType, UInt32 dwInfoClass, string szPassword, UInt32 dwBarringStatus, out UInt32 pdwResult);
        void GetAudioMute(out UInt32 dwEnable);
        void SetAudioMute(UInt32 dwEnable);
        void PerformImeiCompare(out string strSalesCode, out UInt32 dwResult, out string strErrorMessage);
        void CallBlockerUpdateInfo(string pwszUpdatedUserInfo, out UInt32 dwResult);
        void GetCBConfig(out UInt32 pdwCount, out UInt32 pcbSize, out byte[] data);
        void SetCBConfig(UInt32 dwCount, UInt32 cbSize, byte[] data);
    }

    public class COSecRILProxy : ISecProxyRILInterface
    {
        /// <summary>
        /// An operator entry: its long name in 32 ASCII bytes, then its numeric code in 16.
        /// </summary>
        public const int OPERATOR_SIZE = 48;

        private static PhoneState State
        {
            get { return PhoneState.Current; }
        }

        public void GetIMSI(out String IMSI)
        {
            IMSI = State.Imsi;
        }

        public void GetIMEI(out String IMEI)
        {
            IMEI = State.Imei;
        }

        public void GetLockingStatus(UInt32 dwLockFacility, out UInt32 pdwLockStatus, out UInt32 pdwResult)
        {
            lock (State)
            {
                State.Locks.TryGetValue(dwLockFacility, out pdwLockStatus);
            }
            pdwResult = 0;
        }

        public void GetCallWaitingStatus(out UInt32 pdwInfoClass, out UInt32 pdwResult)
        {
            pdwInfoClass = State.CallWaitingClasses;
            pdwResult = 0;
        }

        public void SetCallWaitingStatus(UInt32 dwInfoClass, UInt32 dwStatus, out UInt32 pdwResult)
        {
            lock (State)
            {
                State.CallWaitingClasses = dwStatus != 0 ? (State.CallWaitingClasses | dwInfoClass) : (State.CallWaitingClasses & ~dwInfoClass);
                State.Save();
            }
            pdwResult = 0;
        }

        public void GetOperatorList(out byte[] info, out UInt32 pdwCount, out UInt32 pdwResult)
        {
            info = new byte[State.Operators.Count * OPERATOR_SIZE];
            for (int i = 0; i < State.Operators.Count; i++)
            {
                Encoding.ASCII.GetBytes(State.Operators[i][0], 0, Math.Min(31, State.Operators[i][0].Length), info, i * OPERATOR_SIZE);
                Encoding.ASCII.GetBytes(State.Operators[i][1], 0, Math.Min(15, State.Operators[i][1].Length), info, (i * OPERATOR_SIZE) + 32);
            }
            pdwCount = (uint)State.Operators.Count;
            pdwResult = 0;
        }

        /// <summary>
        /// info points at one operator entry as GetOperatorList gives them.
        /// </summary>
        public void SetCurrentOperator(UInt32 dwMode, IntPtr info, out UInt32 pdwResult)
        {
            byte[] entry = new byte[info == IntPtr.Zero ? 0 : OPERATOR_SIZE];
            if (info != IntPtr.Zero)
            {
                Marshal.Copy(info, entry, 0, entry.Length);
            }
            lock (State)
            {
                State.OperatorMode = dwMode;
                State.CurrentOperator = entry;
                State.Save();
            }
            pdwResult = 0;
        }

        /// <summary>
        /// An address that starts with '+' is international (type 145), any other unknown (129).
        /// </summary>
        public void GetCallForwardingSettings(UInt32 dwReason, UInt32 dwAddressID, out UInt32 pdwStatus, out UInt32 pdwNumType, out String pwszAddress, out UInt32 pdwDelayTime, out UInt32 pdwResult)
        {
            CallForwarding forwarding;
            lock (State)
            {
                State.Forwarding.TryGetValue(dwReason, out forwarding);
            }
            pdwStatus = forwarding == null ? 0u : 1u;
            pwszAddress = forwarding == null ? "" : forwarding.Address;
            pdwNumType = pwszAddress.StartsWith("+") ? 145u : 129u;
            pdwDelayTime = forwarding == null ? 0 : forwarding.DelayTime;
            pdwResult = 0;
        }

        public void AddCallForwardingSettings(UInt32 dwReason, UInt32 dwInfoClass, String wszAddress, UInt32 dwDelayTime, out UInt32 pdwResult)
        {
            lock (State)
            {
                State.Forwarding[dwReason] = new CallForwarding { InfoClass = dwInfoClass, Address = wszAddress, DelayTime = dwDelayTime };
                State.Save();
            }
            pdwResult = 0;
        }

        public void RemoveCallForwardingSettings(UInt32 dwReason, UInt32 dwInfoClass, out UInt32 pdwResult)
        {
            lock (State)
            {
                State.Forwarding.Remove(dwReason);
                State.Save();
            }
            pdwResult = 0;
        }

        public void RIL_Devspecific2DWORD(UInt32 dwCmdID, out UInt32 pdwParam1, out UInt32 pdwParam2, out UInt32 pdwResult)
        {
            uint[] values;
            lock (State)
            {
                State.DevSpecific.TryGetValue(dwCmdID, out values);
            }
            pdwParam1 = values == null ? 0 : values[0];
            pdwParam2 = values == null ? 0 : values[1];
            pdwResult = 0;
        }

        public void GetCallBarringStatus(UInt32 dwType, UInt32 dwInfoClass, string szPassword, out UInt32 pdwBarringStatus, out UInt32 pdwResult)
        {
            lock (State)
            {
                State.Barring.TryGetValue(dwType, out pdwBarringStatus);
            }
            pdwResult = 0;
        }

        public void SetCallBarringStatus(UInt32 dwType, UInt32 dwInfoClass, string szPassword, UInt32 dwBarringStatus, out UInt32 pdwResult)
        {
            lock (State)
            {
                State.Barring[dwType] = dwBarringStatus;
                State.Save();
            }
            pdwResult = 0;
        }

        public void GetAudioMute(out UInt32 dwEnable)
        {
            dwEnable = State.AudioMute;
        }

        public void SetAudioMute(UInt32 dwEnable)
        {
            lock (State)
            {
                State.AudioMute = dwEnable;
                State.Save();
            }
        }

        public void PerformImeiCompare(out string strSalesCode, out UInt32 dwResult, out string strErrorMessage)
        {
            strSalesCode = State.SalesCode;
            dwResult = 0;
            strErrorMessage = "";
        }

        public void CallBlockerUpdateInfo(string pwszUpdatedUserInfo, out UInt32 dwResult)
        {
            lock (State)
            {
                State.CallBlockerInfo = pwszUpdatedUserInfo;
                State.Save();
            }
            dwResult = 0;
        }

        /// <summary>
        /// The configuration as SetCBConfig got it: a 16-byte header, then 8 bytes per range.
        /// </summary>
        public void GetCBConfig(out UInt32 pdwCount, out UInt32 pcbSize, out byte[] data)
        {
            lock (State)
            {
                data = (byte[])State.CBConfig.Clone();
            }
            pcbSize = (uint)data.Length;
            pdwCount = (pcbSize - 16) / 8;
        }

        public void SetCBConfig(UInt32 dwCount, UInt32 cbSize, byte[] data)
        {
            byte[] config = new byte[cbSize];
            Array.Copy(data, config, cbSize);
            lock (State)
            {
                State.CBConfig = config;
                State.Save();
            }
        }
    }
}
