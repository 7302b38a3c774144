// Stand-in for the Aliyun OSS SDK (Aliyun.OSS): only the members the middleware calls.
// Buckets are folders under OssStore next to the program; objects are files in them.
using System;
using System.IO;
using Aliyun.OSS.Common;

namespace Aliyun.OSS
{
    public class OssClient
    {
        private readonly string root;

        /// <summary>
        /// Endpoint and keys are ignored in this stub. The real client sends its requests to the
        /// endpoint using them.
        /// </summary>
        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
            root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OssStore");
        }

        private string PathOf(string bucketName, string key = "")
        {
            if (string.IsNullOrEmpty(bucketName)) throw new OssException("InvalidBucketName", "bucket name is empty");
            return Path.Combine(root, bucketName, (key ?? "").TrimStart('/'));
        }

        public bool DoesBucketExist(string bucketName) { return Directory.Exists(PathOf(bucketName)); }

        public void CreateBucket(string bucketName) { Directory.CreateDirectory(PathOf(bucketName)); }

        public bool DoesObjectExist(string bucketName, string key) { return File.Exists(PathOf(bucketName, key)); }

        public PutObjectResult PutObject(string bucketName, string key, Stream content)
        {
            string file = PathOf(bucketName, key);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (FileStream fs = File.Create(file)) content.CopyTo(fs);
            return new PutObjectResult();
        }

        public PutObjectResult PutObject(string bucketName, string key, string fileToUpload)
        {
            using (FileStream fs = File.OpenRead(fileToUpload)) return PutObject(bucketName, key, fs);
        }

        public Uri GeneratePresignedUri(string bucketName, string key, DateTime expiration)
        {
            // Expiration is ignored and a local file URI is returned, unlike the real client's
            // signed, expiring URL.
            return new Uri(PathOf(bucketName, key));
        }

        public ObjectMetadata ResumableDownloadObject(DownloadObjectRequest request)
        {
            string file = PathOf(request.BucketName, request.Key);
            if (!File.Exists(file)) throw new OssException("NoSuchKey", "The specified key does not exist.");
            long len = new FileInfo(file).Length;
            File.Copy(file, request.DownloadFile, true);
            request.StreamTransferProgress?.Invoke(this, new StreamTransferProgressArgs(len, len, len));
            return new ObjectMetadata { ContentLength = len };
        }
    }

    public class PutObjectResult { }

    public class ObjectMetadata { public long ContentLength { get; set; } }

    public class DownloadObjectRequest
    {
        public DownloadObjectRequest(string bucketName, string key, string downloadFile)
        {
            BucketName = bucketName; Key = key; DownloadFile = downloadFile;
        }
        public string BucketName { get; private set; }
        public string Key { get; private set; }
        public string DownloadFile { get; private set; }
        public long? PartSize { get; set; }
        public int ParallelThreadCount { get; set; }
        public string CheckpointDir { get; set; }
        public EventHandler<StreamTransferProgressArgs> StreamTransferProgress { get; set; }
    }

    public class StreamTransferProgressArgs : EventArgs
    {
        public StreamTransferProgressArgs(long incrementTransferred, long transferred, long total)
        {
            IncrementTransferred = incrementTransferred; TransferredBytes = transferred; TotalBytes = total;
        }
        public long IncrementTransferred { get; private set; }
        public long TransferredBytes { get; private set; }
        public long TotalBytes { get; private set; }
    }
}

namespace Aliyun.OSS.Common
{
    public class OssException : Exception
    {
        public OssException(string errorCode, string message) : base(message) { ErrorCode = errorCode; }
        public string ErrorCode { get; private set; }
        public string RequestId { get; set; } = "";
        public string HostId { get; set; } = "";
    }
}
