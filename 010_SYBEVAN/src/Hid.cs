namespace SYBEVAN
{
    /// <summary>The USB HID link to a lane's display/controller board; no board is attached off the site.</summary>
    public class Hid
    {
        public bool deviceOpened;
        public void CloseDevice() { deviceOpened = false; }
    }
}
