namespace registerKey
{
    /// <summary>
    /// The stored database password, encoded the way the middleware service decodes it.
    /// </summary>
    public static class DES
    {
        public static string Encode(string text) => ParkingSqlHelper.DES.Encode(text);

        public static string Decode(string text) => ParkingSqlHelper.DES.Decode(text);
    }
}
