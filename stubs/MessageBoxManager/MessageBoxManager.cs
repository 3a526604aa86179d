// Stand-in for the MessageBoxManager helper, which renames the buttons of standard message boxes
// through Windows hooks. Those hooks do not exist here, so this stand-in only keeps the captions
// it is given; message boxes show their usual button texts.
namespace SunSpecClient
{
    public static class MessageBoxManager
    {
        public static string Yes = "&Yes";
        public static string No = "&No";

        public static void Register()
        {
        }

        public static void Unregister()
        {
        }
    }
}
