using System;
using Aliyun.OSS;

namespace ParkingBll
{
    /// <summary>
    /// 阿里云 OSS 文件上传、链接
    /// </summary>
    public static class FileServerHelper
    {
        public static bool AliyunDoesBucketExist(OssClient client, string bucketName)
        {
            return client.DoesBucketExist(bucketName);
        }

        public static void AliyunCreateBucket(OssClient client, string bucketName)
        {
            client.CreateBucket(bucketName);
        }

        public static bool AliyunUpload(OssClient client, string bucketName, string key, string fileToUpload)
        {
            // PutObject throws on failure; the existence check is a second request.
            client.PutObject(bucketName, key, fileToUpload);
            return client.DoesObjectExist(bucketName, key);
        }

        public static string AliyunFileUrl(OssClient client, string bucketName, string key, DateTime expiration)
        {
            // The link works only until expiration.
            return client.GeneratePresignedUri(bucketName, key, expiration).ToString();
        }
    }

    /// <summary>
    /// 应答中的数据包装：{"value":...}
    /// </summary>
    public class c<T>
    {
        /// <summary>
        /// Serialized as {"value":...}, so the payload sits under that one field.
        /// </summary>
        public c(T value) { this.value = value; }
        public T value { get; set; }
    }
}
