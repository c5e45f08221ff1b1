#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using LANROTROBlackpointGeneral;
using static LANROTROBlackpointGeneral.Definitions;
using LANROTROBlackpointGeneral.ErrorControls;
using VelnoVex.ErrorControls;
using VelnoVex.Settings;
using RestSharp;

#endregion

namespace VelnoVex.Melvofen.Utilities
{
    /// <summary>
    /// Static REST client for the portal; the address comes from company settings and the token
    /// from user settings on every call.
    /// </summary>
    public static class MelvofenConnectClient
    {
        public const string SUCCESS_STRING = "Successful";

        /// <summary>
        /// Generic API GET function that includes the authorization token in the query
        /// parameters if logged in.  This function is generic and can be executed
        /// without authorization from the API.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="apiRequest">Resource address in API url format.</param>
        /// <returns>IRestResponse that has been converted to type T.</returns>
        public static T Get<T>(string apiRequest) where T : new()
        {
            return Get<T>(apiRequest, null);
        }

        /// <summary>
        /// Generic API GET function that includes the authorization token in the query
        /// parameters if logged in.  This function is generic and can be executed
        /// without authorization from the API.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="apiRequest">Resource address in API url format.</param>
        /// <param name="queryParams">Any additional field and value query pairs to execute with the GET request.</param>
        /// <returns>IRestResponse that has been converted to type T.</returns>
        public static T Get<T>(string apiRequest, List<Parameter> queryParams) where T : new()
        {
            var authToken = GeneralSettings.GetUserSettingValue(UserSettingsKey.AWPAuthToken);
            var portalAddress = GeneralSettings.GetCompanySettingValue(CompanySettingsKey.WebPortalUrl) ?? "";

            return Get<T>(portalAddress, authToken, apiRequest, queryParams);
        }

        public static T Get<T>(string portalAddress, string portalToken, string apiRequest, List<Parameter> queryParams)
            where T : new()
        {
            // A blank resource returns default(T), which is null for a list, before the empty-list
            // rule below applies.
            if (string.IsNullOrWhiteSpace(apiRequest))
            {
                return default(T);
            }

            // initialize rest sharp request
            var request = new RestRequest(Method.GET) { Resource = apiRequest, RequestFormat = DataFormat.Json };

            if (queryParams != null)
            {
                request.Parameters.AddRange(queryParams);
            }

            // add authToken if we have it. otherwise it should be from login operation
            if (!string.IsNullOrEmpty(portalToken))
                request.AddParameter("auth", portalToken);

            T returnResult = default(T);

            // execute request for private api calls, return status
            try
            {
                // On a failed status Execute nulls Data, so errors end up as default(T) here
                // instead of throwing.
                returnResult = Execute<T>(portalAddress, request).Data;
            }
            catch (Exception e)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "KOVACONNECTCLIENT",
                    "Get", "Unable to complete request" + Environment.NewLine + e.Message);
            }

            // initialize and return empty list instead of a null list
            if (typeof(T).Name == typeof(List<>).Name)
                return returnResult == null ? new T() : returnResult;

            return returnResult;
        }

        public static bool TestConnection()
        {
            var authToken = GeneralSettings.GetUserSettingValue(UserSettingsKey.AWPAuthToken);
            var portalAddress = GeneralSettings.GetCompanySettingValue(CompanySettingsKey.WebPortalUrl) ?? "";

            return TestConnection(portalAddress, authToken);
        }

        public static bool TestConnection(string serviceAddress, string authToken)
        {
            var testConn = false;
            const string resource = "/api/v4/Test";

            // initialize rest sharp request
            var request = new RestRequest(Method.GET) { Resource = resource, RequestFormat = DataFormat.Json };

            // add authToken if we have it. otherwise it should be from login operation
            if (!string.IsNullOrEmpty(authToken))
                request.AddParameter("auth", authToken);

            try
            {
                if (string.IsNullOrWhiteSpace(serviceAddress))
                {
                    SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "KOVACONNECTCLIENT", "Execute", "Melvofen Service Address is not defined in settings.");
                    return false;
                }

                // initialize rest sharp service client
                var client = new RestClient(serviceAddress);

                IRestResponse response = client.Execute(request);
                // Only HTTP 200 counts as connected; a network failure gives status 0, which is
                // false.
                testConn = response.StatusCode == HttpStatusCode.OK;

                if ((response.ResponseStatus != ResponseStatus.Completed && string.IsNullOrWhiteSpace(response.Content)) ||
                    response.StatusCode != HttpStatusCode.OK)
                {
                    // if the request doesn't complete, go find out why
                    if (response.Content.Contains("Message"))
                    {
                        SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "KOVACONNECTCLIENT",
                            "Execute", "RestClient HTTP error" + Environment.NewLine + string.Format("{0}: {1} {2}", response.StatusCode,
                            CleanResponse(response.Content), response.ErrorMessage));
                    }
                    else
                    {
                        SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "KOVACONNECTCLIENT",
                            "Execute", "RestClient HTTP error" + Environment.NewLine + string.Format("{0}: {1}", response.StatusCode,
                            response.ErrorMessage));

                    }
                }
            }
            catch (Exception e)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "KOVACONNECTCLIENT",
                    "Get", "Unable to complete request" + Environment.NewLine + e.Message);
            }
            return testConn;
        }   

        public static string Get(string apiRequest, List<Parameter> queryParams)
        {
            var authToken = GeneralSettings.GetUserSettingValue(UserSettingsKey.AWPAuthToken);
            var portalAddress = GeneralSettings.GetCompanySettingValue(CompanySettingsKey.WebPortalUrl) ?? "";

            // Returns an empty string on failure, so callers cannot tell an error from an empty
            // body; use the Result overload for that.
            var response = Get(portalAddress, authToken, apiRequest, queryParams);

            return response.Data;
        }

        public static Result<string> Get(string serviceAddress, string authToken, string apiRequest, List<Parameter> queryParams)
        {
            var result = new Result<string>();

            var responseCode = string.Empty;
            var cleanResponse = string.Empty;

            if (string.IsNullOrWhiteSpace(serviceAddress))
            {
                responseCode = "Melvofen Service Address is not defined in settings.";
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "KOVACONNECTCLIENT", "Execute", responseCode);

                result.Success = false;
                result.Data = string.Empty;
                result.Message = responseCode;

                return result;
            }

            // initialize rest sharp request
            var request = new RestRequest(Method.GET) { Resource = apiRequest, RequestFormat = DataFormat.Json };

            if (queryParams != null)
            {
                request.Parameters.AddRange(queryParams);
            }

            // add authToken if we have it. otherwise it should be from login operation
            if (!string.IsNullOrEmpty(authToken))
                request.AddParameter("auth", authToken);
      
            // execute request for private api calls, return status
            IRestResponse response = Execute(request, serviceAddress);
            cleanResponse = CleanResponse(response.Content);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                // assume valid JSON
                if (string.IsNullOrWhiteSpace(cleanResponse)) cleanResponse = SUCCESS_STRING;

                result.Success = true;
                result.Data = cleanResponse;
            }
            else
            {
                result.Success = false;
                result.Data = string.Empty;
                result.Message = string.Format("{0}: {1}", response.StatusCode, cleanResponse);
            }

            return result;
        }

        private static IRestResponse Execute(RestRequest request, string serviceAddress)
        {
            // Starting from an empty response means a thrown exception still returns a non-null
            // response with status 0.
            IRestResponse response = new RestResponse();

            try
            {

                // initialize rest sharp service client
                var client = new RestClient(serviceAddress);

                response = client.Execute(request);

                if ((response.ResponseStatus != ResponseStatus.Completed && string.IsNullOrWhiteSpace(response.Content)) ||
                    response.StatusCode != HttpStatusCode.OK)
                {
                    // if the request doesn't complete, go find out why

                    if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "KOVACONNECTCLIENT", "Execute",
                            "RestClient HTTP error" + Environment.NewLine + string.Format("{0} {1}: {2} is invalid or unavailable.",
                            (int)response.StatusCode, response.StatusDescription, serviceAddress));
                    }
                    else if (response.Content.Contains("Message"))
                    {
                        SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "KOVACONNECTCLIENT", "Execute",
                            "RestClient HTTP error" + Environment.NewLine + string.Format("{0}: {1} {2}", response.StatusCode,
                            CleanResponse(response.Content), response.ErrorMessage));
                    }
                    else
                    {
                        SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "KOVACONNECTCLIENT", "Execute",
                            "RestClient HTTP error" + Environment.NewLine + string.Format("{0}: {1}", response.StatusCode,
                            response.ErrorMessage));
                    }
                }
            }
            catch (Exception e)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "KOVACONNECTCLIENT", "Post", "HTTP error in request, exception" + Environment.NewLine + e.Message);
            }
            return response;
        }

        /// <summary>
        /// Generic API POST function that includes the authorization token in the query
        /// parameters.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="apiRequest">Resource address in API url format.</param>
        /// <param name="requestBody">Data to post to API.</param>
        /// <param name="format">Data format for Rest Request.</param>
        /// <returns>A RestResponse object that has been converted to type T.</returns>
        public static IRestResponse<T> Post<T>(string apiRequest, object requestBody, DataFormat format) where T : new()
        {
            return Post<T>(apiRequest, null, requestBody, format);
        }

        /// <summary>
        /// Generic API POST function that includes the authorization token in the query
        /// parameters.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="apiRequest">Resource address in API url format.</param>
        /// <param name="queryParams">Any additional field and value query pairs to execute with the POST request.</param>
        /// <param name="requestBody">Data to post to API.</param>
        /// <param name="format">Data format for Rest Request.</param>
        /// <returns>A RestResponse object that has been converted to type T.</returns>
        public static IRestResponse<T> Post<T>(string apiRequest, List<Parameter> queryParams, object requestBody, DataFormat format) where T : new()
        {
            var authToken = GeneralSettings.GetUserSettingValue(UserSettingsKey.AWPAuthToken);

            // initialize rest sharp request
            var request = new RestRequest(string.Format("{0}?auth={1}", apiRequest, authToken), Method.POST)
            {
                RequestFormat = format
            };

            // The body is added before the query parameters; PostDump reads Parameters[0] and
            // relies on the body coming first. A string body (the CAD objects' XML) is already
            // written in its format and goes as it is.
            if (requestBody is string text)
                request.AddParameter(format == DataFormat.Xml ? "application/xml" : "application/json", text, ParameterType.RequestBody);
            else
                request.AddBody(requestBody);

            if (queryParams != null)
            {
                request.Parameters.AddRange(queryParams);
            }

            var portalAddress = GeneralSettings.GetCompanySettingValue(CompanySettingsKey.WebPortalUrl) ?? "";

            // execute request for private api calls, return status
            IRestResponse<T> response = new RestResponse<T>();
            try
            {
                response = Execute<T>(portalAddress, request);
            }
            catch (ApplicationException e)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "KOVACONNECTCLIENT",
                    "Post", "Unable to complete request, exception" + Environment.NewLine + e.Message);
            }
            catch (Exception e)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "KOVACONNECTCLIENT", "Post", "HTTP error in request, exception" + Environment.NewLine + e.Message);
            }

            return response;
        }

        private static IRestResponse<T> Execute<T>(string serviceAddress, RestRequest request) where T : new()
        {
            if (string.IsNullOrWhiteSpace(serviceAddress))
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "KOVACONNECTCLIENT", "Execute", "Melvofen Service Address is not defined in settings.");
                return new RestResponse<T>();
            }

            // initialize rest sharp service client
            var client = new RestClient(serviceAddress);

            IRestResponse<T> response = client.Execute<T>(request);

            if ((response.ResponseStatus != ResponseStatus.Completed && string.IsNullOrWhiteSpace(response.Content)) ||
                response.StatusCode != HttpStatusCode.OK)
            {
                // if the request doesn't complete, go find out why
                response.Data = default(T);
                if (response.Content.Contains("Message"))
                {
                    SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "KOVACONNECTCLIENT", "Execute", "RestClient HTTP error" + Environment.NewLine +
                        string.Format("{0}: {1} {2}", response.StatusCode, CleanResponse(response.Content), response.ErrorMessage));
                }
                else
                {
                    SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "KOVACONNECTCLIENT", "Execute", "RestClient HTTP error" + Environment.NewLine +
                        string.Format("{0}: {1}", response.StatusCode, response.ErrorMessage));
                }
            }

            return response;
        }

        public static string CleanResponse(string response)
        {
            // This strips all brackets and quotes, including any inside values, and puts each
            // element of a JSON string array on its own line. A null input throws.
            response = response.Replace("[", "").Replace("]", "").Replace("\",\"", "\n").Replace("\"", "");

            return response;
        }    

        public static void PostDump(string filePath, object responseBody)
        {
            var request = new RestRequest(Method.POST) { RequestFormat = DataFormat.Json };
            request.AddBody(responseBody);

            if (request.Parameters.Count > 0)
            {
                var outputFile = new FileInfo(filePath + ".JSON");
                using (var sw = outputFile.CreateText())
                {
                    var json = request.Parameters[0].ToString();
                    // Skips a fixed 17-character prefix of the parameter's ToString text, which
                    // depends on RestSharp's formatting of the body parameter.
                    json = json.Substring(17);
                    // A line break after each "}," gives one object per line in the file.
                    json = json.Replace("},", "},\n");

                    sw.Write(json);
                }
            }
        }
    }
}
