/*
 * Uploads a local image file to Aliyun OSS under the key path + '/' + fileName, then marks the
 * order's image as synced through enterCarBll.UpdateImageFlag. When IsNeedUpload is false, no
 * upload happens and only the flag is updated. On any exception it asks OSS whether the object
 * exists; if it does, the flag is still set, otherwise the failure is recorded in the static
 * IsCompleted and OssException and rethrown.
 */
using Aliyun.OSS;
using Aliyun.OSS.Common;
using System;
using System.IO;

namespace ParkingBll
{
    /// <summary>
    /// 阿里云上传结果
    /// </summary>
    public class OSSUploadActionResult
    {
        /// <summary>
        /// Static, so it is shared by every instance and thread; it starts true, is set false only
        /// on a failed upload, and nothing here sets it back.
        /// </summary>
        private static bool IsCompleted { get; set; } = true;
        /// <summary>
        /// Holds the last exception that ended an upload; static like IsCompleted, so a later
        /// failure overwrites an earlier one.
        /// </summary>
        public static Exception OssException { get; set; } = null;

        /// <summary>
        /// 阿里云上传图片
        /// </summary>
        /// <param name="akey">key</param>
        /// <param name="pkey">私钥</param>
        /// <param name="bucketName"></param>
        /// <param name="domain">域名</param>
        /// <param name="path">路径</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="fileName">文件名称</param>
        /// <param name="imgUrl">图片地址</param>
        /// <param name="IsNeedUpload">是否需要上传</param>
        /// <param name="OrderNo">订单号</param>
        public void ImageUpload(string akey, string pkey, string bucketName, string domain, string path, string filePath, string fileName,
            string imgUrl, bool IsNeedUpload, string OrderNo)
        {
            var client = new OssClient(domain, akey, pkey);
            try
            {
                if (IsNeedUpload)
                {

                    using (var fileStream = File.Open(filePath, FileMode.Open))
                    {
                        // The key joins path and file name, e.g. path "img/2020" and fileName
                        // "a.jpg" give "img/2020/a.jpg"; the catch block checks the same key.
                        client.PutObject(bucketName, path + '/' + fileName, fileStream);
                    }
                    enterCarBll bll = new enterCarBll();
                    // The order is matched through a SQL fragment beginning with "and", which the
                    // data layer appends to its own condition.
                    bll.UpdateImageFlag(1, "and orderNo='" + OrderNo + "'", 1, imgUrl);
                }
                else
                {
                    enterCarBll bll = new enterCarBll();
                    bll.UpdateImageFlag(1, "and orderNo='" + OrderNo + "'", 1, imgUrl);
                }
            }
            catch(Exception e)
            {
                // The try also covers the flag update, so a failure there lands here too; if the
                // object is already stored, the update is tried once more, and a second failure
                // escapes from the catch.
                bool res = client.DoesObjectExist(bucketName, path + '/' + fileName);
                if (res)
                {
                    enterCarBll bll = new enterCarBll();
                    bll.UpdateImageFlag(1, "and orderNo='" + OrderNo + "'", 1, imgUrl);
                }
                else
                {
                    IsCompleted = false;
                    OssException = e;
                    throw e;
                }
            }
        }
    }
}
