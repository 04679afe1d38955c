namespace Util.Scan
{
    /// <summary>
    /// Enumeration of scanning color modes
    /// </summary>
    public enum ColorType
    {
        /// <summary>
        /// Color is pinned to 0, so it is also the default value of an unset ColorType.
        /// </summary>
        Color = 0,
        Gray,
        BlackWhite
    }    
}
