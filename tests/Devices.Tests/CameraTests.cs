using System.IO;
using NORDEVEL.Core.SdkDLL.SDK;
using Xunit;

namespace Devices.Tests
{
    public class CameraTests
    {
        [Fact]
        public void OldDeviceOpensBarrierOnlyThroughIoModule()
        {
            IDeviceTalk device = DeviceFactory.Creator(EnumDevictType.OldDevice);
            // Index 2 is refused. Triggering before any barrier way is set fails.
            Assert.False(device.SetOpenBarrierWay(2, EnumBarrierWay.ICPDAS, new IOParameter()));
            Assert.False(device.TriggerBarrierSignal(0));
            Assert.True(device.SetOpenBarrierWay(0, EnumBarrierWay.ICPDAS, new IOParameter()));
            // The barrier way is accepted, but the trigger still fails with no IO module
            // connected.
            Assert.False(device.TriggerBarrierSignal(0));
        }

        [Fact]
        public void SnapshotOfAnUnconnectedCameraReportsFailure()
        {
            IDeviceTalk device = DeviceFactory.Creator(EnumDevictType.NewDevice);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".jpg");
            // A failed capture must not leave a file behind.
            Assert.False(device.CaptureSaveImage(0, file));
            Assert.False(File.Exists(file));
        }
    }
}
