namespace Util.Scan
{
    /// <summary>
    /// File type choices
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Pdf is first and so has value 0, the default for an unset FileType.
        /// </summary>
        Pdf,
        Jpg,
        Tif
    }
}
