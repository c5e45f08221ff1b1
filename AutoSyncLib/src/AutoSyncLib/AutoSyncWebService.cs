/*
 * Syncs one document set between a local folder and a file-manager web service over WCF, with
 * Amazon S3 as an alternate transfer path. Every operation builds a fresh client and wraps each
 * request in an OperationContextScope, so a string token can travel as a SOAP header. On failure,
 * the reply is checked for an error header before rethrowing. GetSyncToken trades the configured
 * sync token for a session token kept in _token, which every other call sends; before it runs,
 * those calls send a null token. Downloads and uploads first ask BeginAction whether to use S3
 * with temporary credentials or to stream chunks through the service, and uploads finish with
 * CommitFileUpload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using AutoSyncLib.FileManagerServiceReference;
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon.S3.Transfer;
using Amazon.Runtime;

namespace AutoSyncLib
{
    /// <summary>
    /// Holds the service URL, the sync token and three record IDs fixed at construction, plus the
    /// session token that GetSyncToken obtains.
    /// </summary>
    class AutoSyncWebService
    {
        /// <summary>
        /// Compared by exact string equality with the server's GetWSVersion reply; any other
        /// string, even one differing only slightly, stops GetDocumentMetaData with an exception.
        /// </summary>
        private const string FileManagerServiceClientVersion = "4.3.1";
        /// <summary>
        /// These names are only labels: both bindings are built entirely in code below.
        /// </summary>
        private const string EndpointConfigurationName_HTTP = "WSHttpBinding_IFileManagerService";
        private const string EndpointConfigurationName_HTTPS = "WSHttpBinding_HTTPS_IFileManagerService";
        /// <summary>
        /// Together with TokenNameSpace, this names the header under which session tokens are sent
        /// and received.
        /// </summary>
        private const string TokenName = "FileManager";
        /// <summary>
        /// Names the reply header whose text, when present and non-empty, becomes the message of
        /// the exception that ValidateErrorToken throws.
        /// </summary>
        private const string ErrorTokenName = "FileManagerError";
        private const string TokenNameSpace = "Melvofen";
        /// <summary>
        /// Starting size in bytes of each streamed upload chunk; the server can replace it on any
        /// reply through UploadResult.ChunkSize.
        /// </summary>
        private const int DefaultUploadChunkSize = 96480;

        /// <summary>
        /// Session token set by GetSyncToken and sent with every other request; it is null until
        /// then.
        /// </summary>
        private string _token;
        private string _wsUrl;

        /// <summary>
        /// Sent only by GetSyncToken, to obtain _token.
        /// </summary>
        private string AutoSyncToken;
        /// <summary>
        /// These IDs are passed through unchanged: RepDocRID to GetDocumentMetaData and
        /// InitializeBatchUpload, DocSetRepDocRID to CommitFileUpload, and RepBORelRID to both
        /// GetDocumentMetaData and CommitFileUpload.
        /// </summary>
        private int RepDocRID;
        private int DocSetRepDocRID;
        private int RepBORelRID;

        /// <summary>
        /// Only stores values; nothing connects until a method below builds a client.
        /// </summary>
        public AutoSyncWebService(string wsUrl, string autoSyncToken, int repDocRid, int docSetRepDocRID, int repBORelRID)
        {
            _wsUrl = wsUrl;
            AutoSyncToken = autoSyncToken;
            RepDocRID = repDocRid;
            DocSetRepDocRID = docSetRepDocRID;
            RepBORelRID = repBORelRID;
        }

        /// <summary>
        /// Builds a new client for _wsUrl on each call, picking the binding by URL scheme. It then
        /// lifts the serializer's object-graph item limit on every contract operation, so replies
        /// with many objects are not rejected for exceeding it.
        /// </summary>
        private MyFileManagerServiceClient GetFileManagerServiceClient()
        {
            Uri serviceUri = new Uri(_wsUrl);
            Binding binding;

            // Uri reports the scheme in lower case, so HTTPS written in capitals also takes this
            // branch; every other scheme gets the unsecured HTTP binding.
            if (serviceUri.Scheme == "https")
                binding = GetHttpsBinding();
            else
                binding = GetHttpBinding();

            MyFileManagerServiceClient serviceClient = new MyFileManagerServiceClient(binding, new EndpointAddress(_wsUrl));
            DataContractSerializerOperationBehavior dataContractSerializer;
            foreach (var operationDescription in serviceClient.ChannelFactory.Endpoint.Contract.Operations)
            {
                dataContractSerializer = operationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                if (dataContractSerializer != null)
                {
                    dataContractSerializer.MaxItemsInObjectGraph = int.MaxValue;
                }
            }

            return serviceClient;
        }

        /// <summary>
        /// Plain HTTP with no transport or message security, two-hour send and receive timeouts,
        /// and 200,000,000 for the message size, buffer pool and every reader quota.
        /// </summary>
        private static WSHttpBinding GetHttpBinding()
        {
            return new WSHttpBinding()
            {
                Name = EndpointConfigurationName_HTTP,
                ReceiveTimeout = new TimeSpan(2, 0, 0),
                SendTimeout = new TimeSpan(2, 0, 0),
                TransactionFlow = true,
                MaxBufferPoolSize = 200000000,
                MaxReceivedMessageSize = 200000000,
                ReaderQuotas =
                {
                    MaxDepth = 200000000,
                    MaxStringContentLength = 200000000,
                    MaxArrayLength = 200000000,
                    MaxBytesPerRead = 200000000,
                    MaxNameTableCharCount = 200000000,
                },
                Security =
                {
                    Mode = SecurityMode.None,
                    Transport = {
                        ClientCredentialType = HttpClientCredentialType.None,
                        ProxyCredentialType = HttpProxyCredentialType.None,
                        Realm = ""
                    },
                    Message = {
                        ClientCredentialType = MessageCredentialType.None
                    }
                }
            };
        }

        /// <summary>
        /// Same timeouts and limits as GetHttpBinding, but with transport security and default
        /// credential settings.
        /// </summary>
        private static WSHttpBinding GetHttpsBinding()
        {
            return new WSHttpBinding()
            {
                Name = EndpointConfigurationName_HTTPS,
                ReceiveTimeout = new TimeSpan(2, 0, 0),
                SendTimeout = new TimeSpan(2, 0, 0),
                TransactionFlow = true,
                MaxBufferPoolSize = 200000000,
                MaxReceivedMessageSize = 200000000,
                ReaderQuotas =
                {
                    MaxDepth = 200000000,
                    MaxStringContentLength = 200000000,
                    MaxArrayLength = 200000000,
                    MaxBytesPerRead = 200000000,
                    MaxNameTableCharCount = 200000000,
                },
                Security = {
                    Mode = SecurityMode.Transport
                }
            };
        }

        /// <summary>
        /// Checks the server's version first, then fetches metadata for RepDocRID under RepBORelRID
        /// and returns the first download folder as the root.
        /// </summary>
        public FileDTO GetDocumentMetaData()
        {
            InitDownloadResult result;

            // make the web service method calls
            FileManagerServiceClient serviceClient = GetFileManagerServiceClient();
            // The scope makes OperationContext.Current refer to this channel, so the header added
            // next goes out with both calls inside it, and ValidateErrorToken can read their
            // replies.
            using (new OperationContextScope(serviceClient.InnerChannel))
            {
                AddOutgoingToken(_token);

                try
                {
                    string serviceVersion = serviceClient.GetWSVersion();
                    if (serviceVersion != FileManagerServiceClientVersion)
                        throw new Exception("Your Melvofen Auto Sync Service's version (" + FileManagerServiceClientVersion + ") does not match the version of the server (" + serviceVersion + "). Please update the service to continue.");
                }
                catch (Exception e)
                {
                    // Throws with the server's error-header text when there is one; otherwise the
                    // next line rethrows the original exception.
                    ValidateErrorToken(e);
                    throw;
                }

                try
                {
                    result = serviceClient.GetDocumentMetaData(0, RepBORelRID, new int[] { RepDocRID }, 0, true);
                }
                catch (Exception e)
                {
                    ValidateErrorToken(e);
                    throw;
                }
            }
            serviceClient.Close();

            // An empty folder list is turned into an exception, so a normal return always carries
            // a root folder.
            if (!result.DownloadFolders.Any())
                throw new Exception("Server didn't return root folder");

            return result.DownloadFolders[0];
        }

        /// <summary>
        /// Sends the configured AutoSyncToken rather than _token. After a successful call, it reads
        /// the session token from the reply header into _token for all later calls.
        /// </summary>
        public void GetSyncToken()
        {
            FileManagerServiceClient serviceClient = GetFileManagerServiceClient();
            using (new OperationContextScope(serviceClient.InnerChannel))
            {
                AddOutgoingToken(AutoSyncToken);
                
                try
                {
                    serviceClient.GetSyncToken();
                }
                catch (Exception e)
                {
                    ValidateErrorToken(e);
                    throw;
                }

                // Has to stay inside the scope, because GetIncomingToken reads the reply headers
                // through OperationContext.Current, which the scope supplies.
                _token = GetIncomingToken();
            }
            serviceClient.Close();
        }

        /// <summary>
        /// Fetches the server copy of projectFile to FullPath, either from S3 or in parts from the
        /// service. For a .part path, it then moves the file into place and records the server hash
        /// and version as local. If anything fails after BeginAction, the file that fileInfo points
        /// to is deleted and the exception rethrown.
        /// </summary>
        public void Download(ProjectFileNode projectFile)
        {
            FileInfo fileInfo = new FileInfo(projectFile.FullPath);
            // Resume point: a leftover partial file keeps its bytes, and streaming continues from
            // its length. For example, a 40,000-byte leftover makes the first GetFilePart request
            // start at offset 40000.
            long offset = fileInfo.Exists ? fileInfo.Length : 0;
            
            // make the web service method calls
            FileManagerServiceClient serviceClient = GetFileManagerServiceClient();
            try
            {
                bool downloadFromS3;
                string bucketName = null;
                string regionName = null;
                SessionAWSCredentials sessionAWSCredentials = null;
                using (new OperationContextScope(serviceClient.InnerChannel))
                {
                    AddOutgoingToken(_token);

                    try
                    {
                        // The first argument, true, selects a download. A null reply means
                        // streaming through GetFilePart; otherwise the array carries the S3
                        // bucket, region and temporary session credentials at positions given by
                        // eBeginActionArgument.
                        string[] initAction = serviceClient.BeginAction(true, projectFile.RepDocRID, projectFile.ServerHash, projectFile.FileLengthServer, false);
                        if (initAction == null)
                            downloadFromS3 = false;
                        else
                        {
                            downloadFromS3 = true;
                            bucketName = initAction[(int)eBeginActionArgument.S3_BucketName];
                            regionName = initAction[(int)eBeginActionArgument.S3_RegionName];
                            sessionAWSCredentials = new SessionAWSCredentials(initAction[(int)eBeginActionArgument.S3_KeyID],
                                initAction[(int)eBeginActionArgument.S3_SecretKey],
                                initAction[(int)eBeginActionArgument.S3_Token]);
                        }
                    }
                    catch (Exception e)
                    {
                        ValidateErrorToken(e);
                        throw;
                    }
                }

                try
                {
                    if (downloadFromS3)
                    {
                        // The object key is ServerHash_FileLengthServer, the same hash-and-length
                        // format that Upload writes, so objects are found by content rather than
                        // by file name.
                        var s3Client = new AmazonS3Client(sessionAWSCredentials, RegionEndpoint.GetBySystemName(regionName));
                        var wrapper = new TransferUtility(s3Client);

                        var request = new TransferUtilityDownloadRequest()
                            .WithBucketName(bucketName)
                            .WithFilePath(projectFile.FullPath)
                            .WithKey(projectFile.ServerHash + "_" + projectFile.FileLengthServer);

                        wrapper.Download(request);
                    }
                    else
                    {
                        // Append mode keeps the bytes already on disk, which matches the offset
                        // computed from the existing length.
                        using (FileStream fileStream = fileInfo.Open(FileMode.Append, FileAccess.Write))
                        {
                            // Each pass asks for the next part at offset in its own scope with a
                            // fresh token header; an empty part marks the end of the file.
                            while (true)
                            {
                                byte[] data;
                                using (new OperationContextScope(serviceClient.InnerChannel))
                                {
                                    AddOutgoingToken(_token);

                                    try
                                    {
                                        data = serviceClient.GetFilePart(projectFile.RepDocRID, projectFile.ServerRepDocFileVersion, offset);
                                    }
                                    catch (Exception e)
                                    {
                                        ValidateErrorToken(e);
                                        throw;
                                    }
                                }

                                if (data.Length <= 0)
                                    break;

                                fileStream.Write(data, 0, data.Length);
                                // Advances by the bytes just written. For example, parts of 65,536
                                // and 30,000 bytes from offset 0 leave offset at 95,536 for the
                                // next request.
                                offset += data.Length;
                            }
                        }
                    }

                    // The cut is made at the last .part anywhere in the path, so C:\d\x.txt.part
                    // becomes C:\d\x.txt. Paths without .part keep their previous local hash,
                    // version and modified date.
                    if (projectFile.FullPath.LastIndexOf(".part") >= 0)
                    {
                        string partPath = projectFile.FullPath;
                        string newPath = projectFile.FullPath.Substring(0, projectFile.FullPath.LastIndexOf(".part"));
                        // File.Move throws when the target exists, so an older copy is deleted
                        // first.
                        if (File.Exists(newPath))
                            File.Delete(newPath);

                        File.Move(partPath, newPath);

                        projectFile.FullPath = newPath;
                        projectFile.LocalHash = projectFile.ServerHash;
                        projectFile.LocalRepDocFileVersion = projectFile.ServerRepDocFileVersion;
                        fileInfo = new FileInfo(projectFile.FullPath);
                        projectFile.FileModifiedDate = fileInfo.LastWriteTime;
                    }
                }
                catch (Exception)
                {
                    // Refresh is needed because FileInfo caches existence. After a successful
                    // rename, fileInfo points at the final path, so that file is the one deleted.
                    fileInfo.Refresh();
                    if (fileInfo.Exists)
                        fileInfo.Delete();
                    throw;
                }
            }
            finally
            {
                CloseServiceClient(serviceClient);
            }
        }

        /// <summary>
        /// Uploads projectFile into its parent node's document, identified by the SHA-256 hash and
        /// length of the local content. It then commits the upload and stores the returned document
        /// ID, version and hash on projectFile. A missing local file returns at once without
        /// contacting the server.
        /// </summary>
        public void Upload(ProjectFileNode projectFile)
        {
            long chunkSize = DefaultUploadChunkSize;

            FileInfo fileInfo = new FileInfo(projectFile.FullPath);
            if (fileInfo.Exists == false)
                return;

            string fileHash = null;
            // The hash is computed before BeginAction because it is part of the S3 key and of
            // every service call for this upload.
            using (FileStream fileStream = fileInfo.Open(FileMode.Open, FileAccess.Read))
            {
                fileStream.Seek(0, SeekOrigin.Begin);
                fileHash = ProjectStructure.CalculateHashSHA256(fileStream);
            }

            bool uploadToS3;
            string bucketName = null;
            string regionName = null;

            SessionAWSCredentials sessionAWSCredentials = null;

            FileManagerServiceClient serviceClient = GetFileManagerServiceClient();
            try
            {
                using (new OperationContextScope(serviceClient.InnerChannel))
                {
                    AddOutgoingToken(_token);

                    try
                    {
                        // The first argument, false, selects an upload into the parent node's
                        // RepDocRID; the reply is handled as in Download.
                        string[] initAction = serviceClient.BeginAction(false, projectFile.parentNode.RepDocRID, fileHash, fileInfo.Length, false);
                        if (initAction == null)
                            uploadToS3 = false;
                        else
                        {
                            uploadToS3 = true;
                            bucketName = initAction[(int)eBeginActionArgument.S3_BucketName];
                            regionName = initAction[(int)eBeginActionArgument.S3_RegionName];
                            sessionAWSCredentials = new SessionAWSCredentials(initAction[(int)eBeginActionArgument.S3_KeyID],
                                initAction[(int)eBeginActionArgument.S3_SecretKey],
                                initAction[(int)eBeginActionArgument.S3_Token]);
                        }
                    }
                    catch (Exception e)
                    {
                        ValidateErrorToken(e);
                        throw;
                    }
                }

                if (uploadToS3)
                {
                    //Create a S3 client object.
                    var s3Client = new AmazonS3Client(sessionAWSCredentials, RegionEndpoint.GetBySystemName(regionName));

                    //Create transfer utility 
                    var wrapper = new TransferUtility(s3Client);

                    // Becomes true only when the metadata lookup fails with NoSuchKey, meaning no
                    // object is stored under that key yet. Only then is the file sent, so content
                    // already stored under the same hash and length is not sent again. Other S3
                    // errors propagate.
                    var bAlreadyExists = false;
                    try
                    {
                        // For a 200,000-byte file with hash H, the key is H_200000.
                        var request = new GetObjectMetadataRequest()
                            .WithBucketName(bucketName)
                            .WithKey(fileHash + "_" + fileInfo.Length); 
                        s3Client.GetObjectMetadata(request);
                    }
                    catch (AmazonS3Exception e)
                    {
                        if (e.ErrorCode == "NoSuchKey")
                            bAlreadyExists = true;
                        else
                            throw;
                    }

                    if (bAlreadyExists)
                    {
                        // Instantiate the request. 
                        var request = new TransferUtilityUploadRequest()
                             .WithBucketName(bucketName)
                             .WithFilePath(projectFile.FullPath)
                             .WithKey(fileHash + "_" + fileInfo.Length);

                        wrapper.Upload(request);
                    }
                }
                else
                {
                    // Reads and sends chunks of at most chunkSize bytes. Where the next chunk
                    // starts is decided by the stored length the server reports, not by the bytes
                    // sent.
                    using (FileStream fileStream = fileInfo.Open(FileMode.Open, FileAccess.Read))
                    {
                        long offset = 0;

                        // With the default chunk size and a 200,000-byte file, chunks cover 0 to
                        // 96,480, then 96,480 to 192,960, then the last 7,040 bytes, as long as
                        // the server reports each new length. If it reports less, the next chunk
                        // is read again from that point.
                        while (fileInfo.Length != offset)
                        {
                            long bytesLeft = fileInfo.Length - offset;

                            // The seek is required because offset can fall back to the server's
                            // length rather than stay at the stream's current position.
                            fileStream.Seek(offset, SeekOrigin.Begin);
                            byte[] data = ReadStreamIntoMemoryStream(fileStream, Math.Min(chunkSize, bytesLeft));
                            long offsetNow = offset + data.LongLength;

                            UploadResult result;

                            using (new OperationContextScope(serviceClient.InnerChannel))
                            {
                                AddOutgoingToken(_token);

                                try
                                {
                                    result = serviceClient.UploadFilePart(projectFile.parentNode.RepDocRID, fileHash, fileInfo.Length, data, offset, false);
                                }
                                catch (Exception e)
                                {
                                    ValidateErrorToken(e);
                                    throw;
                                }
                            }

                            // normally, result.ChunkSize = 0 so nothing happens, however if the server decides to throttle you, then result.ChunkSize will be greater than 0 and the chunkSize variable will adapt 
                            if (result.ChunkSize > 0)
                                chunkSize = result.ChunkSize;

                            // A stored length beyond what was just sent means server and client
                            // disagree about the file, and the upload stops.
                            if (result.FileLength > offsetNow)
                                throw new Exception("Uploading the file failed. The file size does not match between server and client!");

                            // offset takes the server's stored length, and the loop ends once that
                            // equals fileInfo.Length.
                            offset = result.FileLength;
                        }
                    }
                }

                // commit the upload
                UploadResult commitResult;

                // Runs after either transfer path, including an S3 upload skipped because the
                // object already existed; the set-level IDs are passed through unchanged.
                using (new OperationContextScope(serviceClient.InnerChannel))
                {
                    AddOutgoingToken(_token);

                    try
                    {
                        commitResult = serviceClient.CommitFileUpload(projectFile.parentNode.RepDocRID, Path.GetFileName(projectFile.FullPath), fileHash, fileInfo.Length, "", DocSetRepDocRID, RepBORelRID);
                    }
                    catch (Exception e)
                    {
                        ValidateErrorToken(e);
                        throw;
                    }
                }

                // The server's new document ID and version replace the local record, and
                // ServerHash now matches the uploaded content.
                projectFile.RepDocRID = commitResult.RepDocRID;
                projectFile.ServerRepDocFileVersion = commitResult.RepDocFileVersion;
                projectFile.ServerHash = fileHash;
            }
            finally
            {
                CloseServiceClient(serviceClient);
            }
        }

        /// <summary>
        /// Sends the folder of each node, relative to basePath, to InitializeBatchUpload under
        /// RepDocRID and returns the server's result. The prefix is cut by length only, so every
        /// node path must lie under basePath. With basePath C:\Proj, C:\Proj\docs\a.txt gives
        /// \docs, and a file directly in C:\Proj gives an empty string.
        /// </summary>
        public InitBatchUploadResult InitializeDocumentSetSyncUpload(IEnumerable<ProjectNode> projectNodes, string basePath)
        {
            int basePathLength = basePath.Length;

            var folderNames = projectNodes.ToList().Select(q => (Path.GetDirectoryName(q.FullPath)).Substring(basePathLength)).ToArray();

            var serviceClient = GetFileManagerServiceClient();
            var scope = new OperationContextScope(serviceClient.InnerChannel);
            using (scope)
            {
                AddOutgoingToken(_token);
                InitBatchUploadResult result;
                try
                {
                    result = serviceClient.InitializeBatchUpload(RepDocRID, folderNames, new string[0], null);
                }
                catch (Exception e)
                {
                    ValidateErrorToken(e);
                    throw;
                }

                return result;
            }
        }
        
        /// <summary>
        /// Passes the reference object type and ID to the service and returns the integer it
        /// answers with.
        /// </summary>
        public int InitOPSDocumentSet(string RefObjType, int RefObjRID)
        {
            // make the web service method calls
            FileManagerServiceClient serviceClient = GetFileManagerServiceClient();
            using (new OperationContextScope(serviceClient.InnerChannel))
            {
                AddOutgoingToken(_token);
                try
                {
                    return serviceClient.InitOPSDocumentSet(RefObjType, RefObjRID);
                }
                catch (Exception e)
                {
                    ValidateErrorToken(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads up to maxBytesRead bytes from the current position, 4,096 at a time, returning
        /// fewer only when the stream ends. Once the limit is reached, the next request size is 0,
        /// Read returns 0, and the loop stops. For example, a limit of 10,000 reads 4,096, then
        /// 4,096, then 1,808, then a zero-byte read.
        /// </summary>
        public static byte[] ReadStreamIntoMemoryStream(Stream stream, long maxBytesRead)
        {
            byte[] fileDataPartByte = new byte[4096];
            MemoryStream memoryStreamData = new MemoryStream();

            bool gotAllBytes = false;

            // read the file part into a memory stream
            while (gotAllBytes == false)
            {
                // This is the number of bytes already collected, so maximumToRead is what remains
                // of the limit.
                long availableSpaceInMemBlock = memoryStreamData.Length;
                long maximumToRead = maxBytesRead - availableSpaceInMemBlock;

                int maxToReadNow = (int)Math.Min(maximumToRead, fileDataPartByte.Length);

                int bytesRead = stream.Read(fileDataPartByte, 0, maxToReadNow);

                if (bytesRead <= 0)
                    gotAllBytes = true;
                else
                    memoryStreamData.Write(fileDataPartByte, 0, bytesRead);
            }

            return memoryStreamData.ToArray();
        }

        /// <summary>
        /// Adds a string header named by TokenName in TokenNameSpace to the current scope's
        /// outgoing messages. It needs an active OperationContextScope, since
        /// OperationContext.Current is null outside one.
        /// </summary>
        private static void AddOutgoingToken(string token)
        {
            MessageHeader<string> astoken = new MessageHeader<string>(token);
            MessageHeader messageheader = astoken.GetUntypedHeader(TokenName, TokenNameSpace);
            OperationContext.Current.OutgoingMessageHeaders.Add(messageheader);
        }

        /// <summary>
        /// Reads the token header from the latest reply in the current scope; GetHeader throws if
        /// that header is absent.
        /// </summary>
        private static string GetIncomingToken()
        {
            return OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(TokenName, TokenNameSpace);
        }

        /// <summary>
        /// Close on a faulted channel throws, so a faulted client is aborted instead. An exception
        /// raised while closing also falls back to Abort rather than reaching the caller.
        /// </summary>
        private static void CloseServiceClient(ICommunicationObject serviceClient)
        {
            try
            {
                if (serviceClient.State == CommunicationState.Faulted)
                    serviceClient.Abort();
                else
                    serviceClient.Close();
            }
            catch (Exception)
            {
                serviceClient.Abort();
            }
        }

        /// <summary>
        /// Turns a server-supplied error header into the exception message, keeping the caught
        /// exception as the inner exception. It returns normally when there are no reply headers,
        /// no such header, or empty text, leaving the caller to rethrow the original. It must run
        /// inside the scope of the failed call.
        /// </summary>
        private static void ValidateErrorToken(Exception e)
        {
            if (OperationContext.Current.IncomingMessageHeaders != null && OperationContext.Current.IncomingMessageHeaders.FindHeader(ErrorTokenName, TokenNameSpace) >= 0)
            {
                string errorToken = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(ErrorTokenName, TokenNameSpace);
                if (!string.IsNullOrEmpty(errorToken))
                    throw new Exception(errorToken, e);
            }
        }
    }
}
