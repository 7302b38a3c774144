/*
 * A WinForms panel that acts as the drawing surface for a camera's live video. PlayVideo opens the
 * camera connection and, on success, gives the panel's window handle to the camera to render into.
 * StopVideo closes the connection.
 */
using ConfigurationLibrary.Bll;
using ConfigurationLibrary.Model;
using ConfigurationLibrary.Model.Parking;
using System.Windows.Forms;
using UI.UserControls;

namespace UI.Video
{
    public class VideoPanel : Panel
    {
        protected CameraCommander _Camera;
        public bool IsClose = false;
        public VideoPanel(CameraCommander cmdr)
        {

            _Camera = cmdr;
        }

        public CameraCommander Camera
        {
            get { return _Camera; }
        }

        public int PlayVideo()
        {
            // Once IsClose is set, playback is refused and 0 is returned, the same as with no
            // camera.
            if (IsClose)
            {
                return 0;
            }
            if (_Camera == null)
            {
                return 0;
            }
            int result = _Camera.OpenConnection();
            // Only a positive OpenConnection result leads to playback; any other value is returned
            // unchanged.
            if (result > 0)
            {
                // Without a live handle, playback is skipped and the positive connection result is
                // still returned.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    result = _Camera.StartVideoPlay(this.Handle);
                }
            }
            return result;
        }

        public void StopVideo()
        {
            if (_Camera == null) return;

            _Camera.CloseConnection();
        }
    }
}
