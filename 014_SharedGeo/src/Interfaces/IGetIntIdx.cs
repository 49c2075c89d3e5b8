/*
 * Shared by IFace and IFace16 to read an index by position as an int.
 */
namespace Shared.Geo.Interfaces
{
    public interface IGetIntIdx
    {
        int Get(int i);
    }
}
