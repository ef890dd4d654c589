/*
 * Starts the app with a WordPage as its main page.
 */
using Xamarin.Forms;
using WordADay.Views;

namespace WordADay
{
    public class App : Application
    {
        public App()
        {
            MainPage = new WordPage();
        }
    }
}
