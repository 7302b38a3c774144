/*
 * Image upload payload carrying the lot key, order number, an inout marker and the image string.
 */
namespace ParkingModel
{
    public class imgmodel
    {
        public string parkKey { get; set; }
        public string orderNo { get; set; }
        public string inout { get; set; }
        public string imgStr { get; set; }
    }
}
