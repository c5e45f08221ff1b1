/*
 * Defines the typed client context for the company data service, with one query root per company
 * entity set. Each property creates its DataServiceQuery on first access through CreateQuery and
 * the literal set name, then caches it in the matching private field so later reads return the
 * same object. Every set name equals its entity class name, which is what BaseEntityFrameworkDAC
 * relies on when it passes typeof(T).Name; renaming a class without its string breaks that match.
 * CompanyEntityFrameworkDAC creates this context and holds it as a plain DataServiceContext.
 */
namespace RenlaDex.EntityFrameworkDAC
{
    using System;
    using System.Data.Services.Client;

    using SelraLin.Company;

    public class BlackpointCompanyModel : DataServiceContext
    {
        /// <summary>
        /// Cache fields for the query roots; each stays null until its property is first read and
        /// is never reset for the life of the context.
        /// </summary>
        private DataServiceQuery<Activity> _activity;
        private DataServiceQuery<ActivityUse> _activityUse;
        private DataServiceQuery<BOMPhase> _bOMPhase;
        private DataServiceQuery<BOMUse> _bOMUse;
        private DataServiceQuery<BusinessUnitLinks> _businessUnitLinks;
        private DataServiceQuery<BusinessUnits> _businessUnits;
        private DataServiceQuery<CalcRules> _calcRules;
        private DataServiceQuery<Category> _category;
        private DataServiceQuery<CompanySettings> _companySettings;
        private DataServiceQuery<Components> _components;
        private DataServiceQuery<CustomCollectCodes> _customCollectCodes;
        private DataServiceQuery<IgnoreMissingMaterials> _ignoreMissingMaterials;
        private DataServiceQuery<Location> _location;
        private DataServiceQuery<MasterOptions> _masterOptions;
        private DataServiceQuery<ObjectClass> _objectClass;
        private DataServiceQuery<ObjectClassCustomParameters> _objectClassCustomParameters;
        private DataServiceQuery<OptionCategory> _optionCategory;
        private DataServiceQuery<OptionLocation> _optionLocation;
        private DataServiceQuery<OptionSetSources> _optionSetSources;
        private DataServiceQuery<OptionStringConditions> _optionStringConditions;
        private DataServiceQuery<PackageInfo> _packageInfo;
        private DataServiceQuery<SecurityTypePermissionLink> _securityTypePermissionLink;
        private DataServiceQuery<SecurityTypes> _securityTypes;
        private DataServiceQuery<SecurityUsers> _securityUsers;
        private DataServiceQuery<SecurityUserTypeLink> _securityUserTypeLink;
        private DataServiceQuery<SpecialBlocks> _specialBlocks;
        private DataServiceQuery<SubComponents> _subComponents;
        private DataServiceQuery<SubComponentsCustomData> _subComponentsCustomData;
        private DataServiceQuery<SubComponentsCustomFields> _subComponentsCustomFields;
        private DataServiceQuery<SubPackages> _subPackages;
        private DataServiceQuery<TableList> _tableList;
        private DataServiceQuery<Units> _units;

        /// <summary>
        /// Entity set names are resolved against serviceRoot. CompanyEntityFrameworkDAC builds a
        /// new instance per DAC object, so each DAC tracks its own entities and queues its own
        /// changes, and an entity read through one DAC is unknown to another until attached there.
        /// </summary>
        public BlackpointCompanyModel(Uri serviceRoot)
            : base(serviceRoot)
        {
        }
        
        public DataServiceQuery<Activity> Activity
        {
            // The cached query is only a definition: each enumeration of Activity sends a fresh
            // request, so caching saves building the query, not fetching the results.
            get { return _activity ?? (_activity = CreateQuery<Activity>("Activity")); }
        }

        public DataServiceQuery<ActivityUse> ActivityUse
        {
            // ActivityUseDAC reaches this same set through typeof(ActivityUse).Name rather than
            // through this property.
            get { return _activityUse ?? (_activityUse = CreateQuery<ActivityUse>("ActivityUse")); }
        }

        public DataServiceQuery<BOMPhase> BOMPhase
        {
            // No lock guards the null check, so two threads reading at once may each build a
            // query; the later assignment is kept and both are equivalent.
            get { return _bOMPhase ?? (_bOMPhase = CreateQuery<BOMPhase>("BOMPhase")); }
        }

        public DataServiceQuery<BOMUse> BOMUse
        {
            // BOMUseDAC targets this set, which holds only while the string stays identical to the
            // class name BOMUse.
            get { return _bOMUse ?? (_bOMUse = CreateQuery<BOMUse>("BOMUse")); }
        }

        public DataServiceQuery<BusinessUnitLinks> BusinessUnitLinks
        {
            // BusinessUnitLinksDAC uses this set and BusinessUnitsDAC uses the next one.
            get { return _businessUnitLinks ?? (_businessUnitLinks = CreateQuery<BusinessUnitLinks>("BusinessUnitLinks")); }
        }

        public DataServiceQuery<BusinessUnits> BusinessUnits
        {
            get { return _businessUnits ?? (_businessUnits = CreateQuery<BusinessUnits>("BusinessUnits")); }
        }

        public DataServiceQuery<CalcRules> CalcRules
        {
            // Narrowing with Where or AddQueryOption returns a new query object, so the cached
            // CalcRules root stays unfiltered for the next caller.
            get { return _calcRules ?? (_calcRules = CreateQuery<CalcRules>("CalcRules")); }
        }

        public DataServiceQuery<Category> Category
        {
            get { return _category ?? (_category = CreateQuery<Category>("Category")); }
        }

        public DataServiceQuery<CompanySettings> CompanySettings
        {
            get { return _companySettings ?? (_companySettings = CreateQuery<CompanySettings>("CompanySettings")); }
        }

        public DataServiceQuery<Components> Components
        {
            // Components, like the other plural names, is the exact class name, which is the value
            // the DAC layer's typeof(T).Name lookup produces.
            get { return _components ?? (_components = CreateQuery<Components>("Components")); }
        }

        public DataServiceQuery<CustomCollectCodes> CustomCollectCodes
        {
            get { return _customCollectCodes ?? (_customCollectCodes = CreateQuery<CustomCollectCodes>("CustomCollectCodes")); }
        }

        public DataServiceQuery<IgnoreMissingMaterials> IgnoreMissingMaterials
        {
            get { return _ignoreMissingMaterials ?? (_ignoreMissingMaterials = CreateQuery<IgnoreMissingMaterials>("IgnoreMissingMaterials")); }
        }

        public DataServiceQuery<Location> Location
        {
            // LocationDAC works on this set; OptionLocation below is a separate set used by
            // OptionLocationDAC.
            get { return _location ?? (_location = CreateQuery<Location>("Location")); }
        }

        public DataServiceQuery<MasterOptions> MasterOptions
        {
            get { return _masterOptions ?? (_masterOptions = CreateQuery<MasterOptions>("MasterOptions")); }
        }

        public DataServiceQuery<ObjectClass> ObjectClass
        {
            // ObjectClassDAC and ObjectClassCustomParametersDAC each address one of this pair of
            // sets by class name.
            get { return _objectClass ?? (_objectClass = CreateQuery<ObjectClass>("ObjectClass")); }
        }

        public DataServiceQuery<ObjectClassCustomParameters> ObjectClassCustomParameters
        {
            get { return _objectClassCustomParameters ?? (_objectClassCustomParameters = CreateQuery<ObjectClassCustomParameters>("ObjectClassCustomParameters")); }
        }

        public DataServiceQuery<OptionCategory> OptionCategory
        {
            // The four Option sets from here on are each paired with a DAC class of the same base
            // name.
            get { return _optionCategory ?? (_optionCategory = CreateQuery<OptionCategory>("OptionCategory")); }
        }

        public DataServiceQuery<OptionLocation> OptionLocation
        {
            get { return _optionLocation ?? (_optionLocation = CreateQuery<OptionLocation>("OptionLocation")); }
        }

        public DataServiceQuery<OptionSetSources> OptionSetSources
        {
            get { return _optionSetSources ?? (_optionSetSources = CreateQuery<OptionSetSources>("OptionSetSources")); }
        }

        public DataServiceQuery<OptionStringConditions> OptionStringConditions
        {
            get { return _optionStringConditions ?? (_optionStringConditions = CreateQuery<OptionStringConditions>("OptionStringConditions")); }
        }

        public DataServiceQuery<PackageInfo> PackageInfo
        {
            get { return _packageInfo ?? (_packageInfo = CreateQuery<PackageInfo>("PackageInfo")); }
        }

        public DataServiceQuery<SecurityTypePermissionLink> SecurityTypePermissionLink
        {
            get { return _securityTypePermissionLink ?? (_securityTypePermissionLink = CreateQuery<SecurityTypePermissionLink>("SecurityTypePermissionLink")); }
        }

        public DataServiceQuery<SecurityTypes> SecurityTypes
        {
            get { return _securityTypes ?? (_securityTypes = CreateQuery<SecurityTypes>("SecurityTypes")); }
        }

        public DataServiceQuery<SecurityUsers> SecurityUsers
        {
            // SecurityUsersDAC works on this set.
            get { return _securityUsers ?? (_securityUsers = CreateQuery<SecurityUsers>("SecurityUsers")); }
        }

        public DataServiceQuery<SecurityUserTypeLink> SecurityUserTypeLink
        {
            get { return _securityUserTypeLink ?? (_securityUserTypeLink = CreateQuery<SecurityUserTypeLink>("SecurityUserTypeLink")); }
        }

        public DataServiceQuery<SpecialBlocks> SpecialBlocks
        {
            get { return _specialBlocks ?? (_specialBlocks = CreateQuery<SpecialBlocks>("SpecialBlocks")); }
        }

        public DataServiceQuery<SubComponents> SubComponents
        {
            // SubComponentsDAC uses this set; the custom data and custom fields sets that follow
            // are separate and have their own queries.
            get { return _subComponents ?? (_subComponents = CreateQuery<SubComponents>("SubComponents")); }
        }

        public DataServiceQuery<SubComponentsCustomData> SubComponentsCustomData
        {
            get { return _subComponentsCustomData ?? (_subComponentsCustomData = CreateQuery<SubComponentsCustomData>("SubComponentsCustomData")); }
        }

        public DataServiceQuery<SubComponentsCustomFields> SubComponentsCustomFields
        {
            get { return _subComponentsCustomFields ?? (_subComponentsCustomFields = CreateQuery<SubComponentsCustomFields>("SubComponentsCustomFields")); }
        }

        public DataServiceQuery<SubPackages> SubPackages
        {
            get { return _subPackages ?? (_subPackages = CreateQuery<SubPackages>("SubPackages")); }
        }

        public DataServiceQuery<TableList> TableList
        {
            // TableListDAC works on this set.
            get { return _tableList ?? (_tableList = CreateQuery<TableList>("TableList")); }
        }

        public DataServiceQuery<Units> Units
        {
            // UnitsDAC works on this set; as with every property here, the cached query lives as
            // long as this context instance.
            get { return _units ?? (_units = CreateQuery<Units>("Units")); }
        }

    }
}
