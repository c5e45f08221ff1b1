namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Empty type; it carries no fields, so deserializing into it keeps nothing.
    /// </summary>
    public class CadObject
    {
    }
}
