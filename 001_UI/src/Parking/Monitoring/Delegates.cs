using System.Collections.Generic;

namespace UI.Parking
{
    /// <summary>Hands the charge result (card type, plate, fee, lane) back to the monitoring window.</summary>
    public delegate void ParkingMonitoringBinDataHandler(List<string> data);
    /// <summary>Asks the monitoring window to capture the ID-card photo of the lane.</summary>
    public delegate void ParkingMonitoringPhotoDataHandler();
    /// <summary>Shows a line in the monitoring window's message list.</summary>
    public delegate void ParkingMonitoringDisplayInformationHandler(string info);

    public partial class ParkingMonitoring
    {
        public delegate void ParkingMonitoringHandler(string Type, string Money);
        public delegate void ParkingMonitoringPhotoHandler(string CardNO);
    }
}
