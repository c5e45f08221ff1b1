/*
 * Static helpers that read Parature-style entity nodes. They find Custom_Field children matched by
 * numeric id, option lists whose selected Option gives a display value or id, plain child elements
 * and attributes. A missing item yields "" rather than null, so callers test results against "".
 * The three Parse methods combine these helpers to turn account, customer and asset responses into
 * AccountData, CustomerData[] and ProductData[]. Product parsing skips any asset that fails, while
 * account and customer parsing let exceptions propagate.
 */
using Galnetra.Common.Datatypes;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Galnetra.Common.Lib.Licensing
{
    /// <summary>
    /// ParatureXmlParsing class is used to extract specific data out of XML documents returned from Parature API calls.
    /// It is only used internally by the ParatureApi class.
    /// </summary>
    static class ParatureXmlParsing
    {
        /// <summary>
        /// Scans only direct children. It matches the element name case-insensitively and compares
        /// the id against the first attribute's text, whatever that attribute is named. The first
        /// match wins. Example: &lt;Custom_Field id="42"&gt;Main St&lt;/Custom_Field&gt; with id 42
        /// returns "Main St". A custom_field element with no attributes makes Item(0) return null,
        /// and the comparison then throws.
        /// </summary>
        public static string GetCustomFieldValue(XmlNode xmlNode, int customFieldID)
        {
            string output = "";
            foreach (XmlNode customFieldNode in xmlNode.ChildNodes)
            {
                if (customFieldNode.Name.ToLower() == "custom_field" && customFieldNode.Attributes.Item(0).InnerText == customFieldID.ToString())
                {
                    output = customFieldNode.InnerText;
                    break;
                }
            }
            return output;
        }

        /// <summary>
        /// Within each matching field, any child Option carrying an attribute named selected,
        /// whatever its value, supplies its InnerText, which includes the text of its Value
        /// element. The break leaves only the attribute loop, so the last selected option across
        /// all matching fields wins.
        /// </summary>
        public static string GetOptionValue(XmlNode xmlNode, int customFieldID)
        {
            string output = "";
            foreach (XmlNode customFieldNode in xmlNode.ChildNodes)
            {
                if (customFieldNode.Name.ToLower() == "custom_field" && customFieldNode.Attributes.Item(0).InnerText == customFieldID.ToString())
                {
                    foreach (XmlNode optionNode in customFieldNode)
                    {
                        foreach (XmlAttribute xmlAttribute in optionNode.Attributes)
                        {
                            if (xmlAttribute.Name == "selected")
                            {
                                output = optionNode.InnerText;
                                break;
                            }
                        }
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Same scan as GetOptionValue, but it returns the selected option's first attribute. In
        /// the &lt;Option id="7" selected="true"&gt; form, that gives "7" where GetOptionValue
        /// would give the Value text.
        /// </summary>
        public static string GetOptionID(XmlNode xmlNode, int customFieldID)
        {
            string output = "";
            foreach (XmlNode customFieldNode in xmlNode.ChildNodes)
            {
                if (customFieldNode.Name.ToLower() == "custom_field" && customFieldNode.Attributes.Item(0).InnerText == customFieldID.ToString())
                {
                    foreach (XmlNode optionNode in customFieldNode)
                    {
                        foreach (XmlAttribute xmlAttribute in optionNode.Attributes)
                        {
                            if (xmlAttribute.Name == "selected")
                            {
                                output = optionNode.Attributes.Item(0).InnerText;
                                break;
                            }
                        }
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Matches the element name exactly and case-sensitively against direct children, and
        /// returns the first match's InnerText.
        /// </summary>
        public static string GetChildNodeValue(XmlNode xmlNode, string childName)
        {
            string output = "";
            foreach (XmlNode customerNode in xmlNode.ChildNodes)
            {
                if (customerNode.Name == childName)
                {
                    output = customerNode.InnerText;
                    break;
                }

            }
            return output;
        }

        /// <summary>
        /// A null node makes the Attributes access throw, so callers depend on the node being
        /// present in the response.
        /// </summary>
        public static string GetAttributeValue(XmlNode xmlNode, string attrName)
        {
            string output = "";
            foreach (XmlNode attribute in xmlNode.Attributes)
            {
                if (attribute.Name == attrName)
                {
                    output = attribute.InnerText;
                    break;
                }
            }
            return output;
        }

        /// <summary>
        /// Requires Entities/Account and an Sla/Sla child. A missing Sla/Sla makes
        /// GetAttributeValue throw. The custom-field and option ids come from ParatureConstants,
        /// and any absent field is stored as "".
        /// </summary>
        public static AccountData ParseAccountData(XmlDocument xmlDoc)
        {
            AccountData accountData = new AccountData();
            XmlNode accountNode = xmlDoc.SelectSingleNode("Entities/Account");
            XmlNode slaNode = accountNode.SelectSingleNode("Sla/Sla");
            accountData.AccountName = GetChildNodeValue(accountNode, "Account_Name");
            accountData.AccountID = GetAttributeValue(accountNode, "id");
            accountData.SlaID = GetAttributeValue(slaNode, "id");
            accountData.GalnetraClientNumber = GetCustomFieldValue(accountNode, ParatureConstants.ACCOUNT_BMTCLIENTID);
            accountData.AccountAddress = GetCustomFieldValue(accountNode, ParatureConstants.ACCOUNT_ADDRESSID);
            accountData.AccountCity = GetCustomFieldValue(accountNode, ParatureConstants.ACCOUNT_CITYID);
            accountData.AccountState = GetOptionValue(accountNode, ParatureConstants.ACCOUNT_STATEID);
            accountData.AccountStateID = GetOptionID(accountNode, ParatureConstants.ACCOUNT_STATEID);
            accountData.ZipCode = GetCustomFieldValue(accountNode, ParatureConstants.ACCOUNT_ZIPID);
            accountData.AccountCountry = GetOptionValue(accountNode, ParatureConstants.ACCOUNT_COUNTRY);
            accountData.AccountCountryID = GetOptionID(accountNode, ParatureConstants.ACCOUNT_COUNTRY);
            accountData.PhoneNumber = GetCustomFieldValue(accountNode, ParatureConstants.ACCOUNT_PHONEID);
            accountData.GalnetraProductsDor = GetOptionValue(accountNode, ParatureConstants.ACCOUNT_PRODUCTSDOR);
            accountData.WmsConsultant = GetOptionValue(accountNode, ParatureConstants.ACCOUNT_WMSCONSULTANT);
            accountData.DatabaseConsultant = GetOptionValue(accountNode, ParatureConstants.ACCOUNT_DBCONSULTANT);
            accountData.AccountingConsultant = GetOptionValue(accountNode, ParatureConstants.ACCOUNT_ACCOUNTINGCONSULTANT);
            accountData.AccountSIC = GetOptionValue(accountNode, ParatureConstants.ACCOUNT_SIC);
            accountData.CurrentWmsVersion = GetCustomFieldValue(accountNode, ParatureConstants.CURRENT_WMSVERSION);
            accountData.AccountDateModified = GetCustomFieldValue(accountNode, ParatureConstants.ACCOUNT_DATEMODIFIED);
            return accountData;
        }

        public static CustomerData[] ParseCustomersData(XmlDocument xmlDoc)
        {
            List<CustomerData> customerDataList = new List<CustomerData>();
            // Treats every child of Entities as a customer element. Any exception, such as a
            // missing Account, Status or Sla node, aborts the whole parse.
            foreach (XmlNode customerNode in xmlDoc.SelectSingleNode("Entities").ChildNodes)
            {
                CustomerData customerData = new CustomerData();
                XmlNode accountNode = customerNode.SelectSingleNode("Account/Account");
                XmlNode statusNode = customerNode.SelectSingleNode("Status/Status");
                XmlNode slaNode = customerNode.SelectSingleNode("Sla/Sla");
                customerData.ContactID = customerNode.Attributes.GetNamedItem("id").InnerText;
                customerData.AccountID = GetAttributeValue(accountNode, "id");
                customerData.AccountName = GetChildNodeValue(accountNode, "Account_Name");
                customerData.ContactStatusID = GetAttributeValue(statusNode, "id");
                customerData.ContactStatus = GetChildNodeValue(statusNode, "Name");
                customerData.ContactSlaID = GetAttributeValue(slaNode, "id");
                customerData.ContactLastName = GetChildNodeValue(customerNode, "Last_Name");
                customerData.ContactFirstName = GetChildNodeValue(customerNode, "First_Name");
                customerData.ContactEmail = GetChildNodeValue(customerNode, "Email");
                string isPrimaryContact = GetCustomFieldValue(customerNode, ParatureConstants.PRIMARY_CONTACT);
                // Only the exact lowercase text "true" sets the flag. "True" and an absent field
                // both give false.
                customerData.PrimaryContact = isPrimaryContact == "true" ? true : false;
                customerData.ContactMobile = GetCustomFieldValue(customerNode, ParatureConstants.CUSTOMER_MOBILE);
                customerData.ContactTitle = GetCustomFieldValue(customerNode, ParatureConstants.CUSTOMER_TITLE);
                customerData.ContactPhone = GetCustomFieldValue(customerNode, ParatureConstants.CUSTOMER_PHONE);
                customerData.ContactExtension = GetCustomFieldValue(customerNode, ParatureConstants.CUSTOMER_EXT);
                customerData.ContactFax = GetCustomFieldValue(customerNode, ParatureConstants.CUSTOMER_FAX);
                customerData.ContactAddress = GetCustomFieldValue(customerNode, ParatureConstants.CUSTOMER_ADDRESS);
                customerData.ContactCity = GetCustomFieldValue(customerNode, ParatureConstants.CUSTOMER_CITY);
                customerData.ContactZip = GetCustomFieldValue(customerNode, ParatureConstants.CUSTOMER_ZIP);
                customerData.ContactState = GetOptionValue(customerNode, ParatureConstants.CUSTOMER_STATE);
                string isNoEmails = GetCustomFieldValue(customerNode, ParatureConstants.CUSTOMER_NOEMAIL);
                customerData.NoEmails = isNoEmails == "true" ? true : false;
                customerData.ContactDateUpdated = GetChildNodeValue(customerNode, "Date_Updated");
                customerDataList.Add(customerData);
            }
            return customerDataList.ToArray();
        }

        /// <summary>
        /// Finds Asset elements at any depth in the document. The name and GUID come from the
        /// nested Product/Product element. Demo expiration is parsed with DateTime.Parse only when
        /// the field is non-empty. The license count goes through int.Parse, so an empty or
        /// non-numeric value throws and the asset is skipped by the empty catch. Assets with no
        /// product name are also dropped. Example: name "X", count "5", no expiration gives
        /// ProductData("X", 5, null, guid).
        /// </summary>
        public static ProductData[] ParseProductsData(XmlDocument xmlDoc)
        {
            string productName = "";
            int productNumLicenses = 0;
            DateTime? productdemoExpiration;
            string strDemoExpDate = "";
            string productGuid = "";
            List<ProductData> productDataList = new List<ProductData>();

            XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("Asset");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                // Resets the per-asset values so a skipped asset's data cannot reach the next one.
                // productGuid is not reset here, but an asset without a Product element keeps an
                // empty name and is never added.
                productName = "";
                productNumLicenses = 0;
                productdemoExpiration = null;
                try
                {
                    XmlNode xmlNode2 = xmlNode.SelectSingleNode("Product");
                    if (xmlNode2 != null)
                    {
                        XmlNode xmlNode3 = xmlNode2.SelectSingleNode("Product");
                        productGuid = xmlNode3.Attributes["id"].Value;
                        productName = xmlNode3.InnerText;
                    }
                    strDemoExpDate = GetCustomFieldValue(xmlNode, ParatureConstants.PRODUCT_DEMOEXPIRATIONID);
                    if (strDemoExpDate != "")
                    {
                        productdemoExpiration = DateTime.Parse(strDemoExpDate);
                    }
                    productNumLicenses = int.Parse(GetCustomFieldValue(xmlNode, ParatureConstants.PRODUCT_NUMLICENSESID));
                    if (productName != "")
                    {
                        productDataList.Add(new ProductData(productName, productNumLicenses, productdemoExpiration, productGuid));
                    }
                }
                catch { }
            }
            return productDataList.ToArray();
        }

    }
}
