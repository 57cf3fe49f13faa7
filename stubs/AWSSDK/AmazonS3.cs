// Stand-in for the AWS SDK for .NET (v1) and the S3 server it talks to: the S3 client and its error.
// PutObject stores the file as <folder>/<bucket>/<key> on this machine; the folder is named by the appSettings
// key "S3Folder" of the calling program, else it is the "s3" folder under the temporary folder.
using System;
using System.Configuration;
using System.IO;
using Amazon.S3.Model;

namespace Amazon.S3
{
    public interface AmazonS3 : IDisposable
    {
        S3Response PutObject(PutObjectRequest request);
    }

    /// <summary>An error the S3 server answered with; ErrorCode is the server's code for it.</summary>
    public class AmazonS3Exception : Exception
    {
        private string m_ErrorCode;

        public AmazonS3Exception(string message, string errorCode) : base(message)
        {
            m_ErrorCode = errorCode;
        }

        public string ErrorCode { get { return m_ErrorCode; } }
    }

    internal class AmazonS3Client : AmazonS3
    {
        private string m_AccessKey;
        private string m_SecretKey;

        public AmazonS3Client(string awsAccessKey, string awsSecretKey)
        {
            m_AccessKey = awsAccessKey;
            m_SecretKey = awsSecretKey;
        }

        public S3Response PutObject(PutObjectRequest request)
        {
            if (string.IsNullOrEmpty(m_AccessKey))
                throw new AmazonS3Exception("The AWS Access Key Id you provided does not exist in our records.", "InvalidAccessKeyId");
            if (string.IsNullOrEmpty(m_SecretKey))
                throw new AmazonS3Exception("The provided security credentials are not valid.", "InvalidSecurity");
            if (string.IsNullOrEmpty(request.BucketName))
                throw new AmazonS3Exception("The specified bucket does not exist.", "NoSuchBucket");

            string folder = ConfigurationManager.AppSettings["S3Folder"];
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Path.GetTempPath(), "s3");

            string target = Path.Combine(folder, request.BucketName, request.Key);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(request.FilePath, target, true);
            return new S3Response();
        }

        // The client holds no connection: each PutObject has finished its copy when it returns.
        public void Dispose()
        {
        }
    }
}
