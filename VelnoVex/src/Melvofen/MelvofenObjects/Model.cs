/*
 * Holds one model record: strings for names, IDs and descriptive text, and doubles for Length,
 * Width, the plate values, NumBaths and MarketingPrice. NumBedrooms, NumOfUnits and Sqf are ints,
 * and SunsetDate is a DateTime. Each property only reads and writes its private field, so no unit
 * conversion, range check or link between related values happens here. Numeric fields start at 0
 * and the date at DateTime.MinValue, and callers cannot tell these from real values.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class Model
    {
        private string _aCAProjectName;
        private string _alteredFloorPlan;
        /// <summary>
        /// BUnits is a single string, not a collection, so whatever it holds is raw text to
        /// callers.
        /// </summary>
        private string _bUnits;
        private string _cADSoftware;
        private string _descrBaths;
        private string _descrBedrooms;
        private string _descrGarage;
        private string _description;
        private string _descrSqf;
        private string _designLevel;
        private string _floorPlanComments;
        private string _garageHanding;
        /// <summary>
        /// Length and Width are doubles with no unit attached, and no conversion is applied to them
        /// here.
        /// </summary>
        private double _length;
        private string _marketingName;
        /// <summary>
        /// A double, so a value such as 299999.99 is held in binary floating point. Summing several
        /// such values can pick up rounding error that a decimal would not.
        /// </summary>
        private double _marketingPrice;
        private string _masterModelID;
        private string _masterSetType;
        private string _modelFullID;
        private string _modelID;
        private string _modelYear;
        private string _name;
        /// <summary>
        /// NumBaths is a double, so half values such as 2.5 fit. NumBedrooms is an int and cannot
        /// hold a fraction.
        /// </summary>
        private double _numBaths;
        private int _numBedrooms;
        private int _numOfUnits;
        private string _planAvailable;
        /// <summary>
        /// The four plate values are separate doubles that start at 0, so an unset plate reads the
        /// same as an explicit 0.
        /// </summary>
        private double _plate1stFloor;
        private double _plate2ndFloor;
        private double _plate3rdFloor;
        private double _plateHgtBsmt;
        private string _props;
        private string _remarks;
        private int _sqf;
        private string _style;
        /// <summary>
        /// A non-nullable DateTime, so an unset SunsetDate holds DateTime.MinValue rather than
        /// null. Unlike in ModelOption, no setter turns that value into "no date".
        /// </summary>
        private DateTime _sunsetDate;
        private string _type;
        private double _width;

        public string ACAProjectName { get { return _aCAProjectName; } set { _aCAProjectName = value; } }
        public string AlteredFloorPlan { get { return _alteredFloorPlan; } set { _alteredFloorPlan = value; } }
        public string BUnits { get { return _bUnits; } set { _bUnits = value; } }
        public string CADSoftware { get { return _cADSoftware; } set { _cADSoftware = value; } }
        /// <summary>
        /// The Descr-prefixed strings sit beside the numeric NumBaths, NumBedrooms and Sqf, and
        /// nothing here keeps text and numbers in step.
        /// </summary>
        public string DescrBaths { get { return _descrBaths; } set { _descrBaths = value; } }
        public string DescrBedrooms { get { return _descrBedrooms; } set { _descrBedrooms = value; } }
        public string DescrGarage { get { return _descrGarage; } set { _descrGarage = value; } }
        public string Description { get { return _description; } set { _description = value; } }
        public string DescrSqf { get { return _descrSqf; } set { _descrSqf = value; } }
        public string DesignLevel { get { return _designLevel; } set { _designLevel = value; } }
        public string FloorPlanComments { get { return _floorPlanComments; } set { _floorPlanComments = value; } }
        public string GarageHanding { get { return _garageHanding; } set { _garageHanding = value; } }
        public double Length { get { return _length; } set { _length = value; } }
        public string MarketingName { get { return _marketingName; } set { _marketingName = value; } }
        public double MarketingPrice { get { return _marketingPrice; } set { _marketingPrice = value; } }
        public string MasterModelID { get { return _masterModelID; } set { _masterModelID = value; } }
        public string MasterSetType { get { return _masterSetType; } set { _masterSetType = value; } }
        public string ModelFullID { get { return _modelFullID; } set { _modelFullID = value; } }
        public string ModelID { get { return _modelID; } set { _modelID = value; } }
        public string ModelYear { get { return _modelYear; } set { _modelYear = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public double NumBaths { get { return _numBaths; } set { _numBaths = value; } }
        public int NumBedrooms { get { return _numBedrooms; } set { _numBedrooms = value; } }
        public int NumOfUnits { get { return _numOfUnits; } set { _numOfUnits = value; } }
        public string PlanAvailable { get { return _planAvailable; } set { _planAvailable = value; } }
        public double Plate1stFloor { get { return _plate1stFloor; } set { _plate1stFloor = value; } }
        public double Plate2ndFloor { get { return _plate2ndFloor; } set { _plate2ndFloor = value; } }
        public double Plate3rdFloor { get { return _plate3rdFloor; } set { _plate3rdFloor = value; } }
        public double PlateHgtBsmt { get { return _plateHgtBsmt; } set { _plateHgtBsmt = value; } }
        public string Props { get { return _props; } set { _props = value; } }
        public string Remarks { get { return _remarks; } set { _remarks = value; } }
        public int Sqf { get { return _sqf; } set { _sqf = value; } }
        public string Style { get { return _style; } set { _style = value; } }
        public DateTime SunsetDate { get { return _sunsetDate; } set { _sunsetDate = value; } }
        public string Type { get { return _type; } set { _type = value; } }
        public double Width { get { return _width; } set { _width = value; } }
    }
}
