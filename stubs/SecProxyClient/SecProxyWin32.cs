// Stand-in for the native proxy's Win32 co-class: the phone's registry, kept in the stand-in
// phone's state, and files opened, read, written and closed for real through handles.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Quavilor.Phone.Native
{
    public interface ISecProxyWin32Interface
    {
        void RegistryGetDWORD(uint HKEY, string pwszPath, string valueName, out uint value);
        void RegistrySetDWORD(uint HKEY, string pwszPath, string valueName, uint value);
        void RegistryGetString(uint HKEY, string pwszPath, string valueName, out string value);
        void RegistrySetString(uint HKEY, string pwszPath, string valueName, string value);
        void CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, uint dwCreationDisposition, uint dwFlagsAndAttributes, out uint phCreateFile);
        void CloseHandle(uint hObject);
        void ReadFile(uint hFile, out byte[] lpBuffer, uint nNumberOfBytesToRead, out uint lpNumberOfBytesRead);
        void WriteFile(uint hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten);
        uint GetFileSize(uint hFile, out uint lpFileSizeHigh);
        int CopyFile(string lpExistingFileName, string lpNewFileName, int bFailIfExists);
        int DeleteFile(string lpFileName);
        void LaunchExe(string szExe, string szArg);
    }

    public class COSecWin32Proxy : ISecProxyWin32Interface
    {
        public const uint INVALID_HANDLE_VALUE = 0xFFFFFFFF;
        private const uint GENERIC_READ = 0x80000000;
        private const uint GENERIC_WRITE = 0x40000000;
        private const uint GENERIC_ALL = 0x10000000;

        private readonly Dictionary<uint, FileStream> m_files = new Dictionary<uint, FileStream>();
        private uint m_lastHandle = 0;

        /// <summary>
        /// A value never written reads 0.
        /// </summary>
        public void RegistryGetDWORD(uint HKEY, string pwszPath, string valueName, out uint value)
        {
            lock (PhoneState.Current)
            {
                PhoneState.Current.Dwords.TryGetValue(PhoneState.Key(HKEY, pwszPath, valueName), out value);
            }
        }

        public void RegistrySetDWORD(uint HKEY, string pwszPath, string valueName, uint value)
        {
            lock (PhoneState.Current)
            {
                PhoneState.Current.Dwords[PhoneState.Key(HKEY, pwszPath, valueName)] = value;
                PhoneState.Current.Save();
            }
        }

        /// <summary>
        /// A value never written reads empty.
        /// </summary>
        public void RegistryGetString(uint HKEY, string pwszPath, string valueName, out string value)
        {
            lock (PhoneState.Current)
            {
                if (!PhoneState.Current.Strings.TryGetValue(PhoneState.Key(HKEY, pwszPath, valueName), out value))
                {
                    value = "";
                }
            }
        }

        public void RegistrySetString(uint HKEY, string pwszPath, string valueName, string value)
        {
            lock (PhoneState.Current)
            {
                PhoneState.Current.Strings[PhoneState.Key(HKEY, pwszPath, valueName)] = value;
                PhoneState.Current.Save();
            }
        }

        /// <summary>
        /// Gives INVALID_HANDLE_VALUE when the file cannot be opened as asked.
        /// </summary>
        public void CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, uint dwCreationDisposition, uint dwFlagsAndAttributes, out uint phCreateFile)
        {
            FileMode[] modes = { FileMode.CreateNew, FileMode.Create, FileMode.Open, FileMode.OpenOrCreate, FileMode.Truncate };
            bool all = (dwDesiredAccess & GENERIC_ALL) != 0;
            FileAccess access = (all || (dwDesiredAccess & GENERIC_WRITE) != 0)
                ? ((all || (dwDesiredAccess & GENERIC_READ) != 0) ? FileAccess.ReadWrite : FileAccess.Write)
                : FileAccess.Read;
            phCreateFile = INVALID_HANDLE_VALUE;
            try
            {
                FileStream stream = new FileStream(lpFileName, modes[dwCreationDisposition - 1], access, (FileShare)(dwShareMode & 7));
                lock (m_files)
                {
                    phCreateFile = ++m_lastHandle;
                    m_files[phCreateFile] = stream;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("CreateFile: " + e.Message);
            }
        }

        public void CloseHandle(uint hObject)
        {
            lock (m_files)
            {
                m_files[hObject].Dispose();
                m_files.Remove(hObject);
            }
        }

        public void ReadFile(uint hFile, out byte[] lpBuffer, uint nNumberOfBytesToRead, out uint lpNumberOfBytesRead)
        {
            lpBuffer = new byte[nNumberOfBytesToRead];
            lpNumberOfBytesRead = (uint)m_files[hFile].Read(lpBuffer, 0, lpBuffer.Length);
        }

        public void WriteFile(uint hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten)
        {
            m_files[hFile].Write(lpBuffer, 0, (int)nNumberOfBytesToWrite);
            m_files[hFile].Flush();
            lpNumberOfBytesWritten = nNumberOfBytesToWrite;
        }

        /// <summary>
        /// Returns the low 32 bits of the size; the high ones go to lpFileSizeHigh.
        /// </summary>
        public uint GetFileSize(uint hFile, out uint lpFileSizeHigh)
        {
            long length = m_files[hFile].Length;
            lpFileSizeHigh = (uint)(length >> 32);
            return (uint)length;
        }

        /// <summary>
        /// Nonzero on success, as the platform's BOOL.
        /// </summary>
        public int CopyFile(string lpExistingFileName, string lpNewFileName, int bFailIfExists)
        {
            try
            {
                File.Copy(lpExistingFileName, lpNewFileName, bFailIfExists == 0);
                return 1;
            }
            catch (IOException)
            {
                return 0;
            }
        }

        public int DeleteFile(string lpFileName)
        {
            if (!File.Exists(lpFileName))
            {
                return 0;
            }
            File.Delete(lpFileName);
            return 1;
        }

        public void LaunchExe(string szExe, string szArg)
        {
            Process.Start(szExe, szArg);
        }
    }
}
