using System;

namespace ParkingModel
{
    /// <summary>
    /// Holds only ID, which is int and reads as 0 when unset.
    /// </summary>
    [Serializable]
    public class MYWORKSTATIONSET
    {
        public int ID { get; set; }
    }
}
