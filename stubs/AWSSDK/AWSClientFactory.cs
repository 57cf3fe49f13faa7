// Stand-in for the AWS SDK for .NET (v1) and the S3 server it talks to: the factory that makes an S3 client.
// The client stores objects in a folder on this machine (see Amazon.S3.AmazonS3Client).
using Amazon.S3;

namespace Amazon
{
    public static class AWSClientFactory
    {
        public static AmazonS3 CreateAmazonS3Client(string awsAccessKey, string awsSecretKey)
        {
            return new AmazonS3Client(awsAccessKey, awsSecretKey);
        }
    }
}
