/*
 * Wraps a remote support-center REST API that stores one account per client ID, plus that
 * account's customer contacts and licensed product assets. The first constructor checks the client
 * ID, either over HTTP or from a supplied XmlDocument, and records the account id and stored
 * password. ClientIdValid then gates every Initialize* method and Authenticate. The Initialize*
 * methods fetch raw XML, or take it from the caller, keep it in the xml*Doc fields, and pass it to
 * ParatureXmlParsing, which fills the account object and the customer and product dictionaries
 * that the query methods read. The update and insert methods build XML bodies, send them through
 * MakeParatureRequest and then reload the customer list.
 */
using Galnetra.Common.Datatypes;
using Galnetra.Common.Lib.IO;
using Galnetra.Common.Lib.Web;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Galnetra.Common.Lib.Licensing
{
    public class ParatureApi
    {
        /// <summary>
        /// Account lookups use this as a query filter, and the account's client-ID custom field
        /// must equal it exactly for the instance to count as valid.
        /// </summary>
        private string clientId;
        /// <summary>
        /// Only PopulateKeyAccountData and the public setter change this. While it is false, every
        /// Initialize* method does nothing and Authenticate returns false.
        /// </summary>
        private bool clientIdValid;
        public bool ClientIdValid
        {
            get { return this.clientIdValid; }
            set { this.clientIdValid = value; }
        }
        /// <summary>
        /// Comes from the id attribute of Entities/Account. It is set before the client-ID
        /// comparison, so it holds a value even when that check fails. Customer and product queries
        /// filter on it, and the account update URL includes it.
        /// </summary>
        private string accountId;
        /// <summary>
        /// Read only after the client ID matched. Authenticate compares the caller's password
        /// against this value.
        /// </summary>
        private string clientPassword;
        /// <summary>
        /// Keyed by product name with the default case-sensitive comparer. PopulateProductData
        /// clears and refills it.
        /// </summary>
        private Dictionary<string, ProductData> productDataList = new Dictionary<string, ProductData>();
        /// <summary>
        /// Raw product response. GetProductsXmlDocument returns it as is, and the XmlDocument
        /// overload of InitializeProductData replaces it.
        /// </summary>
        private XmlDocument xmlProductsDoc = new XmlDocument();
        /// <summary>
        /// Starts as a new AccountData, so the account getters return those defaults until one of
        /// the InitializeAccountData or InitializeAllData methods runs.
        /// </summary>
        private AccountData accountData = new AccountData();
        private XmlDocument xmlAccountDoc = new XmlDocument();
        /// <summary>
        /// Keyed by contact email. PopulateCustomersData clears and refills it.
        /// </summary>
        private Dictionary<string, CustomerData> customerDataList = new Dictionary<string, CustomerData>();
        private XmlDocument xmlCustomersDoc = new XmlDocument();
        /// <summary>
        /// Messages thrown by the constructors: the first for a null or empty client ID, the second
        /// when the online check fails.
        /// </summary>
        private const string BMTCLIENTIDNOTCONFIGURED = "Error initializing ParatureApi class: GALNETRA Client ID is not configured.  Run the SollaNix License Registration application to configure registration credentials.";
        private const string BMTCLIENTIDINVALID = "Error initializing ParatureApi class: GALNETRA Client ID is invalid.  Run the SollaNix License Registration application to configure registration credentials.";

		/// <summary>
		/// Reachability check. It issues one account GET filtered on a fixed client-ID value and
		/// returns true if GetResponse completes. Any exception, including the WebException that
		/// GetResponse throws for an error status, yields false.
		/// </summary>
		public static bool PingParature()
		{
			bool result = false;
			string apiUrl = "https://supportcenteronline.com/api/v1/688/769/Account?_token_=" + ParatureConstants.TOKEN + "&FID8667= " + "GALNETRA";

			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiUrl);
				// Every request in this class passes its default proxy through
				// WebProxyUtils.SetupWebProxy and uses whatever proxy that call returns.
				request.Proxy = WebProxyUtils.SetupWebProxy(request.Proxy);
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				result = true;
			}
			catch
			{
				return result;
			}
			return result;
		}


		/// <summary>
		/// Rejects a null or empty ID before any network call. Network and XML exceptions from
		/// InitializeKeyAccountData propagate to the caller. Because of the final check, an
		/// instance built by this overload always has ClientIdValid true.
		/// </summary>
		public ParatureApi(string clientId)
        {
            this.clientId = clientId;
            if (string.IsNullOrEmpty(clientId))
            {
                throw new Exception(BMTCLIENTIDNOTCONFIGURED);
            }
            this.InitializeKeyAccountData();
            if (!this.clientIdValid)
            {
                throw new Exception(BMTCLIENTIDINVALID);
            }
        }

        /// <summary>
        /// Offline overload. It expects the same Entities/Account shape that
        /// InitializeKeyAccountData downloads. It does not throw for a mismatched ID, so callers
        /// must check ClientIdValid themselves.
        /// </summary>
        public ParatureApi(string clientId, XmlDocument xmlDoc)
        {
            this.clientId = clientId;
            if (string.IsNullOrEmpty(clientId))
            {
                throw new Exception(BMTCLIENTIDNOTCONFIGURED);
            }
            this.PopulateKeyAccountData(xmlDoc);
        }

        private void InitializeKeyAccountData()
        {
            // Asks only for a narrow field list, unlike the fuller list in
            // RetrieveAccountXmlDocument.
            string apiUrl = "https://supportcenteronline.com/api/v1/688/769/Account?_token_=" + ParatureConstants.TOKEN + "&FID8667= " + this.clientId + "&_fields_=8667,14108";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiUrl);
			request.Proxy = WebProxyUtils.SetupWebProxy(request.Proxy);
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            XmlTextReader reader = new XmlTextReader(response.GetResponseStream());
            // A null resolver stops the reader from fetching external DTDs or entities referenced
            // by the response.
            reader.XmlResolver = null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(reader);
            this.PopulateKeyAccountData(xmlDoc);
        }

        /// <summary>
        /// An empty InnerText, meaning no text anywhere in the document, marks the ID invalid.
        /// Otherwise the method takes the first Entities/Account node, and a missing node makes the
        /// next line throw NullReferenceException. GetCustomFieldValue returns "" for an absent
        /// field, so an account without the field never matches. Example: clientId "ABC" against a
        /// stored "ABC" sets valid and loads the password, while a stored "abc" sets invalid and
        /// returns early.
        /// </summary>
        private void PopulateKeyAccountData(XmlDocument xmlDoc)
        {
            if (!string.IsNullOrEmpty(xmlDoc.InnerText))
            {
                XmlNode accountNode = xmlDoc.SelectSingleNode("Entities/Account");
                this.accountId = accountNode.Attributes.GetNamedItem("id").InnerText;
                if (this.clientId != ParatureXmlParsing.GetCustomFieldValue(accountNode, ParatureConstants.ACCOUNT_BMTCLIENTID))
                {
                    this.clientIdValid = false;
                    return;
                }
                else
                {
                    this.clientIdValid = true;
                }
                if (this.clientIdValid)
                {
                    this.clientPassword = ParatureXmlParsing.GetCustomFieldValue(accountNode, ParatureConstants.ACCOUNT_BMTCLIENTPASSWORDID);
                }
            }
            else
            {
                this.clientIdValid = false;
            }
        }

        private void RetrieveAccountXmlDocument()
        {
            // Loads the wider field list that ParseAccountData reads.
            string apiUrl = "https://supportcenteronline.com/api/v1/688/769/Account?_token_=" + ParatureConstants.TOKEN + "&FID8667= " + this.clientId +
                "&_fields_=8667,8645,8646,8734,8648,8665,8649,8820,8824,8825,8821,8829,111308,14108";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiUrl);
			request.Proxy = WebProxyUtils.SetupWebProxy(request.Proxy);
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            XmlTextReader reader = new XmlTextReader(response.GetResponseStream());
            reader.XmlResolver = null;
            // Load replaces the contents of the existing field document, so any reference
            // previously returned by GetAccountXmlDocument sees the new data.
            this.xmlAccountDoc.Load(reader);
        }

        private void RetrieveCustomersXmlDocument()
        {
            // Filters on accountId, which only the key-account step sets.
            string apiUrl = "https://supportcenteronline.com/api/v1/688/769/Customer?Account_Id_=" + this.accountId + "&_pageSize_=500&_token_=" + ParatureConstants.TOKEN +   // get only first 500 records
                "&_fields_=8736,8708,8709,8710,8704,8651,8654,8655,8656,8742,8735,9048";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiUrl);
			request.Proxy = WebProxyUtils.SetupWebProxy(request.Proxy);
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            XmlTextReader reader = new XmlTextReader(response.GetResponseStream());
            reader.XmlResolver = null;
            this.xmlCustomersDoc.Load(reader);
        }

        private void RetrieveProductsXmlDocument()
        {
            // Products are Asset entities whose owner is this account.
            string apiUrl = "https://supportcenteronline.com/api/v1/688/769/Asset?_token_=" + ParatureConstants.TOKEN + "&Account_Owner_ID_=" + this.accountId +
                "&_fields_=8669,15377,100470";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiUrl);
			request.Proxy = WebProxyUtils.SetupWebProxy(request.Proxy);
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            XmlTextReader reader = new XmlTextReader(response.GetResponseStream());
            reader.XmlResolver = null;
            this.xmlProductsDoc.Load(reader);
        }

        /// <summary>
        /// ParseProductsData already drops assets that fail to parse. Two assets with the same name
        /// make Add throw ArgumentException, which leaves the dictionary partly filled.
        /// </summary>
        private void PopulateProductData()
        {
            productDataList.Clear();
            ProductData[] productDatas = ParatureXmlParsing.ParseProductsData(this.xmlProductsDoc);
            foreach (ProductData productData in productDatas)
            {
                productDataList.Add(productData.Name, productData);
            }

        }

        private void PopulateAccountData()
        {
            // Replaces the whole object, so callers holding the old AccountData from
            // GetAccountData keep the stale copy.
            this.accountData = ParatureXmlParsing.ParseAccountData(this.xmlAccountDoc);
        }

        private void PopulateCustomersData()
        {
            // Two customers with the same email, including two with no Email element (key ""),
            // make Add throw and leave the list partly filled.
            customerDataList.Clear();
            CustomerData[] customerDatas = ParatureXmlParsing.ParseCustomersData(this.xmlCustomersDoc);
            foreach (CustomerData customerData in customerDatas)
            {
                customerDataList.Add(customerData.ContactEmail, customerData);
            }
        }

        /// <summary>
        /// Online variant. It does nothing when the ID is invalid, and HTTP or XML exceptions
        /// propagate to the caller.
        /// </summary>
        public void InitializeAccountData()
        {
            if (this.clientIdValid)
            {
                this.RetrieveAccountXmlDocument();
                this.PopulateAccountData();
            }
        }

        /// <summary>
        /// Offline variant. It stores the caller's document reference, so GetAccountXmlDocument
        /// later returns that same object.
        /// </summary>
        public void InitializeAccountData(XmlDocument xmlDoc)
        {
            if (this.clientIdValid)
            {
                this.xmlAccountDoc = xmlDoc;
                this.PopulateAccountData();
            }
        }

        public void InitializeCustomersData()
        {
            if (this.clientIdValid)
            {
                this.RetrieveCustomersXmlDocument();
                this.PopulateCustomersData();
            }
        }

        public void InitializeCustomersData(XmlDocument xmlDoc)
        {
            if (this.clientIdValid)
            {
                this.xmlCustomersDoc = xmlDoc;
                this.PopulateCustomersData();
            }
        }

        public void InitializeProductData()
        {
            if (this.clientIdValid)
            {
                this.RetrieveProductsXmlDocument();
                this.PopulateProductData();
            }
        }

        public void InitializeProductData(XmlDocument xmlDoc)
        {
            if (this.clientIdValid)
            {
                this.xmlProductsDoc = xmlDoc;
                this.PopulateProductData();
            }
        }

        /// <summary>
        /// Makes three HTTP round trips in sequence. An exception from any one stops the rest,
        /// leaving the earlier data sets refreshed and the later ones unchanged.
        /// </summary>
        public void InitializeAllData()
        {
            if (this.clientIdValid)
            {
                this.RetrieveAccountXmlDocument();
                this.PopulateAccountData();
                this.RetrieveCustomersXmlDocument();
                this.PopulateCustomersData();
                this.RetrieveProductsXmlDocument();
                this.PopulateProductData();
            }
        }

        public bool Authenticate(string password)
        {
            // Returns false whenever the client-ID check failed, whatever the password. Otherwise
            // it does an exact, case-sensitive string comparison.
            return this.clientIdValid && password == this.clientPassword;
        }

        public string GetAccountName()
        {
            return this.accountData.AccountName;
        }

        public AccountData GetAccountData()
        {
            return this.accountData;
        }


        /// <summary>
        /// True only when the name exists in the dictionary and its DemoModeExpired is false. A
        /// null name makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public bool IsProductLicensed(string productName)
        {
            if (productDataList.ContainsKey(productName) && productDataList[productName].DemoModeExpired == false)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// An unknown name returns 0, the same result as a known product whose Uses is 0.
        /// </summary>
        public int GetProductLicenseCount(string productName)
        {
            if (productDataList.ContainsKey(productName))
            {
                return productDataList[productName].Uses;
            }
            else
            {
                return 0;
            }
        }

        public XmlDocument GetProductsXmlDocument()
        {
            return this.xmlProductsDoc;
        }

        public XmlDocument GetAccountXmlDocument()
        {
            return this.xmlAccountDoc;
        }

        public XmlDocument GetCustomersXmlDocument()
        {
            return this.xmlCustomersDoc;
        }

        /// <summary>
        /// Queries the API directly by email, bypassing the cached customer list and the
        /// ClientIdValid gate. Null or empty input returns null without a request.
        /// </summary>
        public XmlDocument GetCustomerXmlDocument(string emailAddress)
        {
            if (string.IsNullOrEmpty(emailAddress))
            {
                return null;
            }
            string apiUrl = "https://supportcenteronline.com/api/v1/688/769/Customer/?Email=" + emailAddress + "&_token_=" + ParatureConstants.TOKEN +
                "&_fields_=8736,8708,8709,8710,8704,8651,8654,8655,8656,8742,8735,9048";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiUrl);
			request.Proxy = WebProxyUtils.SetupWebProxy(request.Proxy);
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            XmlTextReader reader = new XmlTextReader(response.GetResponseStream());
            reader.XmlResolver = null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(reader);
            return xmlDoc;
        }

        /// <summary>
        /// Copies the dictionary values into a new array, in dictionary enumeration order, so
        /// callers cannot change the cache's membership. The local list shadows the field of the
        /// same name.
        /// </summary>
        public CustomerData[] GetCustomers()
        {
            List<CustomerData> customerDataList = new List<CustomerData>();
            foreach (CustomerData customerData in this.customerDataList.Values)
            {
                customerDataList.Add(customerData);
            }
            return customerDataList.ToArray();
        }

        /// <summary>
        /// Uses an exact, case-sensitive email match and returns null when the email is absent.
        /// </summary>
        public CustomerData GetCustomer(string emailAddress)
        {
            if (this.customerDataList.ContainsKey(emailAddress))
            {
                return this.customerDataList[emailAddress];
            }
            else
            {
                return null;
            }
        }

        public bool DoesCustomerExist(string emailAddress)
        {
            return this.customerDataList.ContainsKey(emailAddress);
        }

        /// <summary>
        /// Builds a snapshot array of the cached products, like GetCustomers does. The local list
        /// shadows the field.
        /// </summary>
        public ProductData[] GetProducts()
        {
            List<ProductData> productDataList = new List<ProductData>();
            foreach (ProductData productData in this.productDataList.Values)
            {
                productDataList.Add(productData);
            }
            return productDataList.ToArray();
        }

        public ProductData GetProduct(string productName)
        {
            if (this.productDataList.ContainsKey(productName))
            {
                return this.productDataList[productName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the PUT body from the cached accountData, so InitializeAccountData must have
        /// run first. Otherwise AccountData defaults are sent. Only the catch sets Result to false,
        /// so a result not set false there is treated as success.
        /// </summary>
        public GalnetraApiResult UpdateAccountInformation(string wmsVersion)
        {
            GalnetraApiResult result = new GalnetraApiResult();
            try
            {
                string apiUrl = "https://supportcenteronline.com/api/v1/688/769/Account/" + this.accountId + "?_token_=" + ParatureConstants.TOKEN;
                string xml = "<Account>" +
                                    "<Account_Name>" + this.accountData.AccountName + "</Account_Name>" +
                                    "<Sla><Sla id=\"" + this.accountData.SlaID + "\"/></Sla>" +
                                    "<Custom_Field id=\"8667\">" + this.accountData.GalnetraClientNumber + "</Custom_Field>" +
                                    "<Custom_Field id=\"8645\">" + this.accountData.AccountAddress + "</Custom_Field>" +
                                    "<Custom_Field id=\"8646\">" + this.accountData.AccountCity + "</Custom_Field>" +
                                    "<Custom_Field id=\"8734\"><Option id=\"" + this.accountData.AccountStateID + "\" selected=\"true\"><Value>" + this.accountData.AccountState + "</Value></Option></Custom_Field>" +
                                    "<Custom_Field id=\"8648\">" + this.accountData.ZipCode + "</Custom_Field>" +
                                    "<Custom_Field id=\"8665\"><Option id=\"" + this.accountData.AccountCountryID + "\" selected=\"true\"><Value>" + this.accountData.AccountCountry + "</Value></Option></Custom_Field>" +
                                    "<Custom_Field id=\"8649\">" + this.accountData.PhoneNumber + "</Custom_Field>" +
                                    "<Custom_Field id=\"111308\">" + wmsVersion + "</Custom_Field>" +
                                "</Account>";
                // The token is replaced with asterisks before the URL reaches the log.
                SollaNixLog.WriteDebugMessage(MaskSecrets("UpdateAccountInformation \r\n URL: " + apiUrl + "\r\nXml: " + xml, ParatureConstants.TOKEN));
                this.MakeParatureRequest(apiUrl, "PUT", xml);
            }
            catch (Exception ex)
            {
                result.Result = false;
                result.ResultMessage = ex.Message;
                result.ResultStackTrace = ex.StackTrace;
            }
            return result;
        }

        /// <summary>
        /// Sends a PUT to the customer's ContactID. On success it re-downloads the customer XML
        /// synchronously, outside the try, so those exceptions reach the caller. It then rebuilds
        /// the dictionary on a thread-pool thread through the delegate's BeginInvoke, and the
        /// method returns without waiting for that rebuild.
        /// </summary>
        public GalnetraApiResult UpdateCustomerInformation(CustomerData customerData)
        {
            GalnetraApiResult result = new GalnetraApiResult();
            try
            {
                string apiUrl = "https://supportcenteronline.com/api/v1/688/769/Customer/" + customerData.ContactID + "?_token_=" + ParatureConstants.TOKEN;
                string xml = "<Customer>" +
                                   "<Email>" + customerData.ContactEmail + "</Email>" +
                                   "<First_Name>" + customerData.ContactFirstName + "</First_Name>" +
                                   "<Last_Name>" + customerData.ContactLastName + "</Last_Name>" +
                                   "<Sla><Sla id=\"" + customerData.ContactSlaID + "\"/></Sla>" +
                                   "<Status><Status id=\"" + customerData.ContactStatusID + "\"/></Status>" +
                                   "<Account><Account id=\"" + customerData.AccountID + "\"/></Account>" +
                                   "<Custom_Field id=\"8710\">" + customerData.ContactTitle + "</Custom_Field>" +
                                   "<Custom_Field id=\"8655\">" + customerData.ContactPhone + "</Custom_Field>" +
                                   "<Custom_Field id=\"8704\">" + customerData.ContactExtension + "</Custom_Field>" +
                                   "<Custom_Field id=\"8708\">" + customerData.ContactMobile + "</Custom_Field>" +
                                   "<Custom_Field id=\"8656\">" + customerData.ContactFax + "</Custom_Field>" +
                                   "<Custom_Field id=\"8742\">" + customerData.PrimaryContact.ToString() + "</Custom_Field>" +
                                   "<Custom_Field id=\"25560\">" + customerData.NoEmails.ToString() + "</Custom_Field>" +
                               "</Customer>";
                SollaNixLog.WriteDebugMessage(MaskSecrets("UpdateCustomerInformation \r\n URL: " + apiUrl + "\r\nXml: " + xml, ParatureConstants.TOKEN));
                this.MakeParatureRequest(apiUrl, "PUT", xml);
            }
            catch (Exception ex)
            {
                result.Result = false;
                result.ResultMessage = ex.Message;
                result.ResultStackTrace = ex.StackTrace;
            }
            if (result.Result)
            {
                RetrieveCustomersXmlDocument();
                new MethodInvoker(PopulateCustomersData).BeginInvoke(null, null);
            }

            return result;
        }

        /// <summary>
        /// Overwrites three fields on the caller's object before sending: the SLA id comes from the
        /// cached account, the status id is set to the fixed value "2", and the account id comes
        /// from this instance.
        /// </summary>
        public GalnetraApiResult InsertCustomerInformation(CustomerData customerData, string password)
        {
            GalnetraApiResult result = new GalnetraApiResult();
            try
            {
                customerData.ContactSlaID = this.accountData.SlaID;
                customerData.ContactStatusID = "2";
                customerData.AccountID = this.accountId;

                string apiUrl = "https://supportcenteronline.com/api/v1/688/769/Customer/?_notify_=true&_includePassword_=true&_token_=" + ParatureConstants.TOKEN;
                string xml = "<Customer>" +
                                "<Email>" + customerData.ContactEmail + "</Email>" +
                                "<First_Name>" + customerData.ContactFirstName + "</First_Name>" +
                                "<Last_Name>" + customerData.ContactLastName + "</Last_Name>" +
                                "<Sla><Sla id=\"" + customerData.ContactSlaID + "\"/></Sla>" +
                                "<Status><Status id=\"" + customerData.ContactStatusID + "\"/></Status>" +
                                "<Account><Account id=\"" + customerData.AccountID + "\"/></Account>" +
                                "<Password>" + password + "</Password>" +
                                "<Password_Confirm>" + password + "</Password_Confirm>" +
                                "<Custom_Field id=\"8710\">" + customerData.ContactTitle + "</Custom_Field>" +
                                "<Custom_Field id=\"8655\">" + customerData.ContactPhone + "</Custom_Field>" +
                                "<Custom_Field id=\"8704\">" + customerData.ContactExtension + "</Custom_Field>" +
                                "<Custom_Field id=\"8708\">" + customerData.ContactMobile + "</Custom_Field>" +
                                "<Custom_Field id=\"8656\">" + customerData.ContactFax + "</Custom_Field>" +
                                "<Custom_Field id=\"8742\">" + customerData.PrimaryContact.ToString().ToLower() + "</Custom_Field>" +
                                "<Custom_Field id=\"25560\">" + customerData.NoEmails.ToString().ToLower() + "</Custom_Field>" +
                            "</Customer>";
                // Masks both the token and the new customer's password in the logged text.
                SollaNixLog.WriteDebugMessage(MaskSecrets("InsertCustomerInformation \r\n URL: " + apiUrl + "\r\nXml: " + xml, ParatureConstants.TOKEN, password));
                this.MakeParatureRequest(apiUrl, "POST", xml);
            }
            catch (Exception ex)
            {
                result.Result = false;
                result.ResultMessage = ex.Message;
                result.ResultStackTrace = ex.StackTrace;
            }
            if (result.Result)
            {
                RetrieveCustomersXmlDocument();
                new MethodInvoker(PopulateCustomersData).BeginInvoke(null, null);
            }

            return result;
        }

        /// <summary>
        /// Replaces each non-empty secret with four asterisks. Empty and null entries are skipped
        /// because String.Replace throws for a null or empty old value. Example: "u?t=XYZ" with the
        /// secret "XYZ" becomes "u?t=****".
        /// </summary>
        private static string MaskSecrets(string text, params string[] secrets)
        {
            foreach (string secret in secrets)
            {
                if (!string.IsNullOrEmpty(secret))
                {
                    text = text.Replace(secret, "****");
                }
            }
            return text;
        }

        /// <summary>
        /// Sends a body only when xml is not null. The response is parsed as XML and returned,
        /// though the callers here ignore it. An error status makes GetResponse throw WebException,
        /// which the update and insert methods catch.
        /// </summary>
        private XmlDocument MakeParatureRequest(string apiURL, string method, string xml)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiURL);
			request.Proxy = WebProxyUtils.SetupWebProxy(request.Proxy);
			request.Method = method;
            if (xml != null)
            {
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] requestBuffer = encoding.GetBytes(xml);
                // ContentLength counts UTF-8 bytes, not characters: "é" is one character but two
                // bytes. It must be set before GetRequestStream opens the body.
                request.ContentLength = requestBuffer.Length;
                request.ContentType = "text/xml; encoding=utf-8";
                Stream bodyStream = request.GetRequestStream();
                bodyStream.Write(requestBuffer, 0, requestBuffer.Length);
                bodyStream.Close();
            }

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            XmlDocument xmlResult = new XmlDocument();
            xmlResult.XmlResolver = null;
            xmlResult.Load(response.GetResponseStream());
            response.Close();
            return xmlResult;
        }
    }
}
