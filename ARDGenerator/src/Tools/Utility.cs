/*
 * Hashing, hex and version-string helpers, plus a PE reader built on imagehlp and dbghelp.
 * GetMd5EncryptFromPath reads a whole file and hands the bytes to GetMd5Excrypt, which hashes them
 * and formats the digest through ConvertToHexString. PEparser maps an image with MapAndLoad and
 * reads its machine type. When asked, it also searches the export name table for
 * DllRegisterServer. The results go into the public x86 and flag fields, and the image is unmapped
 * afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace ARDGenerator.Tools
{
    public class Utility
    {
        public static string GetMd5Excrypt(byte[] input)
        {
            MD5 md5serviceProvider = new MD5CryptoServiceProvider();                           
            byte[] outputArray = input;
            outputArray = md5serviceProvider.ComputeHash(outputArray);
            md5serviceProvider.Clear();
            // ConvertToHexString yields two characters per byte, so the 16-byte digest already
            // gives 32 characters and PadLeft leaves it unchanged.
            return ConvertToHexString(outputArray).PadLeft(32, '0');
        }

        public static string GetSha1Excrypt(byte[] input)
        {            
            byte[] outputArray = input;
            SHA1 sha1ServiceProvider = new SHA1CryptoServiceProvider();
            outputArray = sha1ServiceProvider.ComputeHash(outputArray);
            sha1ServiceProvider.Clear();
        
            return ConvertToHexString(outputArray);
        }

        public static string ConvertToHexString(byte[] bytes)
        {
            string output = "";
            int lenth = bytes.Length;
            for (int i = 0; i < lenth; i++)
            {
                // Each byte becomes two lowercase hex digits, zero padded, so 0x0A gives "0a" and
                // the output is twice as long as the input.
                output = output + Convert.ToString(bytes[i], 16).PadLeft(2, '0');                
            }
            return output;
        }

        public static byte[] ConvertToByteArray(string strKey)
        {
            ASCIIEncoding strSecretKeyCode = new ASCIIEncoding();
            int Len = strKey.Length;
            byte[] SecretKey = new Byte[Len - 1];
            // GetBytes returns a new array sized to the encoded string, which replaces the one
            // allocated above; ASCII maps each character to one byte.
            SecretKey = strSecretKeyCode.GetBytes(strKey);
            return SecretKey;
        }

        public static string GetMd5EncryptFromPath(string path)
        {
            string md5Result = null; 
            try
            {
                // The file is opened read-only and locked over its whole length before the single
                // Read fills the buffer.
                FileStream fsFile = new FileStream(path, FileMode.Open, FileAccess.Read);                
                fsFile.Lock(0, fsFile.Length);
                byte[] array = new byte[fsFile.Length];                
                fsFile.Read(array,0,array.Length);
                fsFile.Close();
                // The result is uppercased here, so hashes from this method are uppercase hex
                // while GetMd5Excrypt alone returns lowercase.
                md5Result = GetMd5Excrypt(array).ToUpper();       
            }
            catch (System.Exception ex)
            {
                // Any failure, such as a missing file or a null path, yields an empty string and a
                // log entry instead of an exception reaching the caller.
                md5Result = "";
                LogInfo.WriteLogInfo("Get Signature Error: " + ex.Message);
            }
            return md5Result;
        }

        public static string ConvertToODVersionString(string opVersion)
        {
            if (opVersion == null || opVersion.Length <= 0)
            {
                return null;  // for bug74877, when OmniPlayer have no version information, the beyond compare have conflict.
            }

            string[] versionSections = opVersion.Split('.');
            if (versionSections.Length == 4 && "00".Equals(versionSections[2]))
            {
                return versionSections[0] + "." + versionSections[1] + "." + versionSections[3];
            }
            LogInfo.WriteLogInfo("invalid OP version string, expect string like 882.073.00.10");
            return null;
        }
    }

    /// <summary>
    /// PEParser never resets flag or x86, so a second file checked on the same instance starts from
    /// the first file's results.
    /// </summary>
    class PEparser
    {
        public struct IMAGE_FILE_HEADER
        {
            public ushort Machine;
            public ushort NumberOfSections;
            public uint TimeDateStamp;
            public uint PointerToSymbolTable;
            public uint NumberOfSymbols;
            public ushort SizeOfOptionalHeader;
            public ushort Characteristics;
        }

        public enum MachineType : ushort
        {
            IMAGE_FILE_MACHINE_I386 = 332,
            IMAGE_FILE_MACHINE_IA64 = 512,
            IMAGE_FILE_MACHINE_AMD64 = 34404
        }

        /// <summary>
        /// A uint signature followed by the file header matches the PE layout, where the 20-byte
        /// file header follows the 4-byte PE signature; only these leading fields are marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct IMAGE_NT_HEADERS
        {
            /// DWORD->unsigned int
            public uint Signature;

            /// _IMAGE_FILE_HEADER
            public IMAGE_FILE_HEADER FileHeader;
        }

        /// <summary>
        /// Managed mirror of the structure that MapAndLoad fills; field order and types must match
        /// the native layout because the call writes into it directly.
        /// </summary>
        public struct LOADED_IMAGE
        {
            public System.IntPtr moduleName;
            public System.IntPtr hFile;
            public System.IntPtr MappedAddress;
            public System.IntPtr FileHeader;
            public System.IntPtr lastRvaSection;
            public uint numbOfSections;
            public System.IntPtr firstRvaSection;
            public uint charachteristics;
            public System.UInt16 systemImage;
            public System.UInt16 dosImage;
            public System.UInt16 readOnly;
            public System.UInt16 version;
            public System.IntPtr links_1;
            public System.IntPtr links_2;
            public uint sizeOfImage;
        } 

        [DllImport("imagehlp.dll")]
        public static extern bool MapAndLoad(
            string imageName,
            string dllPath,
            out LOADED_IMAGE loadedImage,
            bool dotDll,
            bool readOnly);

        [DllImport("imagehlp.dll")]
        public static extern bool UnMapAndLoad(out LOADED_IMAGE LoadedImage);

        [DllImport("dbghelp.dll")]
        public static extern System.IntPtr ImageDirectoryEntryToData(
            System.IntPtr pBase,
            bool mappedAsImage,
            System.UInt16 directoryEntry,
            out uint size);

        [DllImport("dbghelp.dll")]
        public static extern System.IntPtr ImageRvaToVa(
            System.IntPtr NtHeaders,
            System.IntPtr Base,
            uint Rva,
            System.IntPtr LastRvaSection);

        const System.UInt16 IMAGE_DIRECTORY_ENTRY_EXPORT = 0; // Export Directory

        const ushort IMAGE_FILE_MACHINE_I386 = 0x014c; // x86

        public struct IMAGE_EXPORT_DIRECTORY
        {
            public UInt32 Characteristics;
            public UInt32 TimeDateStamp;
            public UInt16 MajorVersion;
            public UInt16 MinorVersion;
            public UInt32 Name;
            public UInt32 Base;
            public UInt32 NumberOfFunctions;
            public UInt32 NumberOfNames;
            public UInt32 AddressOfFunctions; // RVA from base of image
            public UInt32 AddressOfNames; // RVA from base of image
            public UInt32 AddressOfNameOrdinals; // RVA from base of image
        }

        //COM Object contain attribute of DllReigsterServer
        public bool flag = false;

        public bool x86 = true;

        public void PEParser(string path, bool checkCOM)
        {
             LOADED_IMAGE loadedImage;

            // The image is mapped read-only; if MapAndLoad fails, nothing is read and flag and x86
            // keep their previous values.
            if (MapAndLoad(path, null, out loadedImage, true, true))
            {
                LoadExports(loadedImage, checkCOM);
                UnMapAndLoad(out loadedImage);
            }
        }

        private bool LoadExports(LOADED_IMAGE loadedImage, bool checkCOM)
        {
            IntPtr pExportDir;
            uint size;

            if(loadedImage.MappedAddress != IntPtr.Zero)
            {
                // FileHeader in LOADED_IMAGE points at the NT headers, so reading IMAGE_NT_HEADERS
                // from it yields the signature and the file header.
                IMAGE_NT_HEADERS header = (IMAGE_NT_HEADERS)Marshal.PtrToStructure(loadedImage.FileHeader, typeof(IMAGE_NT_HEADERS));
                IMAGE_FILE_HEADER fileHeader = header.FileHeader;

                // A null result means the image has no export directory, which skips the name
                // search below.
                pExportDir = ImageDirectoryEntryToData(loadedImage.MappedAddress, false, IMAGE_DIRECTORY_ENTRY_EXPORT, out size); /* table wtih addr RVA in directory listing*/
                                
                MachineType machine = (MachineType)fileHeader.Machine;
                // Any machine other than I386, for example AMD64 or IA64, clears x86; nothing in
                // this class sets it back to true.
                if (MachineType.IMAGE_FILE_MACHINE_I386 != machine)
                    x86 = false;

                if (checkCOM)
                {
                    if (pExportDir != IntPtr.Zero)
                    {
                        IMAGE_EXPORT_DIRECTORY dir = (IMAGE_EXPORT_DIRECTORY)Marshal.PtrToStructure(pExportDir, typeof(IMAGE_EXPORT_DIRECTORY));
                        // AddressOfNames is an RVA to an array of NumberOfNames 32-bit RVAs, one
                        // per exported name.
                        IntPtr pCur = RvaToVa(loadedImage, dir.AddressOfNames);

                        for (uint i = 0, cnt = dir.NumberOfNames; i < cnt; i++)
                        {
                            // The loop ends once DllRegisterServer is found; because flag is not
                            // reset, a true value from an earlier call also ends it at once.
                            if (flag)
                                break;

                            // Entry i sits i * 4 bytes into the name array, and its RVA is
                            // converted to the address of a null-terminated ANSI name.
                            IntPtr p = RvaToVa(loadedImage, (uint)Marshal.ReadInt32(pCur, (int)i * 4));
                            string name = Marshal.PtrToStringAnsi(p);

                            if (name == "DllRegisterServer")
                                flag = true;
                        }
                    }
                }
            }
            // Returns flag even when checkCOM is false or no mapped address exists, so the result
            // can reflect an earlier call.
            return flag;
        }

        private static IntPtr RvaToVa(LOADED_IMAGE loadedImage, uint rva)
        {
            // No section cache pointer is passed, so each conversion looks up the containing
            // section afresh.
            return ImageRvaToVa(loadedImage.FileHeader, loadedImage.MappedAddress, rva, IntPtr.Zero);
        }

        private static IntPtr RvaToVa(LOADED_IMAGE loadedImage, IntPtr rva)
        {
            int pointer= rva.ToInt32();
            // The pointer value is truncated to 32 bits and treated as an RVA by the uint
            // overload.
            return RvaToVa(loadedImage, (uint)rva.ToInt32());
        }
    }         
}
