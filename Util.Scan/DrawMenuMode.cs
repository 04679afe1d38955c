namespace Util.Scan
{
    /// <summary>
    /// Drawing mode of the viewer's pen menu
    /// </summary>
    public enum DrawMenuMode
    {
        /// <summary>
        /// First member, so it is the default value of a DrawMenuMode field.
        /// </summary>
        None,
        Freehand
    }
}
