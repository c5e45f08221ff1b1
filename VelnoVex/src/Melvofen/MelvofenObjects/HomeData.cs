/*
 * Carries one home's order and model data as string properties plus a list of OrderOption entries,
 * each a plain getter and setter over a private field. Nothing is parsed or checked here:
 * DateCreated stays text, and every field starts null until set.
 */
using System.Collections.Generic;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class HomeData
    {
        private string _acaProjectName;
        private string _cADVersion;
        private string _callerWSAddress;
        private string _community;
        private string _company;
        private string _dateCreated;
        private string _fileManagerWebService;
        private string _lot;
        private string _newModelName;
        /// <summary>
        /// Null until assigned, so callers must check before iterating. The getter hands back the
        /// stored list itself, so callers who add or remove entries change this object's contents.
        /// </summary>
        private List<OrderOption> _orderOptions;
        private string _orderType;
        private string _plotter;
        private string _sendTo;
        private string _sourceModelName;
        private string _sourceRepBORelRID;
        private string _sourceRepDocRID;
        private string _sourceSystem;
        /// <summary>
        /// TargetRefObjRID and TargetRefObjType are independent strings, and nothing here requires
        /// one to be set when the other is.
        /// </summary>
        private string _targetRefObjRID;
        private string _targetRefObjType;

        public string ACAProjectName { get { return _acaProjectName; } set { _acaProjectName = value; } }
        public string CADVersion { get { return _cADVersion; } set { _cADVersion = value; } }
        public string CallerWSAddress { get { return _callerWSAddress; } set { _callerWSAddress = value; } }
        public string Community { get { return _community; } set { _community = value; } }
        public string Company { get { return _company; } set { _company = value; } }
        /// <summary>
        /// DateCreated is a string, so no date format is enforced, and comparing two values
        /// compares text, not dates.
        /// </summary>
        public string DateCreated { get { return _dateCreated; } set { _dateCreated = value; } }
        public string FileManagerWebService { get { return _fileManagerWebService; } set { _fileManagerWebService = value; } }
        public string Lot { get { return _lot; } set { _lot = value; } }
        public string NewModelName { get { return _newModelName; } set { _newModelName = value; } }
        public List<OrderOption> OrderOptions { get { return _orderOptions; } set { _orderOptions = value; } }
        public string OrderType { get { return _orderType; } set { _orderType = value; } }
        public string Plotter { get { return _plotter; } set { _plotter = value; } }
        public string SendTo { get { return _sendTo; } set { _sendTo = value; } }
        public string SourceModelName { get { return _sourceModelName; } set { _sourceModelName = value; } }
        public string SourceRepBORelRID { get { return _sourceRepBORelRID; } set { _sourceRepBORelRID = value; } }
        public string SourceRepDocRID { get { return _sourceRepDocRID; } set { _sourceRepDocRID = value; } }
        public string SourceSystem { get { return _sourceSystem; } set { _sourceSystem = value; } }
        public string TargetRefObjRID { get { return _targetRefObjRID; } set { _targetRefObjRID = value; } }
        public string TargetRefObjType { get { return _targetRefObjType; } set { _targetRefObjType = value; } }
    }
}
