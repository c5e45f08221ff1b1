/*
 * Wraps the portal's REST endpoints behind typed static calls. Each method builds a resource path
 * from the constants at the top, sometimes adding an identifier as a path segment or a few
 * optional request parameters, and hands it to MelvofenConnectClient, which does the request and
 * deserialization. Overloads without an address and token leave the portal choice to the client,
 * while those with them pass both on each call. No state is kept between calls, so methods can be
 * called in any order. The Set methods post a JSON or XML body and return the cleaned response
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANROTROBlackpointGeneral;
using VelnoVex.Melvofen.MelvofenObjects;
using VelnoVex.Melvofen.Utilities;

namespace VelnoVex.Melvofen
{
    /// <summary>
    /// Static gateway to the portal's REST API; each method issues one request through
    /// MelvofenConnectClient and returns what it returns, with no caching or retry here.
    /// </summary>
    public static class MelvofenAPI
    {
        /// <summary>
        /// Resource paths are passed unchanged to MelvofenConnectClient. Paths ending in a slash,
        /// such as the ExportDetails ones and several BP ones, have an identifier appended
        /// directly, so the trailing slash is the only separator between path and id; for example
        /// _lot + "L42" gives "/api/v3/Lot/ExportDetails/L42". The list paths are requested as they
        /// stand, and any filter travels as a parameter.
        /// </summary>
        private const string _activity = "/api/v3/Act/ExportDetails/";
        private const string _activityCategory = "/api/v3/ActCateg/ExportDetails/";
        private const string _activityCategoryList = "/api/v3/ActCateg/ExportList/";
        private const string _activityList = "/api/v3/Act/ExportList";
        private const string _bom = "/api/v3/BOM/ExportDetails/";
        private const string _bomItem = "/api/v3/BOMItm/ExportDetails/";
        private const string _bomItemClass = "/api/v3/BOMItmClass/ExportDetails/";
        /// <summary>
        /// Several list endpoints use version 4 while their detail endpoints stay on version 3.
        /// Each method reads only the constant for its own call, so changing one version string
        /// affects only the methods that use it.
        /// </summary>
        private const string _bomItemClassList = "/api/v4/BOMItmClass/ExportList/";
        private const string _bomItemList = "/api/v4/BOMItm/ExportList/";
        private const string _bomList = "/api/v4/BOM/ExportList/";
        private const string _bomPartList = "/api/v4/BOMPrt/ExportList/";
        private const string _bomPhase = "/api/v4/BOMPhase/ExportList ";
        private const string _bomUse = "api/v3/BOMUse/ExportDetails/";
        private const string _bomUseImport = "/api/v3/BOMUse/Import";
        private const string _bomUseList = "/api/v4/BOMUse/ExportList/";
        private const string _bomUseSet = "api/v3/BOMUse/Import";
        private const string _businessUnit = "/api/v3/BUnit/ExportDetails/";
        private const string _businessUnitList = "/api/v3/BUnit/ExportList";
        private const string _cadObjectImport = "/api/v3/BP/CadObject/Import/";
        private const string _community = "api/v3/Community/ExportDetails/";
        private const string _communityList = "api/v3/Community/ExportList";
        private const string _homeData = "api/v3/BP/GetHomeData/";
        private const string _homeList = "api/v3/BP/ListHomes/";
        private const string _initializeOpsDocumentSet = "/api/v3/BP/InitializeOpsDocumentSet/";
        private const string _listMasterOptions = "api/v3/BP/ListMasterOptions";
        private const string _listModelOptions = "api/v3/BP/ListModelOptions/";
        private const string _lot = "/api/v3/Lot/ExportDetails/";
        private const string _lotList = "/api/v3/Lot/ExportList";
        private const string _modelList = "/api/v4/Model/ExportList/";
        private const string _modelOptionSelection = "/api/v3/ModelOptSel/ExportDetails/";
        private const string _modelOptionSelectionList = "/api/v4/ModelOptSel/ExportList/";
        private const string _optionCategory = "/api/v3/OptCateg/ExportDetails/";
        private const string _optionCategoryList = "/api/v4/OptCateg/ExportList/";
        private const string _optionGroup = "/api/v3/OptGroup/ExportDetails/";
        private const string _optionGroupList = "/api/v4/OptGroup/ExportList/";
        private const string _optionLocation = "/api/v3/OptLoctn/ExportDetails/";
        private const string _optionLocationList = "/api/v4/OptLoctn/ExportList/";
        private const string _optionMenuValue = "/api/v3/OptMenuVal/ExportDetails/";
        private const string _optionMenuValueList = "/api/v4/OptMenuVal/ExportList/";
        private const string _optionSelection = "api/v3/OptSel/ExportDetails/";
        private const string _optionSelectionList = "/api/v4/OptSel/ExportList/";
        private const string _optionSelectionMenu = "/api/v3/OptSelMenu/ExportDetails/";
        private const string _optionSelectionMenuList = "/api/v4/OptSelMenu/ExportList/";
        private const string _optionValue = "api/v3/OptVal/ExportDetails/";
        private const string _optionValueClass = "/api/v3/OptValClass/ExportDetails/";
        private const string _optionValueClassList = "/api/v4/OptValClass/ExportList/";
        private const string _optionValueList = "/api/v4/OptVal/ExportList/";
        private const string _optionValueType = "/api/v3/OptValType/ExportDetails/";
        private const string _optionValueTypeList = "/api/v4/OptValType/ExportList/";
        private const string _releaseList = "/api/v3/BP/ListReleases/";
        private const string _section = "/api/v3/Section/ExportDetails/";
        private const string _sectionList = "/api/v3/Section/ExportList";
        /// <summary>
        /// _test is the version 4 probe used by every version and connection check. _testV3 is read
        /// only as the fallback in GetApiVersion(portalAddress, portalToken).
        /// </summary>
        private const string _test = "/api/v4/Test";
        private const string _testV3 = "/api/v3/BP/Test";
        private const string _userAssignment = "api/v3/UserAssmt/ExportDetails/";
        private const string _userAssignmentList = "api/v3/UserAssmt/ExportList";
        private const string _vendorCategory = "/api/v3/VndCateg/ExportDetails/";
        private const string _vendorCategoryList = "/api/v3/VndCateg/ExportList";
        private const string _vendorDefinition = "/api/v3/VndDef/ExportDetails/";
        private const string _vendorDefinitionList = "/api/v3/VndDef/ExportList";
        /// <summary>
        /// These are the current-user endpoints. GetUserAssignmentList() calls the information
        /// endpoint itself before asking for assignments, so that overload costs two requests.
        /// </summary>
        private const string _getCurrentUserInformation = "api/v4/GetCurrentUserInformation";
        private const string _getCurrentUserSecurityRoles = "api/v4/GetCurrentUserSecurityRoleAssignments";



        /// <summary>
        /// Returns the body of the version 4 test endpoint as a plain string through the client's
        /// address-free Get. Unlike the overload that takes an address and token, it does not try
        /// the version 3 path.
        /// </summary>
        public static string GetApiVersion()
        {
            string apiVersion = MelvofenConnectClient.Get(_test, null);
            return apiVersion;
        }

        /// <summary>
        /// Tries the version 4 test path first. If that call reports failure, or comes back with
        /// null or empty data, it repeats the request against the version 3 path and returns that
        /// second result as it is. A portal that answers only the older path still yields a
        /// version, and when both fail the caller sees the version 3 result and message.
        /// </summary>
        public static Result<string> GetApiVersion(string portalAddress, string portalToken)
        {
            var result = new Result<string> { Success = true };
            result = MelvofenConnectClient.Get(portalAddress, portalToken, _test, null);
            if (!result.Success || String.IsNullOrEmpty(result.Data))
                result = MelvofenConnectClient.Get(portalAddress, portalToken, _testV3, null);
            return result;
        }

        /// <summary>
        /// Test connection
        /// </summary>
        public static Result<bool> TestConnection(string portalAddress, string portalToken)
        {
            var result = new Result<bool>();
            // Only the version 4 test path is probed here, so a portal that answers just the
            // version 3 path reports no connection.
            var testResult = MelvofenConnectClient.Get(portalAddress, portalToken, _test, null);

            if (testResult.Success)
                result.Data = true;
            else
                result.Data = false;

            // Success is copied from Data, so both are true exactly when the test request
            // succeeded. The test request's message is passed through in either case, so callers
            // can show why a connection failed.
            result.Success = result.Data;
            result.Message = testResult.Message;

            return result;
        }

        /// <summary>
        /// Any non-blank string from the version 4 test endpoint counts as a working connection. A
        /// null, empty or whitespace-only response returns false.
        /// </summary>
        public static bool TestConnection()
        {
            string apiVersion = MelvofenConnectClient.Get(_test, null);
            if (String.IsNullOrWhiteSpace(apiVersion))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Checks the address and token with a real but small list request instead of the test
        /// endpoint. It asks the model list for models whose ModelID is 'Test' and selects only
        /// ModelFullId, which keeps the reply short. Success and Data both reflect whether the
        /// request succeeded, not whether such a model exists, so an empty list still counts as a
        /// good token.
        /// </summary>
        public static Result<bool> TestToken(string portalAddress, string portalToken)
        {
            var result = new Result<bool>();
            // $filter and $select are OData-style query options. As GetOrPost parameters on a GET
            // request, RestSharp places them in the query string.
            var listParameters = new List<RestSharp.Parameter>
            {
                new RestSharp.Parameter("$filter", "ModelID eq 'Test'", RestSharp.ParameterType.GetOrPost),
                new RestSharp.Parameter("$select", "ModelFullId", RestSharp.ParameterType.GetOrPost)
            };

            var listResult = MelvofenConnectClient.Get(portalAddress, portalToken, _modelList, listParameters);
            result.Success = listResult.Success;
            result.Message = listResult.Message;
            result.Data = listResult.Success;

            return result;
        }

        #region Users Section

        public static UserInformation GetCurrentUserInformation()
        {
            // The typed Get deserializes the current-user response into UserInformation. No
            // parameters are sent.
            return MelvofenConnectClient.Get<UserInformation>(_getCurrentUserInformation, null);
        }

        public static List<UserAssignmentLight> GetCurrentUserSecurityRoleAssignments()
        {
            var urGroups = new List<UserAssignmentLight>();

            // The empty list created above is replaced by whatever the client returns, so callers
            // get exactly the value of this Get.
            urGroups = MelvofenConnectClient.Get<List<UserAssignmentLight>>(_getCurrentUserSecurityRoles, null);

            return urGroups;
        }

        public static UserAssignment GetUserAssignment(string userAssignmentRID)
        {
            // The assignment id is appended as the last path segment exactly as given.
            return MelvofenConnectClient.Get<UserAssignment>(_userAssignment + userAssignmentRID);
        }

        /// <summary>
        /// Takes two requests: the first fetches the current user, and its UserName then selects
        /// the assignments, with an empty role id so no role parameter is sent.
        /// </summary>
        public static List<UserAssignment> GetUserAssignmentList()
        {
            UserInformation userInformation = MelvofenConnectClient.Get<UserInformation>(_getCurrentUserInformation, null);

            return GetUserAssignmentList("", userInformation.UserName);
        }

        /// <summary>
        /// Only a non-empty roleID or userName becomes a request parameter. Passing "" or null for
        /// both sends no parameters, and passing "" with a user name sends only UserName.
        /// </summary>
        public static List<UserAssignment> GetUserAssignmentList(string roleID, string userName)
        {
            var listParameters = new List<RestSharp.Parameter>();
            if (!String.IsNullOrEmpty(roleID))
            {
                // These parameters take RestSharp's default parameter type, Cookie.
                var parameterRoleID = new RestSharp.Parameter("RoleID", roleID, RestSharp.ParameterType.Cookie);
                listParameters.Add(parameterRoleID);
            }
            if (!String.IsNullOrEmpty(userName))
            {
                var parameterUserName = new RestSharp.Parameter("UserName", userName, RestSharp.ParameterType.Cookie);
                listParameters.Add(parameterUserName);
            }

            return MelvofenConnectClient.Get<List<UserAssignment>>(_userAssignmentList, listParameters);
        }

        #endregion

        #region RARE Section

        /// <summary>
        /// Downloads the whole model list and searches it in memory for the first model whose
        /// ModelFullID equals modelFullID by ordinal, case-sensitive string comparison. When none
        /// matches it returns the type's default. Every lookup costs one full list request.
        /// </summary>
        public static Model GetModel(string modelFullID)
        {
            var mdlList = MelvofenConnectClient.Get<List<Model>>(_modelList);
            return mdlList.FirstOrDefault(mdl => mdl.ModelFullID == modelFullID);         
        }

        public static List<Model> GetModelList()
        {
            return MelvofenConnectClient.Get<List<Model>>(_modelList);
        }

        /// <summary>
        /// Fetches the same list as GetModelList(), but against the given portal address and token,
        /// with a null parameter list.
        /// </summary>
        public static List<Model> GetModelList(string portalAddress, string portalToken)
        {
            return MelvofenConnectClient.Get<List<Model>>(portalAddress, portalToken, _modelList, null);
        }

        #endregion

        #region Lot Section

        public static Lot GetLot(string lotRid)
        {
            // The lot id becomes the last segment of the ExportDetails path.
            return MelvofenConnectClient.Get<Lot>(_lot + lotRid);
        }

        public static List<Lot> GetLotList()
        {
            // Passing "" makes the private overload add no filter parameter, so this returns the
            // unfiltered list.
            return GetLotList("");
        }

        public static List<Lot> GetFilteredLotList(string filter)
        {
            return GetLotList(filter);
        }

        /// <summary>
        /// Shared body for both lot-list methods. A null, empty or whitespace-only filter adds no
        /// parameter, while any other text is sent unchanged as a GetOrPost parameter named filter.
        /// For example, "   " requests the full list, and "Status eq 1" is sent as filter=Status eq
        /// 1.
        /// </summary>
        private static List<Lot> GetLotList(string filter)
        {
            var parameter = new List<RestSharp.Parameter>();
            if (!String.IsNullOrWhiteSpace(filter))
            {
                var newParam = new RestSharp.Parameter("filter", filter, RestSharp.ParameterType.GetOrPost);
                parameter.Add(newParam);
            }

            return MelvofenConnectClient.Get<List<Lot>>(_lotList, parameter);
        }

        public static bool SetLot(Lot lot)
        {
            return false;
        }


        #endregion

        #region BusinessUnit Section

        public static BusinessUnit GetBusinessUnit(string businessUnitRid)
        {
            // The business unit id is appended directly to the ExportDetails path. The list below
            // is requested with no parameters.
            return MelvofenConnectClient.Get<BusinessUnit>(_businessUnit + businessUnitRid);
        }


        public static List<BusinessUnit> GetBusinessUnitList()
        {
            return MelvofenConnectClient.Get<List<BusinessUnit>>(_businessUnitList);
        }

        public static bool SetBusinessUnit(BusinessUnit businessUnit)
        {
            return false;
        }


        #endregion

        #region Community Section

        public static Community GetCommunity(string communityRID)
        {
            return MelvofenConnectClient.Get<Community>(_community + communityRID);
        }

        public static List<Community> GetCommunityList()
        {
            // Passing "" leaves the private overload without a filter parameter, so all
            // communities are requested.
            return GetCommunityList("");
        }

        public static List<Community> GetFilteredCommunityList(string filter)
        {
            return GetCommunityList(filter);
        }

        /// <summary>
        /// Uses the same filter rule as the lot list: only non-blank text becomes the filter
        /// parameter, sent as it is.
        /// </summary>
        private static List<Community> GetCommunityList(string filter)
        {
            var parameter = new List<RestSharp.Parameter>();
            if (!String.IsNullOrWhiteSpace(filter))
            {
                var newParam = new RestSharp.Parameter("filter", filter, RestSharp.ParameterType.GetOrPost);
                parameter.Add(newParam);
            }

            return MelvofenConnectClient.Get<List<Community>>(_communityList, parameter);
        }

        #endregion

        #region Section Section

        public static Section GetSection(string sectionRid)
        {
            // The section id is appended to the path as its last segment. The matching list is
            // fetched without parameters.
            return MelvofenConnectClient.Get<Section>(_section + sectionRid);
        }


        public static List<Section> GetSectionList()
        {
            return MelvofenConnectClient.Get<List<Section>>(_sectionList);
        }

        public static bool SetSection(Section section)
        {
            return false;
        }


        #endregion

        #region VendorCategory Section

        public static VendorCategory GetVendorCategory(string vendorCategoryRid)
        {
            // The vendor category and definition getters below follow one shape: an id appended to
            // an ExportDetails path for one record, or a bare list path for all records.
            return MelvofenConnectClient.Get<VendorCategory>(_vendorCategory + vendorCategoryRid);
        }

        public static List<VendorCategory> GetVendorCategoryList()
        {
            return MelvofenConnectClient.Get<List<VendorCategory>>(_vendorCategoryList);
        }


        #endregion

        #region VendorDefinition Section

        public static VendorDefinition GetVendorDefinition(string vendorDefinitionRid)
        {
            return MelvofenConnectClient.Get<VendorDefinition>(_vendorDefinition + vendorDefinitionRid);
        }

        public static List<VendorDefinition> GetVendorDefinitionList()
        {
            return MelvofenConnectClient.Get<List<VendorDefinition>>(_vendorDefinitionList);
        }

        #endregion

        #region Activity Section

        public static ActivityCategory GetActivityCategory(string activityCategoryRid)
        {
            // Activity categories and activities each come as a detail call, with the id appended
            // to the path, and a parameterless list call.
            return MelvofenConnectClient.Get<ActivityCategory>(_activityCategory + activityCategoryRid);
        }

        public static List<ActivityCategory> GetActivityCategoryList()
        {
            return MelvofenConnectClient.Get<List<ActivityCategory>>(_activityCategoryList);
        }

        public static Activity GetActivity(string activityRid)
        {
            return MelvofenConnectClient.Get<Activity>(_activity + activityRid);
        }

        public static List<Activity> GetActivityList()
        {
            return MelvofenConnectClient.Get<List<Activity>>(_activityList);
        }


        #endregion

        #region MasterOption Section

        public static List<MasterOption> GetMasterOptionsList()
        {
            return GetMasterOptionsList("");
        }

        public static List<MasterOption> GetFilteredMasterOptionsList(string filter)
        {
            return GetMasterOptionsList(filter);
        }

        /// <summary>
        /// Master options come from a BP list path rather than an ExportList path, but an optional
        /// filter is handled the same way. Blank text adds nothing, and anything else becomes the
        /// filter parameter.
        /// </summary>
        private static List<MasterOption> GetMasterOptionsList(string filter)
        {
            var parameter = new List<RestSharp.Parameter>();
            if (!String.IsNullOrWhiteSpace(filter))
            {
                var newParam = new RestSharp.Parameter("filter", filter, RestSharp.ParameterType.GetOrPost);
                parameter.Add(newParam);
            }

            return MelvofenConnectClient.Get<List<MasterOption>>(_listMasterOptions, parameter);
        }

        #endregion

        #region Model Options

        public static List<ModelOption> GetModelOptionsList(string modelID)
        {
            // Passes "" for both community and filter, so only the model id in the path narrows
            // the result.
            return GetModelOptionsList(modelID, "", "");
        }

        public static List<ModelOption> GetFilteredModelOptionsList(string modelID, string filter)
        {
            // Leaves the community empty, so only the model id and the filter narrow the options.
            return GetModelOptionsList(modelID, "", filter);
        }

        /// <summary>
        /// The model id becomes a path segment; for example "M1" gives
        /// "api/v3/BP/ListModelOptions/M1". The community RID and filter travel as optional
        /// GetOrPost parameters, each added only when non-blank. Because the other two overloads
        /// pass "" for the community, only this one can narrow results by community.
        /// </summary>
        public static List<ModelOption> GetModelOptionsList(string modelID, string communityRID, string filter)
        {
            string resource = _listModelOptions + modelID;
            var parameter = new List<RestSharp.Parameter>();
            if (!String.IsNullOrWhiteSpace(communityRID))
            {
                var newParam = new RestSharp.Parameter("CommunityRID", communityRID, RestSharp.ParameterType.GetOrPost);
                parameter.Add(newParam);
            }
            if (!String.IsNullOrWhiteSpace(filter))
            {
                var newParam = new RestSharp.Parameter("filter", filter, RestSharp.ParameterType.GetOrPost);
                parameter.Add(newParam);
            }

            return MelvofenConnectClient.Get<List<ModelOption>>(resource, parameter);
        }

        #endregion

        #region OptionSelection Section

        public static OptionSelection GetOptionSelection(string optionSelectionRid)
        {
            // The option selection, value, type and class getters below use the same
            // detail-and-list pattern. The id is appended for one record, and the list is fetched
            // without parameters.
            return MelvofenConnectClient.Get<OptionSelection>(_optionSelection + optionSelectionRid);
        }

        public static List<OptionSelection> GetOptionSelectionList()
        {
            return MelvofenConnectClient.Get<List<OptionSelection>>(_optionSelectionList);
        }


        #endregion

        #region OptionValue Section

        public static OptionValue GetOptionValue(string optionValueRid)
        {
            return MelvofenConnectClient.Get<OptionValue>(_optionValue + optionValueRid);
        }

        public static List<OptionValue> GetOptionValueList()
        {
            return MelvofenConnectClient.Get<List<OptionValue>>(_optionValueList);
        }

        public static OptionValueType GetOptionValueType(string optionValueTypeRid)
        {
            return MelvofenConnectClient.Get<OptionValueType>(_optionValueType + optionValueTypeRid);
        }

        public static List<OptionValueType> GetOptionValueTypeList()
        {
            return MelvofenConnectClient.Get<List<OptionValueType>>(_optionValueTypeList);
        }

        public static OptionValueClass GetOptionValueClass(string optionValueClassRid)
        {
            return MelvofenConnectClient.Get<OptionValueClass>(_optionValueClass + optionValueClassRid);
        }

        public static List<OptionValueClass> GetOptionValueClassList()
        {
            return MelvofenConnectClient.Get<List<OptionValueClass>>(_optionValueClassList);
        }

        #endregion

        #region Option Category Section

        public static OptionCategory GetOptionCategory(string optionCategoryRid)
        {
            // The option category id is appended to the ExportDetails path. The list comes from
            // the version 4 list path.
            return MelvofenConnectClient.Get<OptionCategory>(_optionCategory + optionCategoryRid);
        }

        public static List<OptionCategory> GetOptionCategoryList()
        {
            return MelvofenConnectClient.Get<List<OptionCategory>>(_optionCategoryList);
        }


        #endregion

        #region OptionLocation Section

        public static OptionLocation GetOptionLocation(string optionLocationRid)
        {
            // Option locations use the version 3 detail path and the version 4 list path, like the
            // other option tables.
            return MelvofenConnectClient.Get<OptionLocation>(_optionLocation + optionLocationRid);
        }

        public static List<OptionLocation> GetOptionLocationList()
        {
            return MelvofenConnectClient.Get<List<OptionLocation>>(_optionLocationList);
        }


        #endregion

        #region OptionGroup Section

        public static OptionGroup GetOptionGroup(string optionGroupRid)
        {
            // Option groups follow the same pattern: the id goes in the path for one record, and
            // no parameters are sent for the list.
            return MelvofenConnectClient.Get<OptionGroup>(_optionGroup + optionGroupRid);
        }

        public static List<OptionGroup> GetOptionGroupList()
        {
            return MelvofenConnectClient.Get<List<OptionGroup>>(_optionGroupList);
        }


        #endregion

        #region ModelOptionSelection Section

        public static ModelOptionSelection GetModelOptionSelection(string modelOptionSelectionRid)
        {
            // Model option selections are fetched by an id appended to the path, or all at once
            // from the version 4 list.
            return MelvofenConnectClient.Get<ModelOptionSelection>(_modelOptionSelection + modelOptionSelectionRid);
        }

        public static List<ModelOptionSelection> GetModelOptionSelectionList()
        {
            return MelvofenConnectClient.Get<List<ModelOptionSelection>>(_modelOptionSelectionList);
        }


        #endregion

        #region OptionMenuValue Section

        public static OptionMenuValue GetOptionMenuValue(string optionMenuValueRid)
        {
            // Option menu values and option selection menus below keep the same detail-and-list
            // split.
            return MelvofenConnectClient.Get<OptionMenuValue>(_optionMenuValue + optionMenuValueRid);
        }

        public static List<OptionMenuValue> GetOptionMenuValueList()
        {
            return MelvofenConnectClient.Get<List<OptionMenuValue>>(_optionMenuValueList);
        }


        #endregion

        #region OptionSelectionMenu Section

        public static OptionSelectionMenu GetOptionSelectionMenu(string optionSelectionMenuRid)
        {
            return MelvofenConnectClient.Get<OptionSelectionMenu>(_optionSelectionMenu + optionSelectionMenuRid);
        }

        public static List<OptionSelectionMenu> GetOptionSelectionMenuList()
        {
            return MelvofenConnectClient.Get<List<OptionSelectionMenu>>(_optionSelectionMenuList);
        }


        #endregion

        #region Home Section

        public static HomeData GetHomeData(string homeFullId)
        {
            // The home full id is appended as the last segment of the GetHomeData path.
            return MelvofenConnectClient.Get<HomeData>(_homeData + homeFullId);
        }

        public static List<Home> GetHomeList(string communityRID)
        {
            // The path suffix here is a community RID, not a home id, so the URL itself limits the
            // list to one community.
            return MelvofenConnectClient.Get<List<Home>>(_homeList + communityRID);
        }

        #endregion

        #region BOM Section

        public static BomItem GetBomItem(string bomItemRid)
        {
            // The BOM item id becomes the last path segment. The list methods below add an
            // optional filter the same way the lot list does.
            return MelvofenConnectClient.Get<BomItem>(_bomItem + bomItemRid);
        }

        public static List<BomItem> GetBomItemList()
        {
            return GetBomItemList("");
        }

        public static List<BomItem> GetFilteredBomItemList(string filter)
        {
            return GetBomItemList(filter);
        }

        /// <summary>
        /// Blank text sends no filter parameter and anything else is sent unchanged. Both public
        /// BOM item list methods pass through here.
        /// </summary>
        private static List<BomItem> GetBomItemList(string filter)
        {
            var parameter = new List<RestSharp.Parameter>();
            if (!String.IsNullOrWhiteSpace(filter))
            {
                var newParam = new RestSharp.Parameter("filter", filter, RestSharp.ParameterType.GetOrPost);
                parameter.Add(newParam);
            }

            return MelvofenConnectClient.Get<List<BomItem>>(_bomItemList, parameter);
        }

        public static BomItemClass GetBomItemClass(string bomItemClassRid)
        {
            // The BOM item class detail is fetched by an appended id. Its list comes from the
            // version 4 path without parameters.
            return MelvofenConnectClient.Get<BomItemClass>(_bomItemClass + bomItemClassRid);
        }

        public static List<BomItemClass> GetBomItemClassList()
        {
            return MelvofenConnectClient.Get<List<BomItemClass>>(_bomItemClassList);
        }

        public static Bom GetBom(string bomRid)
        {
            return MelvofenConnectClient.Get<Bom>(_bom + bomRid);
        }

        public static List<Bom> GetBomList()
        {
            return GetBomList("");
        }

        public static List<Bom> GetFilteredBomList(string filter)
        {
            return GetBomList(filter);
        }

        /// <summary>
        /// The BOM list uses the same optional filter rule as the BOM item list, and this is the
        /// only place the parameter is built for BOMs.
        /// </summary>
        private static List<Bom> GetBomList(string filter)
        {
            var parameter = new List<RestSharp.Parameter>();
            if (!String.IsNullOrWhiteSpace(filter))
            {
                var newParam = new RestSharp.Parameter("filter", filter, RestSharp.ParameterType.GetOrPost);
                parameter.Add(newParam);
            }

            return MelvofenConnectClient.Get<List<Bom>>(_bomList, parameter);
        }

        /// <summary>
        /// Phases and parts are requested as full lists without parameters or filtering.
        /// </summary>
        public static List<BOMPhase> GetBomPhaseList()
        {
            return MelvofenConnectClient.Get<List<BOMPhase>>(_bomPhase);
        }

        public static List<BomPart> GetBomPartList()
        {
            return MelvofenConnectClient.Get<List<BomPart>>(_bomPartList);
        }

        public static BOMUse GetBOMUse(string bomUseRID)
        {
            // The BOMUse id is appended to the version 3 detail path. The list below uses the
            // version 4 path.
            return MelvofenConnectClient.Get<BOMUse>(_bomUse + bomUseRID);
        }

        public static List<BOMUse> GetBOMUseList()
        {
            return MelvofenConnectClient.Get<List<BOMUse>>(_bomUseList);
        }

        public static string SetBOMUse(BOMUse bomUse)
        {
            // Wraps the single record in a one-element list so that both overloads post the same
            // JSON array shape to the import endpoint.
            var bomUseList = new List<BOMUse> { bomUse };

            return SetBOMUse(bomUseList);
        }
        public static string SetBOMUse(List<BOMUse> bomUseList)
        {
            // Posts the list as a JSON body to the BOMUse import path. The reply is read as raw
            // text from Content rather than as a typed object, and is passed through CleanResponse
            // before it is returned.
            string response = MelvofenConnectClient.Post<object>(_bomUseImport, bomUseList, RestSharp.DataFormat.Json).Content;
            return MelvofenConnectClient.CleanResponse(response);
        }


        #endregion

        #region Blueprint Section

        public static OpsDocumentSet GetOpsDocumentSet(string refObjType, string refObjFullID)
        {
            // Builds the path from two segments, the reference object type then its full id. For
            // example, ("Model", "X-1") gives "/api/v3/BP/InitializeOpsDocumentSet/Model/X-1".
            return MelvofenConnectClient.Get<OpsDocumentSet>(String.Format("{0}{1}/{2}", _initializeOpsDocumentSet, refObjType, refObjFullID));
        }

        public static List<Release> GetReleaseList(string refObjType, string refObjFullID)
        {
            // Uses the same two-segment scheme as GetOpsDocumentSet, here built by string
            // concatenation, so the type and id must not contain their own slashes if they are to
            // stay two segments.
            return MelvofenConnectClient.Get<List<Release>>(_releaseList + refObjType + "/" + refObjFullID);
        }

        public static string SetCadObject(string xmlData, string releaseFullId)
        {
            // Sends the XML text as the request body with the XML data format. The release full id
            // is appended as the last path segment, and the response text is cleaned the same way
            // as in SetBOMUse.
            string response = MelvofenConnectClient.Post<object>(_cadObjectImport + releaseFullId, xmlData, RestSharp.DataFormat.Xml).Content;
            return MelvofenConnectClient.CleanResponse(response);
        }

        #endregion

    }
}
