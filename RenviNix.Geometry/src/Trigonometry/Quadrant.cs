namespace RenviNix.Geometry.Trigonometry
{
	///<summary>
	///An enum used to represent a quadrant of a radial plane. Includes A0 etc. to include
	///edge conditions. Q1 &lt;= 90d,
	///Q2 &lt;= 180d, Q3 &lt;= 270d, Q4 &lt; 360d.
	///</summary>
	public enum Quadrant
	{
		Q1,
		Q2,
		Q3,
		Q4,
		/// <summary>
		/// These members are exact edge angles, as opposed to open quadrant ranges.
		/// </summary>
		A0,
		A90,
		A180,
		A270 
	}
}
