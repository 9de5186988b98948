/*
 * Declares a single parameterless callback, incentivizeUsers, for an implementer to handle.
 */
namespace SelteMex
{
    internal interface IuserInIcentivizedCallback
    {
        void incentivizeUsers();
    }
}
