/*
 * Returns a fixed string only when the caller passes the one expected key; any other key, null
 * included, blocks the calling thread for a minute and then throws NotAuthenticException.
 */
using System.Security;
using System.Runtime.CompilerServices;
using Shared.Auth.Exceptions;

namespace AlvoZo.Shared.Classes
{
    public static class OurSecretKeyProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string getSecretKeyString(string secretKey)
        {
            if (secretKey != "odk")
            {
                System.Threading.Thread.Sleep(60000);
                throw new NotAuthenticException("Die Seriennummer im Seriennummer-Server wurde verändert. Starten Sie den Seriennummer-Server neu.");
            }
            return "jd";
        }
    }
}
