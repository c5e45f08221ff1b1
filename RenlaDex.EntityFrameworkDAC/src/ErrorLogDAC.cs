/*
 * Declares ErrorLogDAC as EntityFrameworkDAC specialized for ErrorLog, adding no members.
 */
namespace RenlaDex.EntityFrameworkDAC
{
    public class ErrorLogDAC : EntityFrameworkDAC<SelraLin.EntityFramework.ErrorLog>
	{
		
	}
}
