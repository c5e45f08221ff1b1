/*
 * Wraps an OData REST service reached at "<base url>/odata/", sending every call with an HTTP
 * Basic header built once in the constructor from a fixed username and the caller's token. The
 * constructor checks the connection by reading "Models" and records the outcome in IsValid. Get
 * and Post are the shared transport: they return the response body, or an empty string when the
 * call throws, and the typed helpers build on them to read model floors, create OptCfgImgs and
 * OptCfgLinePts records and upload image bytes. DeleteOptCfgData looks up an image's line points
 * before the image itself, queues unsent DELETE requests in that order and then sends them one
 * after another.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;




namespace VelnoVex.Melvofen
{
    public class OData
    {
        /// <summary>
        /// Set only by the constructor: true when the token is non-empty and the "Models" request
        /// returns text that parses as a JSON object.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Sent as the user name half of Basic authentication, with the caller's token as the
        /// password.
        /// </summary>
        private string _username = "!AUTHTOKEN!";
        private string _password = "";
        /// <summary>
        /// Base64 of "username:password", built once in the constructor and reused by every
        /// request.
        /// </summary>
        private string _encoded = string.Empty;
        /// <summary>
        /// Always ends with "/odata/", so each request appends an entity set path directly.
        /// </summary>
        private string _url = string.Empty;
        private string _tableOptCfgImg = "OptCfgImgs";
        private string _tableOptCfgLinePts = "OptCfgLinePts";

        public OData(string melvofenUrl, string token)
        {
            _url = string.Format("{0}/odata/", melvofenUrl);
            _password = token;

            // Standard Basic scheme: the credentials are encoded as ISO-8859-1 bytes, then Base64,
            // then prefixed with "Basic " on each request.
            _encoded = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(_username + ":" + _password));

            // An empty token skips the network check entirely.
            if (_password == string.Empty)
            {
                IsValid = false;
            }
            else
            {
                // Get yields an empty string on any transport error, which is handled below as
                // invalid.
                string modelsJson = Get("Models");
                if (modelsJson != string.Empty)
                {
                    try
                    {
                        // The parse only proves the body is a JSON object; its contents are not
                        // checked.
                        JObject jModels = JObject.Parse(modelsJson);
                        IsValid = true;
                        // Models returned
                    }
                    catch (Exception)
                    {
                        IsValid = false;
                    }
                }
                else
                {
                    IsValid = false;
                }
            }
        }

        /// <summary>
        /// Requests the model with its ModelFlrs navigation expanded, for example
        /// "Models(ID='M1')?$expand=ModelFlrs". Any failure, including an empty response that
        /// cannot be parsed, leaves the empty list, so callers cannot tell "no floors" from
        /// "request failed".
        /// </summary>
        public List<MelvofenObjects.ModelFlr> GetModelFlrs(string modelID)
        {
            List<MelvofenObjects.ModelFlr> flrs = new List<MelvofenObjects.ModelFlr>();
            try
            {
                string request = string.Format("Models(ID='{0}')?$expand=ModelFlrs", modelID);
                string json = Get(request);
                JObject jModels = JObject.Parse(json);
                // The expanded floors sit under the "ModelFlrs" property of the returned model
                // object.
                string flrJson = jModels.SelectToken("ModelFlrs").ToString();
                flrs = JsonConvert.DeserializeObject<List<MelvofenObjects.ModelFlr>>(flrJson);
            }
            catch (Exception e)
            {

            }
            return flrs;
        }

        // We could make this async ut for now this doesn't matter
        public string Get(string getRequest)
        {
            string request = string.Format("{0}{1}", _url, getRequest);
            var httpWebReq = (HttpWebRequest)WebRequest.Create(request);
            httpWebReq.ContentType = "application/json;odata=verbose";
            httpWebReq.Method = "GET";
            httpWebReq.Headers.Add("Authorization", "Basic " + _encoded);
            try
            {
                var httpResponse = (HttpWebResponse)httpWebReq.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return result;
                }

            }
            catch (Exception)
            {

            }

            return string.Empty;
        }

        /// <summary>
        /// Posts each image in list order without bytes; the individual RIDs are discarded and true
        /// is returned in every case.
        /// </summary>
        public bool PostOptCfgImgs(List<MelvofenObjects.OptCfgImgs> data)
        {
            foreach (MelvofenObjects.OptCfgImgs img in data)
            {
                PostOptCfgImgs(img);
            }
            return true;
        }

        /// <summary>
        /// Creates one OptCfgImgs record and returns its ObjectRID, or -1 when the post returned
        /// nothing or the reply could not be read. If bytes are supplied they are uploaded only
        /// after creation, because the upload URL needs the new record's RID.
        /// </summary>
        public int PostOptCfgImgs(MelvofenObjects.OptCfgImgs image, byte[] bytes = null)
        {
            int returnRID = -1;
            string postJson = JsonConvert.SerializeObject(image);

            // The Prefer header set in Post asks the server to echo the created entity, which is
            // what makes ObjectRID available here.
            string json = Post(_tableOptCfgImg, postJson);
            if (json != string.Empty)
            {
                try
                {
                    JObject jImage = JObject.Parse(json);
                    MelvofenObjects.OptCfgImgs newImage = JsonConvert.DeserializeObject<MelvofenObjects.OptCfgImgs>(jImage.ToString());
                    returnRID = newImage.ObjectRID;
                    if (bytes != null)
                    {
                        PostImage(_tableOptCfgImg, bytes, newImage.ObjectRID.ToString(), "Image");
                    }
                }
                catch (Exception e)
                {
                    returnRID = -1;
                }
            }
            return returnRID;

        }


        public void PostOptLinePts(List<MelvofenObjects.OptCfgLinePts> pts)
        {
            foreach (MelvofenObjects.OptCfgLinePts pt in pts)
            {
                PostOptLinePts(pt);
            }
        }

        /// <summary>
        /// Serializes and posts a single line point; the response and any failure are not reported
        /// back.
        /// </summary>
        public void PostOptLinePts(MelvofenObjects.OptCfgLinePts pt)
        {
            string postJson = JsonConvert.SerializeObject(pt);
            Post(_tableOptCfgLinePts, postJson);
        }

        // https://url/odata/{t}({objectRID})/{f} 
        // t Color for example
        // objectRID 173282
        // f Image
        // bytes[] files
        public void PostImage(string table, byte[] bytes, string id, string folderName)
        {
            // For example table "OptCfgImgs", id "42" and folder "Image" give
            // "<base>/odata/OptCfgImgs(42)/Image".
            string request = string.Format("{0}{1}({2})/{3}", _url, table, id, folderName);

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(request);

            httpWebRequest.Method = "PUT";
            httpWebRequest.ContentType = "application/octet-stream";
            // Content length is set before the request stream is opened so the raw bytes are sent
            // as a sized body.
            httpWebRequest.ContentLength = bytes.Length;
            httpWebRequest.Headers.Add("Authorization", "Basic " + _encoded);

            // Writing the body happens outside the try block, so an error opening or writing the
            // stream reaches the caller, while a failed response is swallowed.
            using (Stream dataStream = httpWebRequest.GetRequestStream())
            {
                dataStream.Write(bytes, 0, bytes.Length);
                dataStream.Flush();
                dataStream.Close();
            }
            try
            {
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// POSTs the JSON text to the entity set named by table and returns the response body, or
        /// an empty string when the response cannot be obtained.
        /// </summary>
        public string Post(string table, string json)
        {
            string request = string.Format("{0}{1}", _url, table);

            HttpWebRequest httpWebReq = (HttpWebRequest)WebRequest.Create(request);
            httpWebReq.ContentType = "application/json;odata=verbose";
            httpWebReq.Method = "POST";
            httpWebReq.Headers.Add("Authorization", "Basic " + _encoded);
            // "return=representation" makes the service send the created entity back instead of an
            // empty body.
            httpWebReq.Headers.Add("Prefer", "return=representation");
            using (var streamWriter = new StreamWriter(httpWebReq.GetRequestStream()))
            {
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            try
            {
                var httpResponse = (HttpWebResponse)httpWebReq.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return result;
                }
            }
            catch (Exception)
            {

            }
            return string.Empty;
        }

        /// <summary>
        /// Removes every OptCfgImgs record of one model floor together with its OptCfgLinePts.
        /// Queries select only the key columns, for example
        /// "OptCfgImgs?$select=OptCfgImgRID&amp;$filter=ModelFlrRID eq 7".
        /// </summary>
        public void DeleteOptCfgData(int modelFlrRID)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            List<HttpWebRequest> allDelete = new List<HttpWebRequest>();
            string request = string.Format("{0}?$select={1}&$filter={2}", _tableOptCfgImg, "OptCfgImgRID", string.Format("ModelFlrRID eq {0}", modelFlrRID.ToString()));
            string json = Get(request);
            JObject jAll = JObject.Parse(json);

            // OData collection responses carry their rows in the "value" array.
            foreach (JObject job in jAll.GetValue("value"))
            {
                string optImgRID = job.SelectToken("OptCfgImgRID").ToString();
                if (optImgRID != string.Empty)
                {
                    string lineRequest = string.Format("{0}?$select={1}&$filter={2}", _tableOptCfgLinePts, "OptCfgLinePtRID", string.Format("OptCfgImgRID eq {0}", optImgRID));
                    string linePtJson = Get(lineRequest);
                    if (linePtJson != string.Empty)
                    {
                        JObject jAllLinePts = JObject.Parse(linePtJson);

                        foreach (JObject linePt in jAllLinePts.GetValue("value"))
                        {
                            string actualLine = linePt.SelectToken("OptCfgLinePtRID").ToString();
                            // Delete is passed with execute false, so requests are only built and
                            // queued here.
                            BuildBatchRequest(ref allDelete, _tableOptCfgLinePts, actualLine, Delete);
                        }
                    }

                    // The image is queued after its line points, and ExecuteBatchRequest sends in
                    // list order, so each image's points are deleted before the image itself.
                    BuildBatchRequest(ref allDelete, _tableOptCfgImg, optImgRID, Delete);
                }
            }


            ExecuteBatchRequest(allDelete);
            sw.Stop();
        }


        /// <summary>
        /// Builds a DELETE for "&lt;base&gt;/odata/table(id)". With execute true it is sent
        /// immediately; with false the unsent request is returned for later sending. Any exception
        /// yields null.
        /// </summary>
        public HttpWebRequest Delete(string table, string id, bool execute)
        {
            try
            {
                string request = string.Format("{0}{1}({2})", _url, table, id);
                HttpWebRequest httpWebReq = (HttpWebRequest)WebRequest.Create(request);
                httpWebReq.ContentType = "application/json;odata=verbose";
                httpWebReq.Method = "DELETE";
                httpWebReq.Headers.Add("Authorization", "Basic " + _encoded);
                httpWebReq.KeepAlive = true;

                if (execute)
                {
                    var httpResponse = (HttpWebResponse)httpWebReq.GetResponse();
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        var result = streamReader.ReadToEnd();
                    }
                }

                return httpWebReq;
            }
            catch (Exception)
            {

            }
            return null;
        }


        /// <summary>
        /// Asks the supplied factory for an unsent request and appends it; the list is passed by
        /// ref but only added to.
        /// </summary>
        public void BuildBatchRequest(ref List<HttpWebRequest> batchRequest, string table, string id, Func<string, string, bool, HttpWebRequest> GenerateRequest)
        {
            HttpWebRequest request = GenerateRequest(table, id, false);
            batchRequest.Add(request);
        }

        /// <summary>
        /// Sends each queued request in order by calling GetResponse. The first failure stops the
        /// loop and returns false, leaving earlier requests already applied and later ones unsent.
        /// </summary>
        public bool ExecuteBatchRequest(List<HttpWebRequest> batchRequest)
        {
            try
            {
                foreach (HttpWebRequest request in batchRequest)
                {
                    using (var Result = request.GetResponse())
                    {
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

    }
}
