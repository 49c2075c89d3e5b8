/*
 * Declares an internal class with no members, holding no data or behaviour.
 */
using AlvoZo.Shared.Classes;

namespace AlvoZo.Shared.DataSources
{
    internal class NameValueDataSource
    {
    }
}
