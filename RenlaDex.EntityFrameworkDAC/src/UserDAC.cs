/*
 * Closes the generic EntityFrameworkDAC over the User entity, adding no members.
 */
using SelraLin.EntityFramework;
namespace RenlaDex.EntityFrameworkDAC
{
    public class UserDAC : EntityFrameworkDAC<SelraLin.EntityFramework.User>
    {
        public UserDAC() : base() { }
    }
}
