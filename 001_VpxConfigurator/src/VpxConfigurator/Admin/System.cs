/*
 * Declares an empty internal class named System with no members.
 */
namespace VpxConfigurator.Admin
{
    class System
    {
    }
}
