using AxSDK_2000Lib;
using NORDEVEL.Core.SdkDLL.SDK;
using Xunit;

namespace Devices.Tests
{
    public class CameraTests
    {
        [Fact]
        public void CaptureWithoutCardRaisesCaptureError()
        {
            var capture = new AxSDK_2000();
            int error = 0;
            capture.CaptureError += (sender, e) => error = e.errorCode;
            capture.CreateControl();
            Assert.Equal(0, capture.Connect(true));
            Assert.False(capture.StartCapture("lane0.avi"));
            Assert.NotEqual(0, error);
        }

        [Fact]
        public void CameraWithoutDeviceDoesNotConnect()
        {
            IDeviceTalk camera = DeviceFactory.Creator(EnumDevictType.NewDevice);
            camera.SettingConectAddr("127.0.0.1");
            Assert.False(camera.ConnectDevice());
            Assert.False(camera.GetConnectStatus());
            Assert.False(camera.TriggerBarrierSignal(0));
            Assert.Empty(CameraTalk.SearchDeviceList());
        }

        [Fact]
        public void OldDeviceOpensBarrierOnlyThroughIoModule()
        {
            IDeviceTalk device = DeviceFactory.Creator(EnumDevictType.OldDevice);
            Assert.False(device.SetOpenBarrierWay(2, EnumBarrierWay.ICPDAS, new IOParameter()));
            Assert.False(device.TriggerBarrierSignal(0));
            Assert.True(device.SetOpenBarrierWay(0, EnumBarrierWay.ICPDAS, new IOParameter()));
            Assert.False(device.TriggerBarrierSignal(0));
            Assert.Equal("", device.GetImageFile(0));
        }
    }
}
