/*
 * Gets Windows shell icons through SHGetFileInfo: file icons by name and folder icons in open or
 * closed form, each large or small. The native handle the shell returns is cloned into a managed
 * Icon and then released with DestroyIcon, so the caller owns only the managed copy. Shell32 and
 * User32 hold the native struct, flag values and imports the readers use.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Util.IconHelper
{
    public class IconReader
    {
        public enum FolderType
        {
            Open = 0,
            Closed = 1
        }

        public enum IconSize
        {
            Large = 0,
            Small = 1
        }

        /// <summary>
        /// Because SHGFI_USEFILEATTRIBUTES is set, the file need not exist: the shell treats name
        /// as a normal file and picks the icon from its name, typically its extension. A null
        /// return means no icon handle came back.
        /// </summary>
        public static Icon GetFileIcon(string name, IconSize size, bool linkOverlay)
        {
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            // Each flag is a distinct bit, so the += additions below give the same value as a
            // bitwise OR.
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;

            if (linkOverlay)
                flags += Shell32.SHGFI_LINKOVERLAY;

            // Check the size specified for return.
            if (IconSize.Small == size)
            {
                flags += Shell32.SHGFI_SMALLICON; // include the small icon flag
            }
            else
                if (IconSize.Small == size)
                    flags += Shell32.SHGFI_LARGEICON; // include the large icon flag

            Shell32.SHGetFileInfo(name,
                Shell32.FILE_ATTRIBUTE_NORMAL, ref shfi, (uint)Marshal.SizeOf(shfi), flags);

            // Copy (clone) the returned icon to a new object, thus allowing us to clean-up properly
            Icon icon = null;
            if ((long)shfi.hIcon > 0)
            {
                // The clone lets the returned Icon outlive the native handle destroyed right
                // after.
                icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
            }

            User32.DestroyIcon(shfi.hIcon); // Cleanup
            return icon;
        }

        /// <summary>
        /// A null path with the directory attribute asks the shell for its generic folder icon
        /// rather than the icon of a specific folder.
        /// </summary>
        public static Icon GetFolderIcon(IconSize size, FolderType folderType)
        {
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;
            if (FolderType.Open == folderType)
            {
                flags += Shell32.SHGFI_OPENICON;
            }
            if (IconSize.Small == size)
            {
                flags += Shell32.SHGFI_SMALLICON;
            }
        
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();

            Shell32.SHGetFileInfo(null,
                Shell32.FILE_ATTRIBUTE_DIRECTORY,
                ref shfi,
                (uint)Marshal.SizeOf(shfi),
                flags);
            Icon.FromHandle(shfi.hIcon);
            Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone(); // Get a copy that doesn't use the original handle
            User32.DestroyIcon(shfi.hIcon); // Cleanup
            return icon;
        }
    }

    public class Shell32
    {
        public const int MAX_PATH = 260;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// Bit values for the uFlags argument of SHGetFileInfo. The last two are file attribute
        /// values passed as dwFileAttributes.
        /// </summary>
        public const uint SHGFI_ICON = 0x000000100;
        public const uint SHGFI_LINKOVERLAY = 0x000008000;
        public const uint SHGFI_LARGEICON = 0x000000000;
        public const uint SHGFI_SMALLICON = 0x000000001;
        public const uint SHGFI_OPENICON = 0x000000002;
        public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        [DllImport("Shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
    }

    public class User32
    {
        [DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);
    }

}
