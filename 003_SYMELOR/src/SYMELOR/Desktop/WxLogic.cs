namespace SYMELOR.Desktop
{
    /// <summary>
    /// Weather logic shared by the weather views.
    /// </summary>
    static class WxLogic
    {
        /// <summary>
        /// Values of Options.xWxMode (0 is no weather): ONLINE reads the point's weather online,
        /// DATABAKU works from the yearly weather data files with a target per mesh.
        /// </summary>
        public static class WXMODE
        {
            public const int ONLINE = 1;
            public const int DATABAKU = 2;
        }
    }
}
