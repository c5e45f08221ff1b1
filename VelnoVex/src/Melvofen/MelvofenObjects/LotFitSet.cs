/*
 * Holds one LotFitSet record as string properties over private fields, plus an array of LotFitOpt
 * children in LotFitPlanOpts. The scalar members are strings that start null and pass through
 * unchanged; they include RID keys, their matching IDs and names, and status and timestamp text.
 * The array is stored by reference: the getter returns the same array the setter received, so
 * changes made through it are seen by every holder. The array is null until assigned.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// LotFitSet represents a LotFitSet in Melvofen database
    /// </summary>
    public class LotFitSet
    {

        private string _objectRID;

        public string ObjectRID
        {
            get { return _objectRID; }
            set { _objectRID = value; }
        }

        private string _lotFitPlanRID;

        public string LotFitPlanRID
        {
            get { return _lotFitPlanRID; }
            set { _lotFitPlanRID = value; }
        }

        /// <summary>
        /// _parentPlanRID and _parentPlanName are set independently, and nothing keeps the name in
        /// step with the RID.
        /// </summary>
        private string _parentPlanRID;


        public string ParentPlanRID
        {
            get { return _parentPlanRID; }
            set { _parentPlanRID = value; }
        }

        private string _modelPlanRID;

        public string ModelPlanRID
        {
            get { return _modelPlanRID; }
            set { _modelPlanRID = value; }
        }

        private string _modelRID;


        public string ModelRID
        {
            get { return _modelRID; }
            set { _modelRID = value; }
        }

        private string _lotFitPlanID;

        public string LotFitPlanID
        {
            get { return _lotFitPlanID; }
            set { _lotFitPlanID = value; }
        }

        private string _lotFitBatchRID;


        public string LotFitBatchRID
        {
            get { return _lotFitBatchRID; }
            set { _lotFitBatchRID = value; }
        }


        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }


        private string _status;

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// The timestamp members are strings, so they are not parsed or compared as dates here.
        /// </summary>
        private string _lastUpdated;

        public string LastUpdated
        {
            get { return _lastUpdated; }
            set { _lastUpdated = value; }
        }

        private string _creationDate;

        public string CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        /// <summary>
        /// _modelPlanModelPlanID and _modelModelID are text values kept apart from _modelPlanRID
        /// and _modelRID; this class never derives them from those keys.
        /// </summary>
        private string _modelPlanModelPlanID;

        public string ModelPlanModelPlanID
        {
            get { return _modelPlanModelPlanID; }
            set { _modelPlanModelPlanID = value; }
        }

        private string _modelModelID;

        public string ModelModelID
        {
            get { return _modelModelID; }
            set { _modelModelID = value; }
        }

        private string _lfbName;
        public string LFBName
        {
            get { return _lfbName; }
            set { _lfbName = value; }
        }


        private string _parentPlanName;
        public string ParentPlanName
        {
            get { return _parentPlanName; }
            set { _parentPlanName = value; }
        }

        private string _modelName;
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }


        private string _modelPlanName;
        public string ModelPlanName
        {
            get { return _modelPlanName; }
            set { _modelPlanName = value; }
        }

        /// <summary>
        /// Each LotFitOpt in the array carries its own LotFitPlanRID; the setter does not check
        /// that it matches this set's LotFitPlanRID, and it accepts null elements.
        /// </summary>
        private LotFitOpt[] _lotFitPlanOpts;

        public LotFitOpt[] LotFitPlanOpts
        {
            get { return _lotFitPlanOpts; }
            set { _lotFitPlanOpts = value; }
        }
    }
}
