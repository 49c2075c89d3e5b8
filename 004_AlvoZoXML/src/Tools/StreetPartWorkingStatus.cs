using System.Runtime.InteropServices;

namespace AlvoZo.XML.Tools
{
    [ComVisible(false)]
    public enum StreetPartWorkingStatus
    {
        TODO, DONE, MARKED_intern, MARKED_extern
    }
}
