/*
 * Single-method contract to send a notification identified by an integer id, with title and
 * content.
 */
using WordADay.Models;
using Plugin.LocalNotifications;
using Xamarin.Forms;

namespace WordADay.Helpers
{
    public interface IPlatformSpecific
    {
        void SendNotification(int id, string title, string content);
    }
}
