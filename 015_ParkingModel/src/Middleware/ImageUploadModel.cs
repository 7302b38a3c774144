namespace ParkingModel
{
    /// <summary>
    /// 待上传图片：SyncState 0 预入场 1 预出场 3 入场 4 出场
    /// </summary>
    public class ImageUploadModel
    {
        public string OrderNo { get; set; }
        public string ImagePath { get; set; }
        public string ImageUrl { get; set; }
        public bool IsNeedUpload { get; set; }
        public int SyncState { get; set; }
        public bool IsSuccess { get; set; }
    }

    /// <summary>
    /// Data is null when the response carries no CarOut, so read Code and Msg before touching it.
    /// </summary>
    public class ResponseVehicleOut
    {
        public int Code { get; set; }
        public string Msg { get; set; }
        public CarOut Data { get; set; }
    }

    public class CarOut
    {
        public decimal ChargeMoney { get; set; }
        /// <summary>
        /// StayTime is text, so the stay is shown as received and is not computed here.
        /// </summary>
        public string StayTime { get; set; }
        public int PayType { get; set; }
        public string PayQRcode { get; set; }
    }
}
