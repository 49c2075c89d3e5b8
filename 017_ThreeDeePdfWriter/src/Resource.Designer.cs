using System.Resources;
using System.Runtime.CompilerServices;

namespace ThreeDeePdfWriter
{
    class Resource
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Resource()
        {
        }
    }
}
