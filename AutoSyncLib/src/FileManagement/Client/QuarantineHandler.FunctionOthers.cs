/*
 * Shared helpers for the proxy's service calls. AddHeaders attaches two string headers to the
 * current outgoing message, while GetSessionId and MarshalException read headers of the reply. All
 * three therefore only work inside an open OperationContextScope. ReadStreamFully reads a bounded
 * block of a stream for chunked uploads.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Reflection;

using AutoSyncLib;
using AutoSyncLib.FileManagerServiceReference;


namespace FileManagement.Client
{
    partial class FileManagerProxy
    {
        /// <summary>
        /// Reads until the stream ends or maxLength bytes are gathered, asking for at most 4096
        /// bytes at a time. Once remaining hits 0, Read is asked for 0 bytes, returns 0, and the
        /// loop ends. Example: maxLength 10000 on a long stream reads 4096, 4096, 1808, then 0.
        /// </summary>
        public static byte[] ReadStreamFully(Stream input, long maxLength)
        {
            byte[] buffer = new byte[4096];

            using (MemoryStream ms = new MemoryStream())
            {
                bool finished = false;
                while (true)
                {
                    long alreadyRead = ms.Length;
                    long remaining = maxLength - alreadyRead;

                    int read = input.Read(buffer, 0, (int)Math.Min(remaining, buffer.Length));

                    if (read > 0)
                        ms.Write(buffer, 0, read);
                    else
                        finished = true;

                    if (finished)
                        break;
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// The first argument travels under the UserName header name and the second under the
        /// ProjectName header name, both in the same namespace.
        /// </summary>
        private static void AddHeaders(String userName, String apiKey)
        {
            System.ServiceModel.MessageHeader<string> userHeader = new System.ServiceModel.MessageHeader<string>(userName);
            var untypedUserHeader = userHeader.GetUntypedHeader("WS_Header_UserName", "http://tempuri.org/");
            OperationContext.Current.OutgoingMessageHeaders.Add(untypedUserHeader);

            System.ServiceModel.MessageHeader<string> keyHeader = new System.ServiceModel.MessageHeader<string>(apiKey);
            var untypedKeyHeader = keyHeader.GetUntypedHeader("WS_Header_ProjectName", "http://tempuri.org/");

            OperationContext.Current.OutgoingMessageHeaders.Add(untypedKeyHeader);
        }

        private static string GetSessionId()
        {
            var sessionId = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>("WS_Header_SessionId", "http://tempuri.org/");
            return sessionId;
        }

        /// <summary>
        /// Turns a server-reported error into the thrown exception. If the reply carries a
        /// non-empty ExceptionMessage header, it throws a new Exception with that text wrapping the
        /// original. Otherwise it returns, and the caller's throw rethrows the original.
        /// </summary>
        private static void MarshalException(Exception innerException)
        {
            MessageHeaders incomingHeaders = OperationContext.Current.IncomingMessageHeaders;
            if (incomingHeaders == null)
                return;

            if (incomingHeaders.FindHeader("WS_Header_ExceptionMessage", "http://tempuri.org/") < 0)
                return;

            string message = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>("WS_Header_ExceptionMessage", "http://tempuri.org/");

            if (string.IsNullOrEmpty(message))
                return;

            throw new Exception(message, innerException);
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetTempFolder(int first, int second)
        {
            return Melvofen.IO.Path.GetTempPath();
        }


        /// <summary>
        /// GetAssemblyName reads the assembly identity from the file's metadata without loading the
        /// assembly.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Reflection.AssemblyName LoadAssemblyName(string assemblyFile, int first, int second)
        {
            return System.Reflection.AssemblyName.GetAssemblyName(assemblyFile);
        }
    }
}
