/*
 * Declares a single-method contract: run with an array of string arguments.
 */
namespace Galnetra.Common.Lib.Process
{
    public interface IProcess
    {
        void Execute(string[] args);
    }
}
