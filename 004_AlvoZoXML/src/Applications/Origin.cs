/*
 * Distinguishes two origins, User and ImageRecognition, numbered zero and one.
 */
namespace AlvoZo.XML.Applications
{
    public enum Origin
    {
        User, ImageRecognition
    }
}
