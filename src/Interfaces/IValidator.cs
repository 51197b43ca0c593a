/*
 * Checks the plugin's configuration; error holds the reason when it is invalid.
 */
namespace Resto.Front.Api.ECRCommXPlugin.Interfaces
{
    interface IValidator
    {
        bool IsValidConfig(out string error);
    }
}
