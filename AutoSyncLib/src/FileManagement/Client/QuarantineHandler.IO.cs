/*
 * Moves file contents between the local disk and the service, either through cloud storage when
 * the service hands out temporary storage credentials, or in chunks through the service itself.
 * Each transfer starts with BeginAction inside its own OperationContextScope; a non-null reply
 * switches to the storage path and a null one to the chunked path. Downloads write to a side file
 * with a -$ suffix and rename it into place at the end. Uploads always finish with
 * CommitFileUpload, whose result is written back to the node. Each method reuses one client for
 * all of its calls.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Amazon.S3;
using Amazon.S3.Transfer;
using Amazon;
using Amazon.S3.Model;
using Amazon.Runtime;

namespace FileManagement.Client
{
    partial class FileManagerProxy
    {
        /// <summary>
        /// Resumes where an earlier attempt stopped. node.FullPath is switched to the -$ side file,
        /// and an existing side file's length becomes the starting offset; for example, a 4000-byte
        /// leftover means the chunked path asks for data from byte 4000. node.FullPath stays on the
        /// side file until the rename succeeds or a failure restores it.
        /// </summary>
        public void DownloadFile(AutoSyncLib.ProjectFileNode node)
        {
            string originalPath = node.FullPath;
            node.FullPath = node.FullPath + "-$";
            Melvofen.IO.FileInfo fileInfo = new Melvofen.IO.FileInfo(node.FullPath);

            long offset = 0;
            if (fileInfo.Exists)
                offset = fileInfo.Length;

            AutoSyncLib.FileManagerServiceReference.FileManagerServiceClient FMC = CreateClient();

            bool useStorage = false;
            string bucketName = null;
            string regionName = null;
            Amazon.Runtime.SessionAWSCredentials credentials = null;

            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                AddHeaders(this.settings.SyncToken, settings.ApiKey);

                string[] actionData;

                // A failure here happens before the cleanup try below, so its catch restores the
                // path itself and leaves any side file in place.
                try
                {
                    // The storage reply is read by position: the bucket in 0, the three session
                    // credential parts in 1 to 3, and the region system name in 4.
                    actionData = FMC.BeginAction(true, node.RepDocRID, node.ServerHash, node.FileLengthServer, false);

                    if (actionData != null)
                    {
                        useStorage = true;
                        bucketName = actionData[0];
                        regionName = actionData[4];

                        credentials = new Amazon.Runtime.SessionAWSCredentials(actionData[1], actionData[2], actionData[3]);
                    }
                }
                catch (Exception XCP) { node.FullPath = originalPath; MarshalException(XCP); throw; }
            }

            try
            {
                if (useStorage)
                {
                    AmazonS3Client s3Client = new Amazon.S3.AmazonS3Client(
                        credentials,
                        RegionEndpoint.GetBySystemName(regionName)
                    );

                    TransferUtility transferUtility = new TransferUtility(s3Client);

                    string tempPath = null;
                    // Paths of 260 characters or more are downloaded to a GUID-named file in the
                    // temp folder, then moved to node.FullPath in the finally block, whether or
                    // not Download returned normally.
                    if (node.FullPath.Length >= 260)
                        tempPath = GetTempFolder(887, 856) + Guid.NewGuid();

                    try
                    {
                        var req = new TransferUtilityDownloadRequest();

                        req.BucketName = bucketName;
                        req.FilePath = tempPath ?? node.FullPath;
                        // Storage objects are keyed by content, hash plus length: hash abc and
                        // length 500 give the key abc+500.
                        req.Key = node.ServerHash + "+" + node.FileLengthServer;

                        transferUtility.Download(req);
                    }
                    finally
                    {
                        if (tempPath != null)
                        {
                            Melvofen.IO.File.Move(tempPath, node.FullPath);
                        }
                    }
                }
                else
                {
                    // Append keeps any bytes from an earlier attempt, matching the offset taken
                    // from the side file's length.
                    using (FileStream output = fileInfo.Open(FileMode.Append, FileAccess.Write))
                    {
                        while (true)
                        {
                            byte[] buffer;

                            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
                            {
                                AddHeaders(this.settings.SyncToken, settings.ApiKey);

                                // Each part is requested at the running offset inside its own
                                // scope, so headers are attached anew per call; an empty buffer
                                // marks the end of the file.
                                try { buffer = FMC.GetFilePart(node.RepDocRID, node.ServerRepDocFileVersion, offset); }
                                catch (Exception XCP) { MarshalException(XCP); throw; }
                            }

                            if (buffer.Length > 0)
                            {
                                output.Write(buffer, 0, buffer.Length);
                                offset += buffer.Length;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }

                // Do the remap
                if (node.FullPath.IndexOf("-$") >= 0)
                {
                    string downloadedPath = node.FullPath;
                    // LastIndexOf strips only the trailing suffix added at the start, so a name
                    // like a-$b.txt-$ becomes a-$b.txt.
                    string finalPath = node.FullPath.Substring(0, node.FullPath.LastIndexOf("-$"));

                    // An older copy at the final path is deleted first so the move does not meet
                    // an existing file.
                    if (Melvofen.IO.File.Exists(finalPath))
                        Melvofen.IO.File.Delete(finalPath);

                    Melvofen.IO.File.Move(downloadedPath, finalPath);

                    node.FullPath = finalPath;

                    // Update local SHA-256 binary hash code with server's value
                    node.LocalHash = node.ServerHash;

                    // Update tracked server's document version with local's
                    node.LocalRepDocFileVersion = node.ServerRepDocFileVersion;
                    // The node's date comes from the renamed file, so it matches what is now on
                    // disk.
                    fileInfo = new Melvofen.IO.FileInfo(node.FullPath);
                    node.FileModifiedDate = fileInfo.LastWriteTime;
                }
            }
            catch (Exception)
            {
                // if something fails, delete the temp file
                fileInfo.Refresh();
                // Refresh makes Exists reflect the disk now rather than when fileInfo was built;
                // the file removed is the one fileInfo points at, normally the -$ side file.
                if (fileInfo.Exists)
                    fileInfo.Delete();
                node.FullPath = originalPath;
                throw;
            }
        }

        /// <summary>
        /// Returns without contacting the service if the local file is missing. The SHA-256 of the
        /// whole file, together with its length, identifies the content for the storage key and for
        /// every service call. The node gets its server id, version and hash from the commit
        /// result.
        /// </summary>
        public void UploadFile(AutoSyncLib.ProjectFileNode node)
        {
            long chunkSize = DefaultChunkSize;

            Melvofen.IO.FileInfo fi = new Melvofen.IO.FileInfo(node.FullPath);

            if (!fi.Exists)
                return;

            string hash = null;
            using (FileStream fs = fi.Open(FileMode.Open, FileAccess.Read))
            {
                hash = AutoSyncLib.ProjectStructure.CalculateHashSHA256(fs);
            }

            bool useStorage = false;
            string bucketName = null;
            string regionName = null;
            Amazon.Runtime.SessionAWSCredentials credentials = null;

            AutoSyncLib.FileManagerServiceReference.FileManagerServiceClient FMC = CreateClient();
            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                AddHeaders(this.settings.SyncToken, settings.ApiKey);

                string[] actionData;

                try
                {
                    actionData = FMC.BeginAction(
                        false,
                        node.parentNode.RepDocRID,
                        hash,
                        fi.Length,
                        false
                    );

                    if (actionData != null)
                    {
                        useStorage = true;
                        bucketName = actionData[0];
                        regionName = actionData[4];

                        credentials = new Amazon.Runtime.SessionAWSCredentials(actionData[1], actionData[2], actionData[3]);
                    }
                }
                catch (Exception XCP) { MarshalException(XCP); throw; }
            }

            if (useStorage)
            {
                AmazonS3Client s3Client = new Amazon.S3.AmazonS3Client(
                    credentials,
                    RegionEndpoint.GetBySystemName(regionName)
                );
                TransferUtility transferUtility = new TransferUtility(s3Client);

                // A metadata lookup on the content key decides whether bytes are sent. Success
                // means an object with this key exists, and the upload is skipped. The error codes
                // PreconditionFailed and RestartRequired mark it for upload, and any other S3
                // error propagates.
                bool uploadRequired = false;
                try
                {
                    GetObjectMetadataRequest metadataRequest = new Amazon.S3.Model.GetObjectMetadataRequest();
                    metadataRequest.BucketName = bucketName;
                    metadataRequest.Key = hash + "+" + fi.Length;

                    s3Client.GetObjectMetadata(metadataRequest);
                }
                catch (Amazon.S3.AmazonS3Exception XCP) { if (XCP.ErrorCode == "PreconditionFailed") { uploadRequired = true; } else if (XCP.ErrorCode == "RestartRequired") { uploadRequired = true; } else { throw; } }

                if (uploadRequired)
                {
                    string tempPath = null;
                    try
                    {
                        // Long paths are copied to a GUID-named temp file first and uploaded from
                        // there; the finally deletes that copy whether or not the upload
                        // succeeded.
                        if (node.FullPath.Length >= 260)
                        {
                            var guid = Guid.NewGuid();
                            tempPath = GetTempFolder(292, 267) + guid;
                            Melvofen.IO.File.Copy(node.FullPath, tempPath, true);
                        }

                        // Create the upload request
                        var uploadRequest = new TransferUtilityUploadRequest();
                        uploadRequest.BucketName = bucketName;
                        uploadRequest.FilePath = (tempPath ?? node.FullPath);
                        uploadRequest.Key = hash + "+" + fi.Length;

                        transferUtility.Upload(uploadRequest);
                    }
                    finally
                    {
                        if (tempPath != null)
                        {
                            Melvofen.IO.File.Delete(tempPath);
                        }
                    }
                }
            }
            else
            {
                using (FileStream input = fi.Open(FileMode.Open, FileAccess.Read))
                {
                    long offset = 0;
                    // Offsets follow the server, not the stream. Each pass seeks to offset, reads
                    // at most chunkSize bytes and sends them. It then takes the server's reported
                    // FileLength as the next offset and its ChunkSize as the next chunk size.
                    while (fi.Length != offset)
                    {
                        long remaining = fi.Length - offset;
                        input.Seek(offset, SeekOrigin.Begin);

                        byte[] buffer = ReadStreamFully(input, Math.Min(chunkSize, remaining));
                        long expectedLength = offset + buffer.LongLength;

                        AutoSyncLib.FileManagerServiceReference.UploadResult partResult;

                        using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
                        {
                            AddHeaders(this.settings.SyncToken, settings.ApiKey);

                            try { partResult = FMC.UploadFilePart(node.parentNode.RepDocRID, hash, fi.Length, buffer, offset, false); }
                            catch (Exception XCP) { MarshalException(XCP); throw; }
                        }

                        chunkSize = partResult.ChunkSize;

                        // Example: with the first 96480-byte chunk sent at offset 0,
                        // expectedLength is 96480; a reported FileLength of 96480 or more moves
                        // offset there, while anything less throws.
                        if (partResult.FileLength < expectedLength)
                            throw new Exception("XPanD_Error_Message_Upload_Record_Length");
                        else
                            offset = partResult.FileLength;
                    }
                }
            }

            // The commit runs after either path, including when storage already held the object,
            // and sends the file name, hash, length, release id and folder id.
            AutoSyncLib.FileManagerServiceReference.UploadResult commitResult;

            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                AddHeaders(this.settings.SyncToken, settings.ApiKey);

                try 
                { 
                    commitResult = FMC.CommitFileUpload(
                        node.parentNode.RepDocRID, 
                        Melvofen.IO.Path.GetFileName(node.FullPath), 
                        hash,
                        fi.Length, 
                        "AutoSync", 
                        settings.ReleaseId, 
                        settings.FolderId, 
                        true
                    );
                }
                catch (Exception XCP) { MarshalException(XCP); throw; }
            }

            // Reflect local id changes in object for those short lived downloads
            node.RepDocRID = commitResult.RepDocRID;
            // ServerHash is set to the hash computed at the start, the same value used in the
            // storage key and the commit.
            node.ServerRepDocFileVersion = commitResult.RepDocFileVersion;
            node.ServerHash = hash;
        }
    }
}
