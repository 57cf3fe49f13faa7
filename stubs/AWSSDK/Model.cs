// Stand-in for the AWS SDK for .NET (v1): the request that names the file to store, its bucket and key, and
// the response PutObject returns.
using System;

namespace Amazon.S3.Model
{
    public class PutObjectRequest
    {
        internal string FilePath;
        internal string BucketName;
        internal string Key;

        public PutObjectRequest WithFilePath(string filePath)
        {
            FilePath = filePath;
            return this;
        }

        public PutObjectRequest WithBucketName(string bucketName)
        {
            BucketName = bucketName;
            return this;
        }

        public PutObjectRequest WithKey(string key)
        {
            Key = key;
            return this;
        }
    }

    public class S3Response : IDisposable
    {
        // Nothing stays open after PutObject: the object is stored when the response is made.
        public void Dispose()
        {
        }
    }
}
