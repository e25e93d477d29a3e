/*
 * Wraps a native radio-interface COM proxy behind one lazily created, process-wide instance. The
 * first call to GetInstance registers the COM DLL, creates the proxy coclass and caches its
 * interface. Later calls reuse that cached instance. Every static helper fetches the instance and
 * passes its arguments unchanged to the interface method of the same name. Callers therefore get
 * the proxy's out values and result codes exactly as the proxy returns them, with no checking or
 * translation here.
 */
namespace Quavilor.Phone.Native
{
    using System;
    using Microsoft.Phone.InteropServices;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    public class RIL
    {
        /// <summary>
        /// Creates the instance only on the first call. m_single is assigned after Initialize
        /// returns, so if registration or proxy creation throws, the field stays null and the next
        /// call tries again from scratch.
        /// </summary>
        public static RIL GetInstance()
        {
            Debug.WriteLine("RIL is requested!!");
            if (null == m_single)
            {
                RIL ril = new RIL();
                ril.Initialize();
                m_single = ril;
                Debug.WriteLine("RIL is created :) !!");
            }
            return m_single;
        }

        /// <summary>
        /// Holds the single shared instance; it stays null until GetInstance has finished
        /// initializing one.
        /// </summary>
        static RIL m_single = null;

        /// <summary>
        /// The COM object and the interface cast from it are both null until Initialize runs, so
        /// GetComInterface on an instance that was never initialized returns null.
        /// </summary>
        COSecRILProxy m_CoClass = null;
        ISecProxyRILInterface m_CoInterface = null;

        /// <summary>
        /// Private, so instances come only from GetInstance, which also calls Initialize.
        /// </summary>
        private RIL()
        {
            Debug.WriteLine("RIL is created!!");
        }

        public void Initialize()
        {
            // Registers the named DLL under the class ID before the coclass is created on the next
            // line, so this step must come first.
            UInt32 resultInitializeCOM = ComBridge.RegisterComDll("CBSetting_SecProxyClient.dll", new Guid("89DE267C-9F5A-43f5-895C-B891F0F64C6E"));
            m_CoClass = new COSecRILProxy();
            // The cast asks the COM object for the interface. If the object does not support it,
            // the cast throws InvalidCastException and m_single is left unset.
            m_CoInterface = (ISecProxyRILInterface)m_CoClass;
            Debug.WriteLine("RIL is initialized :) !!");
        }

        public ISecProxyRILInterface GetComInterface()
        {
            return m_CoInterface;
        }

        /// <summary>
        /// Returns the cached interface, creating and initializing the instance if this is the
        /// first use.
        /// </summary>
        public static ISecProxyRILInterface CallInterface()
        {
            return GetInstance().GetComInterface();
        }

        // get imsi number
        public static void GetIMSI(out String IMSI)
        {
            GetInstance().GetComInterface().GetIMSI(out IMSI);
        }

        // get imei number
        public static void GetIMEI(out String IMEI)
        {
            GetInstance().GetComInterface().GetIMEI(out IMEI);
        }


        public static void GetLockingStatus(UInt32 m_dwLockFacility, out UInt32 pdwLockStatus, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().GetLockingStatus(m_dwLockFacility, out pdwLockStatus, out pdwResult);
        }

        

        public static void GetCallWaitingStatus(out UInt32 pdwInfoClass, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().GetCallWaitingStatus(out pdwInfoClass, out pdwResult);
        }

        public static void SetCallWaitingStatus(UInt32 dwInfoClass, UInt32 dwStatus, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().SetCallWaitingStatus(dwInfoClass, dwStatus, out pdwResult);
        }

        /// <summary>
        /// The operator list comes back as a raw byte array plus a count. This wrapper does not
        /// parse it, so callers must decode the entries themselves.
        /// </summary>
        public static void GetOperatorList(out byte[] info, out UInt32 pdwCount, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().GetOperatorList(out info, out pdwCount, out pdwResult);
        }

        /// <summary>
        /// info is an unmanaged pointer handed straight to the proxy; the caller owns that memory
        /// and must keep it valid for the whole call.
        /// </summary>
        public static void SetCurrentOperator(UInt32 dwMode, IntPtr info, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().SetCurrentOperator(dwMode, info, out pdwResult);
        }

        public static void GetCallForwardingSettings(UInt32 dwReason, UInt32 dwAddressID, out UInt32 pdwStatus, out UInt32 pdwNumType, out String pwszAddress, out UInt32 pdwDelayTime, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().GetCallForwardingSettings(dwReason, dwAddressID, out pdwStatus, out pdwNumType, out pwszAddress, out pdwDelayTime, out pdwResult);
        }

        public static void AddCallForwardingSettings(UInt32 dwReason, UInt32 dwInfoClass, String wszAddress, UInt32 dwDelayTime, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().AddCallForwardingSettings(dwReason, dwInfoClass, wszAddress, dwDelayTime, out pdwResult);
        }

        public static void RemoveCallForwardingSettings(UInt32 dwReason, UInt32 dwInfoClass, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().RemoveCallForwardingSettings(dwReason, dwInfoClass, out pdwResult);
        }

        /// <summary>
        /// Forwards a command ID and returns two raw output values plus a result. The meaning of
        /// those values depends on the command and is not interpreted here.
        /// </summary>
        public static void RIL_Devspecific2DWORD(UInt32 dwCmdID, out UInt32 pdwParam1, out UInt32 pdwParam2, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().RIL_Devspecific2DWORD(dwCmdID, out pdwParam1, out pdwParam2, out pdwResult);
        }

        /// <summary>
        /// The password string is passed through to the proxy unchanged.
        /// </summary>
        public static void GetCallBarringStatus(UInt32 dwType, UInt32 dwInfoClass, string szPassword, out UInt32 pdwBarringStatus, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().GetCallBarringStatus(dwType, dwInfoClass, szPassword, out pdwBarringStatus, out pdwResult);
        }

        public static void SetCallBarringStatus(UInt32 dwType, UInt32 dwInfoClass, string szPassword, UInt32 dwBarringStatus, out UInt32 pdwResult)
        {
            GetInstance().GetComInterface().SetCallBarringStatus(dwType, dwInfoClass, szPassword, dwBarringStatus, out pdwResult);
        }


        public static void GetAudioMute(out UInt32 dwEnable)
        {
            GetInstance().GetComInterface().GetAudioMute(out dwEnable);
        }

        public static void SetAudioMute(UInt32 dwEnable)
        {
            GetInstance().GetComInterface().SetAudioMute(dwEnable);
        }

        public static void PerformImeiCompare(out string strSalesCode, out UInt32 dwResult, out string strErrorMessage)
        {
            GetInstance().GetComInterface().PerformImeiCompare(out strSalesCode, out dwResult, out strErrorMessage);
        }

        public static void CallBlockerUpdateInfo(string pwszUpdatedUserInfo, out UInt32 dwResult)
        {
            GetInstance().GetComInterface().CallBlockerUpdateInfo(pwszUpdatedUserInfo, out dwResult);
        }
    }
}
