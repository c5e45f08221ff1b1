namespace RenviNix.Geometry
{
    /// <summary>
    /// A profile handled by the external geometry algorithms (<see cref="IExternalGeometry"/>);
    /// this library only passes it through.
    /// </summary>
    public class Profile
    {
    }
}
