// Stand-in for Acr.UserDialogs: Init records the activity; dialogs go to the device stand-in's screen.
namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        public static Android.App.Activity Activity { get; private set; }

        public static void Init(Android.App.Activity activity) => Activity = activity;
    }
}
