/*
 * Holds one LotFitOpt record as string properties over private fields, each stored and returned
 * unchanged and null until set. Every member is a string, including the RID keys, Offset,
 * LastUpdated and CreationDate, so no numeric or date parsing happens here and any text is
 * accepted. The name and ID copies, such as OptSelName and OptValOptValID, are held separately
 * from the RID keys, and this class does not keep them in step.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents LotFitOpt object in Melvofen database.
    /// </summary>
    public class LotFitOpt
    {
        private string _objectRID;

        public string ObjectRID
        {
            get { return _objectRID; }
            set { _objectRID = value; }
        }

        /// <summary>
        /// LotFitPlanOptRID is separate from ObjectRID; the class never sets one from the other.
        /// </summary>
        private string _lotFitPlanOptRID;

        public string LotFitPlanOptRID
        {
            get { return _lotFitPlanOptRID; }
            set { _lotFitPlanOptRID = value; }
        }

        /// <summary>
        /// This has the same name and type as LotFitSet.LotFitPlanRID, but LotFitOpt holds no
        /// reference back to a LotFitSet object.
        /// </summary>
        private string _lotFitPlanRID;

        public string LotFitPlanRID
        {
            get { return _lotFitPlanRID; }
            set { _lotFitPlanRID = value; }
        }

        private string _optSelRID;

        public string OptSelRID
        {
            get { return _optSelRID; }
            set { _optSelRID = value; }
        }

        private string _optValRID;

        public string OptValRID
        {
            get { return _optValRID; }
            set { _optValRID = value; }
        }

        /// <summary>
        /// Offset is text, not a number, so any arithmetic on it needs the reader to parse it
        /// first.
        /// </summary>
        private string _offset;

        public string Offset
        {
            get { return _offset; }
            set { _offset = value; }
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
        /// LastUpdated and CreationDate are strings, so ordering or comparing them as dates needs a
        /// conversion outside this class.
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


        private string _lotFitPlanName;

        public string LotFitPlanName
        {
            get { return _lotFitPlanName; }
            set { _lotFitPlanName = value; }
        }

        private string _optSelName;

        public string OptSelName
        {
            get { return _optSelName; }
            set { _optSelName = value; }
        }

        private string _optValName;

        public string OptValName
        {
            get { return _optValName; }
            set { _optValName = value; }
        }

        private string _optSelOptSelID;

        public string OptSelOptSelID
        {
            get { return _optSelOptSelID; }
            set { _optSelOptSelID = value; }
        }

        private string _optValOptValID;

        public string OptValOptValID
        {
            get { return _optValOptValID; }
            set { _optValOptValID = value; }
        }

    }

}
