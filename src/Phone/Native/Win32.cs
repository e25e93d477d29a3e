/*
 * A single lazily created Win32 object registers a native COM DLL, creates a COSecWin32Proxy
 * object and keeps it cast to ISecProxyWin32Interface. Every static wrapper first calls
 * GetInstance, so the first wrapper call triggers that registration, and then forwards its
 * arguments to the interface unchanged. The public constants are the usual Win32 registry root
 * handles, access rights, share modes, creation dispositions, file attributes and flags, meant for
 * the wrappers' uint arguments. File calls form a sequence: CreateFile yields a handle for
 * ReadFile, WriteFile and GetFileSize, and CloseHandle releases it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.InteropServices;
using System.Diagnostics;

namespace Quavilor.Phone.Native
{
    public class Win32
    {
        /// <summary>
        /// Private, so the only instance is the one GetInstance builds.
        /// </summary>
        private Win32()
        {
            Debug.WriteLine("Win32 is created!!");
        }

        /// <summary>
        /// Stays null until the first GetInstance call completes.
        /// </summary>
        private static Win32 m_single = null;
        /// <summary>
        /// The COM object created in Initialize; m_CoInterface is the same object seen through its
        /// interface.
        /// </summary>
        private COSecWin32Proxy m_CoClass = null;
        private ISecProxyWin32Interface m_CoInterface = null;

        /// <summary>
        /// Predefined registry root handles, passed as the HKEY argument of the Registry wrappers.
        /// </summary>
        public static uint HKEY_CLASSES_ROOT = 0x80000000;
        public static uint HKEY_CURRENT_USER = 0x80000001;
        public static uint HKEY_LOCAL_MACHINE = 0x80000002;
        public static uint HKEY_USERS = 0x80000003;

        /// <summary>
        /// Access-right bits for dwDesiredAccess; they can be ORed, e.g. GENERIC_READ |
        /// GENERIC_WRITE = 0xC0000000.
        /// </summary>
        public static uint GENERIC_READ = 0x80000000;
        public static uint GENERIC_WRITE = 0x40000000;
        public static uint GENERIC_EXECUTE = 0x20000000;
        public static uint GENERIC_ALL = 0x10000000;

        /// <summary>
        /// Share-mode bits for dwShareMode, combinable like the access rights.
        /// </summary>
        public static uint FILE_SHARE_READ = 1;
        public static uint FILE_SHARE_WRITE = 2;
        public static uint FILE_SHARE_DELETE = 4 ;

        /// <summary>
        /// Creation dispositions are plain values, not bits, so exactly one is passed as
        /// dwCreationDisposition.
        /// </summary>
        public static uint CREATE_NEW = 1;
        public static uint CREATE_ALWAYS = 2;
        public static uint OPEN_EXISTING = 3;
        public static uint OPEN_ALWAYS = 4;
        public static uint TRUNCATE_EXISTING = 5;
        public static uint OPEN_FOR_LOADER = 6;

        /// <summary>
        /// Attribute bits; some pairs share a value (0x200, 0x400, 0x1000, 0x2000), so the meaning
        /// of such a bit depends on the kind of object it describes.
        /// </summary>
        public static uint FILE_ATTRIBUTE_READONLY = 0x00000001;
        public static uint FILE_ATTRIBUTE_HIDDEN = 0x00000002;
        public static uint FILE_ATTRIBUTE_SYSTEM = 0x00000004;
        public static uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        public static uint FILE_ATTRIBUTE_ARCHIVE = 0x00000020;
        public static uint FILE_ATTRIBUTE_INROM = 0x00000040;
        public static uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
        public static uint FILE_ATTRIBUTE_TEMPORARY = 0x00000100;
        public static uint FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200;
        public static uint MODULE_ATTR_NOT_TRUSTED = 0x00000200;
        public static uint FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400;
        public static uint MODULE_ATTR_NODEBUG = 0x00000400;
        public static uint FILE_ATTRIBUTE_COMPRESSED = 0x00000800;
        public static uint FILE_ATTRIBUTE_OFFLINE = 0x00001000;
        public static uint FILE_ATTRIBUTE_ROMSTATICREF = 0x00001000;
        public static uint FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000;
        public static uint FILE_ATTRIBUTE_ROMMODULE = 0x00002000;
        public static uint FILE_ATTRIBUTE_ENCRYPTED = 0x00004000;

        /// <summary>
        /// Flag bits sit in the high bits, so they can be ORed with the attribute bits into the
        /// single dwFlagsAndAttributes argument.
        /// </summary>
        public static uint FILE_FLAG_WRITE_THROUGH = 0x80000000;
        public static uint FILE_FLAG_OVERLAPPED = 0x40000000;
        public static uint FILE_FLAG_NO_BUFFERING = 0x20000000;
        public static uint FILE_FLAG_RANDOM_ACCESS = 0x10000000;
        public static uint FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000;
        public static uint FILE_FLAG_DELETE_ON_CLOSE = 0x04000000;
        public static uint FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;
        public static uint FILE_FLAG_POSIX_SEMANTICS = 0x01000000;

        /// <summary>
        /// Initialize runs before m_single is assigned, so the instance is published only after its
        /// COM object exists; if Initialize throws, m_single stays null and the next call tries
        /// again.
        /// </summary>
        public static Win32 GetInstance()
        {
            Debug.WriteLine("Win32 is requested!!");
            if (m_single == null)
            {
                Win32 win32 = new Win32();
                win32.Initialize();
                m_single = win32;
                Debug.WriteLine("Win32 is created :) !!");
            }

            return m_single;
        }

        /// <summary>
        /// The DLL is registered with its class id before COSecWin32Proxy is created, because the
        /// proxy is activated from that DLL.
        /// </summary>
        public void Initialize()
        {
            uint hr = ComBridge.RegisterComDll("CBSetting_SecProxyClient.dll", new Guid("6992E452-12CB-4cb7-A9C8-5CC548159A69"));
            m_CoClass = new COSecWin32Proxy();
            m_CoInterface = (ISecProxyWin32Interface)m_CoClass;
            Debug.WriteLine("Win32 is initialized :) !!");
        }

        public ISecProxyWin32Interface GetComInterface()
        {
            return m_CoInterface;
        }

        /// <summary>
        /// Shortcut for GetInstance().GetComInterface(), so it also initializes on first use.
        /// </summary>
        public static ISecProxyWin32Interface CallInterface()
        {
            return GetInstance().GetComInterface();
        }

        /// <summary>
        /// Each wrapper below fetches the instance and passes its arguments straight through; out
        /// values come directly from the COM call.
        /// </summary>
        public static void RegistryGetDWORD(uint HKEY, string pwszPath, string valueName, out uint value)
        {
            GetInstance().GetComInterface().RegistryGetDWORD(HKEY, pwszPath, valueName, out value);
        }
        public static void RegistrySetDWORD(uint HKEY, string pwszPath, string valueName, uint value)
        {
            GetInstance().GetComInterface().RegistrySetDWORD(HKEY, pwszPath, valueName, value);

        }
        public static void RegistryGetString(uint HKEY, string pwszPath, string valueName, out string value)
        {
            GetInstance().GetComInterface().RegistryGetString(HKEY, pwszPath, valueName, out value);

        }
        public static void RegistrySetString(uint HKEY, string pwszPath, string valueName, string value)
        {
            GetInstance().GetComInterface().RegistrySetString(HKEY, pwszPath, valueName, value);
        }
        /// <summary>
        /// The handle comes back as a uint in phCreateFile and is the hFile for the read, write and
        /// size calls until CloseHandle.
        /// </summary>
        public static void CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, uint dwCreationDisposition, uint dwFlagsAndAttributes, out uint phCreateFile)
        {
            GetInstance().GetComInterface().CreateFile(lpFileName, dwDesiredAccess, dwShareMode, dwCreationDisposition, dwFlagsAndAttributes, out phCreateFile);
        }

        public static void CloseHandle(uint hObject)
        {
            GetInstance().GetComInterface().CloseHandle(hObject);
        }

        /// <summary>
        /// lpBuffer is an out parameter, so the array is supplied by the COM call rather than by
        /// the caller.
        /// </summary>
        public static void ReadFile(uint hFile, out byte[] lpBuffer, uint nNumberOfBytesToRead, out uint lpNumberOfBytesRead)
        {
            GetInstance().GetComInterface().ReadFile(hFile, out lpBuffer, nNumberOfBytesToRead, out lpNumberOfBytesRead);
        }

        public static void WriteFile(uint hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten)
        {
            GetInstance().GetComInterface().WriteFile(hFile, lpBuffer, nNumberOfBytesToWrite, out lpNumberOfBytesWritten);
        }

        /// <summary>
        /// The only value this wrapper hands back is the out parameter lpFileSizeHigh.
        /// </summary>
        public static void GetFileSize(uint hFile, out uint lpFileSizeHigh)
        {
            GetInstance().GetComInterface().GetFileSize(hFile, out lpFileSizeHigh);
        }

        /// <summary>
        /// bFailIfExists is an int rather than a bool and is forwarded as is.
        /// </summary>
        public static void CopyFile(string lpExistingFileName, string lpNewFileName, int bFailIfExists)
        {
            GetInstance().GetComInterface().CopyFile(lpExistingFileName, lpNewFileName, bFailIfExists);
        }
        public static void DeleteFile(string lpFileName)
        {
            GetInstance().GetComInterface().DeleteFile(lpFileName);
        }

        /// <summary>
        /// Forwards the executable path and its argument string as two separate strings.
        /// </summary>
        public static void LaunchExe(string szExe, string szArg)
        {
            GetInstance().GetComInterface().LaunchExe(szExe, szArg);
        }
    }
}
